// What the host prints of the screen: each active panel under "UI Root/Camera" and the texts of its active labels.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Host
{
    public static class ScreenText
    {
        /// <summary>
        /// Only the direct children of "UI Root/Camera" count as panels. Each active panel prints
        /// as one line, such as [Panel_Shop] "label" "label", with its labels in depth-first child
        /// order.
        /// </summary>
        public static string Print()
        {
            var sb = new StringBuilder();
            GameObject camera = GameObject.Find("UI Root/Camera");
            // Before any scene has built its UI root, the print is "(no UI)".
            if (camera == null) return "(no UI)\n";
            foreach (Transform panel in camera.transform)
            {
                if (!panel.gameObject.activeInHierarchy) continue;
                sb.Append("[").Append(panel.name).Append("]");
                foreach (string text in Labels(panel)) sb.Append(" ").Append(text);
                sb.Append('\n');
            }
            return sb.ToString();
        }

        static IEnumerable<string> Labels(Transform t)
        {
            foreach (Transform child in t)
            {
                if (!child.gameObject.activeInHierarchy) continue;
                UILabel label = child.GetComponent<UILabel>();
                // Newlines become spaces so a panel stays on one line. An empty or disabled label
                // is left out, but its children are still searched.
                if (label != null && label.enabled && !string.IsNullOrEmpty(label.text)) yield return "\"" + label.text.Replace("\n", " ") + "\"";
                foreach (string s in Labels(child)) yield return s;
            }
        }
    }
}

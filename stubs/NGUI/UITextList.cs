// Stand-in for the NGUI plug-in: UITextList, a scrolling list of text paragraphs.
using System.Collections.Generic;
using UnityEngine;

public class UITextList : MonoBehaviour
{
    private List<string> mLines = new List<string>();

    /// <summary>
    /// Appends a paragraph and shows the whole list, one paragraph a line, in the UILabel on this object.
    /// </summary>
    public void Add(string text)
    {
        mLines.Add(text ?? string.Empty);
        UILabel label = GetComponent<UILabel>();
        if (label != null)
        {
            label.text = string.Join("\n", mLines);
        }
    }
}

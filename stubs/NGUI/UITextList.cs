// Stand-in for the NGUI plug-in: UITextList, a scrolling list of text paragraphs.
using System.Collections.Generic;
using UnityEngine;

public class UITextList : MonoBehaviour
{
    /// <summary>
    /// Label that shows the list; when not set, the UILabel on this object, if any.
    /// </summary>
    public UILabel textLabel;

    private List<string> mLines = new List<string>();

    /// <summary>
    /// Every paragraph added, oldest first.
    /// </summary>
    public IList<string> lines
    {
        get { return mLines.AsReadOnly(); }
    }

    /// <summary>
    /// Appends a paragraph and shows the whole list, one paragraph a line, in the label.
    /// </summary>
    public void Add(string text)
    {
        mLines.Add(text ?? string.Empty);
        UILabel label = textLabel != null ? textLabel : GetComponent<UILabel>();
        if (label != null)
        {
            label.text = string.Join("\n", mLines);
        }
    }
}

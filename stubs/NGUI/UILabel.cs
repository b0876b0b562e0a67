// Stand-in for the NGUI plug-in: UILabel, a text widget.
using UnityEngine;

public class UILabel : UIWidget
{
    [SerializeField]
    private string mText = string.Empty;

    /// <summary>
    /// The text shown; null is kept as an empty string.
    /// </summary>
    public string text
    {
        get { return mText; }
        set { mText = value ?? string.Empty; }
    }
}

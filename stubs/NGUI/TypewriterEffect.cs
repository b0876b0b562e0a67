// Stand-in for the NGUI plug-in: TypewriterEffect, types out its label's text and then removes itself.
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
    /// <summary>
    /// Typing speed; may be raised while typing to finish sooner.
    /// </summary>
    public int charsPerSecond = 20;

    private UILabel mLabel;
    private string mFullText;
    private float mShown;
    private bool mDone;

    void Awake()
    {
        // The label's current text is what gets typed; it starts empty.
        mLabel = GetComponent<UILabel>();
        if (mLabel != null)
        {
            mFullText = mLabel.text;
            mLabel.text = string.Empty;
        }
    }

    void Update()
    {
        if (mDone)
        {
            return;
        }
        if (mLabel == null)
        {
            mDone = true;
            Destroy(this);
            return;
        }
        mShown += charsPerSecond * Time.deltaTime;
        int count = Mathf.Min(mFullText.Length, Mathf.FloorToInt(mShown));
        mLabel.text = mFullText.Substring(0, count);
        if (count >= mFullText.Length)
        {
            mDone = true;
            Destroy(this);
        }
    }
}

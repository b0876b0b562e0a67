// Stand-in for the NGUI plug-in: UIWidget, the base of every drawn widget (depth, colour, alpha).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    [SerializeField]
    private int mDepth;
    [SerializeField]
    private Color mColor = Color.white;

    /// <summary>
    /// Draw order among the widgets of a panel; a higher depth is drawn on top.
    /// </summary>
    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    /// <summary>
    /// The colour's alpha; not clamped, as NGUI leaves it.
    /// </summary>
    public float alpha
    {
        get { return mColor.a; }
        set
        {
            Color c = mColor;
            c.a = value;
            mColor = c;
        }
    }

    /// <summary>
    /// Snaps the widget onto whole pixels: its local position is rounded.
    /// </summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        pos.x = Mathf.Round(pos.x);
        pos.y = Mathf.Round(pos.y);
        pos.z = Mathf.Round(pos.z);
        transform.localPosition = pos;
    }
}

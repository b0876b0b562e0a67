// Stand-in for the NGUI plug-in: UIPanel, the container that draws its widgets (depth, alpha).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    [SerializeField]
    private int mDepth;
    [SerializeField]
    private float mAlpha = 1f;

    /// <summary>
    /// Draw order among panels; a higher depth is drawn on top.
    /// </summary>
    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    /// <summary>
    /// Alpha applied to every widget of the panel, kept within 0..1.
    /// </summary>
    public float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }
}

// Stand-in for the NGUI plug-in: UISprite, an atlas sprite widget (name and fill).
using UnityEngine;

public class UISprite : UIWidget
{
    [SerializeField]
    private string mSpriteName;
    [SerializeField]
    private float mFillAmount = 1f;

    /// <summary>
    /// Name of the atlas sprite shown.
    /// </summary>
    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }

    /// <summary>
    /// Filled part of the sprite, kept within 0..1.
    /// </summary>
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}

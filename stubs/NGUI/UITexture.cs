// Stand-in for the NGUI plug-in: UITexture, a widget that shows a whole texture.
using UnityEngine;

public class UITexture : UIWidget
{
    [SerializeField]
    private Texture mTexture;

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }
}

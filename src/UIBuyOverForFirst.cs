/*
 * Popup like the single-reward one, but it fills a second icon and count pair (icoForfirst,
 * numForfirst). Time runs at 0.01 speed while the popup is active and returns to 1 when it is
 * disabled.
 */
using UnityEngine;

public class UIBuyOverForFirst : MonoBehaviour {
 
    private static UIBuyOverForFirst instance;

    public UISprite ico;
    public UILabel  num;
    public UISprite icoForfirst;
    public UILabel  numForfirst;

    public static UIBuyOverForFirst Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        Time.timeScale = 0.01f;
    }

    void OnDisable()
    {
        Time.timeScale = 1f;
    }
    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Each count gets an x prefix, and each sprite is resized to its native pixel size after its
    /// name changes.
    /// </summary>
    public void SetShow(string _ico, string _num, string _icoF, string _numF)
    {
        ico.spriteName = _ico;
        num.text = "x" + _num;
        ico.MakePixelPerfect();
        icoForfirst.spriteName = _icoF;
        numForfirst.text = "x" + _numF;
        icoForfirst.MakePixelPerfect();
    }
}

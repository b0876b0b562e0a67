/*
 * Shows the rewards of a redeemed gift code in a row of icon and label slots. Instance is set in
 * Awake, and SetShow fills the slots.
 */
using UnityEngine;

public class UILiPinWin : MonoBehaviour
{
    public UISprite[] Icos;
    public UILabel[] nums;

    private static UILiPinWin instance;
    public static UILiPinWin Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Hides every slot, then puts each nonzero amount, in the order diamonds, gold, light, into
    /// the first slot still hidden. For example, SetShow(0, 500, 3) puts gold in slot 0 and light
    /// in slot 1. nums needs at least as many entries as Icos, and amounts with no free slot left
    /// are not shown.
    /// </summary>
    public void SetShow(int _dim,int _gold,int _light)
    {
        for (int i = 0; i < Icos.Length; i++)
        {
            Icos[i].gameObject.SetActive(false);
            nums[i].gameObject.SetActive(false);
        }
        if (_dim != 0)
        {
            // The break stops the search after one slot is filled, so each amount takes exactly
            // one slot.
            for (int i = 0; i < Icos.Length; i++)
            {
                if (!Icos[i].gameObject.activeSelf)
                {
                    Icos[i].spriteName = "diamond_small";
                    Icos[i].MakePixelPerfect();
                    nums[i].text = "恭喜您获得       x" + _dim.ToString();
                    Icos[i].gameObject.SetActive(true);
                    nums[i].gameObject.SetActive(true);
                    break;
                }
            }
        }
        if (_gold != 0)
        {

            for (int i = 0; i < Icos.Length; i++)
            {
                if (!Icos[i].gameObject.activeSelf)
                {
                    Icos[i].spriteName = "gold_small";
                    Icos[i].MakePixelPerfect();
                    nums[i].text = "恭喜您获得       x" + _gold.ToString();
                    Icos[i].gameObject.SetActive(true);
                    nums[i].gameObject.SetActive(true);
                    break;
                }
            }
        }
        if (_light != 0)
        {

            for (int i = 0; i < Icos.Length; i++)
            {
                if (!Icos[i].gameObject.activeSelf)
                {
                    Icos[i].spriteName = "light_small_1";
                    Icos[i].MakePixelPerfect();
                    nums[i].text = "恭喜您获得       x" + _light.ToString();
                    Icos[i].gameObject.SetActive(true);
                    nums[i].gameObject.SetActive(true);
                    break;
                }
            }
        }
    }



	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}
}

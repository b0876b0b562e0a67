/*
 * Runs the VIP gift-pack popup. Its claim button calls Android.Instance.BuyVIP, and the public
 * LiQuFinish grants the pack and closes the popup. Instance is set in Awake, so it is null until
 * this object has awoken.
 */
using UnityEngine;

public class UILiBao_VIP : MonoBehaviour 
{
    private static UILiBao_VIP instance;

    public GameObject bt_lingQu;
    public GameObject bt_close;

    public static UILiBao_VIP Instance
    {
        get
        {
            return instance;
        }
    }


    void Awake()
    {
        instance = this;

        UIEventListener.Get(bt_lingQu).onClick = BT_LingQu;
        UIEventListener.Get(bt_close).onClick = BT_Close;
    }




    /// <summary>
    /// Closing the popup opens a shortfall screen. GetNumforGoldOut 1 or 2, or GetDiamondBuZu20 1,
    /// shows dimondBuZu, and GetNumforGoldOut 3 shows goldBuZu.
    /// </summary>
    private void BT_Close(GameObject _bt)
    {
        gameObject.SetActive(false);
        if (Global.Instance.GetNumforGoldOut == 1 || Global.Instance.GetDiamondBuZu20 == 1)
        {
            UIManager.Instance.dimondBuZu.SetActive(true);
        }
        if (Global.Instance.GetNumforGoldOut == 2)
        {

            UIManager.Instance.dimondBuZu.SetActive(true);
        }
        if (Global.Instance.GetNumforGoldOut == 3)
        {

            UIManager.Instance.goldBuZu.SetActive(true);
        }


    }

    private void BT_LingQu(GameObject _bt)
    {
        Android.Instance.BuyVIP();

    }

    /// <summary>
    /// Adds 60000 gold and 1500 diamonds, sets UpdateDiamond and UpdateGoldShow, and shows
    /// liBaoLingQuOver. LevelBuyPro is reported only when GetNumByBuyVip is 2.
    /// </summary>
    public  void LiQuFinish()
    {

        if (Global.Instance.GetNumByBuyVip == 2)
        {
            UMMananger.Instance.LevelBuyPro();
        }
        UMMananger.Instance.VIPGift();



        Global.Instance.NewLiBao_VIP = true;
        Global.Instance.GoldCount += 60000;
        Global.Instance.DiamondCount += 1500;
        Global.Instance.UpdateDiamond = true;
        Global.Instance.UpdateGoldShow = true;
        gameObject.SetActive(false);
        UIManager.Instance.liBaoLingQuOver.SetActive(true);

    }
}

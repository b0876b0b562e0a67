/*
 * Drives the shop panel. The panel slides in when enabled and sells gold for diamonds directly.
 * Other items go through Android.Instance purchase calls, and public completion methods credit the
 * goods and open a result popup. Four first-purchase flags in Global.Instance grant one-time
 * bonuses, and RefreshFirst hides each flag's marker once it is set. Two tab buttons switch which
 * ViewShop groups are visible, and Instance stays null until Awake has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIShop : MonoBehaviour {

    public GameObject animationObj;

    public Transform initPoint;

    public Transform endPoint;

    public GameObject first01;

    public GameObject first02;

    public GameObject first03;

    public GameObject first04;

    

    /// <summary>
    /// Holds two groups: entries 0–1 belong to one tab and entries 2–7 to the other, so the array
    /// needs at least eight entries.
    /// </summary>
    public GameObject[] ViewShop;

    public GameObject btDuihuan;

    public GameObject btBuyGood;

    public GameObject LabelAbout;

    public GameObject btBuyPro;

    static private UIShop instance;
    static public UIShop Instance
    {
        get
        {
            return instance;
        }
    }

	// Use this for initialization
	void Awake () {
        instance = this;

        // Buttons are found by full hierarchy path, including the space before each item name;
        // renaming or moving an item makes Find return null.
        GameObject buy00 = GameObject.Find("UI Root/Camera/Panel_Shop/Container/Scroll View/ item 0/Buy");
        UIEventListener.Get(buy00).onClick = Button00Callback;

        GameObject buy01 = GameObject.Find("UI Root/Camera/Panel_Shop/Container/Scroll View/ item 1/Buy");
        UIEventListener.Get(buy01).onClick = Button01Callback;

        GameObject buy02 = GameObject.Find("UI Root/Camera/Panel_Shop/Container/Scroll View/ item 2/Buy");
        UIEventListener.Get(buy02).onClick = Button02Callback;

        GameObject buy03 = GameObject.Find("UI Root/Camera/Panel_Shop/Container/Scroll View/ item 3/Buy");
        UIEventListener.Get(buy03).onClick = Button03Callback;

        GameObject buy04= GameObject.Find("UI Root/Camera/Panel_Shop/Container/Scroll View/ item 4/Buy");
        UIEventListener.Get(buy04).onClick = Button04Callback;

        GameObject buy05 = GameObject.Find("UI Root/Camera/Panel_Shop/Container/Scroll View/ item 5/Buy");
        UIEventListener.Get(buy05).onClick = Button05Callback;

        GameObject buy06 = GameObject.Find("UI Root/Camera/Panel_Shop/Container/Scroll View/ item 6/Buy");
        UIEventListener.Get(buy06).onClick = Button06Callback;

        GameObject buy07 = GameObject.Find("UI Root/Camera/Panel_Shop/Container/Scroll View/ item 7/Buy");
        UIEventListener.Get(buy07).onClick = Button07Callback;

        GameObject buy08 = GameObject.Find("UI Root/Camera/Panel_Shop/Container/Scroll View/ item 8/Buy");
        // Item 8 is optional, so its handler is attached only when the object exists.
        if (buy08)
        {
            UIEventListener.Get(buy08).onClick = Button08Callback;
        }
        
        UIEventListener.Get(btDuihuan).onClick = BtDuihuanCallBack;
        UIEventListener.Get(btBuyGood).onClick = BtBuyCallBack;
	}

    void OnEnable()
    {
        // Without Global nothing can be shown, so the slide-in and the marker refresh are skipped.
        if (Global.Instance == null)
        {
            return;
        }
        // Resetting to initPoint first makes every opening replay the one-second bounce toward
        // endPoint.
        animationObj.transform.position = initPoint.position;
        iTween.MoveTo(animationObj, iTween.Hash("position", endPoint.position, "time", 1,
                    "easeType", iTween.EaseType.easeOutBounce));

        RefreshFirst();

        //如果合金坦克已经解锁就隐藏那条字段的显示
        if (Global.Instance.GetTankLevel(EnumData.HeroTank.HeJin) > 0)
        {
            print("1323456789");
            LabelAbout.SetActive(false);
        }
    }

    /// <summary>
    /// Each marker is visible while its flag is false and hidden once the matching first purchase
    /// has happened.
    /// </summary>
    void RefreshFirst()
    {
        if (Global.Instance == null) {
            return;
        }
        if (Global.Instance.First001)
        {
            first01.SetActive(false);
        }
        else {
            first01.SetActive(true);
        }
        if (Global.Instance.First002)
        {
            first02.SetActive(false);
        }
        else
        {
            first02.SetActive(true);
        }
        if (Global.Instance.First003)
        {
            first03.SetActive(false);
        }
        else
        {
            first03.SetActive(true);
        }
        if (Global.Instance.First004)
        {
            first04.SetActive(false);
        }
        else
        {
            first04.SetActive(true);
        }
    }
    /// <summary>
    /// Gold is bought with diamonds and settled locally. 50 diamonds give 10000 gold, plus 2000 on
    /// the first purchase, so the first buy yields 12000 and later buys 10000. With fewer than 50
    /// diamonds, it sets the two Global counters to 1 and opens the VIP gift panel instead.
    /// </summary>
    public void Button00Callback(GameObject button)
    {
        if (Global.Instance.DiamondCount >= 50)
        {
            UMMananger.Instance.Gold10000();
            Global.Instance.DiamondCount -= 50;
            Global.Instance.GoldCount += 10000;
            if (!Global.Instance.First001)
            {
                Global.Instance.First001 = true;
                Global.Instance.GoldCount += 2000;
                RefreshFirst();
                UIManager.Instance.buyOverForFirst.SetActive(true);
                UIBuyOverForFirst.Instance.SetShow("gold_small", "10000", "gold_small", "2000");
                Dictionary<string, object> args = new Dictionary<string, object>();
                args.Add("gold", "2000");
            }
            else
            {
                UIManager.Instance.buyOver.SetActive(true);
                UIBuyOver.Instance.SetShow("gold_small", "10000");
            }
        }
        else {
            Global.Instance.GetNumforGoldOut = 1;
            Global.Instance.GetNumByBuyVip = 1;
            UIManager.Instance.liBao_VIP.SetActive(true);
        }
    }

    /// <summary>
    /// Trades 200 diamonds for 50000 gold with no first-purchase bonus; the shortfall path is the
    /// same as in Button00Callback.
    /// </summary>
    void Button01Callback(GameObject button)
    {
        if (Global.Instance.DiamondCount >= 200)
        {
            UMMananger.Instance.Gold50000();
            Global.Instance.DiamondCount -= 200;
            Global.Instance.GoldCount += 50000;
            UIManager.Instance.buyOver.SetActive(true);
            UIBuyOver.Instance.SetShow("gold_small", "50000");
            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("gold", "50000");
        }
        else {
            Global.Instance.GetNumforGoldOut = 1;
            Global.Instance.GetNumByBuyVip = 1;

            UIManager.Instance.liBao_VIP.SetActive(true);
            
        }
    }

    /// <summary>
    /// Completes the lightning purchase: it adds 50 normally and 70 the first time.
    /// </summary>
    public void Light50Over()
    {
        UMMananger.Instance.Lighting50();
        Global.Instance.LightingCount += 50;
        if (!Global.Instance.First002)
        {
            Global.Instance.First002 = true;
            Global.Instance.LightingCount += 20;
            RefreshFirst();
            UIManager.Instance.buyOverForFirst.SetActive(true);
            UIBuyOverForFirst.Instance.SetShow("light_small_1", "50", "light_small_1", "20");
            
        }
        else
        {
            UIManager.Instance.buyOver.SetActive(true);
            UIBuyOver.Instance.SetShow("light_small_1", "50");
        }
    }

    void Button02Callback(GameObject button)
    {
        // The purchase starts only if the total stays within 999: at 949 it proceeds, while at 950
        // the cap panel opens.
        if (Global.Instance.LightingCount + 50 <= 999)
        {
            Android.Instance.BuyLight50();
        }
        else { 
            UIManager.Instance.lightShangXian.SetActive(true);
        }
    }

    /// <summary>
    /// Credits 500 diamonds and shows that amount; on the first completion, First003 is set before
    /// DiamondBuyOver runs.
    /// </summary>
    public void Diamond300Over()
    {
        UMMananger.Instance.Diamond300();
        Global.Instance.DiamondCount += 500;
        UIManager.Instance.buyOver.SetActive(true);
        UIBuyOver.Instance.SetShow("diamond_small", "500");
        if (!Global.Instance.First003)
        {
            Global.Instance.First003 = true;
            RefreshFirst();
        }
        // First003 is always true at this point, so DiamondBuyOver reaches its unlock check
        // whenever it is called from here.
        DiamondBuyOver();
    }

    /// <summary>
    /// Sets GetNumByBuyTank to 3. Once First003 holds, it unlocks HeJin at level 1 if it is still
    /// at 0 and hides LabelAbout, which OnEnable also hides for an unlocked HeJin.
    /// </summary>
    void DiamondBuyOver()
    {
        Global.Instance.GetNumByBuyTank = 3;
        if (Global.Instance.First003)
        {
            if (Global.Instance.GetTankLevel(EnumData.HeroTank.HeJin) == 0)
            {
                Global.Instance.SetTankLevel(EnumData.HeroTank.HeJin, 1);
                LabelAbout.SetActive(false);
            }
        }
        
    }

    void Button03Callback(GameObject button)
    {
        // Only starts the external purchase; nothing is credited in this handler.
        Android.Instance.BuyDiamond300();
    }

    public void Diamond850Over()
    {
        UMMananger.Instance.Diamond850();
        Global.Instance.DiamondCount += 850;
        UIManager.Instance.buyOver.SetActive(true);
        UIBuyOver.Instance.SetShow("diamond_small", "850");
    }

    public void Button04Callback(GameObject button)
    {
        Android.Instance.BuyDiamond850();
    }

    /// <summary>
    /// Adds 1200 diamonds, plus 500 on the first completion, so the first buy gives 1700 and later
    /// ones 1200.
    /// </summary>
    public void Diamond1200Over()
    {
        UMMananger.Instance.Diamond1200();
        Global.Instance.DiamondCount += 1200;
        if (!Global.Instance.First004)
        {
            Global.Instance.First004 = true;
            Global.Instance.DiamondCount += 500;
            RefreshFirst();
            UIManager.Instance.buyOverForFirst.SetActive(true);
            UIBuyOverForFirst.Instance.SetShow("diamond_small", "1200", "diamond_small", "500");
        }
        else
        {
            UIManager.Instance.buyOver.SetActive(true);
            UIBuyOver.Instance.SetShow("diamond_small", "1200");
        }
        
    }

    public void Button05Callback(GameObject button)
    {
        Android.Instance.BuyDiamond1200();
    }

    /// <summary>
    /// Makes no purchase: it records GetNumByBuyPro as 1 and opens the prop gift panel.
    /// </summary>
    public void Button06Callback(GameObject button)
    {
        Global.Instance.GetNumByBuyPro = 1;
        UIManager.Instance.propLiBao.SetActive(true);
    }

    public void Light10BuyOver()
    {
        UMMananger.Instance.Lighting10();
        Global.Instance.LightingCount += 10;
        UIManager.Instance.buyOver.SetActive(true);
        UIBuyOver.Instance.SetShow("light_small_1", "10");
    }

    public void Diamond5BuyOver()
    {
        UMMananger.Instance.Diamond5();
        Global.Instance.DiamondCount += 5;
        UIManager.Instance.buyOver.SetActive(true);
        UIBuyOver.Instance.SetShow("diamond_small", "5");
    }

    public void Button07Callback(GameObject button)
    {
        Android.Instance.BuyLight10();
    }

    public void Button08Callback(GameObject button)
    {
        Android.Instance.BuyDiamond5();
        
    }

    /// <summary>
    /// A GetNumByBuyPro of 2 adds an extra LevelBuyPro call on top of the gift report.
    /// </summary>
    public void PropLiBaoOver()
    {
        if (Global.Instance.GetNumByBuyPro == 2)
        {
            UMMananger.Instance.LevelBuyPro();
        }
        UMMananger.Instance.SuperItemGift();
        
        Global.Instance.Bombers += 20;
        Global.Instance.Cannons += 50;
        Global.Instance.BuyedTieQiao += 40;
        Global.Instance.XiongBaos += 40;
        // Each stock is capped after adding: 9990 cannons plus 50 gives 10040, which is stored as
        // 9999.
        if (Global.Instance.Bombers > 9999)
        {
            Global.Instance.Bombers = 9999;
        }
        if (Global.Instance.Cannons > 9999)
        {
            Global.Instance.Cannons = 9999;
        }
        if (Global.Instance.BuyedTieQiao > 9999)
        {
            Global.Instance.BuyedTieQiao = 9999;
        }
        if (Global.Instance.XiongBaos > 9999)
        {
            Global.Instance.XiongBaos = 9999;
        }
        Global.Instance.GoldCount += 5000;
        UIManager.Instance.propLiBaoOver.SetActive(true);
        // Once the gift is bought, its buttons in the game HUD and in this shop are hidden.
        UIGame.Instance.buttonPropLiBao.SetActive(false);
        btBuyPro.SetActive(false);

        // The static flags ask the HUD to redraw its four counts only when the game GUI is
        // showing.
        if (UIManager.Instance.gameGUI.activeSelf)
        {
            UIGame.updateBomberCount = true;
            UIGame.updateCannonCount = true;
            UIGame.updateTieQiaoCount = true;
            UIGame.updateXiongBaoCount = true;
        }
    }

    void ButtonBackCallback()
    {
        // Slides the panel back over one second, but HideSelf deactivates it after 0.3 seconds.
        iTween.MoveTo(animationObj, iTween.Hash("position", initPoint.position, "time", 1));
        Invoke("HideSelf", 0.3f);
    }

    void HideSelf()
    {
        gameObject.SetActive(false);

        //如果道具界面被打开，则更新数量的显示
        if (UIProp.Instance.gameObject.activeSelf)
        {
            UIProp.Instance.RefreshShow();
        }
    }

    void BtDuihuanCallBack(GameObject p_bt)
    {
        // Exchange tab: entries 0–1 are switched on and 2–7 off; BtBuyCallBack does the reverse.
        for (int i = 0; i < 2; i++)
        {
            ViewShop[i].SetActive(true);
        }
        for (int i = 2; i < 8; i++)
        {
            ViewShop[i].SetActive(false);
        }
    }

    void BtBuyCallBack(GameObject p_bt)
    {
        for (int i = 0; i < 2; i++)
        {
            ViewShop[i].SetActive(false);
        }
        for (int i = 2; i < 8; i++)
        {
            ViewShop[i].SetActive(true);
        }
    }

}

/*
 * Runs the pre-level prop shop and briefing panel. OnEnable shows a one-time start guide and fills
 * the tank info, level task text and chapter-stage label, and RefreshShow syncs the buy buttons
 * and counts with Global. Each prop button spends diamonds on one unit, capped at 9999, and flags
 * UIGame to refresh; without enough diamonds it opens the VIP gift panel. The wish button spends
 * 300 gold on a random WishGod value, which UIOver.RefreshData later reads for the gold bonus.
 * UIPropBuZu calls the public prop callbacks through the static Instance set in Awake.
 */
using UnityEngine;
using LitJson;

public class UIProp : MonoBehaviour
{
    /// <summary>
    /// Last-awoken instance, used by UIPropBuZu; null until Awake runs.
    /// </summary>
    static UIProp instance;
    public static UIProp Instance
    {
        get { return instance; }
    }
    public GameObject blackBgForGuide;
    public GameObject blackBgForGuide01;
    public UISprite startButton;

    public GameObject effect;
    public GameObject up;
    public GameObject down;
    public GameObject left;
    public GameObject right;
    public GameObject guide;

    public GameObject buttonDoubleGold;
    public GameObject buttonBomber;
    public GameObject buttonCannon;
    public GameObject buttonTieQiao;
    public GameObject buttonWish;
    public GameObject buttonXiongBao;
    public UILabel bomberNum;
    public UILabel cannonNum;
    public UILabel tieQiaoNum;
    public UILabel xiongBaoNum;

    public UILabel tankName;
    public UILabel tankLevel;

    public UILabel levelTask;
    public UILabel levelAbout;
    public UILabel wishLabel;
    /// <summary>
    /// Last 0–99 roll from OnWishCallback.
    /// </summary>
    int wishRoll = 0;

    void Awake()
    {
        instance = this;
        UIEventListener.Get(buttonDoubleGold).onClick = OnDoubleGoldCallback;
        UIEventListener.Get(buttonBomber).onClick = OnBomberCallback;
        UIEventListener.Get(buttonCannon).onClick = OnCannonCallback;
        UIEventListener.Get(buttonTieQiao).onClick = OnTieQiaoCallback;
        UIEventListener.Get(buttonWish).onClick = OnWishCallback;
        UIEventListener.Get(buttonXiongBao).onClick = OnXiongBaoCallback;
    }

    void OnEnable()
    {
        if (Global.Instance == null) { return; }

        // Guide_Prop_start is set at once, so the guide shows only on the first open. Raising
        // startButton to depth 70 puts it above the dark overlays, and OnDisable restores depth 7.
        if (!Global.Instance.Guide_Prop_start)
        {
            Global.Instance.Guide_Prop_start = true;
            blackBgForGuide.SetActive(true);
            blackBgForGuide01.SetActive(true);

            UIManager.Instance.accountGuideBgForLight.SetActive(true);
            startButton.depth = 70;
            UIGuide.Instance.jiantouForSelectStart.SetActive(true); 
        }

       
        UpdateWishShow();
        down.SetActive(true);
        left.SetActive(true);
        right.SetActive(true);
        tankName.text = Global.Instance.TankNameForCheck.ToString();
        tankLevel.text = Global.Instance.TankLevelForCheck.ToString() + "/" + Global.Instance.TankMaxLevelForCheck.ToString();
        RefreshShow();

        NGUITools.SetActive(levelTask.gameObject, true);
        // Bracketed hex prefixes are NGUI color codes. The bonus task text is indexed by
        // CurCheckedLevel, so it needs a valid level index.
        levelTask.text = "[00c0FF]本关任务：\n[ffffff]清剿全部敌人\n[00c0ff]奖励任务：\n[ffffff]" + LevelData.levelBounsTaskAbout[Global.Instance.CurCheckedLevel];

        // Same chapter-stage numbering as UIPause, 15 stages per chapter, e.g. index 29 shows
        // "2-15".
        if ((Global.Instance.CurCheckedLevel + 1) % 15 != 0)
        {
            levelAbout.text = "关卡" + ((Global.Instance.CurCheckedLevel + 1)/15 + 1).ToString() + "-" + ((Global.Instance.CurCheckedLevel + 1)%15).ToString() + " " + LevelData.levelName[Global.Instance.CurCheckedLevel];                                                       
        }
        else
        {
            levelAbout.text = "关卡" + ((Global.Instance.CurCheckedLevel + 1) / 15).ToString() + "-15" + " " + LevelData.levelName[Global.Instance.CurCheckedLevel];                                   
        }
    }

    /// <summary>
    /// Each buy button is visible only while one more unit stays within 9999.
    /// </summary>
    public void RefreshShow()
    {
        if (Global.Instance.DoubleGold)
        {
            NGUITools.SetActive(buttonDoubleGold, false);
        }
        else
        {
            NGUITools.SetActive(buttonDoubleGold, true);
        }

        if (Global.Instance.Bombers + 1 <= 9999)
        {
            NGUITools.SetActive(buttonBomber, true);
        }
        else
        {
            NGUITools.SetActive(buttonBomber, false);
        }

        if (Global.Instance.XiongBaos + 1 <= 9999)
        {
            NGUITools.SetActive(buttonXiongBao, true);
        }
        else
        {
            NGUITools.SetActive(buttonXiongBao, false);
        }

        if (Global.Instance.Cannons + 1 <= 9999)
        {
            NGUITools.SetActive(buttonCannon, true);
        }
        else
        {
            NGUITools.SetActive(buttonCannon, false);
        }

        if (Global.Instance.BuyedTieQiao + 1 <= 9999)
        {
            NGUITools.SetActive(buttonTieQiao, true);
        }
        else
        {
            NGUITools.SetActive(buttonTieQiao, false);
        }

        bomberNum.text = Global.Instance.Bombers.ToString();
        xiongBaoNum.text = Global.Instance.XiongBaos.ToString();
        cannonNum.text = Global.Instance.Cannons.ToString();
        tieQiaoNum.text = Global.Instance.BuyedTieQiao.ToString();
    }

    void OnDisable()
    {
        down.SetActive(false);
        left.SetActive(false);
        right.SetActive(false);

        // Guide cleanup runs only while the guide overlay is still up and UIGuide exists, and
        // undoes what OnEnable set.
        if (blackBgForGuide.activeSelf && UIGuide.Instance)
        {
            blackBgForGuide.SetActive(false);
            blackBgForGuide01.SetActive(false);

            startButton.depth = 7;
            UIManager.Instance.accountGuideBgForLight.SetActive(false);
            UIGuide.Instance.jiantouForSelectStart.SetActive(false);
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Marks DoubleGold, hides its button and opens the buy-done panel. UIOver.RefreshData then
    /// adds CurGolds a second time.
    /// </summary>
    public void DoubleGoldOver()
    {
        UMMananger.Instance.DoubleGold();   // 【UMENG】 

        Global.Instance.DoubleGold = true;
        NGUITools.SetActive(buttonDoubleGold, false);
        UIManager.Instance.buyOver.SetActive(true);
        UIBuyOver.Instance.SetShow(string.Empty, string.Empty);
    }

    /// <summary>
    /// Only forwards to Android.Instance; the DoubleGold flag is set in DoubleGoldOver, not here.
    /// </summary>
    void OnDoubleGoldCallback(GameObject _button)
    {        
        // 监控双倍道具
        Android.Instance.BuyDoubleGold(); 
    }

    /// <summary>
    /// One bomber costs 10 diamonds. With enough diamonds, timeScale returns to 1 even when the cap
    /// blocked the buy. Otherwise nothing is spent, and the VIP panel opens with GetNumforGoldOut
    /// 1.
    /// </summary>
    public void OnBomberCallback(GameObject _button)
    {               
        if (Global.Instance.DiamondCount >= 10)
        {
            if (Global.Instance.Bombers + 1 <= 9999)
            {
                Global.Instance.DiamondCount -= 10;
                Global.Instance.Bombers++;

                UIGame.updateBomberCount = true;

                bomberNum.text = Global.Instance.Bombers.ToString();
                // Hides the button as soon as the next buy would pass 9999, i.e. at 9999 units.
                if (Global.Instance.Bombers + 1 > 9999)
                {
                    NGUITools.SetActive(buttonBomber, false);
                }
            }
            Time.timeScale = 1f;
        }
        else
        {
            Global.Instance.GetNumforGoldOut = 1;
            Global.Instance.GetNumByBuyVip = 1;
            UIManager.Instance.liBao_VIP.SetActive(true);
        }
    }

    /// <summary>
    /// Same pattern as OnBomberCallback, at 5 diamonds per unit.
    /// </summary>
    public void OnXiongBaoCallback(GameObject _button)
    {              

        if (Global.Instance.DiamondCount >= 5)
        {
            if (Global.Instance.XiongBaos + 1 <= 9999)
            {
                Global.Instance.DiamondCount -= 5;
                Global.Instance.XiongBaos++;

                UIGame.updateXiongBaoCount = true;

                xiongBaoNum.text = Global.Instance.XiongBaos.ToString();
                if (Global.Instance.XiongBaos + 1 > 9999)
                {
                    NGUITools.SetActive(buttonXiongBao, false);
                }
            }
            Time.timeScale = 1f;
        }
        else
        {
            Global.Instance.GetNumforGoldOut = 1;
            Global.Instance.GetNumByBuyVip = 1;
            UIManager.Instance.liBao_VIP.SetActive(true);
        }
    }

    /// <summary>
    /// Same pattern as OnBomberCallback, at 2 diamonds per unit.
    /// </summary>
    public void OnCannonCallback(GameObject _button)
    {
      

        if (Global.Instance.DiamondCount >= 2)
        {
            if (Global.Instance.Cannons + 1 <= 9999)
            {
                Global.Instance.DiamondCount -= 2;
                Global.Instance.Cannons++;

                UIGame.updateCannonCount = true;

                cannonNum.text = Global.Instance.Cannons.ToString();
                if (Global.Instance.Cannons + 1 > 9999)
                {
                    NGUITools.SetActive(buttonCannon, false);
                }
            }
            Time.timeScale = 1f;
        }
        else
        {
            Global.Instance.GetNumforGoldOut = 1;
            Global.Instance.GetNumByBuyVip = 1;
            UIManager.Instance.liBao_VIP.SetActive(true);
        }
    }

    /// <summary>
    /// Same pattern as OnBomberCallback, at 5 diamonds per unit.
    /// </summary>
    public void OnTieQiaoCallback(GameObject _button)
    {       
        if (Global.Instance.DiamondCount >= 5)
        {
            if (Global.Instance.BuyedTieQiao + 1 <= 9999)
            {
                Global.Instance.DiamondCount -= 5;
                Global.Instance.BuyedTieQiao++;

                UIGame.updateTieQiaoCount = true;

                tieQiaoNum.text = Global.Instance.BuyedTieQiao.ToString();
                if (Global.Instance.BuyedTieQiao + 1 > 9999)
                {
                    NGUITools.SetActive(buttonTieQiao, false);
                }
            }
            Time.timeScale = 1f;
        }
        else
        {
            Global.Instance.GetNumforGoldOut = 1;
            Global.Instance.GetNumByBuyVip = 1;
            UIManager.Instance.liBao_VIP.SetActive(true);
        }
    }

    void OnWishCallback(GameObject _button)
    {
        if (Global.Instance.GoldCount >= 300)
        {
            // While task02OverTimesForActiveness is 0, a wish adds 10 activeness and sets it to 1,
            // so later wishes add none until it is reset.
            if (Global.Instance.task02OverTimesForActiveness == 0)
            {
                Global.Instance.task02OverTimesForActiveness = 1;
                Global.Instance.CurActiveness += 10;
            }
            Global.Instance.GoldCount -= 300;
            Global.Instance.UpdateGoldShow = true;

            // Range(0,100) on ints gives 0..99, so each step is one percent. The chances are ATK5
            // 23% (0–19 and 93–95), ATK10 15, ATK20 10, Gold5 20, Gold10 15, Gold20 10, GoldDouble
            // 3, and 1 for each tank wish.
            wishRoll = UnityEngine.Random.Range(0, 100);
            if (wishRoll < 20)
            {
                Global.Instance.WishGod = EnumData.Wish.ATK5.ToString();
            }
            else if (wishRoll < 35)
            {
                Global.Instance.WishGod = EnumData.Wish.ATK10.ToString();
            }
            else if (wishRoll < 45)
            {
                Global.Instance.WishGod = EnumData.Wish.ATK20.ToString();
            }
            else if (wishRoll < 65)
            {
                Global.Instance.WishGod = EnumData.Wish.Gold5.ToString();
            }
            else if (wishRoll < 80)
            {
                Global.Instance.WishGod = EnumData.Wish.Gold10.ToString();
            }
            else if (wishRoll < 90)
            {
                Global.Instance.WishGod = EnumData.Wish.Gold20.ToString();
            }
            else if (wishRoll < 93)
            {
                Global.Instance.WishGod = EnumData.Wish.GoldDouble.ToString();
            }
            else if (wishRoll < 96)
            {
                Global.Instance.WishGod = EnumData.Wish.ATK5.ToString();
            }
            else if (wishRoll < 97)
            {
                Global.Instance.WishGod = EnumData.Wish.TankHuanYing.ToString();
            }
            else if (wishRoll < 98)
            {
                Global.Instance.WishGod = EnumData.Wish.TankHeJin.ToString();
            }
            else if (wishRoll < 99)
            {
                Global.Instance.WishGod = EnumData.Wish.TankFeiJi.ToString();
            }
            else
            {
                Global.Instance.WishGod = EnumData.Wish.TankXiongMao.ToString();
            }

            UpdateWishShow();

            Instantiate(effect, wishLabel.transform.position, Quaternion.identity);
            AudioManager.Instance.Play(PrefabManager.Instance.audioUpgrade, transform.position, false).Play();
        }
        else
        {
            Global.Instance.GetNumforGoldOut = 3;
            Global.Instance.GetNumByBuyVip = 1;
            UIManager.Instance.liBao_VIP.SetActive(true);
        }
    }

    /// <summary>
    /// Turns the stored WishGod string into its label by comparing it with each enum name; an
    /// unmatched or Null wish shows an empty label.
    /// </summary>
    private void UpdateWishShow()
    {
        if (Global.Instance.WishGod == EnumData.Wish.ATK5.ToString())
        {
            wishLabel.text = "攻击力加成5%";
        }
        else if (Global.Instance.WishGod == EnumData.Wish.ATK10.ToString())
        {
            wishLabel.text = "攻击力加成10%";
        }
        else if (Global.Instance.WishGod == EnumData.Wish.ATK20.ToString())
        {
            wishLabel.text = "攻击力加成20%";
        }
        else if (Global.Instance.WishGod == EnumData.Wish.Gold5.ToString())
        {
            wishLabel.text = "金币加成5%";
        }
        else if (Global.Instance.WishGod == EnumData.Wish.Gold10.ToString())
        {
            wishLabel.text = "金币加成10%";
        }
        else if (Global.Instance.WishGod == EnumData.Wish.Gold20.ToString())
        {
            wishLabel.text = "金币加成20%";
        }
        else if (Global.Instance.WishGod == EnumData.Wish.GoldDouble.ToString())
        {
            wishLabel.text = "金币2倍";
        }
        else if (Global.Instance.WishGod == EnumData.Wish.DiamondDouble.ToString())
        {
            wishLabel.text = "钻石2倍";
        }
        else if (Global.Instance.WishGod == EnumData.Wish.TankHuanYing.ToString())
        {
            wishLabel.text = "40级" + TankData.Instance.TankName(EnumData.HeroTank.HuanYing) + "登场";
        }
        else if (Global.Instance.WishGod == EnumData.Wish.TankHeJin.ToString())
        {
            wishLabel.text = "40级" + TankData.Instance.TankName(EnumData.HeroTank.HeJin) + "登场";
        }
        else if (Global.Instance.WishGod == EnumData.Wish.TankFeiJi.ToString())
        {
            wishLabel.text = "40级" + TankData.Instance.TankName(EnumData.HeroTank.FeiJi) + "登场";
        }
        else if (Global.Instance.WishGod == EnumData.Wish.TankXiongMao.ToString())
        {
            wishLabel.text = "40级" + TankData.Instance.TankName(EnumData.HeroTank.GangTieXia) + "登场";
        }
        else
        {
            wishLabel.text = string.Empty;
        }
    }   
}

/*
 * Drives the end-of-level results panel. OnEnable reads Global.Instance.overKind and shows either
 * the win layout (fireworks, first-clear unlock, counter changes) or one of two fail layouts,
 * chosen by whether the HeJin tank is owned. On a win it starts a timed chain through Invoke.
 * RefreshData runs after 0.5 s, credits the rewards and starts the score spin in Update.
 * RefreshScoreOver, RefreshGoldOver, RefreshDimondOver and RefreshConutiueButton then follow 0.8 s
 * apart, so the bottom buttons appear last. The continue callbacks zero the per-level counters in
 * Global before leaving the panel.
 */
using UnityEngine;

public class UIOver : MonoBehaviour
{
    /// <summary>
    /// Label on the ranking list; its text is set when a won level is continued through
    /// OnOverContinueCallback.
    /// </summary>
    public UILabel RankListContinueLabel;
    public GameObject boundWeiWancheng;

    public GameObject winGUI;
    public GameObject failGUI;
    public GameObject failGUIForHome;
    public GameObject up;
    public GameObject down;

    public GameObject down01;

    public GameObject continueButton;
    public GameObject btContinueWin;

    public GameObject effectYanHua;
    public Transform yanhuaPoint;

    public AudioClip clipV; //胜利
    public AudioClip clipF; //失败

    public UILabel scoreLabel;
    public UILabel goldLabel;
    public UILabel diamondLabel;
    public UISprite diamodIco;

    public UISprite title;
    /// <summary>
    /// Final values computed in RefreshData. Update spins toward them, and the Refresh*Over steps
    /// write them into the labels.
    /// </summary>
    private int scoreAmount;
    private int goldAmount;
    /// <summary>
    /// Flags that let Update animate the score and gold labels. Each is on only between its start
    /// step and its matching Refresh*Over step.
    /// </summary>
    private bool refreshScore;
    private bool refreshGold;

    public int GetmaozhuNum;
    public int GetmaopaoNum;

    public GameObject btDaojuLibao;
    public GameObject btBuyHejinTanke;

    public GameObject UITrueCard;
    public GameObject UIoverlayer;

    /// <summary>
    /// Running counters shown while spinning. They wrap to 0 once past the band ceiling from
    /// GetMaxValue instead of stopping at the target.
    /// </summary>
    private int tempScore;
    private int tempGold;

	// Use this for initialization
	void Awake()
    {
        // Wires the click handlers once. The rest of the panel is rebuilt on every open in
        // OnEnable.
        UIEventListener.Get(btDaojuLibao).onClick = BtDaojuLibaoCallBack;
        UIEventListener.Get(btBuyHejinTanke).onClick = BtBuyHejinTankCallBack;

        UIEventListener.Get(btContinueWin).onClick = BtContinueWinCallBack;
	}

    void OnEnable()
    {
        btDaojuLibao.SetActive(true);

        // Exactly one of the two continue buttons is visible: btContinueWin on a win,
        // continueButton otherwise.
        if (Global.Instance.overKind == EnumData.OverKind.Win)
        {
            btContinueWin.SetActive(true);
            continueButton.SetActive(false);
        }
        else
        {
            btContinueWin.SetActive(false);
            continueButton.SetActive(true);
        }

        if (Global.Instance == null) { return; }

        if (UIManager.Instance.ciBaoTaGUI.activeSelf)
        {
            UIManager.Instance.ciBaoTaGUI.SetActive(false);
        }

        // Reward labels start hidden and are revealed one at a time by the Refresh chain.
        scoreLabel.gameObject.SetActive(false);
        goldLabel.gameObject.SetActive(false);
        diamondLabel.gameObject.SetActive(false);

        down01.SetActive(true);

        // A tank picked temporarily becomes the current tank once the level ends, and the
        // temporary slot goes back to Null.
        if (Global.Instance.TempCheckedTank != EnumData.HeroTank.Null)
        {
            Global.Instance.CurCheckedTank = Global.Instance.TempCheckedTank;
            Global.Instance.TempCheckedTank = EnumData.HeroTank.Null;
        }

        AudioManager.Instance.StopBG();

        switch (Global.Instance.overKind)
        {
            case EnumData.OverKind.Win:
                Umeng.GA.FinishLevel("level_" + (Global.Instance.CurCheckedLevel + 1));   // 【UMENG】 

                // Counts won levels for a task counter.
                Global.Instance.task03LevelOverTimes++;
                winGUI.SetActive(true);
                failGUI.SetActive(false);
                failGUIForHome.SetActive(false);
                // The firework effect is parented to this panel so it moves and hides with it.
                GameObject tempyanhua = (GameObject)Instantiate(effectYanHua, yanhuaPoint.position, Quaternion.identity);
                tempyanhua.transform.parent = this.transform;
                title.spriteName = "win";
                AudioManager.Instance.Play(clipV, transform.parent.parent, false).Play();

                // Only clearing the highest unlocked level advances UnLockLevel and adds to
                // UserScore, so replaying an earlier level grants no user score. The bonus is the
                // tank level as a percent, e.g. CurScores 1000 with TankLevelForCheck 20 adds
                // 1200.
                if (Global.Instance.CurCheckedLevel == Global.Instance.UnLockLevel)
                {
                    Global.Instance.UnLockLevel++;
                    Global.Instance.UserScore += (int)(Global.Instance.CurScores * (1 + Global.Instance.TankLevelForCheck / 100f));
                }

                // Rewards are credited only on a win, and only after this delay; see RefreshData.
                Invoke("RefreshData", 0.5f);

               // LightingCount drops by 2 when the level's pass count has reached its maximum,
               // otherwise by 1. CurrentPassNumberForCheck rises by one either way.
               if (Global.Instance.MaxPassNumber(Global.Instance.CurCheckedLevel) <= Global.Instance.GetCurrentPassNumber(Global.Instance.CurCheckedLevel))
                {
                    Global.Instance.LightingCount = Global.Instance.LightingCount - 2;
                }
                else
                {
                    Global.Instance.LightingCount = Global.Instance.LightingCount - 1;
                }
                Global.Instance.CurrentPassNumberForCheck = Global.Instance.CurrentPassNumberForCheck + 1;


                continueButton.transform.localPosition = new Vector3(0f, continueButton.transform.localPosition.y,0f);

                break;

            case EnumData.OverKind.Fail:
                Umeng.GA.FailLevel("level_" + (Global.Instance.CurCheckedLevel + 1));  // UMENG

				print("玩家通关失败level_" + (Global.Instance.CurCheckedLevel + 1));

                // Players who already own the HeJin tank get failGUIForHome. Others get failGUI,
                // with GetNumByBuyTank set to 2, the same value BtBuyHejinTankCallBack sets.
                if (Global.Instance.GetTankLevel(EnumData.HeroTank.HeJin) > 0)
                {
                    winGUI.SetActive(false);
                    failGUIForHome.SetActive(true);
                    failGUI.SetActive(false);

                    continueButton.transform.localPosition = new Vector3(0f, continueButton.transform.localPosition.y, 0f);
                }
                else
                { 
                    winGUI.SetActive(false);
                    failGUIForHome.SetActive(false);
                    failGUI.SetActive(true);

                    Global.Instance.GetNumByBuyTank = 2;
                }

                


                up.SetActive(true);

                // The fail path skips the reward chain and only reveals the bottom buttons after
                // 0.8 s.
                Invoke("RefreshConutiueButton", 0.8f);

                title.spriteName = "lose";
                AudioManager.Instance.Play(clipF, transform, false).Play();
                break;

            default: break;
        }

        // Zeroes the label texts so a reopened panel does not show the previous result before the
        // chain rewrites them.
        title.MakePixelPerfect();
        scoreLabel.text = "0";
        goldLabel.text = "0";
        diamondLabel.text = "0";

        // Hidden here; RefreshData shows it again only when the bound task is not complete.
        boundWeiWancheng.SetActive(false);
    }

    void OnDisable()
    {
        if (Global.Instance == null){return;}
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (refreshScore)
        {
            // Each frame adds a fixed step. For scoreAmount 2500 the step is 1234 and the ceiling
            // 9000, so the label reads 1234, 2468 … 8638; then 9872 exceeds 9000 and wraps to 0.
            // The real value appears only in RefreshScoreOver.
            tempScore += GetAddValue(scoreAmount);
            if (tempScore > GetMaxValue(scoreAmount))
            {
                tempScore = 0;
            }
            scoreLabel.text = tempScore.ToString();
        }

        if (refreshGold)
        {
            tempGold += GetAddValue(goldAmount);
            if (tempGold > GetMaxValue(goldAmount))
            {
                tempGold = 0;
            }
            goldLabel.text = tempGold.ToString();
        }
    }

    /// <summary>
    /// Credits all level rewards into Global and starts the display chain.
    /// </summary>
    void RefreshData()
    {
        // The displayed score uses the same tank-level bonus as the first-clear award in OnEnable.
        scoreAmount = (int)(Global.Instance.CurScores * (1 + Global.Instance.TankLevelForCheck / 100f));
        // The gold multiplier depends on WishGod. ATK5, ATK10 and ATK20 add 5, 10 or 20 points to
        // the tank-level percent, GoldDouble doubles the result, and any other wish uses the plain
        // tank-level percent. E.g. CurGolds 200 at level 10 with ATK5 gives 200 × 1.15 = 230.
        if (Global.Instance.WishGod == EnumData.Wish.ATK5.ToString())
        {
            goldAmount = (int)(Global.Instance.CurGolds * (1f + (Global.Instance.TankLevelForCheck + 5f) / 100f));
        }
        else if (Global.Instance.WishGod == EnumData.Wish.ATK10.ToString())
        {
            goldAmount = (int)(Global.Instance.CurGolds * (1 + (Global.Instance.TankLevelForCheck + 10f) / 100));
        }
        else if (Global.Instance.WishGod == EnumData.Wish.ATK20.ToString())
        {
            goldAmount = (int)(Global.Instance.CurGolds * (1f + (Global.Instance.TankLevelForCheck + 20f) / 100));
        }
        else if (Global.Instance.WishGod == EnumData.Wish.GoldDouble.ToString())
        {
            goldAmount = (int)(Global.Instance.CurGolds * (1f + Global.Instance.TankLevelForCheck / 100f) * 2f);
        }
        else
        {
            goldAmount = (int)(Global.Instance.CurGolds * (1f + Global.Instance.TankLevelForCheck / 100f));
        }

        // DoubleGold adds the raw CurGolds once more on top, so the 230 above becomes 430.
        if (Global.Instance.DoubleGold)
        {
            goldAmount += Global.Instance.CurGolds;
        }

        // With the bound task done, the icon shows only the first nonzero reward, in the order
        // diamond, TongQiangTieBi, HongZhaJi, ChaoJiDaoDan, bound gold. If all are zero, the icon
        // keeps its previous sprite.
        if (Global.Instance.IsBoundTaskOver)
        {
            boundWeiWancheng.SetActive(false);

            if (Global.Instance.CurrentDiamond != 0)
            {
                diamodIco.spriteName = "diamond_small";
                diamondLabel.text = "x" + Global.Instance.CurrentDiamond.ToString();
            }
            else if (Global.Instance.CurrentTongQiangTieBi != 0)
            {
                diamodIco.spriteName = "tq";
                diamondLabel.text = "x" + Global.Instance.CurrentTongQiangTieBi.ToString();
            }
            else if (Global.Instance.CurrentHongZhaJi != 0)
            {
                diamodIco.spriteName = "hzj";
                diamondLabel.text = "x" + Global.Instance.CurrentHongZhaJi.ToString();
            }
            else if (Global.Instance.CurrentChaoJiDaoDan != 0)
            {
                diamodIco.spriteName = "cjdd";
                diamondLabel.text = "x" + Global.Instance.CurrentChaoJiDaoDan.ToString();
            }
            else if (Global.Instance.CurrentBoundGold != 0)
            {
                diamodIco.spriteName = "gold_small";
                diamondLabel.text = "x" + Global.Instance.CurrentBoundGold.ToString();
            }

            diamodIco.MakePixelPerfect();
        }
        else
        {
            diamodIco.spriteName = "null";
            diamondLabel.text = string.Empty;
            boundWeiWancheng.SetActive(true);
        }

        // Every Current* reward count is added to the stored totals whether or not the bound task
        // was shown as complete.
        Global.Instance.GoldCount += goldAmount;
        Global.Instance.GoldCount += Global.Instance.CurrentBoundGold;
        Global.Instance.DiamondCount += Global.Instance.CurrentDiamond;
        Global.Instance.BuyedTieQiao += Global.Instance.CurrentTongQiangTieBi;
        Global.Instance.Bombers += Global.Instance.CurrentHongZhaJi;
        Global.Instance.Cannons += Global.Instance.CurrentChaoJiDaoDan;
        up.SetActive(true);
        refreshScore = true;
        scoreLabel.gameObject.SetActive(true);
        // Starts the 0.8 s chain; each step schedules the next.
        Invoke("RefreshScoreOver", 0.8f);
    }

    void RefreshScoreOver()
    {
        refreshScore = false;
        scoreLabel.text = scoreAmount.ToString();
        goldLabel.gameObject.SetActive(true);
        refreshGold = true;
        Invoke("RefreshGoldOver", 0.8f);
    }

    void RefreshGoldOver()
    {
        refreshGold = false;
        goldLabel.text = goldAmount.ToString();
        Invoke("RefreshDimondOver", 0.8f);
    }

    void RefreshDimondOver()
    {
        diamondLabel.gameObject.SetActive(true);
        // The diamond icon pops from double size back to normal, easing in-back over 0.3 s.
        diamodIco.transform.localScale = new Vector3(2, 2, 2);
        iTween.ScaleTo(diamodIco.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.3f, "easeType", iTween.EaseType.easeInBack));
        Invoke("RefreshConutiueButton", 0.8f);              
    }

    void RefreshConutiueButton()
    {
        down.SetActive(true);
    }

    /// <summary>
    /// Returns the wrap ceiling for the spinning counter: a 9 followed by as many zeros as the
    /// value's band. E.g. 2500 lies above 1000, so the ceiling is 9000; 0 or a negative value gives
    /// 0.
    /// </summary>
    int GetMaxValue(int _value)
    {
        if (_value > 10000000) return 90000000;
        if (_value > 1000000) return 9000000;
        if (_value > 100000) return 900000;
        if (_value > 10000) return 90000;
        if (_value > 1000) return 9000;
        if (_value > 100) return 900;
        if (_value > 10) return 90;
        if (_value > 0) return 9;
        return 0;
    }

    /// <summary>
    /// Per-frame step matching GetMaxValue's bands, e.g. 2500 gives 1234. Values of 0 or less give
    /// 0, so the counter stays at 0.
    /// </summary>
    int GetAddValue(int _value)
    {
        if (_value > 10000000) return 12345678;
        if (_value > 1000000) return 1234567;
        if (_value > 100000) return 123456;
        if (_value > 10000) return 12345;
        if (_value > 1000) return 1234;
        if (_value > 100) return 123;
        if (_value > 10) return 12;
        if (_value > 0) return 1;
        return 0;
    }

    /// <summary>
    /// Clears every per-level counter in Global and the cached amounts so the next results screen
    /// starts from zero. It then hides the panel, loads the scene named "null" and clears the wish.
    /// After a win it opens the ranking list, after a failure level select, and it restarts menu
    /// music when music is on.
    /// </summary>
    void OnOverContinueCallback()
    {
        Global.Instance.CurScores = 0;
        Global.Instance.CurGolds = 0;
        Global.Instance.CurrentDiamond = 0;
        Global.Instance.CurrentBoundGold = 0;
        Global.Instance.CurrentTongQiangTieBi = 0;
        Global.Instance.CurrentChaoJiDaoDan = 0;
        Global.Instance.CurrentHongZhaJi = 0;

        scoreAmount = 0;
        goldAmount = 0;

        up.SetActive(false);
        down.SetActive(false);
        down01.SetActive(false);
        NGUITools.SetActive(UIManager.Instance.overGUI, false);
        Application.LoadLevel("null");
        Global.Instance.WishGod = EnumData.Wish.Null.ToString();
        Debug.Log("WishClear<<" + Global.Instance.WishGod);
        switch (Global.Instance.overKind)
        {
            case EnumData.OverKind.Win:
                NGUITools.SetActive(UIManager.Instance.listGUI, true);
                RankListContinueLabel.text = "继续";
                break;
            case EnumData.OverKind.Fail:
                NGUITools.SetActive(UIManager.Instance.levelSelectGUI, true);
                break;
            default: break;
        }
        NGUITools.SetActive(UIManager.Instance.uiBgGUI, true);
        if (Global.Instance.Music) AudioManager.Instance.PlayBG(AudioManager.Instance.clipBgMenu);
    }


    void OnOverBuyGangTieWeiQiangCallback()
    {
    }

    void BtDaojuLibaoCallBack(GameObject p_bt)
    {
        Android.Instance.BuyPropLiBao();
        btDaojuLibao.SetActive(false);
    }

    void BtBuyHejinTankCallBack(GameObject p_bt)
    {
        // Sets the same GetNumByBuyTank value as the fail path, and hides the button once the
        // HeJin tank is owned (level above 0).
        Global.Instance.GetNumByBuyTank = 2;

        if (Global.Instance.GetTankLevel(EnumData.HeroTank.HeJin) > 0)
        {
            btBuyHejinTanke.SetActive(false);
        }        
    }

    /// <summary>
    /// Same counter reset as OnOverContinueCallback, but it stays in the current scene and swaps
    /// this overlay for UITrueCard.
    /// </summary>
    void BtContinueWinCallBack(GameObject p_bt)
    {
        Global.Instance.CurScores = 0;
        Global.Instance.CurGolds = 0;
        Global.Instance.CurrentDiamond = 0;
        Global.Instance.CurrentBoundGold = 0;
        Global.Instance.CurrentTongQiangTieBi = 0;
        Global.Instance.CurrentChaoJiDaoDan = 0;
        Global.Instance.CurrentHongZhaJi = 0;

        scoreAmount = 0;
        goldAmount = 0;
        Global.Instance.WishGod = EnumData.Wish.Null.ToString();
        up.SetActive(false);
        down.SetActive(false);
        down01.SetActive(false);
        UITrueCard.SetActive(true);
        UIoverlayer.SetActive(false);
    }
}

/*
 * Drives the level-select screen. Awake wires every button to its handler, and OnEnable reads the
 * shared Global.Instance state each time the screen opens to refresh fragment counts, synthesis
 * panels, tutorial overlays, an occasional tip and the lock state of the level buttons. Level taps
 * go through OnLevelCallback, which turns the button name into a 0-based index for SelectLevel.
 * The first tap highlights a level through CheckedIco, which also stores it in
 * Global.Instance.CurCheckedLevel, and a second tap on the same level runs
 * OnLevelSelectStartCallback. Leaving starts an exit animation on the down, left and right panels,
 * and 0.3 seconds later an invoked HideSelf method swaps the active UIManager screen.
 */
using System;
using System.Linq;

using UnityEngine;

public class UILevelSelect : MonoBehaviour
{
    /// <summary>
    /// Path prefixes of the three atlas button groups. Awake appends a two-digit number, giving
    /// Level01–Level15 under the first, Level16–Level30 under the second and Level31–Level45 under
    /// the third.
    /// </summary>
    private string levelName01 = "UI Root/Camera/Panel_LevelSelect/Container/Container_left/GameObject/Leve_Panel/LevelAtlas/LevelAtlas01/LevelButtons/Level";
    private string levelName02 = "UI Root/Camera/Panel_LevelSelect/Container/Container_left/GameObject/Leve_Panel/LevelAtlas/LevelAtlas02/LevelButtons/Level";
    private string levelName03 = "UI Root/Camera/Panel_LevelSelect/Container/Container_left/GameObject/Leve_Panel/LevelAtlas/LevelAtlas03/LevelButtons/Level";
    public GameObject blackBgForGuide;
    public GameObject blackBgForGuide01;
    public GameObject guideLabel;
    public UISprite startButton;
    public UISprite upButton01;
    public UISprite upButton02;
    public UILabel upButton03;
    public UILabel upButton04;
    public UIPanel level;
    public GameObject levelbuttonGuide;
    public GameObject UIzhegaiLayer;

    public GameObject tishi;
    public GameObject tishiJianTou;
    public UILabel tishiLabel;

    public GameObject activenessGanTanHao;

    public GameObject up;
    public GameObject down;

    public GameObject left;
    public GameObject right;

    /// <summary>
    /// Indexed by 0-based level. Entries up to and including the unlocked index are shown and the
    /// rest are hidden.
    /// </summary>
    public GameObject[] levelTag;
    /// <summary>
    /// Button sprites indexed by 0-based level. CheckedIco also reads their positions, so any level
    /// index it receives must be below this length.
    /// </summary>
    public UISprite[] levelButtons;

    public GameObject checkedSmall;
    public GameObject checkedBig;
    public UILabel tankName;
    public UILabel levelAltas;
    public UILabel levelVal;
    public UILabel levelAbout;
    public UISprite boundIco;

    /// <summary>
    /// True once a level is highlighted. SelectLevel then treats a tap on the highlighted level as
    /// a start request instead of a new selection.
    /// </summary>
    private bool IsSelectLevel;
    /// <summary>
    /// Copy of Global.Instance.UnLockLevel, the 0-based index of the highest playable level, taken
    /// in OnEnable and RefreshShow.
    /// </summary>
    private int unlockedLevel;

    /// <summary>
    /// Kept between calls. OnLevelSelectStartCallback reuses its last value when CurCheckedTank
    /// matches none of its cases.
    /// </summary>
    private int tempTankIndex;
    public GameObject UILevel2;
    public GameObject UILiebao;

    private GameObject btFreeDiamond;
    /// <summary>
    /// Registers click handlers. GameObject.Find only returns active objects, so all 45 level
    /// buttons must be active in the scene when this runs.
    /// </summary>
    void Awake()
    {
        UIEventListener.Get(BtMaopao).onClick = BtmaopaoCallBack;
        UIEventListener.Get(BtMaozhua).onClick = BtmaozhuaCallBack;
        UIEventListener.Get(BtBaoYan).onClick = BtBaoyanCallBack;
        UIEventListener.Get(BtBaoTou).onClick = BtBaotouCallBack;
        UIEventListener.Get(BtMaopaoBack).onClick = BtmaopaoBackCallBack;
        UIEventListener.Get(BtMaozhuaBack).onClick = BtmaozhuaBackCallBack;
        UIEventListener.Get(btFeijiLibao).onClick = BtfeijilibaoCallback;
        UIEventListener.Get(btHechengPengpengmiao).onClick = BtPengpengmiaoCallback;
        UIEventListener.Get(Bthechengliebao).onClick= BtHechengLieBaoCallBack;
        btFreeDiamond = transform.FindChild("Container/Container_down/ButtonFreeDiamond").gameObject;
        // First atlas: for i below 9 a "0" is inserted, so i = 0 finds Level01 and i = 9 finds
        // Level10, matching the names OnLevelCallback switches on.
        for (int i = 0; i < 15; i++)
        {
            if (i < 9)
            {
                GameObject ojbButton = GameObject.Find(levelName01 + "0" + (i + 1).ToString());
                UIEventListener.Get(ojbButton).onClick = OnLevelCallback;
            }
            else
            {
                GameObject ojbButton = GameObject.Find(levelName01 + (i + 1).ToString());
                UIEventListener.Get(ojbButton).onClick = OnLevelCallback;
            }

        }
        // Second atlas: i + 16 gives Level16 to Level30.
        for (int i = 0; i < 15; i++)
        {
            GameObject ojbButton = GameObject.Find(levelName02 + (i + 16).ToString());
            UIEventListener.Get(ojbButton).onClick = OnLevelCallback;
        }
        // Third atlas: i + 31 gives Level31 to Level45.
        for (int i = 0; i < 15; i++)
        {
            GameObject ojbButton = GameObject.Find(levelName03 + (i + 31).ToString());
            UIEventListener.Get(ojbButton).onClick = OnLevelCallback;
        }

        GameObject objTankButton = transform.FindChild("Container").FindChild("Container_right").FindChild("ButtonTank").gameObject;
        UIEventListener.Get(objTankButton).onClick = OnTankCallback;

        UIEventListener.Get(btFreeDiamond).onClick = BTFreeDiamondCallback;
    }
    
    /// <summary>
    /// Runs on every show. It returns before touching any field when Global.Instance is null, so
    /// nothing is refreshed in that case.
    /// </summary>
    void OnEnable()
    {
        if (Global.Instance == null)
        {
            return;
        }

        // These labels are written now and again after clamping below, so the values left on
        // screen are the clamped ones.
        CatClawNum.text = Global.Instance.GetCatClawFlagement.ToString();
        CatCannonNum.text = Global.Instance.GetCatCaononFlagement.ToString();
        LenpardMetalNum.text = Global.Instance.GetLenpardMetalFlagmentNum.ToString();
        LenpardCannonNum.text = Global.Instance.GetLenpardCannonFlagmentNum.ToString();


        // A tank level above 0 counts as owned. The owned view of each synthesis panel is then
        // shown and the other view hidden.
        if (Global.Instance.GetTankLevel(EnumData.HeroTank.TianQi) > 0)
        {
            UIYoupengpengmao.SetActive(true);
            UIWupengpengmao.SetActive(false);
        }
        else
        {
            UIYoupengpengmao.SetActive(false);
            UIWupengpengmao.SetActive(true);
        }
        if (Global.Instance.GetTankLevel(EnumData.HeroTank.HuanYing) > 0)
        {
            UIYouleibao.SetActive(true);
            UIWuliebao.SetActive(false);
        }
        else
        {
            UIYouleibao.SetActive(false);
            UIWuliebao.SetActive(true);
        }
        // Once the FeiJi tank has a level above 0 its gift button is hidden; OnEnable never shows
        // it again.
        if (Global.Instance.GetTankLevel(EnumData.HeroTank.FeiJi) > 0)
        {
            btFeijiLibao.SetActive(false);
        }

        // Clamps each fragment count to its maximum so the labels and the equality checks below
        // never see a larger value.
        if (Global.Instance.GetCatClawFlagement > Global.Instance.CatClawMaxNum)
        {
            Global.Instance.GetCatClawFlagement = Global.Instance.CatClawMaxNum;
        }
        if (Global.Instance.GetCatCaononFlagement > Global.Instance.CatCaononMaxNum)
        {
            Global.Instance.GetCatCaononFlagement = Global.Instance.CatCaononMaxNum;
        }
        if (Global.Instance.GetLenpardMetalFlagmentNum > Global.Instance.GetLenpardMetalFlagmentMaxNum)
        {
            Global.Instance.GetLenpardMetalFlagmentNum = Global.Instance.GetLenpardMetalFlagmentMaxNum;
        }
        if (Global.Instance.GetLenpardCannonFlagmentNum > Global.Instance.GetLenpardCannonFlagmentMaxNum)
        {
            Global.Instance.GetLenpardCannonFlagmentNum = Global.Instance.GetLenpardCannonFlagmentMaxNum;
        }


        CatClawNum.text = Global.Instance.GetCatClawFlagement.ToString();
        CatCannonNum.text = Global.Instance.GetCatCaononFlagement.ToString();
        LenpardMetalNum.text = Global.Instance.GetLenpardMetalFlagmentNum.ToString();
        LenpardCannonNum.text = Global.Instance.GetLenpardCannonFlagmentNum.ToString();

        // A synthesis button switches to its active look only when both fragment kinds of that
        // tank are exactly at their maximum. For example, claws at maximum but cannon one short
        // leaves both objects as they are.
        if (Global.Instance.GetCatClawFlagement == Global.Instance.CatClawMaxNum && Global.Instance.GetCatCaononFlagement == Global.Instance.CatCaononMaxNum)
        {
            UIhechenghuise.SetActive(false);
            UIhechenglanse.SetActive(true);
        }
        if (Global.Instance.GetLenpardMetalFlagmentNum == Global.Instance.GetLenpardMetalFlagmentMaxNum && Global.Instance.GetLenpardCannonFlagmentNum == Global.Instance.GetLenpardCannonFlagmentMaxNum)
        {
            UIhechenglanseLiebao.SetActive(true);
            UIhechenghuiseLiebao.SetActive(false);

        }



        if (Global.Instance == null)
        {
            return;
        }
        // The flag is cleared before the login screen opens, so it opens once per time ShowLogin
        // is set, and only while the reward switch is on.
        if (NetworkConnections.ShowLogin && UMMananger.Instance.GetLoginToReward_on_off())
        {
            NetworkConnections.ShowLogin = false;
            UIManager.Instance.loginGUI.SetActive(true);
            UILogin.Instance.LoginBounds();
        }

        if (UMMananger.Instance.GetFreeDiamond_on_off())
        {
            btFreeDiamond.SetActive(true);
        }
        else
        {
            btFreeDiamond.SetActive(false);
        }

        UIManager.Instance.gameGUI.SetActive(false);

        // Each guide flag is set before its overlay is shown, so the next OnEnable skips that
        // branch and moves on to the later ones.
        if (!Global.Instance.Guide_Level01_start)
        {
            Global.Instance.Guide_Level01_start = true;
            UIzhegaiLayer.SetActive(true);
            blackBgForGuide.SetActive(true);
            levelbuttonGuide.SetActive(true);
            blackBgForGuide01.SetActive(true);
            UIManager.Instance.accountGuideBg.SetActive(true);
            // Raising startButton and level depths draws them above the black backdrop. OnDisable
            // puts them back to 7 and 4.
            startButton.depth = 70;
            level.depth = 6;
            guideLabel.SetActive(false);
            UIGuide.Instance.jiantouForSelectStart.SetActive(true);
        }
        else if (!Global.Instance.Guide_Level02_up && Global.Instance.UnLockLevel == 1)
        {
            Global.Instance.Guide_Level02_up = true;
            blackBgForGuide.SetActive(true);
            guideLabel.SetActive(true);
            UIManager.Instance.accountGuideBg.SetActive(true);
            // Depths 70 to 73 lift the four upgrade widgets above the backdrop for this guide.
            upButton01.depth = 70;
            upButton02.depth = 71;
            upButton03.depth = 72;
            upButton04.depth = 73;
            UIGuide.Instance.jiantouForSelectUp.SetActive(true);
        }
		else if (UnityEngine.Random.Range(0, 10) < 2)
        {
            tishiJianTou.SetActive(true);
            tishi.SetActive(true);
            UIzhegaiLayer.SetActive(false);
            // Range(0, 3) yields 0, 1 or 2, one value for each tip text below.
            switch (UnityEngine.Random.Range(0, 3))
            {
                case 0:
                    tishiLabel.text = "商城活动！首次购买500钻，赠送“合金战车”！";
                    break;
                case 1:
                    tishiLabel.text = "折扣惊喜！道具大礼包7折优惠中！";
                    break;
                case 2:
                    tishiLabel.text = "商城大反馈！首充1200钻，赠送500钻！";
                    break;
            }
            // HideTiShi hides the tip and its arrow after 6 seconds. OnDisable also hides them if
            // the screen closes first.
            Invoke("HideTiShi", 6);
        }
        else
        {
            tishi.SetActive(false);
        }
        NGUITools.SetActive(UIManager.Instance.AccountGUI, true);
        down.SetActive(true);
        left.SetActive(true);
        right.SetActive(true);
        tankName.text = Global.Instance.TankNameForCheck;

        // CheckedIco writes unlockedLevel into CurCheckedLevel, so the comparison below finds them
        // equal and sets IsSelectLevel to true. A single tap on that level then starts it.
        unlockedLevel = Global.Instance.UnLockLevel;
        CheckedIco(unlockedLevel);

        if (unlockedLevel == Global.Instance.CurCheckedLevel)
        {
            IsSelectLevel = true;
        }
        else
        {
            IsSelectLevel = false;
        }


        // Example with unlockedLevel 6: tags 0 to 6 are shown and tags 7 onward are hidden.
        for (int i = 0; i < levelTag.Length; i++)
        {
            if (i <= unlockedLevel)
            {
                NGUITools.SetActive(levelTag[i], true);
            }
            else
            {
                NGUITools.SetActive(levelTag[i], false);
            }
        }

        // Every fifth level, where (i + 1) % 5 == 0 (indices 4, 9, 14 …), uses the boss sprites.
        // Other levels use the normal open or lock sprite.
        for (int i = 0; i < levelButtons.Length; i++)
        {
            if (i <= unlockedLevel)
            {
                if ((i + 1) % 5 == 0)
                {
                    levelButtons[i].spriteName = "level_boss_open";
                }
                else
                {
                    levelButtons[i].spriteName = "level_1";
                }

            }
            else
            {
                if ((i + 1) % 5 == 0)
                {
                    levelButtons[i].spriteName = "level_boss_close";
                }
                else
                {
                    levelButtons[i].spriteName = "level_lock";
                }

            }
            // The highest unlocked level gets level_2 to mark it as current. A boss level keeps
            // level_boss_open instead.
            if (i == Global.Instance.UnLockLevel)
            {
                if ((i + 1) % 5 != 0)
                {
                    levelButtons[i].spriteName = "level_2";
                }
            }
        }
        // The activeness marker shows once CurActiveness reaches (LingquBoundsLevel + 1) * 20. For
        // example, LingquBoundsLevel 1 needs 40.
        for (int i = 0; i < 5; i++)
        {
            if (Global.Instance.CurActiveness >= (Global.Instance.LingquBoundsLevel + 1) * 20)
            {
                activenessGanTanHao.SetActive(true);
            }
            else
            {
                activenessGanTanHao.SetActive(false);
            }
        }
    }
    public GameObject UIMaozhua;
    public GameObject UImao01;
    public GameObject UIBao01;
    public GameObject BtMaozhua;
    public GameObject BtBaoYan;
    public GameObject BtMaozhuaBack;
    public GameObject UIMaopao;
    public GameObject UImao02;
    public GameObject UIBao02;
    public GameObject BtBaoTou;
    public GameObject BtMaopao;
    public GameObject BtMaopaoBack;
    public GameObject UIhechenghuise;
    public GameObject UIhechenglanse;
    public GameObject UIhechenghuiseLiebao;
    public GameObject UIhechenglanseLiebao;
    public GameObject UIYoupengpengmao;
    public GameObject UIWupengpengmao;
    public GameObject UIYouleibao;
    public GameObject UIWuliebao;
    public UILabel CatClawNum, CatCannonNum, LenpardMetalNum, LenpardCannonNum;
    public GameObject Bthecheng;
    public GameObject Bthechengliebao;

    public GameObject btFeijiLibao;
    public GameObject UIBuyfeijiLayer;
    public GameObject btHechengPengpengmiao;
    public UISprite point02;
    /// <summary>
    /// Target of the Invoke string in OnEnable, so the name must stay as it is.
    /// </summary>
    void HideTiShi()
    {
        tishi.SetActive(false);
        tishiJianTou.SetActive(false);
    }
    /// <summary>
    /// Reverts the guide overlay only while the backdrop is still active and UIGuide.Instance
    /// exists. accountGuideBg is left on while the tank screen is active.
    /// </summary>
    void OnDisable()
    {
        if (blackBgForGuide.activeSelf && UIGuide.Instance)
        {
            blackBgForGuide.SetActive(false);
            levelbuttonGuide.SetActive(false);
            blackBgForGuide01.SetActive(false);
            UIzhegaiLayer.SetActive(false);
            // Restores the depths that the guides raised in OnEnable.
            startButton.depth = 7;
            upButton01.depth = 25;
            upButton02.depth = 26;
            upButton03.depth = 27;
            level.depth = 4;
            if (!UIManager.Instance.tankGUI.activeSelf)
            {
                UIManager.Instance.accountGuideBg.SetActive(false);
            }
            UIGuide.Instance.jiantouForSelectStart.SetActive(false);
            UIGuide.Instance.jiantouForSelectUp.SetActive(false);
        }
        tishiJianTou.SetActive(false);
        tishi.SetActive(false);
    }


    // Use this for initialization
    void Start()
    {
        
    }

    
    /// <summary>
    /// Redraws the name, highlight, tags and button sprites the same way OnEnable does. It
    /// highlights CurCheckedLevel rather than the unlocked level, and leaves IsSelectLevel and the
    /// guides untouched.
    /// </summary>
    public void RefreshShow()
    {
        tankName.text = Global.Instance.TankNameForCheck;

        unlockedLevel = Global.Instance.UnLockLevel;
        CheckedIco(Global.Instance.CurCheckedLevel);

        for (int i = 0; i < levelTag.Length; i++)
        {
            if (i <= unlockedLevel)
            {
                NGUITools.SetActive(levelTag[i], true);
            }
            else
            {
                NGUITools.SetActive(levelTag[i], false);
            }
        }

        for (int i = 0; i < levelButtons.Length; i++)
        {
            if (i <= unlockedLevel)
            {
                if ((i + 1) % 5 == 0)
                {
                    levelButtons[i].spriteName = "level_boss_open";
                }
                else
                {
                    levelButtons[i].spriteName = "level_1";
                }

            }
            else
            {
                if ((i + 1) % 5 == 0)
                {
                    levelButtons[i].spriteName = "level_boss_close";
                }
                else
                {
                    levelButtons[i].spriteName = "level_lock";
                }

            }
            if (i == Global.Instance.UnLockLevel)
            {
                if ((i + 1) % 5 != 0)
                {
                    levelButtons[i].spriteName = "level_2";
                }
            }
        }


       
    }

    /// <summary>
    /// Maps a button name LevelNN to index NN - 1, so Level17 gives 16. Any other name is ignored.
    /// </summary>
    void OnLevelCallback(GameObject _button)
    {
        switch (_button.name)
        {
            case "Level01":
                SelectLevel(0);
                break;
            case "Level02":
                SelectLevel(1);
                break;
            case "Level03":
                SelectLevel(2);
                break;
            case "Level04":
                SelectLevel(3);
                break;
            case "Level05":
                SelectLevel(4);
                break;
            case "Level06":
                SelectLevel(5);
                break;
            case "Level07":
                SelectLevel(6);
                break;
            case "Level08":
                SelectLevel(7);
                break;
            case "Level09":
                SelectLevel(8);
                break;
            case "Level10":
                SelectLevel(9);
                break;
            case "Level11":
                SelectLevel(10);
                break;
            case "Level12":
                SelectLevel(11);
                break;
            case "Level13":
                SelectLevel(12);
                break;
            case "Level14":
                SelectLevel(13);
                break;
            case "Level15":
                SelectLevel(14);
                break;
            case "Level16":
                SelectLevel(15);
                break;
            case "Level17":
                SelectLevel(16);
                break;
            case "Level18":
                SelectLevel(17);
                break;
            case "Level19":
                SelectLevel(18);
                break;
            case "Level20":
                SelectLevel(19);
                break;
            case "Level21":
                SelectLevel(20);
                break;
            case "Level22":
                SelectLevel(21);
                break;
            case "Level23":
                SelectLevel(22);
                break;
            case "Level24":
                SelectLevel(23);
                break;
            case "Level25":
                SelectLevel(24);
                break;
            case "Level26":
                SelectLevel(25);
                break;
            case "Level27":
                SelectLevel(26);
                break;
            case "Level28":
                SelectLevel(27);
                break;
            case "Level29":
                SelectLevel(28);
                break;
            case "Level30":
                SelectLevel(29);
                break;
            case "Level31":
                SelectLevel(30);
                break;
            case "Level32":
                SelectLevel(31);
                break;
            case "Level33":
                SelectLevel(32);
                break;
            case "Level34":
                SelectLevel(33);
                break;
            case "Level35":
                SelectLevel(34);
                break;
            case "Level36":
                SelectLevel(35);
                break;
            case "Level37":
                SelectLevel(36);
                break;
            case "Level38":
                SelectLevel(37);
                break;
            case "Level39":
                SelectLevel(38);
                break;
            case "Level40":
                SelectLevel(39);
                break;
            case "Level41":
                SelectLevel(40);
                break;
            case "Level42":
                SelectLevel(41);
                break;
            case "Level43":
                SelectLevel(42);
                break;
            case "Level44":
                SelectLevel(43);
                break;
            case "Level45":
                SelectLevel(44);
                break;
        }
    }

    /// <summary>
    /// Moves the selection marker onto levelButtons[_level] and stores _level as CurCheckedLevel.
    /// It then fills the reward, remaining-tries, icon and title labels.
    /// </summary>
    public void CheckedIco(int _level)
    {
        // Boss levels, where _level + 1 is a multiple of 5, use the big marker. The other marker
        // is hidden so only one shows at a time.
        if ((_level + 1) % 5 == 0)
        {
            checkedBig.SetActive(true);
            checkedSmall.SetActive(false);
            checkedBig.transform.position = levelButtons[_level].transform.position;
            Global.Instance.CurCheckedLevel = _level;
        }
        else
        {
            checkedBig.SetActive(false);
            checkedSmall.SetActive(true);
            checkedSmall.transform.position = levelButtons[_level].transform.position;
            Global.Instance.CurCheckedLevel = _level;
        }


        // Remaining tries are MaxPassNumber minus GetCurrentPassNumber, floored at 0. When none
        // are left, the NGUI colour tag [ff0000] prints the number in red, so a maximum of 3 with
        // 3 used shows a red 0.
        if (Global.Instance.MaxPassNumber(_level) > Global.Instance.GetCurrentPassNumber(_level))
        {
            levelAbout.text = "\n奖励：    x " + Global.Instance.BoundCount(_level).ToString() + "\n今日剩余：" + Mathf.Max(0, (Global.Instance.MaxPassNumber(_level) - Global.Instance.GetCurrentPassNumber(_level))).ToString() + "次";
        }
        else
        {
            levelAbout.text = "\n奖励：    x " + Global.Instance.BoundCount(_level).ToString() + "\n今日剩余：[ff0000]" + Mathf.Max(0, (Global.Instance.MaxPassNumber(_level) - Global.Instance.GetCurrentPassNumber(_level))).ToString() + "次";
        }
        // Each known BoundKind string selects its own icon sprite. Any other kind leaves the
        // previous sprite in place.
        if (Global.Instance.BoundKind(_level) == "金币")
        {
            boundIco.spriteName = "gold_small";
            boundIco.MakePixelPerfect();
        }
        else if (Global.Instance.BoundKind(_level) == "钻石")
        {
            boundIco.spriteName = "diamond_small";
            boundIco.MakePixelPerfect();
        }
        else if (Global.Instance.BoundKind(_level) == "铜墙铁壁")
        {
            boundIco.spriteName = "tq";
            boundIco.MakePixelPerfect();
        }
        else if (Global.Instance.BoundKind(_level) == "超级导弹")
        {
            boundIco.spriteName = "cjdd";
            boundIco.MakePixelPerfect();
        }
        else if (Global.Instance.BoundKind(_level) == "轰炸机群")
        {
            boundIco.spriteName = "hzj";
            boundIco.MakePixelPerfect();
        }

        // Gives the position within the 15-level atlas. _level 16 gives 17 % 15 = 2, while _level
        // 29 gives 0, which the else branch replaces with 15.
        if ((_level + 1) % 15 != 0)
        {
            levelVal.text = ((_level + 1) % 15).ToString() + " " + LevelData.levelName[_level];
        }
        else
        {
            levelVal.text = "15 " + LevelData.levelName[_level];
        }
        // The atlas prefix is chosen by range 0–14, 15–29 or 30–44. For 45 or above no branch runs
        // and the old prefix stays.
        if (_level < 15)
        {
            levelAltas.text = "关卡：1-";
        }
        if (_level >= 15 && _level < 30)
        {
            levelAltas.text = "关卡：2-";
        }
        if (_level >= 30 && _level < 45)
        {
            levelAltas.text = "关卡：3-";
        }
    }

    /// <summary>
    /// Ignores levels above UnLockLevel. Otherwise the first tap highlights the level, and later
    /// taps start it if it is already highlighted or move the highlight to it.
    /// </summary>
    private void SelectLevel(int _level)
    {
        if (_level <= Global.Instance.UnLockLevel)
        {
            if (!IsSelectLevel)
            {
                CheckedIco(_level);
                IsSelectLevel = true;
            }
            else if (IsSelectLevel)
            {
                if (_level == Global.Instance.CurCheckedLevel)
                {
                    OnLevelSelectStartCallback();
                }
                else
                {
                    CheckedIco(_level);
                }
            }
        }
    }
    /// <summary>
    /// Plays the exit animation on the three panels, then switches to the cover screen 0.3 seconds
    /// later through HideSelfForCover.
    /// </summary>
    private void OnLevelSelectBackCallback()
    {
        Invoke("HideSelfForCover", 0.3f);
        down.GetComponent<ToolsUIDestoryAnimation>().Begin();
        left.GetComponent<ToolsUIDestoryAnimation>().Begin();
        right.GetComponent<ToolsUIDestoryAnimation>().Begin();
    }

    /// <summary>
    /// Handles a start request for CurCheckedLevel. It hides the zhegai layer, then checks
    /// remaining tries and tank power before leaving for the prop screen.
    /// </summary>
    private void OnLevelSelectStartCallback()
    {
        if (UIzhegaiLayer.activeSelf)
        {
            UIzhegaiLayer.SetActive(false);
        }
        // The two switches map CurCheckedTank to an index and back, which leaves any of the six
        // listed tanks unchanged. For any other value, tempTankIndex keeps its previous value and
        // the second switch writes that earlier tank into CurCheckedTank.
        switch (Global.Instance.CurCheckedTank)
        {
            case EnumData.HeroTank.HuiXiong:
                tempTankIndex = 0;
                break;
            case EnumData.HeroTank.TianQi:
                tempTankIndex = 1;
                break;
            case EnumData.HeroTank.HuanYing:
                tempTankIndex = 2;
                break;
            case EnumData.HeroTank.HeJin:
                tempTankIndex = 3;
                break;
            case EnumData.HeroTank.FeiJi:
                tempTankIndex = 4;
                break;
            case EnumData.HeroTank.GangTieXia:
                tempTankIndex = 5;
                break;
        }
        switch (tempTankIndex)
        {
            case 0:
                Global.Instance.CurCheckedTank = EnumData.HeroTank.HuiXiong;
                break;
            case 1:
                Global.Instance.CurCheckedTank = EnumData.HeroTank.TianQi;
                break;
            case 2:
                Global.Instance.CurCheckedTank = EnumData.HeroTank.HuanYing;
                break;
            case 3:
                Global.Instance.CurCheckedTank = EnumData.HeroTank.HeJin;
                break;
            case 4:
                Global.Instance.CurCheckedTank = EnumData.HeroTank.FeiJi;
                break;
            case 5:
                Global.Instance.CurCheckedTank = EnumData.HeroTank.GangTieXia;
                break;
        }
        // With no tries left, tiaoZhanCiShuBuZuGUI opens and the level-select screen stays open.
        if (Global.Instance.MaxPassNumber(Global.Instance.CurCheckedLevel) <= Global.Instance.GetCurrentPassNumber(Global.Instance.CurCheckedLevel))
        {
            UIManager.Instance.tiaoZhanCiShuBuZuGUI.SetActive(true);
        }
        else
        {
            // Power is (ATK/100 × HP/100)^0.7 + 10. For example, ATK 1000 and HP 1000 give 100^0.7
            // ≈ 25.1, plus 10 ≈ 35.1, which opens zhanlibuzuGUI if the level's ZhanLiBuZuData
            // entry is above that.
            if (Math.Pow(Global.Instance.TankATKForCheck / 100f * (Global.Instance.TankHpForCheck / 100f), 0.7) + 10 < LevelData.ZhanLiBuZuData[Global.Instance.CurCheckedLevel])
            {
                UIManager.Instance.zhanlibuzuGUI.SetActive(true);
            }
            else
            {
                // With enough power, the exit animation starts now and HideSelfForProp switches
                // screens 0.3 seconds later.
                Invoke("HideSelfForProp", 0.3f);
                down.GetComponent<ToolsUIDestoryAnimation>().Begin();
                left.GetComponent<ToolsUIDestoryAnimation>().Begin();
                right.GetComponent<ToolsUIDestoryAnimation>().Begin();
            }
        }
    }

    /// <summary>
    /// Same exit sequence as the start path, ending at the tank screen.
    /// </summary>
    private void OnTankCallback(GameObject _button)
    {       
        Invoke("HideSelfForTank", 0.3f);
        down.GetComponent<ToolsUIDestoryAnimation>().Begin();
        left.GetComponent<ToolsUIDestoryAnimation>().Begin();
        right.GetComponent<ToolsUIDestoryAnimation>().Begin();
    }


   
    /// <summary>
    /// Each HideSelf method is called by name through Invoke, so renaming one breaks its Invoke
    /// string.
    /// </summary>
    void HideSelfForTank()
    {
        NGUITools.SetActive(UIManager.Instance.tankGUI, true);
        NGUITools.SetActive(UIManager.Instance.levelSelectGUI, false);
    }
    void HideSelfForProp()
    {
        NGUITools.SetActive(UIManager.Instance.levelSelectGUI, false);
        NGUITools.SetActive(UIManager.Instance.propGUI, true);
    }
    void HideSelfForCover()
    {
        NGUITools.SetActive(UIManager.Instance.coverGUI, true);
        NGUITools.SetActive(UIManager.Instance.levelSelectGUI, false);
    }

    /// <summary>
    /// Switches straight to the activeness screen, without the exit animation.
    /// </summary>
    private void OnActivenessCallback()
    {
        UIManager.Instance.activenessGUI.SetActive(true);
        UIManager.Instance.levelSelectGUI.SetActive(false);
    }

    private void OnLiPinCallback()
    {
        UIManager.Instance.liPinGUI.SetActive(true);
    }

    /// <summary>
    /// Deactivating this object runs OnDisable, which clears the guide overlay and the tip before
    /// the free-diamond screen opens.
    /// </summary>
    private void BTFreeDiamondCallback(GameObject p_bt)
    {

        gameObject.SetActive(false);

        UIManager.Instance.AccountGUI.SetActive(false);
        UIManager.Instance.freeDiamondGUI.SetActive(true);
    }


    /// <summary>
    /// UIMaozhua shows one of two views, UImao01 or UIBao01. This handler and BtBaoyanCallBack each
    /// open it on one view, and BtmaozhuaBackCallBack closes it.
    /// </summary>
    private void BtmaozhuaCallBack(GameObject p_bt)
    {
        UIMaozhua.SetActive(true);
        UImao01.SetActive(true);
        UIBao01.SetActive(false);

    }
    /// <summary>
    /// UIMaopao works the same way with UImao02 and UIBao02, and BtmaopaoBackCallBack closes it.
    /// </summary>
    private void BtmaopaoCallBack(GameObject p_bt)
    {
        UIMaopao.SetActive(true);
        UImao02.SetActive(true);
        UIBao02.SetActive(false);

    }
    private void BtBaoyanCallBack(GameObject p_bt)
    {
        UIMaozhua.SetActive(true);
        UImao01.SetActive(false);
        UIBao01.SetActive(true);

    }
    private void BtBaotouCallBack(GameObject p_bt)
    {
        UIMaopao.SetActive(true);
        UImao02.SetActive(false);
        UIBao02.SetActive(true);
    }
    private void BtmaozhuaBackCallBack(GameObject p_bt)
    {
        UIMaozhua.SetActive(false);
    }
    private void BtmaopaoBackCallBack(GameObject p_bt)
    {
        UIMaopao.SetActive(false);
    }
    private void BtHechengCallBack(GameObject p_bt)
    {
    }

    private void BtfeijilibaoCallback(GameObject p_bt)
    {
        UIBuyfeijiLayer.SetActive(true);
    }

    /// <summary>
    /// Sets the TianQi tank to level 1, refreshes UITank for it, plays the upgrade sound and
    /// switches to the owned view that OnEnable would show on the next open.
    /// </summary>
    private void BtPengpengmiaoCallback(GameObject p_bt)
    {
        Global.Instance.SetTankLevel(EnumData.HeroTank.TianQi, 1);
        UITank.Instance.TankInfo(EnumData.HeroTank.TianQi);
        AudioManager.Instance.Play(PrefabManager.Instance.audioUpgrade, transform, false).Play();

        UIYoupengpengmao.SetActive(true);
        UIWupengpengmao.SetActive(false);

    }

    /// <summary>
    /// Same as above for the HuanYing tank and its two panel views.
    /// </summary>
    private void BtHechengLieBaoCallBack(GameObject p_bt)
    {
        Global.Instance.SetTankLevel(EnumData.HeroTank.HuanYing, 1);
        UITank.Instance.TankInfo(EnumData.HeroTank.HuanYing);
        AudioManager.Instance.Play(PrefabManager.Instance.audioUpgrade, transform, false).Play();

        UIYouleibao.SetActive(true);
        UIWuliebao.SetActive(false);
    }



   
}

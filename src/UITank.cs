/// <summary>
/// Drives the NGUI tank selection screen: it lists the hero tanks, shows one tank's stats, and lets
/// the player unlock, upgrade, synthesize or buy tanks, then leave for the prop screen or level
/// select. Awake registers the singleton and wires the click handlers. OnEnable rebuilds every
/// panel from Global.Instance and ends in TankInfo. Thumbnail and magnifier clicks set
/// Num_fangdajing and Global.Instance.CurShowTank, then re-run TankInfo. Purchases change tank
/// levels or currency in Global.Instance and call TankInfo again. PointForTank and TankForPoint
/// convert between tanks and slots, so the tanks and points arrays must be laid out in that same
/// slot order.
/// </summary>
public class UITank : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Only Awake assigns this, so it points at the last UITank that woke up and stays set after
    /// that component is disabled.
    /// </summary>
    private static UITank instance;

    /// <summary>
    /// Read-only access to the singleton. It is null until some UITank has run Awake.
    /// </summary>
    public static UITank Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Dark overlay for the first-upgrade guide. OnEnable turns it on, and OnBuyCallback checks
    /// activeSelf to tell whether the guide is still running before it tears the guide down.
    /// </summary>
    public UnityEngine.GameObject blackBgForGuide;
    /// <summary>
    /// upButton01 to upButton06 get depths 70 to 75 while the guide overlay is shown, which draws
    /// them above it. OnBuyCallback puts them back to 12 to 17. Any of them may be left unassigned,
    /// because each use is null-checked.
    /// </summary>
    public UISprite upButton01;
    public UISprite upButton02;
    public UISprite upButton03;
    public UILabel upButton04;
    public UILabel upButton05;
    public UILabel upButton06;

    /// <summary>
    /// These panels belong to TianQi, HuanYing and HeJin. OnBuyCallback shows the matching one when
    /// the player does not have enough diamonds to open that tank.
    /// </summary>
    public UnityEngine.GameObject rmbTianQi;
    public UnityEngine.GameObject rmbHuanYing;
    public UnityEngine.GameObject rmbHeJin;

    /// <summary>
    /// The three side panels are re-activated in OnEnable. Before the screen hides, their
    /// ToolsUIDestoryAnimation components run.
    /// </summary>
    public UnityEngine.GameObject down;
    public UnityEngine.GameObject left;
    public UnityEngine.GameObject right;
    public UnityEngine.GameObject guide;
    public UnityEngine.GameObject guideUpGrade01;
    public UnityEngine.GameObject guideUpGrade02;

    /// <summary>
    /// Tank models and page dots, indexed by slot. The slot comes from PointForTank or
    /// Num_fangdajing: 0 HuiXiong, 1 TianQi, 2 HuanYing, 3 HeJin, 4 FeiJi, 5 GangTieXia, 6
    /// HuiMeiQiShi.
    /// </summary>
    public UnityEngine.GameObject[] tanks;
    public UISprite[] points;

    /// <summary>
    /// UpdateFlag fills these. Slots 0 and 1 show the HP and ATK gains. The last two slots always
    /// read "+1%". Both arrays need at least two entries; with fewer than four, the first and last
    /// pairs overlap.
    /// </summary>
    public UnityEngine.GameObject[] upFlags;
    public UILabel[] upValue;

    /// <summary>
    /// TankInfo sets fillAmount on the HP and ATK bars and localScale on all five bars.
    /// </summary>
    public UISprite showBarForHp;
    public UISprite showBarForATK;
    public UISprite showBarForFire;
    public UISprite showBarForBulletSpeed;
    public UISprite showBarForMoveSpeed;
    public UISprite showBarBgForHp;
    public UISprite showBarBgForATK;
    public UISprite showBarBgForFire;
    public UISprite showBarBgForBulletSpeed;
    public UISprite showBarBgForMoveSpeed;

    /// <summary>
    /// TankInfo fills these labels for the displayed tank. A stat whose printed value is -1000 is
    /// shown as "???".
    /// </summary>
    public UILabel tankName;
    public UILabel tankMaxLevel;
    public UILabel tankHp;
    public UILabel tankAttack;
    public UILabel tankFire;
    public UILabel tankBulletSpeed;
    public UILabel tankMoveSpeed;
    public UILabel tankGoldAdd;
    public UILabel tankScoreAdd;
    public UILabel tankAbout;

    /// <summary>
    /// Visible only when the displayed tank is owned and is not HuiMeiQiShi. It is hidden for tanks
    /// that still need to be opened.
    /// </summary>
    public UnityEngine.GameObject startButton;
    public UnityEngine.GameObject buy;
    public UILabel buyPrice;
    public UILabel buyPriceString;
    public UILabel upGradeLabel;
    public UISprite buyIco;
    public UnityEngine.GameObject upgrade;
    public UISprite buttonBuyYuan;
    /// <summary>
    /// TankInfo shows this only while FeiJi is displayed and not yet owned, and hides it at the
    /// start of every other call.
    /// </summary>
    public UnityEngine.GameObject feiJiSongZuan;

    /// <summary>
    /// World positions where upgrade effects spawn. During an upgrade they are punched to 1.3x
    /// scale and tweened back to 1.
    /// </summary>
    public UnityEngine.Transform hpPoint;
    public UnityEngine.Transform atkPoint;

    UnityEngine.GameObject BtVideo;

    /// <summary>
    /// The list view and the detail view, shown one at a time. OnEnable and the back or guide
    /// callbacks show the list; a magnifier click shows the detail.
    /// </summary>
    public UnityEngine.GameObject ObjUITankShow;
    public UnityEngine.GameObject ObjUITankLine;
    public UnityEngine.GameObject ObjFangdajing01;
    public UnityEngine.GameObject ObjFangdajing02;
    public UnityEngine.GameObject ObjFangdajing03;
    public UnityEngine.GameObject ObjFangdajing04;
    public UnityEngine.GameObject ObjFangdajing05;
    public UnityEngine.GameObject ObjFangdajing06;
    /// <summary>
    /// Slot index 0 to 5 of the last tank picked by a magnifier or thumbnail click. Value 1 means
    /// TianQi and value 2 means HuanYing, and these two values decide which fragment overlay is
    /// visible.
    /// </summary>
    public int Num_fangdajing = 0;

    /// <summary>
    /// Purchase popups for FeiJi and HeJin, opened and closed by the paired buttons wired in Awake.
    /// </summary>
    public UnityEngine.GameObject ObjUIBuyFeiji;
    public UnityEngine.GameObject objBugFeiji;
    public UnityEngine.GameObject button_FeijiCallBack;

    public UnityEngine.GameObject ObjUIBuyHejin;
    public UnityEngine.GameObject objBugHejin;
    public UnityEngine.GameObject button_HejinCallBack;

    /// <summary>
    /// Thumbnails 01 to 06, in slot order. The selected owned tank uses sprite "ui_lxdl" and shows
    /// its matching UIFight marker; every other thumbnail uses "Tank_Show_0". BtChangeCor
    /// identifies a clicked thumbnail by GameObject names "bg_small01" to "bg_small06", so the
    /// scene objects must keep those names.
    /// </summary>
    public UISprite bgSmall01;
    public UISprite bgSmall02;
    public UISprite bgSmall03;
    public UISprite bgSmall04;
    public UISprite bgSmall05;
    public UISprite bgSmall06;
    public UnityEngine.GameObject UIFight01;
    public UnityEngine.GameObject UIFight02;
    public UnityEngine.GameObject UIFight03;
    public UnityEngine.GameObject UIFight04;
    public UnityEngine.GameObject UIFight05;
    public UnityEngine.GameObject UIFight06;
    public UnityEngine.GameObject UIlevelLayer;
    public UnityEngine.GameObject UITankLayer;

    /// <summary>
    /// Synthesis button for TianQi, handled by BtpengpengMaoCallBack.
    /// </summary>
    public UnityEngine.GameObject Btpengpengmaohecheng;
    /// <summary>
    /// Each buy/owned pair is toggled in OnEnable from the tank's level: level above 0 shows the
    /// owned panel, otherwise the buy or synthesis panel. UIUnLockhejin appears instead of the
    /// HuanYing synthesis panel while UnLockLevel is below 15.
    /// </summary>
    public UnityEngine.GameObject UIgangtiexiaBuy;
    public UnityEngine.GameObject UIgangtiexiaYongyou;
    public UnityEngine.GameObject UIfeijiBuy;
    public UnityEngine.GameObject UIfeijiyongyou;
    public UnityEngine.GameObject UIUnLockhejin;
    public UnityEngine.GameObject UIhejinBuy;
    public UnityEngine.GameObject UIhejinyongyou;
    public UnityEngine.GameObject UIpengpengmaohecheng;
    public UnityEngine.GameObject UIpengpengmaoyiyonyyou;
    public UnityEngine.GameObject UIliebaohecheng;
    public UnityEngine.GameObject UIliebaoyiyongyou;
    public UnityEngine.GameObject UIgangtiexiaLayer;

    /// <summary>
    /// Both buttons start a purchase through Android.Instance. The HeJin button also records
    /// purchase source 3 in Global.Instance.GetNumByBuyTank.
    /// </summary>
    public UnityEngine.GameObject btBuyFeiji;
    public UnityEngine.GameObject btBuyHejin;
    public UnityEngine.GameObject UIPengpengmaoBuy;                 //猫咪合成板
    public UnityEngine.GameObject UIPengpengmaoBuyLayer;            //猫咪合成上的碎片信息
    public UnityEngine.GameObject UILiebaoLayer;                    //猎豹合成上的碎片信息

    /// <summary>
    /// Fragment counts, refreshed only in OnEnable, so they can lag behind Global.Instance until
    /// the screen is shown again.
    /// </summary>
    public UILabel CatClawNum;
    public UILabel CatCannonNum;
    public UILabel LenpardMetalFlagmentNum;
    public UILabel LenpardCannonFlagmentNum;
    public UILabel pengpengmaoText;
    public UnityEngine.GameObject btDaojuLibao;

    public UnityEngine.GameObject btBuyLieBao;                      //猎豹的合成按钮
    public UnityEngine.GameObject btFlagmentBuzu;                   //碎片不足点击发出弹框，

    public UnityEngine.GameObject UIFlagmentpengpengmao;           //碎片不足弹框上面标识猫的
    public UnityEngine.GameObject UIFlagmentLiebao;            //碎片不足弹框上面标识猎豹的

    public UnityEngine.GameObject UIFlagmengBuZu;               //碎片不足弹框
    /// <summary>
    /// Set to 1 when the TianQi fragment shortage dialog opens, and to 2 for HuanYing.
    /// </summary>
    private int flagmentBuZuKind = 0;

    /// <summary>
    /// FeijiBuyFinish hides both of these once FeiJi is granted.
    /// </summary>
    public UnityEngine.GameObject UIlibaoFeiji;
    public UnityEngine.GameObject UIZhanlibuzuBuyFeiji;

    /// <summary>
    /// HejinBuyFinish hides this after HeJin is granted.
    /// </summary>
    public UnityEngine.GameObject BtBuyHejinFinsh;

    /// <summary>
    /// OnPress clears this on every press and every release.
    /// </summary>
    private bool isTouch;

    /// <summary>
    /// Runs before OnEnable. It registers the singleton and attaches NGUI click handlers. Magnifier
    /// buttons and thumbnails are null-checked, so any of them may be missing. The other button
    /// fields are passed straight to UIEventListener.Get, so they must be assigned in the scene.
    /// </summary>
    private void Awake()
    {
        instance = this;

        //放大镜回调
        if (ObjFangdajing01)
        {
            // All six magnifier buttons share one handler, which tells them apart by GameObject
            // name.
            UIEventListener.Get(ObjFangdajing01).onClick = BtfangdajingBackCall;
        }
        if (ObjFangdajing02)
        {
            UIEventListener.Get(ObjFangdajing02).onClick = BtfangdajingBackCall;
        }
        if (ObjFangdajing03)
        {
            UIEventListener.Get(ObjFangdajing03).onClick = BtfangdajingBackCall;
        }
        if (ObjFangdajing04)
        {
            UIEventListener.Get(ObjFangdajing04).onClick = BtfangdajingBackCall;
        }
        if (ObjFangdajing05)
        {
            UIEventListener.Get(ObjFangdajing05).onClick = BtfangdajingBackCall;
        }
        if (ObjFangdajing06)
        {
            UIEventListener.Get(ObjFangdajing06).onClick = BtfangdajingBackCall;
        }

        //购买飞机回调
        UIEventListener.Get(objBugFeiji).onClick = BtBuyFeijiCallBack;
        UIEventListener.Get(button_FeijiCallBack).onClick = BtBuyFeijiBackCall;

        //购买合金回调
        UIEventListener.Get(objBugHejin).onClick = BtBuyHejinCallBack;
        UIEventListener.Get(button_HejinCallBack).onClick = BtBuyHejinBackCall;

        //点击切换
        if (bgSmall01)
        {
            // All six thumbnails share BtChangeCor, which reads the clicked object's name to
            // decide which tank was picked.
            UIEventListener.Get(bgSmall01.gameObject).onClick = BtChangeCor;
        }
        if (bgSmall02)
        {
            UIEventListener.Get(bgSmall02.gameObject).onClick = BtChangeCor;
        }
        if (bgSmall03)
        {
            UIEventListener.Get(bgSmall03.gameObject).onClick = BtChangeCor;
        }
        if (bgSmall04)
        {
            UIEventListener.Get(bgSmall04.gameObject).onClick = BtChangeCor;
        }
        if (bgSmall05)
        {
            UIEventListener.Get(bgSmall05.gameObject).onClick = BtChangeCor;
        }
        if (bgSmall06)
        {
            UIEventListener.Get(bgSmall06.gameObject).onClick = BtChangeCor;
        }

        // The TianQi and HuanYing synthesis buttons check fragment counts; the FeiJi, HeJin and
        // GangTieXia buttons go straight to a purchase.
        UIEventListener.Get(Btpengpengmaohecheng).onClick = BtpengpengMaoCallBack;

        UIEventListener.Get(btBuyFeiji).onClick = BtBuyFeijiSucessCallBack;
        UIEventListener.Get(btBuyHejin).onClick = BtBuyHejinSucessCallBack;

        UIEventListener.Get(UIgangtiexiaBuy).onClick = BtBuyGangtiexiaSucessCallBack;


        UIEventListener.Get(btBuyLieBao).onClick = BtLieBaoCallBack;



        UIEventListener.Get(btFlagmentBuzu).onClick = BtFlagmentCallBack;

    }

    /// <summary>
    /// Rebuilds the whole screen each time it becomes active, because ownership, fragments and the
    /// checked tank may have changed elsewhere. Order matters: panel visibility, then the thumbnail
    /// highlight, then the guide, then the model, dots and TankInfo. CurShowTank is synced to
    /// CurCheckedTank before TankInfo so that prices are worked out for the right tank.
    /// </summary>
    private void OnEnable()
    {
        // These fragment overlays are reset before the Global null check, so they start collapsed
        // even when Global.Instance is missing.
        UIPengpengmaoBuyLayer.SetActive(false);
        UIPengpengmaoBuy.SetActive(true);
        UILiebaoLayer.SetActive(false);


        if (Global.Instance == null)
            return;

        // Switching the BoxCollider off and then on leaves it enabled whatever its earlier state
        // was. A BoxCollider must be on this object, or GetComponent returns null here.
        transform.GetComponent<UnityEngine.BoxCollider>().enabled = false;
        transform.GetComponent<UnityEngine.BoxCollider>().enabled = true;

        //碎片总数显示
        CatClawNum.text = Global.Instance.GetCatClawFlagement.ToString();
        CatCannonNum.text = Global.Instance.GetCatCaononFlagement.ToString();

        LenpardMetalFlagmentNum.text = Global.Instance.GetLenpardMetalFlagmentNum.ToString();
        LenpardCannonFlagmentNum.text = Global.Instance.GetLenpardCannonFlagmentNum.ToString();

        // The GangTieXia layer depends on FeiJi being owned. FeijiBuyFinish also activates it.
        if (Global.Instance.GetTankLevel(EnumData.HeroTank.FeiJi) > 0)
        {
            UIgangtiexiaLayer.SetActive(true);
        }
        else
        {
            UIgangtiexiaLayer.SetActive(false);
        }

        // Each of these six blocks is identical: it hides every UIFight marker and resets every
        // thumbnail to "Tank_Show_0". The net effect is a single reset whenever at least one of
        // these tanks is owned. If none is owned, the thumbnails keep their earlier sprites. The
        // switch below then highlights the checked tank.
        if (Global.Instance.GetTankLevel(EnumData.HeroTank.HuiXiong) > 0)
        {
            UIFight01.SetActive(false);
            UIFight02.SetActive(false);
            UIFight03.SetActive(false);
            UIFight04.SetActive(false);
            UIFight05.SetActive(false);
            UIFight06.SetActive(false);
            bgSmall01.spriteName = "Tank_Show_0";
            bgSmall01.MakePixelPerfect();
            bgSmall02.spriteName = "Tank_Show_0";
            bgSmall02.MakePixelPerfect();
            bgSmall03.spriteName = "Tank_Show_0";
            bgSmall03.MakePixelPerfect();
            bgSmall04.spriteName = "Tank_Show_0";
            bgSmall04.MakePixelPerfect();
            bgSmall05.spriteName = "Tank_Show_0";
            bgSmall05.MakePixelPerfect();
            bgSmall06.spriteName = "Tank_Show_0";
            bgSmall06.MakePixelPerfect();
        }
        if (Global.Instance.GetTankLevel(EnumData.HeroTank.TianQi) > 0)
        {
            UIFight01.SetActive(false);
            UIFight02.SetActive(false);
            UIFight03.SetActive(false);
            UIFight04.SetActive(false);
            UIFight05.SetActive(false);
            UIFight06.SetActive(false);
            bgSmall01.spriteName = "Tank_Show_0";
            bgSmall01.MakePixelPerfect();
            bgSmall02.spriteName = "Tank_Show_0";
            bgSmall02.MakePixelPerfect();
            bgSmall03.spriteName = "Tank_Show_0";
            bgSmall03.MakePixelPerfect();
            bgSmall04.spriteName = "Tank_Show_0";
            bgSmall04.MakePixelPerfect();
            bgSmall05.spriteName = "Tank_Show_0";
            bgSmall05.MakePixelPerfect();
            bgSmall06.spriteName = "Tank_Show_0";
            bgSmall06.MakePixelPerfect();
        }
        if (Global.Instance.GetTankLevel(EnumData.HeroTank.HuanYing) > 0)
        {
            UIFight01.SetActive(false);
            UIFight02.SetActive(false);
            UIFight03.SetActive(false);
            UIFight04.SetActive(false);
            UIFight05.SetActive(false);
            UIFight06.SetActive(false);
            bgSmall01.spriteName = "Tank_Show_0";
            bgSmall01.MakePixelPerfect();
            bgSmall02.spriteName = "Tank_Show_0";
            bgSmall02.MakePixelPerfect();
            bgSmall03.spriteName = "Tank_Show_0";
            bgSmall03.MakePixelPerfect();
            bgSmall04.spriteName = "Tank_Show_0";
            bgSmall04.MakePixelPerfect();
            bgSmall05.spriteName = "Tank_Show_0";
            bgSmall05.MakePixelPerfect();
            bgSmall06.spriteName = "Tank_Show_0";
            bgSmall06.MakePixelPerfect();
        }
        if (Global.Instance.GetTankLevel(EnumData.HeroTank.HeJin) > 0)
        {
            UIFight01.SetActive(false);
            UIFight02.SetActive(false);
            UIFight03.SetActive(false);
            UIFight04.SetActive(false);
            UIFight05.SetActive(false);
            UIFight06.SetActive(false);
            bgSmall01.spriteName = "Tank_Show_0";
            bgSmall01.MakePixelPerfect();
            bgSmall02.spriteName = "Tank_Show_0";
            bgSmall02.MakePixelPerfect();
            bgSmall03.spriteName = "Tank_Show_0";
            bgSmall03.MakePixelPerfect();
            bgSmall04.spriteName = "Tank_Show_0";
            bgSmall04.MakePixelPerfect();
            bgSmall05.spriteName = "Tank_Show_0";
            bgSmall05.MakePixelPerfect();
            bgSmall06.spriteName = "Tank_Show_0";
            bgSmall06.MakePixelPerfect();
        }
        if (Global.Instance.GetTankLevel(EnumData.HeroTank.FeiJi) > 0)
        {
            UIFight01.SetActive(false);
            UIFight02.SetActive(false);
            UIFight03.SetActive(false);
            UIFight04.SetActive(false);
            UIFight05.SetActive(false);
            UIFight06.SetActive(false);
            bgSmall01.spriteName = "Tank_Show_0";
            bgSmall01.MakePixelPerfect();
            bgSmall02.spriteName = "Tank_Show_0";
            bgSmall02.MakePixelPerfect();
            bgSmall03.spriteName = "Tank_Show_0";
            bgSmall03.MakePixelPerfect();
            bgSmall04.spriteName = "Tank_Show_0";
            bgSmall04.MakePixelPerfect();
            bgSmall05.spriteName = "Tank_Show_0";
            bgSmall05.MakePixelPerfect();
            bgSmall06.spriteName = "Tank_Show_0";
            bgSmall06.MakePixelPerfect();
        }
        if (Global.Instance.GetTankLevel(EnumData.HeroTank.GangTieXia) > 0)
        {
            UIFight01.SetActive(false);
            UIFight02.SetActive(false);
            UIFight03.SetActive(false);
            UIFight04.SetActive(false);
            UIFight05.SetActive(false);
            UIFight06.SetActive(false);
            bgSmall01.spriteName = "Tank_Show_0";
            bgSmall01.MakePixelPerfect();
            bgSmall02.spriteName = "Tank_Show_0";
            bgSmall02.MakePixelPerfect();
            bgSmall03.spriteName = "Tank_Show_0";
            bgSmall03.MakePixelPerfect();
            bgSmall04.spriteName = "Tank_Show_0";
            bgSmall04.MakePixelPerfect();
            bgSmall05.spriteName = "Tank_Show_0";
            bgSmall05.MakePixelPerfect();
            bgSmall06.spriteName = "Tank_Show_0";
            bgSmall06.MakePixelPerfect();
        }
        // Shows either the buy panel or the owned panel for GangTieXia, FeiJi and HeJin, based on
        // whether each level is above 0.
        if (Global.Instance.GetTankLevel(EnumData.HeroTank.GangTieXia) > 0)
        {
            UIgangtiexiaBuy.SetActive(false);
            UIgangtiexiaYongyou.SetActive(true);
        }
        else
        {
            UIgangtiexiaBuy.SetActive(true);
            UIgangtiexiaYongyou.SetActive(false);
        }

        if (Global.Instance.GetTankLevel(EnumData.HeroTank.FeiJi) > 0)
        {
            UIfeijiBuy.SetActive(false);
            UIfeijiyongyou.SetActive(true);
        }
        else
        {
            UIfeijiBuy.SetActive(true);
            UIfeijiyongyou.SetActive(false);
        }

        if (Global.Instance.GetTankLevel(EnumData.HeroTank.HeJin) > 0)
        {
            UIhejinBuy.SetActive(false);
            UIhejinyongyou.SetActive(true);
        }
        else
        {
            UIhejinBuy.SetActive(true);
            UIhejinyongyou.SetActive(false);
        }

        // TianQi is the tank built from cat fragments, so its synthesis panel is the pengpengmao
        // one.
        if (Global.Instance.GetTankLevel(EnumData.HeroTank.TianQi) > 0)
        {
            UIpengpengmaohecheng.SetActive(false);
            UIpengpengmaoyiyonyyou.SetActive(true);
        }
        else
        {
            UIpengpengmaohecheng.SetActive(true);
            UIpengpengmaoyiyonyyou.SetActive(false);
        }

        // While HuanYing is not owned, its synthesis panel needs UnLockLevel 15 or more. For
        // example, UnLockLevel 14 shows UIUnLockhejin and hides synthesis, while 15 shows
        // synthesis and hides UIUnLockhejin.
        if (Global.Instance.GetTankLevel(EnumData.HeroTank.HuanYing) > 0)
        {
            UIliebaohecheng.SetActive(false);
            UIliebaoyiyongyou.SetActive(true);
            UIUnLockhejin.SetActive(false);
        }
        else
        {
            if (Global.Instance.UnLockLevel < 15)
            {
                UIUnLockhejin.SetActive(true);
                UIliebaohecheng.SetActive(false);
                UIliebaoyiyongyou.SetActive(false);
            }
            if (Global.Instance.UnLockLevel >= 15)
            {
                UIUnLockhejin.SetActive(false);
                UIliebaohecheng.SetActive(true);
                UIliebaoyiyongyou.SetActive(false);
            }

            UIliebaoyiyongyou.SetActive(false);
        }


        // Highlights the checked tank's thumbnail and shows its UIFight marker. HuiMeiQiShi and
        // any other value fall through with no highlight.
        switch (Global.Instance.CurCheckedTank)
        {
            case EnumData.HeroTank.HuiXiong:
                {
                    bgSmall01.spriteName = "ui_lxdl";
                    bgSmall01.MakePixelPerfect();
                    UIFight01.SetActive(true);
                    break;
                }
            case EnumData.HeroTank.TianQi:
                {
                    bgSmall02.spriteName = "ui_lxdl";
                    bgSmall02.MakePixelPerfect();
                    UIFight02.SetActive(true);
                    break;
                }
            case EnumData.HeroTank.HuanYing:
                {
                    bgSmall03.spriteName = "ui_lxdl";
                    bgSmall03.MakePixelPerfect();
                    UIFight03.SetActive(true);
                    break;
                }
            case EnumData.HeroTank.HeJin:
                {
                    bgSmall04.spriteName = "ui_lxdl";
                    bgSmall04.MakePixelPerfect();
                    UIFight04.SetActive(true);
                    break;
                }
            case EnumData.HeroTank.FeiJi:
                {
                    bgSmall05.spriteName = "ui_lxdl";
                    bgSmall05.MakePixelPerfect();
                    UIFight05.SetActive(true);
                    break;
                }
            case EnumData.HeroTank.GangTieXia:
                {
                    bgSmall06.spriteName = "ui_lxdl";
                    bgSmall06.MakePixelPerfect();
                    UIFight06.SetActive(true);
                    break;
                }

            default:
                break;
        }

        // TankData.Instance is needed from here on, both for the guide's max-level test and for
        // TankInfo.
        if (Global.Instance == null || TankData.Instance == null)
            return;

        // The first-upgrade guide starts at most once. It needs UnLockLevel to be exactly 1 and
        // Guide_tank_up to be false. Both guide flags are set before the max-level test, so the
        // guide is marked done even when the overlay is skipped.
        if (!Global.Instance.Guide_tank_up)
        {
            if (Global.Instance.UnLockLevel == 1)
            {
                Global.Instance.Guide_tank_up = true;
                Global.Instance.Guide_Level02_up = true;
                // CurShowTank still holds its value from before this enable, because it is
                // reassigned further down. The overlay is shown only when TankLevelForCheck is
                // below that tank's max level.
                if (Global.Instance.TankLevelForCheck < TankData.Instance.TankMaxLevel(Global.Instance.CurShowTank))
                {
                    blackBgForGuide.SetActive(true);
                    UIManager.Instance.accountGuideBg.SetActive(true);
                    if (upButton01)
                    {
                        upButton01.depth = 70;
                    }
                    if (upButton02)
                    {
                        upButton02.depth = 71;
                    }
                    if (upButton03)
                    {
                        upButton03.depth = 72;
                    }
                    if (upButton04)
                    {
                        upButton04.depth = 73;
                    }
                    if (upButton05)
                    {
                        upButton05.depth = 74;
                    }
                    if (upButton06)
                    {
                        upButton06.depth = 75;
                    }
                    UIGuide.Instance.jiantouForTankUp.SetActive(true);
                }
            }
        }

        // Resets every page dot to "choose_1", then shows and marks only the checked tank.
        // PointForTank returns 1000 for a tank it does not map, and indexing tanks or points with
        // that throws, so CurCheckedTank must be one of the seven mapped tanks.
        down.SetActive(true);
        left.SetActive(true);
        right.SetActive(true);
        for (int i = 0; i < points.Length; i++)
        {
            points[i].spriteName = "choose_1";
        }
        // Gives the checked model a ToolsMoveTo target of Vector3.zero before activating it. The
        // magnifier path uses Vector3.right instead.
        tanks[PointForTank(Global.Instance.CurCheckedTank)].GetComponent<ToolsMoveTo>().SetTargetPoint(UnityEngine.Vector3.zero, 0.0f, 0.0f, false);
        tanks[PointForTank(Global.Instance.CurCheckedTank)].SetActive(true);
        // TankPriceForUpgrade reads CurShowTank, so it must match the tank passed to TankInfo
        // before that call.
        Global.Instance.CurShowTank = Global.Instance.CurCheckedTank;
        points[PointForTank(Global.Instance.CurShowTank)].spriteName = "choose_2";
        TankInfo(Global.Instance.CurCheckedTank);

        // The screen always opens on the list view.
        ObjUITankLine.SetActive(true);
        ObjUITankShow.SetActive(false);
    }
    /// <summary>
    /// Hides every tank model so the next OnEnable shows only the checked one. Nothing is done when
    /// Global.Instance is missing.
    /// </summary>
    private void OnDisable()
    {
        if (Global.Instance == null)
            return;
        for (int i = 0; i < tanks.Length; i++)
        {
            tanks[i].SetActive(false);
        }
    }
    private void Start()
    {
    }

    /// <summary>
    /// NGUI sends OnPress with true on press and false on release. Both clear isTouch.
    /// </summary>
    private void OnPress(bool pressed)
    {
        isTouch = false;
    }

    /// <summary>
    /// Fills the stat panel and the action button for one tank. Stats come from TankData at the
    /// tank's current level in Global. The button reads upgrade (升级) for an owned tank below max
    /// level, open (开启) or synthesize (合成) for an unowned tank, and a placeholder for HuiMeiQiShi
    /// at max. It ends with UpdateFlag, and if the tank is owned it also becomes CurCheckedTank.
    /// Many handlers call this after changing levels so the screen matches Global again.
    /// </summary>
    public void TankInfo(EnumData.HeroTank _tank)
    {
        feiJiSongZuan.SetActive(false);
        buyIco.gameObject.SetActive(true);

        int tankMaxLevel = TankData.Instance.TankMaxLevel(_tank);
        int curLevel = Global.Instance.GetTankLevel(_tank);
        float hp = TankData.Instance.GetTankHp(_tank, curLevel);
        float attack = TankData.Instance.GetTankATK(_tank, curLevel);
        float moveSpeed = TankData.Instance.TankSpeed(_tank);
        float fire = TankData.Instance.Fire(_tank);
        float bulletSpeed = TankData.Instance.BulletSpeed(_tank);
        string about = TankData.Instance.TankAbout(_tank);

        // The fill is the current-level value divided by the max-level value. For example, HP 500
        // now and 2000 at max gives a fill of 0.25.
        showBarForHp.fillAmount = TankData.Instance.GetTankHp(_tank, curLevel) / TankData.Instance.GetTankHp(_tank, TankData.Instance.TankMaxLevel(_tank));
        showBarForATK.fillAmount = TankData.Instance.GetTankATK(_tank, curLevel) / TankData.Instance.GetTankATK(_tank, TankData.Instance.TankMaxLevel(_tank));

        tankName.text = TankData.Instance.TankName(_tank);
        this.tankMaxLevel.text = curLevel.ToString() + "/" + TankData.Instance.TankMaxLevel(_tank).ToString();
        // A value of -1000 marks a missing stat. Each field is compared through its printed text,
        // so curLevel matches only at exactly -1000, and HP matches any value that truncates to
        // -1000.
        if (curLevel.ToString() == "-1000")
        {
            this.tankMaxLevel.text = "???";
        }
        tankHp.text = ((int)hp).ToString();
        if (tankHp.text == "-1000")
        {
            tankHp.text = "???";
        }
        tankAttack.text = ((int)attack).ToString();
        if (tankAttack.text == "-1000")
        {
            tankAttack.text = "???";
        }
        // Move speed is shown as ten times the value, truncated. For example, 0.35 becomes 3.
        tankMoveSpeed.text = ((int)(moveSpeed * 10)).ToString();
        if (moveSpeed.ToString() == "-1000")
        {
            tankMoveSpeed.text = "???";
        }
        tankAbout.text = about.ToString();
        tankBulletSpeed.text = ((int)bulletSpeed).ToString();
        if (tankBulletSpeed.text == "-1000")
        {
            tankBulletSpeed.text = "???";
        }
        // Fire is shown inverted, as 10 minus the truncated value times ten. For example, 0.2
        // shows 8, so a smaller fire value gives a larger number.
        tankFire.text = (10 - (int)(fire * 10)).ToString();
        if (fire.ToString() == "-1000")
        {
            tankFire.text = "???";
        }
        // The gold and score bonuses both show the level as a percentage. For example, level 12
        // shows "12%".
        tankGoldAdd.text = curLevel.ToString() + "%";
        if (curLevel.ToString() == "-1000")
        {
            tankGoldAdd.text = "???";
        }
        tankScoreAdd.text = curLevel.ToString() + "%";

        // The HP bar's width scale is maxLevel / 60, and the ATK bar gets 0.7 of that. For
        // example, max level 30 gives 0.5 and 0.35. The switch below fixes the other bars per
        // tank, and for HuiMeiQiShi it also replaces the HP and ATK scales.
        showBarForHp.transform.localScale = new UnityEngine.Vector3((float)tankMaxLevel / 60, 1, 1);
        showBarForATK.transform.localScale = new UnityEngine.Vector3((float)tankMaxLevel / 60 * .7f, 1, 1);

        switch (_tank)
        {
            case EnumData.HeroTank.HuiXiong:
                showBarForFire.transform.localScale = new UnityEngine.Vector3(0.15f, 1, 1);
                showBarForBulletSpeed.transform.localScale = new UnityEngine.Vector3(0.2f, 1, 1);
                showBarForMoveSpeed.transform.localScale = new UnityEngine.Vector3(0.25f, 1, 1);
                break;
            case EnumData.HeroTank.TianQi:
                showBarForFire.transform.localScale = new UnityEngine.Vector3(0.25f, 1, 1);
                showBarForBulletSpeed.transform.localScale = new UnityEngine.Vector3(0.3f, 1, 1);
                showBarForMoveSpeed.transform.localScale = new UnityEngine.Vector3(0.4f, 1, 1);
                break;
            case EnumData.HeroTank.HuanYing:
                showBarForFire.transform.localScale = new UnityEngine.Vector3(0.35f, 1, 1);
                showBarForBulletSpeed.transform.localScale = new UnityEngine.Vector3(0.4f, 1, 1);
                showBarForMoveSpeed.transform.localScale = new UnityEngine.Vector3(.5f, 1, 1);
                break;
            case EnumData.HeroTank.HeJin:
                showBarForFire.transform.localScale = new UnityEngine.Vector3(.45f, 1, 1);
                showBarForBulletSpeed.transform.localScale = new UnityEngine.Vector3(.5f, 1, 1);
                showBarForMoveSpeed.transform.localScale = new UnityEngine.Vector3(.6f, 1, 1);
                break;
            case EnumData.HeroTank.FeiJi:
                showBarForFire.transform.localScale = new UnityEngine.Vector3(.6f, 1, 1);
                showBarForBulletSpeed.transform.localScale = new UnityEngine.Vector3(.65f, 1, 1);
                showBarForMoveSpeed.transform.localScale = new UnityEngine.Vector3(.7f, 1, 1);
                break;
            case EnumData.HeroTank.GangTieXia:
                showBarForFire.transform.localScale = new UnityEngine.Vector3(.7f, 1, 1);
                showBarForBulletSpeed.transform.localScale = new UnityEngine.Vector3(.75f, 1, 1);
                showBarForMoveSpeed.transform.localScale = new UnityEngine.Vector3(.8f, 1, 1);
                break;
            case EnumData.HeroTank.HuiMeiQiShi:
                showBarForFire.transform.localScale = new UnityEngine.Vector3(0.7f, 1, 1);
                showBarForBulletSpeed.transform.localScale = new UnityEngine.Vector3(0.8f, 1, 1);
                showBarForMoveSpeed.transform.localScale = new UnityEngine.Vector3(0.65f, 1, 1);
                showBarForHp.transform.localScale = new UnityEngine.Vector3(0.9f, 1, 1);
                showBarForATK.transform.localScale = new UnityEngine.Vector3(0.83f, 1, 1);
                break;
        }

        // The action button stays visible while the tank is below max level. Whether the tank is
        // owned (level above 0) then decides between upgrade and open.
        if (curLevel < tankMaxLevel)
        {
            NGUITools.SetActive(upgrade, true);

            if (curLevel > 0)
            {
                buyPriceString.text = string.Empty;

                upGradeLabel.text = "升级";
                buttonBuyYuan.spriteName = "button_1";
                NGUITools.SetActive(startButton, true);
                // Upgrades cost gold through level 19 and diamonds from level 20, matching where
                // TankPriceForUpgrade switches to its small diamond prices.
                if (curLevel > 19)
                {
                    buyIco.spriteName = "diamond_small";
                }
                else
                {
                    buyIco.spriteName = "gold_small";
                }
                buyIco.MakePixelPerfect();

                // CurShowTank is set before the price lookup because TankPriceForUpgrade reads it,
                // not _tank.
                Global.Instance.CurShowTank = _tank;
                buyPrice.text = TankPriceForUpgrade(curLevel).ToString();
            }
            else
            {
                // For an unowned tank the Start button is hidden, and the icon sprite is set from
                // TankPriceIcoForOpen.
                if (_tank == EnumData.HeroTank.FeiJi)
                {
                    feiJiSongZuan.SetActive(true);
                }
                upGradeLabel.text = "开启";
                buttonBuyYuan.spriteName = "button_3";
                NGUITools.SetActive(startButton, false);
                buyIco.spriteName = TankPriceIcoForOpen(_tank);
                buyIco.gameObject.SetActive(true);
                buyIco.MakePixelPerfect();
                // The marker "null" means a real-money price: HeJin and FeiJi show their open
                // price with the 元 suffix. TianQi and HuanYing show chapter text and no price, and
                // their icon is hidden. GangTieXia shows its diamond price.
                if (TankPriceIcoForOpen(_tank) == "null")
                {
                    buyPrice.text = TankPriceForOpen(_tank).ToString() + "元";
                    buyPriceString.text = string.Empty;
                }
                else
                {
                    if (_tank == EnumData.HeroTank.TianQi)
                    {
                        buyPriceString.text = "第一章可获得";
                        upGradeLabel.text = "合成";
                        buyPrice.text = string.Empty;
                        buyIco.gameObject.SetActive(false);
                    }
                    if (_tank == EnumData.HeroTank.HuanYing)
                    {
                        buyPriceString.text = "第二章可获得";
                        upGradeLabel.text = "合成";
                        buyPrice.text = string.Empty;
                        buyIco.gameObject.SetActive(false);
                    }
                    if (_tank == EnumData.HeroTank.GangTieXia)
                    {
                        buyPrice.text = TankPriceForOpen(_tank).ToString();
                        buyPriceString.text = string.Empty;
                    }
                }
            }
        }
        else
        {
            // At max level the action button is hidden. HuiMeiQiShi instead reuses it as a
            // disabled-looking "神秘" button, with "敬请期待" text and no icon or price.
            NGUITools.SetActive(upgrade, false);
            if (_tank == EnumData.HeroTank.HuiMeiQiShi)
            {
                NGUITools.SetActive(startButton, false);
                NGUITools.SetActive(upgrade, true);
                upGradeLabel.text = "神秘";
                buttonBuyYuan.spriteName = "button_3";
                NGUITools.SetActive(startButton, false);
                buyIco.spriteName = string.Empty;
                buyPrice.text = string.Empty;
                buyPriceString.text = "敬请期待";

            }
            else
            {
                NGUITools.SetActive(startButton, true);
            }
        }

        // UpdateFlag runs after the button setup and shows increment flags only for owned tanks
        // below max level.
        UpdateFlag(_tank);

        // Only an owned tank becomes the checked tank, which is the one a battle will start with.
        // An unowned tank is only displayed.
        if (curLevel > 0)
        {
            Global.Instance.CurCheckedTank = _tank;
        }
    }

    /// <summary>
    /// Returns the cost of the next upgrade for CurShowTank, ignoring any tank argument. The price
    /// tier is chosen from that tank's stored level in Global, while the arithmetic uses _level
    /// minus one. Examples: HuiXiong level 5 costs 100 + 4*100 = 500. HuanYing level 10 costs 1000
    /// + 9*500 = 5500. TianQi level 20 costs 3 + 0*3 = 3. HeJin levels 20 to 24 cost 10. Tanks with
    /// no branch cost 0.
    /// </summary>
    private int TankPriceForUpgrade(int _level)
    {
        // After the decrement, level 1 maps to 0, so the first upgrade costs the base price.
        _level--; //于2014-12-5修正价格问题
        if (Global.Instance.CurShowTank == EnumData.HeroTank.HuiXiong)
        {
            return 100 + _level * 100;
        }
        else if (Global.Instance.CurShowTank == EnumData.HeroTank.TianQi)
        {
            if (Global.Instance.GetTankLevel(EnumData.HeroTank.TianQi) < 20)
            {
                return 500 + _level * 250;
            }
            else
            {
                return 3 + (_level - 19) * 3;
            }
        }
        else if (Global.Instance.CurShowTank == EnumData.HeroTank.HuanYing)
        {
            if (Global.Instance.GetTankLevel(EnumData.HeroTank.HuanYing) < 20)
            {
                return 1000 + _level * 500;
            }
            else
            {
                return 5 + (_level - 19) * 3;

            }
        }
        else if (Global.Instance.CurShowTank == EnumData.HeroTank.HeJin)
        {
            if (Global.Instance.GetTankLevel(EnumData.HeroTank.HeJin) < 20)
            {
                return 800 + _level * 300;
            }
            else if (Global.Instance.GetTankLevel(EnumData.HeroTank.HeJin) > 19 && Global.Instance.GetTankLevel(EnumData.HeroTank.HeJin) < 25)
            {
                return 10;
            }
            else if (Global.Instance.GetTankLevel(EnumData.HeroTank.HeJin) > 24 && Global.Instance.GetTankLevel(EnumData.HeroTank.HeJin) < 30)
            {
                return 30;
            }
            else if (Global.Instance.GetTankLevel(EnumData.HeroTank.HeJin) > 29 && Global.Instance.GetTankLevel(EnumData.HeroTank.HeJin) < 35)
            {
                return 40;
            }
            else
            {
                return 50;
            }
        }
        else if (Global.Instance.CurShowTank == EnumData.HeroTank.FeiJi)
        {
            // FeiJi is the only tank with its diamond tier checked first. For example, level 3
            // costs 1600 + 2*100 = 1800, and level 20 costs 30 + 0*5 = 30.
            if (Global.Instance.GetTankLevel(EnumData.HeroTank.FeiJi) > 19)
            {
                return 30 + (_level - 19) * 5;
            }
            return 1600 + _level * 100;
        }
        else if (Global.Instance.CurShowTank == EnumData.HeroTank.GangTieXia)
        {
            // GangTieXia prices step by level: 2500 + 600 per level below 20, then 30, 40 and 50
            // for the bands from 20 to 34. The >24 && <40 test runs after the 25 to 34 bands, so
            // it effectively covers 35 to 39 at 60. Then 70 for 40 to 44, 80 for 45 to 49, 90 for
            // 50 to 54, and 100 from 55 on.
            if (Global.Instance.GetTankLevel(EnumData.HeroTank.GangTieXia) < 20)
            {
                return 2500 + _level * 600;
            }
            else if (Global.Instance.GetTankLevel(EnumData.HeroTank.GangTieXia) > 19 && Global.Instance.GetTankLevel(EnumData.HeroTank.GangTieXia) < 25)
            {
                return 30;
            }
            else if (Global.Instance.GetTankLevel(EnumData.HeroTank.GangTieXia) > 24 && Global.Instance.GetTankLevel(EnumData.HeroTank.GangTieXia) < 30)
            {
                return 40;
            }
            else if (Global.Instance.GetTankLevel(EnumData.HeroTank.GangTieXia) > 29 && Global.Instance.GetTankLevel(EnumData.HeroTank.GangTieXia) < 35)
            {
                return 50;
            }
            else if (Global.Instance.GetTankLevel(EnumData.HeroTank.GangTieXia) > 24 && Global.Instance.GetTankLevel(EnumData.HeroTank.GangTieXia) < 40)
            {
                return 60;
            }
            else if (Global.Instance.GetTankLevel(EnumData.HeroTank.GangTieXia) > 39 && Global.Instance.GetTankLevel(EnumData.HeroTank.GangTieXia) < 45)
            {
                return 70;
            }
            else if (Global.Instance.GetTankLevel(EnumData.HeroTank.GangTieXia) > 44 && Global.Instance.GetTankLevel(EnumData.HeroTank.GangTieXia) < 50)
            {
                return 80;
            }
            else if (Global.Instance.GetTankLevel(EnumData.HeroTank.GangTieXia) > 49 && Global.Instance.GetTankLevel(EnumData.HeroTank.GangTieXia) < 55)
            {
                return 90;
            }
            else
            {
                return 100;
            }
        }
        return 0;
    }

    /// <summary>
    /// Chooses the upgrade currency from Global.Instance.TankLevelForCheck rather than _level:
    /// diamonds above 19, gold otherwise. OnBuyCallback compares the result against "gold_small"
    /// and "diamond_small".
    /// </summary>
    private string TankPriceIcoForUpgrade(int _level)
    {
        if (Global.Instance.TankLevelForCheck > 19)
        {
            return "diamond_small";
        }
        return "gold_small";
    }

    /// <summary>
    /// Opening prices. TianQi and HuanYing cost 0 because they are synthesized from fragments. The
    /// currency comes from TankPriceIcoForOpen. Tanks not listed, such as HuiXiong, return -1000,
    /// which TankInfo prints as a price.
    /// </summary>
    public int TankPriceForOpen(EnumData.HeroTank _tank)
    {
        switch (_tank)
        {
            case EnumData.HeroTank.TianQi:
                {
                    return 0;
                }
            case EnumData.HeroTank.HuanYing:
                {
                    return 0;
                }
            case EnumData.HeroTank.HeJin:
                {
                    return 10;
                }
            case EnumData.HeroTank.FeiJi:
                {
                    return 29;
                }
            case EnumData.HeroTank.GangTieXia:
                {
                    return 2680;
                }
        }
        return -1000;
    }

    /// <summary>
    /// Returns either a sprite name or a marker. "null" marks a real-money price, and
    /// "diamond_small" is used for GangTieXia. TianQi's "1" and HuanYing's "2" match neither
    /// currency, so OnBuyCallback opens neither of them through a currency branch. Tanks not listed
    /// are logged and get "-1000".
    /// </summary>
    private string TankPriceIcoForOpen(EnumData.HeroTank _tank)
    {
        switch (_tank)
        {
            case EnumData.HeroTank.TianQi:
                {
                    return "1";
                }
            case EnumData.HeroTank.HuanYing:
                {
                    return "2";
                }
            case EnumData.HeroTank.HeJin:
                {
                    return "null";
                }
            case EnumData.HeroTank.FeiJi:
                {
                    return "null";
                }
            case EnumData.HeroTank.GangTieXia:
                {
                    return "diamond_small";
                }
        }
        UnityEngine.Debug.Log("ico is error");
        return "-1000";
    }

    /// <summary>
    /// Clears every increment flag, then shows the HP, ATK and two "+1%" flags only when the tank
    /// is owned and below max level. Unowned and maxed tanks show none.
    /// </summary>
    private void UpdateFlag(EnumData.HeroTank p_tank)
    {
        for (int i = 0; i < upFlags.Length; i++)
        {
            upFlags[i].SetActive(false);
        }
        if (Global.Instance.GetTankLevel(p_tank) < TankData.Instance.TankMaxLevel(p_tank) && Global.Instance.GetTankLevel(p_tank) > 0)
        {
            upFlags[0].SetActive(true);
            upValue[0].text = Global.Instance.HPUpdateValue.ToString();
            upFlags[1].SetActive(true);
            upValue[1].text = Global.Instance.ATKUpdateValue.ToString();
            upFlags[upFlags.Length - 1].SetActive(true);
            upFlags[upFlags.Length - 2].SetActive(true);
            upValue[upValue.Length - 1].text = "+1%";
            upValue[upValue.Length - 2].text = "+1%";
        }
    }

    /// <summary>
    /// Maps a tank to its slot in tanks, points and the thumbnails. Anything outside the seven
    /// tanks is logged and returns 1000, which throws when a caller uses it as an array index.
    /// </summary>
    private int PointForTank(EnumData.HeroTank _tank)
    {
        switch (_tank)
        {
            case EnumData.HeroTank.HuiXiong:
                {
                    return 0;
                }
            case EnumData.HeroTank.TianQi:
                {
                    return 1;
                }
            case EnumData.HeroTank.HuanYing:
                {
                    return 2;
                }
            case EnumData.HeroTank.HeJin:
                {
                    return 3;
                }
            case EnumData.HeroTank.FeiJi:
                {
                    return 4;
                }
            case EnumData.HeroTank.GangTieXia:
                {
                    return 5;
                }
            case EnumData.HeroTank.HuiMeiQiShi:
                {
                    return 6;
                }
            default:
                {
                    UnityEngine.Debug.LogError("current tank is no");
                    break;
                }
        }
        return 1000;
    }

    /// <summary>
    /// Inverse of PointForTank for slots 0 to 6. Any other slot is logged and returns
    /// HeroTank.Null.
    /// </summary>
    private EnumData.HeroTank TankForPoint(int _point)
    {
        switch (_point)
        {
            case 0:
                {
                    return EnumData.HeroTank.HuiXiong;
                }
            case 1:
                {
                    return EnumData.HeroTank.TianQi;
                }
            case 2:
                {
                    return EnumData.HeroTank.HuanYing;
                }
            case 3:
                {
                    return EnumData.HeroTank.HeJin;
                }
            case 4:
                {
                    return EnumData.HeroTank.FeiJi;
                }
            case 5:
                {
                    return EnumData.HeroTank.GangTieXia;
                }
            case 6:
                {
                    return EnumData.HeroTank.HuiMeiQiShi;
                }
            default:
                {
                    UnityEngine.Debug.LogError("current point is no");
                    break;
                }
        }
        return EnumData.HeroTank.Null;
    }

    /// <summary>
    /// Grants GangTieXia at level 1 and refreshes whatever tank is currently displayed. Unlike
    /// BtBuyGangtiexiaSucessCallBack, it leaves the buy and owned panels as they are and charges
    /// nothing.
    /// </summary>
    public void GangTieXiaBuyFinish()
    {
        Global.Instance.SetTankLevel(EnumData.HeroTank.GangTieXia, 1);
        TankInfo(Global.Instance.CurShowTank);
        AudioManager.Instance.Play(PrefabManager.Instance.audioUpgrade, transform, false).Play();
    }
    /// <summary>
    /// Grants HeJin at level 1 plus 500 diamonds, and swaps the buy panel for the owned panel. It
    /// then reports to UMMananger according to GetNumByBuyTank: 1, 2 and 3 each trigger different
    /// calls, 3 being the value BtBuyHejinSucessCallBack sets. Other values report nothing.
    /// </summary>
    public void HejinBuyFinish()
    {
        Global.Instance.SetTankLevel(EnumData.HeroTank.HeJin, 1);
        TankInfo(Global.Instance.CurShowTank);
        Global.Instance.DiamondCount = Global.Instance.DiamondCount + 500;
        UIhejinBuy.SetActive(false);
        ObjUIBuyHejin.SetActive(false);
        UIhejinyongyou.SetActive(true);
        BtBuyHejinFinsh.SetActive(false);
        AudioManager.Instance.Play(PrefabManager.Instance.audioUpgrade, transform, false).Play();

        if (Global.Instance.GetNumByBuyTank == 1)
        {
            UMMananger.Instance.FightingLessForBuyTankHeJin();
        }
        if (Global.Instance.GetNumByBuyTank == 2)
        {
            UMMananger.Instance.FailLevelForBuyTankHeJin();
            UMMananger.Instance.LevelBuyPro();
        }
        if (Global.Instance.GetNumByBuyTank == 3)
        {
            UMMananger.Instance.BuyTankHeJinInUIShop();
        }
    }
    /// <summary>
    /// The second SetTankLevel call overrides the first, so FeiJi ends at level 50, with its ATK
    /// and HP levels also set to 50. Showing UIgangtiexiaLayer here matches OnEnable, which ties
    /// that layer to FeiJi ownership.
    /// </summary>
    public void FeijiBuyFinish()
    {
        UIZhanlibuzuBuyFeiji.SetActive(false);
        Global.Instance.SetTankLevel(EnumData.HeroTank.FeiJi, 1);
        Global.Instance.SetTankLevel(EnumData.HeroTank.FeiJi, 50);
        Global.Instance.SetTankATKLevel(EnumData.HeroTank.FeiJi, 50);
        Global.Instance.SetTankHpLevel(EnumData.HeroTank.FeiJi, 50);
        TankInfo(Global.Instance.CurShowTank);
        UIfeijiBuy.SetActive(false);
        ObjUIBuyFeiji.SetActive(false);
        UIlibaoFeiji.SetActive(false);
        UIfeijiyongyou.SetActive(true);
        UIgangtiexiaLayer.SetActive(true);
        AudioManager.Instance.Play(PrefabManager.Instance.audioUpgrade, transform, false).Play();

        UMMananger.Instance.EnableTankFeiJi();
    }




    /// <summary>
    /// Handles the open or upgrade button for CurShowTank. It first ends the upgrade guide if its
    /// overlay is up. A tank whose TankLevelForShow is below 1 takes the open path, priced in gold,
    /// diamonds or real money. An owned tank takes the upgrade path. Whenever currency runs short,
    /// the VIP gift panel opens with a shortfall code.
    /// </summary>
    private void OnBuyCallback(UnityEngine.GameObject _button)
    {
        // Ending the guide restores upButton depths 12 to 17 and hides both guide markers. This
        // happens on any press while the overlay is up, whether or not the purchase goes through.
        if (blackBgForGuide.activeSelf == true)
        {
            blackBgForGuide.SetActive(false);
            if (upButton01)
            {
                upButton01.depth = 12;
            }
            if (upButton02)
            {
                upButton02.depth = 13;
            }
            if (upButton03)
            {
                upButton03.depth = 14;
            }
            if (upButton04)
            {
                upButton04.depth = 15;
            }
            if (upButton05)
            {
                upButton05.depth = 16;
            }
            if (upButton06)
            {
                upButton06.depth = 17;
            }
            UIManager.Instance.accountGuideBg.SetActive(false);
            UIGuide.Instance.jiantouForTankUp.SetActive(false);
        }
        if (Global.Instance.TankLevelForShow < 1)
        {
            // Opening with gold: the analytics-style UMMananger call for the tank comes first,
            // then the level is set to 1, then the display is refreshed, then the gold is
            // deducted. TankPriceForOpen depends only on the tank, so charging after the level
            // change still uses the same price.
            if (TankPriceIcoForOpen(Global.Instance.CurShowTank) == "gold_small")
            {
                if (Global.Instance.GoldCount >= TankPriceForOpen(Global.Instance.CurShowTank))
                {
                    switch (Global.Instance.CurShowTank)
                    {
                        case EnumData.HeroTank.FeiJi:
                            UMMananger.Instance.EnableTankFeiJi();
                            break;
                        case EnumData.HeroTank.GangTieXia:
                            UMMananger.Instance.EnableTankGangTieXia();
                            break;
                        case EnumData.HeroTank.HeJin:
                            UMMananger.Instance.EnableTankHeJin();
                            break;
                        case EnumData.HeroTank.HuanYing:
                            UMMananger.Instance.EnableTankLieBao();
                            break;
                        default:
                            break;
                    }
                    Global.Instance.TankLevelForShow = 1;
                    TankInfo(Global.Instance.CurShowTank);
                    Global.Instance.GoldCount -= TankPriceForOpen(Global.Instance.CurShowTank);
                    UnityEngine.Object.Instantiate(PrefabManager.Instance.starEffect, _button.transform.position, UnityEngine.Quaternion.identity);
                    AudioManager.Instance.Play(PrefabManager.Instance.audioUpgrade, transform, false).Play();
                }
                else
                {
                    // Not enough gold sets shortfall code 3 before the VIP gift panel opens.
                    Global.Instance.GetNumforGoldOut = 3;
                    Global.Instance.GetNumByBuyVip = 1;
                    UIManager.Instance.liBao_VIP.SetActive(true);

                }
            }
            else if (TankPriceIcoForOpen(Global.Instance.CurShowTank) == "diamond_small")
            {
                // In the shown price table, GangTieXia is the only tank whose open currency is
                // diamonds. Its case also swaps the buy and owned panels before the shared
                // refresh.
                if (Global.Instance.DiamondCount >= TankPriceForOpen(Global.Instance.CurShowTank))
                {
                    switch (Global.Instance.CurShowTank)
                    {
                        case EnumData.HeroTank.FeiJi:
                            UMMananger.Instance.EnableTankFeiJi();
                            break;
                        case EnumData.HeroTank.GangTieXia:
                            UMMananger.Instance.EnableTankGangTieXia();
                            UIgangtiexiaYongyou.SetActive(true);
                            UIgangtiexiaBuy.SetActive(false);
                            TankInfo(EnumData.HeroTank.GangTieXia);
                            break;
                        case EnumData.HeroTank.HeJin:
                            UMMananger.Instance.EnableTankHeJin();
                            break;
                        case EnumData.HeroTank.HuanYing:
                            UMMananger.Instance.EnableTankLieBao();
                            break;
                        default:
                            break;
                    }

                    Global.Instance.TankLevelForShow = 1;
                    TankInfo(Global.Instance.CurShowTank);
                    Global.Instance.DiamondCount -= TankPriceForOpen(Global.Instance.CurShowTank);
                    UnityEngine.Object.Instantiate(PrefabManager.Instance.starEffect, _button.transform.position, UnityEngine.Quaternion.identity);
                    AudioManager.Instance.Play(PrefabManager.Instance.audioUpgrade, transform, false).Play();
                }
                else
                {
                    // Computes the shortfall as price minus diamonds. Under 1000 gives code 1,
                    // otherwise code 2. For example, price 2680 with 2000 diamonds is 680 short,
                    // so code 1. With 1000 diamonds it is 1680 short, so code 2.
                    if (-(Global.Instance.DiamondCount - TankPriceForOpen(Global.Instance.CurShowTank)) < 1000)
                    {
                        Global.Instance.GetNumforGoldOut = 1;
                    }
                    else
                    {
                        Global.Instance.GetNumforGoldOut = 2;
                    }
                    Global.Instance.GetNumByBuyVip = 1;
                    UIManager.Instance.liBao_VIP.SetActive(true);



                    // For TianQi, HuanYing and HeJin, the tank's own rmb panel is shown alongside
                    // the VIP panel. Other tanks get only the VIP panel.
                    switch (Global.Instance.CurShowTank)
                    {
                        case EnumData.HeroTank.TianQi:
                            {
                                rmbTianQi.SetActive(true);
                                break;
                            }
                        case EnumData.HeroTank.HuanYing:
                            {
                                rmbHuanYing.SetActive(true);
                                break;
                            }
                        case EnumData.HeroTank.HeJin:
                            {
                                rmbHeJin.SetActive(true);
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                }
            }
            else if (buyPriceString.text == string.Empty)
            {
                UnityEngine.Object.Instantiate(PrefabManager.Instance.starEffect, _button.transform.position, UnityEngine.Quaternion.identity);
                switch (Global.Instance.CurShowTank)
                {
                    case EnumData.HeroTank.HeJin:
                        UMMananger.Instance.EnableTankHeJin();
                        Android.Instance.Buyhejin();
                        break;
                    case EnumData.HeroTank.FeiJi:
                        UMMananger.Instance.EnableTankFeiJi();
                        Android.Instance.Buyfeiji();
                        break;
                }
            }
        }
        else
        {
            // Upgrading with gold: the price is taken and deducted before TankLevelForShow
            // increases, because TankPriceForUpgrade reads the current level. Reversing the order
            // would charge the next level's price. The level, HP level and ATK level each rise by
            // one.
            if (TankPriceIcoForUpgrade(Global.Instance.TankLevelForShow) == "gold_small")
            {
                if (Global.Instance.GoldCount >= TankPriceForUpgrade(Global.Instance.TankLevelForShow))
                {
                    Global.Instance.GoldCount -= TankPriceForUpgrade(Global.Instance.TankLevelForShow);
                    Global.Instance.TankLevelForShow++;
                    Global.Instance.TankHpLevelForShow ++;
                    UnityEngine.Object.Instantiate(PrefabManager.Instance.effectUpgrade, hpPoint.position, UnityEngine.Quaternion.identity);
                    // Scales the marker up to 1.3 and tweens it back to 1 over 0.1 s with
                    // easeInBack, as a pulse at the stat that changed.
                    hpPoint.localScale = 1.3f * UnityEngine.Vector3.one;
                    iTween.ScaleTo(hpPoint.gameObject, iTween.Hash("scale", UnityEngine.Vector3.one, "time", 0.1f, "easeType", iTween.EaseType.easeInBack));

                    Global.Instance.TankATKLevelForShow += 1;
                    UnityEngine.Object.Instantiate(PrefabManager.Instance.effectUpgrade, atkPoint.position, UnityEngine.Quaternion.identity);
                    atkPoint.localScale = 1.3f * UnityEngine.Vector3.one;
                    iTween.ScaleTo(atkPoint.gameObject, iTween.Hash("scale", UnityEngine.Vector3.one, "time", 0.1f, "easeType", iTween.EaseType.easeInBack));
                    TankInfo(Global.Instance.CurShowTank);
                    UnityEngine.Object.Instantiate(PrefabManager.Instance.starEffect, _button.transform.position, UnityEngine.Quaternion.identity);
                    AudioManager.Instance.Play(PrefabManager.Instance.audioUpgrade, transform, false).Play();
                }
                else
                {
                    Global.Instance.GetNumforGoldOut = 3;
                    Global.Instance.GetNumByBuyVip = 1;
                    UIManager.Instance.liBao_VIP.SetActive(true);
                }
            }
            else if (TankPriceIcoForUpgrade(Global.Instance.TankLevelForShow) == "diamond_small")
            {
                // Upgrading with diamonds follows the same order as the gold path: deduct first,
                // then raise the level, HP level and ATK level.
                if (Global.Instance.DiamondCount >= TankPriceForUpgrade(Global.Instance.TankLevelForShow))
                {
                    Global.Instance.DiamondCount -= TankPriceForUpgrade(Global.Instance.TankLevelForShow);
                    Global.Instance.TankLevelForShow++;
                    Global.Instance.TankHpLevelForShow++;
                    UnityEngine.Object.Instantiate(PrefabManager.Instance.effectUpgrade, hpPoint.position, UnityEngine.Quaternion.identity);
                    iTween.ScaleTo(hpPoint.gameObject, iTween.Hash("scale", UnityEngine.Vector3.one, "time", 0.1f, "easeType", iTween.EaseType.easeInBack));

                    Global.Instance.TankATKLevelForShow += 1;
                    UnityEngine.Object.Instantiate(PrefabManager.Instance.effectUpgrade, atkPoint.position, UnityEngine.Quaternion.identity);
                    atkPoint.localScale = 1.3f * UnityEngine.Vector3.one;
                    iTween.ScaleTo(atkPoint.gameObject, iTween.Hash("scale", UnityEngine.Vector3.one, "time", 0.1f, "easeType", iTween.EaseType.easeInBack));
                    TankInfo(Global.Instance.CurShowTank);
                    UnityEngine.Object.Instantiate(PrefabManager.Instance.starEffect, _button.transform.position, UnityEngine.Quaternion.identity);
                    AudioManager.Instance.Play(PrefabManager.Instance.audioUpgrade, transform, false).Play();
                }
                else
                {
                    // Uses the same shortfall rule as the open path: under 1000 diamonds short
                    // gives code 1, otherwise code 2.
                    if (-(Global.Instance.DiamondCount - TankPriceForUpgrade(Global.Instance.TankLevelForShow)) < 1000)
                    {
                        Global.Instance.GetNumforGoldOut = 1;
                    }
                    else
                    {
                        Global.Instance.GetNumforGoldOut = 2;
                    }
                    Global.Instance.GetNumByBuyVip = 1;
                    UIManager.Instance.liBao_VIP.SetActive(true);


                }
            }
        }
    }

    /// <summary>
    /// Slot index of the checked tank, using PointForTank's order. It is set in
    /// OnStartGameCallback, and a tank outside the six cases leaves the old value.
    /// </summary>
    int tempTankIndex;

    /// <summary>
    /// Runs two gates before leaving for the prop screen. First, battles left on the checked level:
    /// if the pass count has reached the maximum, the out-of-attempts panel opens. Second, power:
    /// (ATK/100 × HP/100)^0.7 + 10 must reach LevelData.ZhanLiBuZuData for that level. For example,
    /// ATK 400 and HP 900 give 36^0.7 + 10 ≈ 22.3.
    /// </summary>
    private void OnStartGameCallback()
    {


        switch (Global.Instance.CurCheckedTank)
        {
            case EnumData.HeroTank.HuiXiong:
                {
                    tempTankIndex = 0;
                    break;
                }
            case EnumData.HeroTank.TianQi:
                {
                    tempTankIndex = 1;
                    break;
                }
            case EnumData.HeroTank.HuanYing:
                {
                    tempTankIndex = 2;
                    break;
                }
            case EnumData.HeroTank.HeJin:
                {
                    tempTankIndex = 3;
                    break;
                }
            case EnumData.HeroTank.FeiJi:
                {
                    tempTankIndex = 4;
                    break;
                }
            case EnumData.HeroTank.GangTieXia:
                {
                    tempTankIndex = 5;
                    break;
                }
            default:
                {
                    break;
                }
        }


        // Uses at or above, so once the current pass number equals MaxPassNumber, no further
        // attempts are allowed.
        if (Global.Instance.MaxPassNumber(Global.Instance.CurCheckedLevel) <= Global.Instance.GetCurrentPassNumber(Global.Instance.CurCheckedLevel))
        {
            UIManager.Instance.tiaoZhanCiShuBuZuGUI.SetActive(true);
        }
        else if (System.Math.Pow((Global.Instance.TankATKForCheck / 100f) * (Global.Instance.TankHpForCheck / 100f), 0.7) + 10 < LevelData.ZhanLiBuZuData[Global.Instance.CurCheckedLevel])
        { 
          UIManager.Instance.zhanlibuzuGUI.SetActive(true);
        }
        else
        {
            // CurShowTank becomes the checked tank, and the screen closes 0.3 s later through
            // Invoke. Invoke finds HideSelfForProp by its string name, so renaming that method
            // breaks this call without a compile error.
            Global.Instance.CurCheckedTank = Global.Instance.CurShowTank;
            Invoke("HideSelfForProp", 0.3f);
            down.GetComponent<ToolsUIDestoryAnimation>().Begin();
            left.GetComponent<ToolsUIDestoryAnimation>().Begin();
            right.GetComponent<ToolsUIDestoryAnimation>().Begin();
        }
    }

    /// <summary>
    /// Returns from the detail view to the list view and leaves the fragment overlays unchanged.
    /// </summary>
    private void OnTankGuideCallback()
    {
        ObjUITankLine.SetActive(true);
        ObjUITankShow.SetActive(false);
    }

    /// <summary>
    /// In the detail view, back returns to the list and recomputes the fragment overlays. Otherwise
    /// it closes the screen toward level select after the side panels animate out. This method and
    /// HideSelfForLevelSelect are linked only through Invoke's string name.
    /// </summary>
    private void OnTankBackCallback()
    {
        if (ObjUITankShow.activeSelf)
        {
            ObjUITankLine.SetActive(true);
            ObjUITankShow.SetActive(false);
            // The first check shows the cat fragment layer in place of the board only for slot 1
            // while TianQi is unowned. The second check then runs. For slot 2 with HuanYing
            // unowned, it hides the board and shows the leopard layer. For slot 1 it only hides
            // the leopard layer, keeping the first check's result. For any other slot it shows the
            // board.
            if (Global.Instance.GetTankLevel(EnumData.HeroTank.TianQi) < 1 && Num_fangdajing == 1)
            {
                if (Num_fangdajing == 1)
                {
                    UIPengpengmaoBuy.SetActive(false);
                    UIPengpengmaoBuyLayer.SetActive(true);
                }
                else
                {
                    UIPengpengmaoBuy.SetActive(true);
                    UIPengpengmaoBuyLayer.SetActive(false);
                }
            }
            else
            {
                UIPengpengmaoBuy.SetActive(true);
                UIPengpengmaoBuyLayer.SetActive(false);
            }

            if (Global.Instance.GetTankLevel(EnumData.HeroTank.HuanYing) < 1 && Num_fangdajing == 2)
            {
                if (Num_fangdajing == 2)
                {
                    UIPengpengmaoBuy.SetActive(false);
                    UILiebaoLayer.SetActive(true);
                }
                else
                {
                    UIPengpengmaoBuy.SetActive(true);
                    UILiebaoLayer.SetActive(false);
                }
            }
            else if (Num_fangdajing == 1)
            {
                UILiebaoLayer.SetActive(false);
            }
            else
            {
                UIPengpengmaoBuy.SetActive(true);
                UILiebaoLayer.SetActive(false);
            }

        }
        else
        {
            Invoke("HideSelfForLevelSelect", 0.3f);
            down.GetComponent<ToolsUIDestoryAnimation>().Begin();
            left.GetComponent<ToolsUIDestoryAnimation>().Begin();
            right.GetComponent<ToolsUIDestoryAnimation>().Begin();
        }
    }

    /// <summary>
    /// Invoke target: swaps the tank GUI for the level select GUI.
    /// </summary>
    private void HideSelfForLevelSelect()
    {
        NGUITools.SetActive(UIManager.Instance.tankGUI, false);
        NGUITools.SetActive(UIManager.Instance.levelSelectGUI, true);
    }
    /// <summary>
    /// Invoke target: swaps the tank GUI for the prop GUI.
    /// </summary>
    private void HideSelfForProp()
    {
        NGUITools.SetActive(UIManager.Instance.tankGUI, false);
        UIManager.Instance.propGUI.SetActive(true);
    }
    /// <summary>
    /// Opens the detail view for the tank under the clicked magnifier. The button name picks the
    /// slot; an unrecognised name keeps the previous Num_fangdajing. Then the fragment overlays are
    /// recomputed, only the chosen model is shown and marked, CurShowTank is updated, and TankInfo
    /// refreshes the stats.
    /// </summary>
    private void BtfangdajingBackCall(UnityEngine.GameObject p_bt)
    {
        switch (p_bt.name)
        {
            case "btton_fangfajing01":
                Num_fangdajing = 0;
                break;
            case "btton_fangfajing02":
                Num_fangdajing = 1;
                break;
            case "btton_fangfajing03":
                Num_fangdajing = 2;
                break;
            case "btton_fangfajing04":
                Num_fangdajing = 3;
                break;
            case "btton_fangfajing05":
                Num_fangdajing = 4;
                break;
            case "btton_fangfajing06":
                Num_fangdajing = 5;
                break;
        }
        // Works out the overlays the same way as OnTankBackCallback, using the slot that was just
        // chosen.
        if (Global.Instance.GetTankLevel(EnumData.HeroTank.TianQi) < 1 && Num_fangdajing == 1)
        {
            if (Num_fangdajing == 1)
            {
                UIPengpengmaoBuy.SetActive(false);
                UIPengpengmaoBuyLayer.SetActive(true);
            }
            else
            {
                UIPengpengmaoBuy.SetActive(true);
                UIPengpengmaoBuyLayer.SetActive(false);
            }
        }
        else
        {
            UIPengpengmaoBuy.SetActive(true);
            UIPengpengmaoBuyLayer.SetActive(false);
        }

        if (Global.Instance.GetTankLevel(EnumData.HeroTank.HuanYing) < 1 && Num_fangdajing == 2)
        {
            if (Num_fangdajing == 2)
            {
                UIPengpengmaoBuy.SetActive(false);
                UILiebaoLayer.SetActive(true);
            }
            else
            {
                UIPengpengmaoBuy.SetActive(true);
                UILiebaoLayer.SetActive(false);
            }
        }
        else if (Num_fangdajing == 1)
        {
            UILiebaoLayer.SetActive(false);
        }
        else
        {
            UIPengpengmaoBuy.SetActive(true);
            UILiebaoLayer.SetActive(false);
        }


        ObjUITankLine.SetActive(false);
        ObjUITankShow.SetActive(true);
        // The old dot is cleared before CurShowTank is reassigned, because PointForTank must still
        // see the previous tank to find it.
        points[PointForTank(Global.Instance.CurShowTank)].spriteName = "choose_1";
        for (int i = 0; i < tanks.Length; i++)
        {
            tanks[i].gameObject.SetActive(false);
        }
        // In the detail view the chosen model is given a ToolsMoveTo target of Vector3.right with
        // -2 and 0 as its other arguments, which differs from the zero target used in OnEnable.
        tanks[Num_fangdajing].GetComponent<ToolsMoveTo>().SetTargetPoint(UnityEngine.Vector3.right, -2, 0, false);
        tanks[Num_fangdajing].SetActive(true);
        points[Num_fangdajing].spriteName = "choose_2";
        Global.Instance.CurShowTank = TankForPoint(Num_fangdajing);
        TankInfo(Global.Instance.CurShowTank);

    }

    /// <summary>
    /// Opens the FeiJi purchase popup without changing any state.
    /// </summary>
    private void BtBuyFeijiCallBack(UnityEngine.GameObject p_bt)
    {
        ObjUIBuyFeiji.SetActive(true);
    }
    /// <summary>
    /// Closes the FeiJi purchase popup.
    /// </summary>
    private void BtBuyFeijiBackCall(UnityEngine.GameObject p_bt)
    {
        ObjUIBuyFeiji.SetActive(false);
    }
    /// <summary>
    /// Opens the HeJin purchase popup.
    /// </summary>
    private void BtBuyHejinCallBack(UnityEngine.GameObject p_bt)
    {
        ObjUIBuyHejin.SetActive(true);
    }
    /// <summary>
    /// Closes the HeJin purchase popup.
    /// </summary>
    private void BtBuyHejinBackCall(UnityEngine.GameObject p_bt)
    {
        ObjUIBuyHejin.SetActive(false);
    }

    /// <summary>
    /// Selects a tank from its thumbnail. An owned tank becomes both checked and shown, and its
    /// thumbnail is highlighted. An unowned tank only becomes shown, so the previous highlight and
    /// CurCheckedTank stay. After that the fragment overlays and TankInfo are refreshed. Unlike
    /// BtfangdajingBackCall, it changes neither the active model nor the page dots.
    /// </summary>
    private void BtChangeCor(UnityEngine.GameObject p_bt)
    {
        // Each of these six blocks clears every highlight, but only when the clicked thumbnail's
        // own tank is owned. Clicking an unowned tank therefore keeps the current highlight.
        if (Global.Instance.GetTankLevel(EnumData.HeroTank.HuiXiong) > 0 && p_bt.name == "bg_small01")
        {
            UIFight01.SetActive(false);
            UIFight02.SetActive(false);
            UIFight03.SetActive(false);
            UIFight04.SetActive(false);
            UIFight05.SetActive(false);
            UIFight06.SetActive(false);
            bgSmall01.spriteName = "Tank_Show_0";
            bgSmall01.MakePixelPerfect();
            bgSmall02.spriteName = "Tank_Show_0";
            bgSmall02.MakePixelPerfect();
            bgSmall03.spriteName = "Tank_Show_0";
            bgSmall03.MakePixelPerfect();
            bgSmall04.spriteName = "Tank_Show_0";
            bgSmall04.MakePixelPerfect();
            bgSmall05.spriteName = "Tank_Show_0";
            bgSmall05.MakePixelPerfect();
            bgSmall06.spriteName = "Tank_Show_0";
            bgSmall06.MakePixelPerfect();
            
        }
        if (Global.Instance.GetTankLevel(EnumData.HeroTank.TianQi) > 0 && p_bt.name == "bg_small02")
        {
            UIFight01.SetActive(false);
            UIFight02.SetActive(false);
            UIFight03.SetActive(false);
            UIFight04.SetActive(false);
            UIFight05.SetActive(false);
            UIFight06.SetActive(false);
            bgSmall01.spriteName = "Tank_Show_0";
            bgSmall01.MakePixelPerfect();
            bgSmall02.spriteName = "Tank_Show_0";
            bgSmall02.MakePixelPerfect();
            bgSmall03.spriteName = "Tank_Show_0";
            bgSmall03.MakePixelPerfect();
            bgSmall04.spriteName = "Tank_Show_0";
            bgSmall04.MakePixelPerfect();
            bgSmall05.spriteName = "Tank_Show_0";
            bgSmall05.MakePixelPerfect();
            bgSmall06.spriteName = "Tank_Show_0";
            bgSmall06.MakePixelPerfect();
            
        }
        if (Global.Instance.GetTankLevel(EnumData.HeroTank.HuanYing) > 0 && p_bt.name == "bg_small03")
        {
            UIFight01.SetActive(false);
            UIFight02.SetActive(false);
            UIFight03.SetActive(false);
            UIFight04.SetActive(false);
            UIFight05.SetActive(false);
            UIFight06.SetActive(false);
            bgSmall01.spriteName = "Tank_Show_0";
            bgSmall01.MakePixelPerfect();
            bgSmall02.spriteName = "Tank_Show_0";
            bgSmall02.MakePixelPerfect();
            bgSmall03.spriteName = "Tank_Show_0";
            bgSmall03.MakePixelPerfect();
            bgSmall04.spriteName = "Tank_Show_0";
            bgSmall04.MakePixelPerfect();
            bgSmall05.spriteName = "Tank_Show_0";
            bgSmall05.MakePixelPerfect();
            bgSmall06.spriteName = "Tank_Show_0";
            bgSmall06.MakePixelPerfect();
            
        }
        if (Global.Instance.GetTankLevel(EnumData.HeroTank.HeJin) > 0 && p_bt.name == "bg_small04")
        {
            UIFight01.SetActive(false);
            UIFight02.SetActive(false);
            UIFight03.SetActive(false);
            UIFight04.SetActive(false);
            UIFight05.SetActive(false);
            UIFight06.SetActive(false);
            bgSmall01.spriteName = "Tank_Show_0";
            bgSmall01.MakePixelPerfect();
            bgSmall02.spriteName = "Tank_Show_0";
            bgSmall02.MakePixelPerfect();
            bgSmall03.spriteName = "Tank_Show_0";
            bgSmall03.MakePixelPerfect();
            bgSmall04.spriteName = "Tank_Show_0";
            bgSmall04.MakePixelPerfect();
            bgSmall05.spriteName = "Tank_Show_0";
            bgSmall05.MakePixelPerfect();
            bgSmall06.spriteName = "Tank_Show_0";
            bgSmall06.MakePixelPerfect();
            
        }
        if (Global.Instance.GetTankLevel(EnumData.HeroTank.FeiJi) > 0 && p_bt.name == "bg_small05")
        {
            UIFight01.SetActive(false);
            UIFight02.SetActive(false);
            UIFight03.SetActive(false);
            UIFight04.SetActive(false);
            UIFight05.SetActive(false);
            UIFight06.SetActive(false);
            bgSmall01.spriteName = "Tank_Show_0";
            bgSmall01.MakePixelPerfect();
            bgSmall02.spriteName = "Tank_Show_0";
            bgSmall02.MakePixelPerfect();
            bgSmall03.spriteName = "Tank_Show_0";
            bgSmall03.MakePixelPerfect();
            bgSmall04.spriteName = "Tank_Show_0";
            bgSmall04.MakePixelPerfect();
            bgSmall05.spriteName = "Tank_Show_0";
            bgSmall05.MakePixelPerfect();
            bgSmall06.spriteName = "Tank_Show_0";
            bgSmall06.MakePixelPerfect();
            
        }
        if (Global.Instance.GetTankLevel(EnumData.HeroTank.GangTieXia) > 0 && p_bt.name == "bg_small06")
        {
            UIFight01.SetActive(false);
            UIFight02.SetActive(false);
            UIFight03.SetActive(false);
            UIFight04.SetActive(false);
            UIFight05.SetActive(false);
            UIFight06.SetActive(false);
            bgSmall01.spriteName = "Tank_Show_0";
            bgSmall01.MakePixelPerfect();
            bgSmall02.spriteName = "Tank_Show_0";
            bgSmall02.MakePixelPerfect();
            bgSmall03.spriteName = "Tank_Show_0";
            bgSmall03.MakePixelPerfect();
            bgSmall04.spriteName = "Tank_Show_0";
            bgSmall04.MakePixelPerfect();
            bgSmall05.spriteName = "Tank_Show_0";
            bgSmall05.MakePixelPerfect();
            bgSmall06.spriteName = "Tank_Show_0";
            bgSmall06.MakePixelPerfect();
           
        }


        // Num_fangdajing follows the clicked thumbnail, so the overlay logic and magnifier logic
        // agree on the slot.
        switch (p_bt.name)
        {
            case "bg_small01":
                {
                    Num_fangdajing = 0;
                    if (Global.Instance.GetTankLevel(EnumData.HeroTank.HuiXiong) > 0)
                    {
                        bgSmall01.spriteName = "ui_lxdl";
                        bgSmall01.MakePixelPerfect();
                        UIFight01.SetActive(true);
                        Global.Instance.CurCheckedTank = EnumData.HeroTank.HuiXiong;
                    }
                    Global.Instance.CurShowTank = EnumData.HeroTank.HuiXiong;
                    break;
                }
            case "bg_small02":
                {
                    Num_fangdajing = 1;
                    if (Global.Instance.GetTankLevel(EnumData.HeroTank.TianQi) > 0)
                    {
                        bgSmall02.spriteName = "ui_lxdl";
                        bgSmall02.MakePixelPerfect();
                        UIFight02.SetActive(true);
                        Global.Instance.CurCheckedTank = EnumData.HeroTank.TianQi;
                    }
                    Global.Instance.CurShowTank = EnumData.HeroTank.TianQi;
                    break;
                }
            case "bg_small03":                               //猎豹
                {
                    Num_fangdajing = 2;
                    if (Global.Instance.GetTankLevel(EnumData.HeroTank.HuanYing) > 0)
                    {
                        bgSmall03.spriteName = "ui_lxdl";
                        bgSmall03.MakePixelPerfect();
                        UIFight03.SetActive(true);
                        Global.Instance.CurCheckedTank = EnumData.HeroTank.HuanYing;
                    }
                    Global.Instance.CurShowTank = EnumData.HeroTank.HuanYing;
                    break;
                }
            case "bg_small04":
                {
                    Num_fangdajing = 3;
                    if (Global.Instance.GetTankLevel(EnumData.HeroTank.HeJin) > 0)
                    {
                        bgSmall04.spriteName = "ui_lxdl";
                        bgSmall04.MakePixelPerfect();
                        UIFight04.SetActive(true);
                        Global.Instance.CurCheckedTank = EnumData.HeroTank.HeJin;
                    }
                    Global.Instance.CurShowTank = EnumData.HeroTank.HeJin;
                    break;
                }
            case "bg_small05":
                {
                    Num_fangdajing = 4;
                    if (Global.Instance.GetTankLevel(EnumData.HeroTank.FeiJi) > 0)
                    {
                        bgSmall05.spriteName = "ui_lxdl";
                        bgSmall05.MakePixelPerfect();
                        UIFight05.SetActive(true);
                        Global.Instance.CurCheckedTank = EnumData.HeroTank.FeiJi;
                    }
                    Global.Instance.CurShowTank = EnumData.HeroTank.FeiJi;
                    break;
                }
            case "bg_small06":                              //钢铁侠
                {
                    Num_fangdajing = 5;
                    if (Global.Instance.GetTankLevel(EnumData.HeroTank.GangTieXia) > 0)
                    {
                        bgSmall06.spriteName = "ui_lxdl";
                        bgSmall06.MakePixelPerfect();
                        UIFight06.SetActive(true);
                        Global.Instance.CurCheckedTank = EnumData.HeroTank.GangTieXia;
                    }
                    Global.Instance.CurShowTank = EnumData.HeroTank.GangTieXia;
                    break;
                }
        }



        // Uses the same overlay rules as BtfangdajingBackCall, applied to the slot chosen by this
        // click.
        if (Global.Instance.GetTankLevel(EnumData.HeroTank.TianQi) < 1 && Num_fangdajing == 1)
        {
            if (Num_fangdajing == 1)
            {
                UIPengpengmaoBuy.SetActive(false);
                UIPengpengmaoBuyLayer.SetActive(true);
            }
            else
            {
                UIPengpengmaoBuy.SetActive(true);
                UIPengpengmaoBuyLayer.SetActive(false);
            }
        }
        else
        {
            UIPengpengmaoBuy.SetActive(true);
            UIPengpengmaoBuyLayer.SetActive(false);
        }

        if (Global.Instance.GetTankLevel(EnumData.HeroTank.HuanYing) < 1 && Num_fangdajing == 2)
        {
            if (Num_fangdajing == 2)
            {
                UIPengpengmaoBuy.SetActive(false);
                UILiebaoLayer.SetActive(true);
            }
            else
            {
                UIPengpengmaoBuy.SetActive(true);
                UILiebaoLayer.SetActive(false);
            }
        }
        else if (Num_fangdajing == 1)
        {
            UILiebaoLayer.SetActive(false);
        }
        else
        {
            UIPengpengmaoBuy.SetActive(true);
            UILiebaoLayer.SetActive(false);
        }


        // CurShowTank has already been set by the switch, so TankInfo prices and labels the
        // clicked tank.
        TankInfo(Global.Instance.CurShowTank);
    }

    /// <summary>
    /// Builds TianQi from fragments. Both claw and cannon counts must exactly equal their maximums.
    /// It then grants level 1, and TankInfo makes TianQi the shown and checked tank. If the counts
    /// fall short, the shortage dialog opens with the cat marker. The fragment labels are not
    /// refreshed here.
    /// </summary>
    private void BtpengpengMaoCallBack(UnityEngine.GameObject p_bt)
    {

        if (Global.Instance.GetCatClawFlagement == Global.Instance.CatClawMaxNum && Global.Instance.GetCatCaononFlagement == Global.Instance.CatCaononMaxNum)
        {
            Global.Instance.SetTankLevel(EnumData.HeroTank.TianQi, 1);

            Instance.TankInfo(EnumData.HeroTank.TianQi);
            AudioManager.Instance.Play(PrefabManager.Instance.audioUpgrade, transform, false).Play();
            UIpengpengmaoyiyonyyou.SetActive(true);
            UIpengpengmaohecheng.SetActive(false);
        }
        else
        {
            flagmentBuZuKind = 1;
            UIFlagmengBuZu.SetActive(true);
            UIFlagmentLiebao.SetActive(false);
            UIFlagmentpengpengmao.SetActive(true);
        }
    }

    /// <summary>
    /// Builds HuanYing in the same way from metal and cannon fragments, using exact equality with
    /// their maximums. If the counts fall short, the shortage dialog opens with the leopard marker.
    /// </summary>
    private void BtLieBaoCallBack(UnityEngine.GameObject p_bt)
    {
        if (Global.Instance.GetLenpardMetalFlagmentNum == Global.Instance.GetLenpardMetalFlagmentMaxNum && Global.Instance.GetLenpardCannonFlagmentNum == Global.Instance.GetLenpardCannonFlagmentMaxNum)
        {
            Global.Instance.SetTankLevel(EnumData.HeroTank.HuanYing, 1);
            Instance.TankInfo(EnumData.HeroTank.HuanYing);
            AudioManager.Instance.Play(PrefabManager.Instance.audioUpgrade, transform, false).Play();
            UIliebaoyiyongyou.SetActive(true);
            UIliebaohecheng.SetActive(false);
        }
        else
        {
            flagmentBuZuKind = 2;
            UIFlagmengBuZu.SetActive(true);
            UIFlagmentLiebao.SetActive(true);
            UIFlagmentpengpengmao.SetActive(false);
        }
    }

    /// <summary>
    /// Starts the FeiJi purchase only. The grant happens in FeijiBuyFinish.
    /// </summary>
    private void BtBuyFeijiSucessCallBack(UnityEngine.GameObject p_bt)
    {
        Android.Instance.Buyfeiji();
    }
    /// <summary>
    /// Source 3 is recorded before the purchase starts, so that HejinBuyFinish reports the shop
    /// path.
    /// </summary>
    private void BtBuyHejinSucessCallBack(UnityEngine.GameObject p_bt)
    {
        Global.Instance.GetNumByBuyTank = 3;
        UnityEngine.MonoBehaviour.print("111111111111111111111");
        Android.Instance.Buyhejin();
    }

    /// <summary>
    /// Buys GangTieXia directly for 2680 diamonds. That amount is hard-coded here and must match
    /// TankPriceForOpen. A shortfall uses the same under-1000 code rule as OnBuyCallback.
    /// </summary>
    private void BtBuyGangtiexiaSucessCallBack(UnityEngine.GameObject p_bt)
    {
        if (Global.Instance.DiamondCount >= 2680)
        {
            Global.Instance.SetTankLevel(EnumData.HeroTank.GangTieXia, 1);
            TankInfo(EnumData.HeroTank.GangTieXia);
            Global.Instance.DiamondCount -= 2680;
            AudioManager.Instance.Play(PrefabManager.Instance.audioUpgrade, transform, false).Play();
            UIgangtiexiaBuy.SetActive(false);
            UIgangtiexiaYongyou.SetActive(true);
        }
        else
        {
            if (-(Global.Instance.DiamondCount - 2680) < 1000)
            {
                Global.Instance.GetNumforGoldOut = 1;
            }
            else
            {
                Global.Instance.GetNumforGoldOut = 2;
            }
            Global.Instance.GetNumByBuyVip = 1;
            UIManager.Instance.liBao_VIP.SetActive(true);
        }
    }


    /// <summary>
    /// Closes the fragment shortage dialog. flagmentBuZuKind is left as it was.
    /// </summary>
    private void BtFlagmentCallBack(UnityEngine.GameObject p_bt)
    {
        UIFlagmengBuZu.SetActive(false);
    }
}

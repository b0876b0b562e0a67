/*
 * Runs the menu start-up: menu music, panel visibility, and a check of whether this is the first
 * login of the calendar day against the stored last login time. It also fills the scrolling notice
 * a second after start. Gift-code requests post a signed form to a server and read a JSON reply;
 * on success they credit gold, diamonds and lightning and show the win or failure panel. Static
 * helpers convert epoch seconds to a DateTime and store the login time captured in Start.
 */
using System.Collections;
using EnumData;
using UnityEngine;

public class NetworkConnections : MonoBehaviour
{
    public UISprite liPinIco;
    public UILabel liPinNum;

    public GameObject promptGUI;

    public GameObject loginGUI;
    public GameObject coverGUI;
    public GameObject bgGUI;
    public GameObject logoGUI;

    //每日登陆；
    //本地时间；
    private static System.DateTime curDateTime;

    //服务器地址；
    private string urlServer = "http://203.0.113.10/Clump/index.php/serviceconf/getModelConf/";
    //应用id；
    private string idApplication = "YOUR_APP_ID/";
    //获取每日登录码的方法名；
    private string moduleNameDailyLogIn = "DailyLogIn";
    //请求的path；
    private string url = string.Empty;
    //上次登录的时间；
    private int lastYear;
    private int lastMonth;
    private int lastday;
    //是否进入游戏进行每日登陆判断；
    public static bool ShowLogin = false;

    //ios获取服务器每日登录方法名；
    private const string moduleNamePayModel = "PayModel";
    //ios获取公告方法名；
    private const string moduleNameNotice = "GG";

    /// <summary>
    /// Assigned in Awake, so the last instance to wake becomes Instance.
    /// </summary>
    private static NetworkConnections instance = null;

    /// <summary>
    /// 单例模式；
    /// </summary>
    public static NetworkConnections Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Reruns the full Start sequence, then hides the prompt.
    /// </summary>
    void OnStart()
    {
        Start();
        promptGUI.SetActive(false);
    }

    void Start()
    {

        if (Global.Instance && Global.Instance.Music)
            AudioManager.Instance.PlayBG(AudioManager.Instance.clipBgMenu);
        // The logo ends inactive after one activate-deactivate pass.
        NGUITools.SetActive(logoGUI, true);
        NGUITools.SetActive(logoGUI, false);
        NGUITools.SetActive(bgGUI, true);
        
        //判断是否为当天首次登陆；
        curDateTime = System.DateTime.Now;
        // An empty stored time means no earlier login, which counts as a new day.
        if (Global.Instance.LastLoginTime == string.Empty)
        {
            ShowLogin = true;
            NGUITools.SetActive(coverGUI, true);
        }
        else
        {
            lastYear = System.DateTime.Parse(Global.Instance.LastLoginTime, System.Globalization.CultureInfo.InvariantCulture).Year;
            lastMonth = System.DateTime.Parse(Global.Instance.LastLoginTime, System.Globalization.CultureInfo.InvariantCulture).Month;
            lastday = System.DateTime.Parse(Global.Instance.LastLoginTime, System.Globalization.CultureInfo.InvariantCulture).Day;

            // Only calendar dates are compared, e.g. a last login at 23:59 yesterday and now 00:01
            // give a span of 1 day. A clock set backwards also gives a nonzero span.
            System.TimeSpan span = (new System.DateTime(curDateTime.Year, curDateTime.Month, curDateTime.Day) -
                                    new System.DateTime(lastYear, lastMonth, lastday));
            if (span.Days != 0)
            {
                ShowLogin = true;
                NGUITools.SetActive(coverGUI, true);
            }
            else
            {
                // The cover is shown either way; only ShowLogin differs.
                NGUITools.SetActive(coverGUI, true);
            }
        }

        //通关时间刷新；
        Global.Instance.TongGuanTimesRefresh(curDateTime);
        Invoke("GetNotice", 1);
    }

    void GetNotice()
    {
        // Appends five fixed promotional lines to the existing notice text, so each call lengthens
        // it. The label then shows the whole text.
        Global.Instance.Notice += "首次充值60钻即可获得超级战车“猎豹坦克”！               ";
        Global.Instance.Notice += "首次购买10000金币，还可额外获赠2000金币！               ";
        Global.Instance.Notice += "首次充值1800钻石，还可获赠500钻石！                ";
        Global.Instance.Notice += "首次购买50闪电，即可额外获赠20闪电！";
        Global.Instance.Notice += "欢迎大家加入官方QQ群：123456789，给游戏提出宝贵意见！进群奖励100钻石哦~";

        NoticeRoll.instance.GGLabel.text = Global.Instance.Notice;
    }

    //Ios获取激活码去向；
    IEnumerator GetPayModel()
    {
        WWWForm form = new WWWForm();

        url = urlServer + idApplication + moduleNamePayModel;
        // Every request carries a sign field: the MD5 of the request URL plus a fixed suffix.
        form.AddField("sign", Encoders.Md5Sum(url + "YOUR_SIGN_SECRET"));

        WWW www = new WWW(url, form);
        yield return www;
        if (www.error == null)
        {
            print(www.text);
            LitJson.JsonData jd = LitJson.JsonMapper.ToObject(www.text.ToString());
            // Expects a reply whose data array's first element holds an integer PayModel field.
            // Any other shape throws while parsing.
            int temp = int.Parse(jd["data"][0][moduleNamePayModel].ToString());

            Android.Instance.SetPayModel(temp);
        }
    }
    /// <summary>
    /// 获取激活码；
    /// </summary>
    /// <param name="_id">充值界面选择参数；</param>
    public void SetLiPinMa(string _id)
    {
        StartCoroutine(LiPinMa(_id));
    }
    IEnumerator LiPinMa(string _id)
    {
        WWWForm form = new WWWForm();

        // The gift id appears twice in the request path.
        url = "http://203.0.113.10/Clump/index.php/servicecode/takeGift/" + idApplication + _id + "/" + _id;
        form.AddField("sign", Encoders.Md5Sum(url + "YOUR_SIGN_SECRET"));

        WWW www = new WWW(url, form);
        yield return www;
        // A transport error shows the connection prompt. A reply whose ret is anything other than
        // 1000 is reported as an invalid code.
        if (www.error != null)
        {
            print(www.error);
            UIManager.Instance.liPinOver.SetActive(true);
            UICDKeyOver.Instance.SetShow("领取礼包需要联网，\n请检查您的网络状态。");
        }
        else
        {
            print(www.text);
            LitJson.JsonData jd = LitJson.JsonMapper.ToObject(www.text.ToString());
            print("ret" + jd["ret"]);
            if (jd["ret"].ToString() == "1000")
            {
                // A successful reply credits gold, diamond and Lightning from its data, and the
                // win panel then shows those same three amounts.
                Global.Instance.GoldCount += int.Parse(jd["data"]["gold"].ToString());
                Global.Instance.DiamondCount += int.Parse(jd["data"]["diamond"].ToString());
                Global.Instance.LightingCount += int.Parse(jd["data"]["Lightning"].ToString());
                UIManager.Instance.liPinWin.SetActive(true);
                UILiPinWin.Instance.SetShow(int.Parse(jd["data"]["diamond"].ToString()),
                                            int.Parse(jd["data"]["gold"].ToString()),
                                            int.Parse(jd["data"]["Lightning"].ToString()));
            }
            else
            {
                UIManager.Instance.liPinOver.SetActive(true);
                UICDKeyOver.Instance.SetShow("激活码无效。");
            }
        }
    }

    #region 每日登陆方法集；

    /// <summary>
    /// 将Json时间转化为DateTime格式；
    /// </summary>
    /// <param name="seconds">Json时间戳；</param>
    /// <returns>DateTime格式；</returns>
    public static System.DateTime GetDate(long seconds)
    {
        // Counts seconds from 1970-01-01 with no time-zone conversion, e.g. 86400 gives 1970-01-02
        // 00:00.
        System.DateTime dt = new System.DateTime(1970, 1, 1);
        return dt.AddSeconds(seconds);
    }

    /// <summary>
    /// 更新上次登陆时间；
    /// </summary>
    public static void UpdateLoginTime()
    {
        // Written in the invariant culture to match the invariant parse in Start.
        Global.Instance.LastLoginTime = curDateTime.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
    #endregion

    #region 账户登陆；
    public void Logined(string _str)
    {
        // Swaps the background panel for the login and prompt panels.
        NGUITools.SetActive(bgGUI, false);
        NGUITools.SetActive(loginGUI, true);
        NGUITools.SetActive(promptGUI, true);
    }
    #endregion

}

/*
 * Wraps Umeng analytics in one object that is kept across scene loads and reached through a static
 * Instance set in Awake. Awake starts the SDK with a per-platform app key and channel, turns on
 * logging and asks for the online config parameters. The getters read those parameters. Each
 * on-off getter returns true in the Windows editor and otherwise checks that its switch equals
 * "1". The remaining methods each log one fixed-name event, and LevelBuyPro adds a level label.
 */
using UnityEngine;

public class UMMananger : MonoBehaviour
{
    string channelId = string.Empty;
    string appId = string.Empty;
    private static UMMananger instance;

    void Awake()
    {
        // Kept alive across scene loads so the analytics session and Instance remain valid.
        DontDestroyOnLoad(gameObject);
		instance = this;
		// Every platform other than iPhone, including the editor, uses the Android key with the
		// cmcc channel.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			appId = "YOUR_UMENG_IOS_APP_KEY";
			channelId = "IOS";
		}
		else
		{
			appId = "YOUR_UMENG_ANDROID_APP_KEY";
			channelId = "cmcc";
		}
		Umeng.Analytics.StartWithAppKeyAndChannelId(appId, channelId);
		Umeng.Analytics.SetLogEnabled(true);
        Umeng.Analytics.UpdateOnlineConfig();
    }


    public static UMMananger Instance
    {
        get
        {
            return instance;
        }
    }

    public string GetNotic()
    {
        string res = string.Empty;
        // An empty string is returned unless the switch equals "1". In that case the notice text
        // is returned as it was fetched.
        if (Umeng.Analytics.GetConfigParamForKey("notice_on-off") == "1")
        {
            res = Umeng.Analytics.GetConfigParamForKey("notice");
        }
        return res;
    }



    public string GetMobileBillingOption()
    {
        return Umeng.Analytics.GetConfigParamForKey("MobileBillingOption");
    }

    public bool GetFreeDiamond_on_off()
    {
        // Returns true in the Windows editor so the feature can be tested without the online
        // config.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            return true;
        }
        if (Umeng.Analytics.GetConfigParamForKey("FreeDiamond_on-off") == "1")
            return true;
        return false;
    }
    public bool GetCDKey_on_off()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            return true;
        }
        if (Umeng.Analytics.GetConfigParamForKey("CDKey_on-off") == "1")
            return true;
        return false;
    }

    public bool GetLoginToReward_on_off()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            return true;
        }
        if (Umeng.Analytics.GetConfigParamForKey("LoginToReward_on-off") == "1")
            return true;
        return false;
    }

    //    Activeness100
    //    Activeness20
    //    Activeness40
    //    Activeness60
    //    Activeness80
    //    Diamond1200
    //    Diamond300
    //    Diamond5
    //    Diamond850
    //    DoubleGold
    //    EnableTankFeiJi
    //    EnableTankGangTieXia
    //    EnableTankHeJin
    //    EnableTankLieBao
    //    Gold10000
    //    Gold50000
    //    Lighting10
    //    Lighting50
    //    Revive
    //    SuperItemGift
    //    VIPGift

    public void Activeness100()
    {
        // Each of these methods sends one analytics event whose name matches the list above.
        Umeng.Analytics.Event("Activeness100");
    }
    public void Activeness20()
    {
        Umeng.Analytics.Event("Activeness20");
    }
    public void Activeness40()
    {
        Umeng.Analytics.Event("Activeness40");
    }
    public void Activeness60()
    {
        Umeng.Analytics.Event("Activeness60");
    }
    public void Activeness80()
    {
        Umeng.Analytics.Event("Activeness80");
    }
    public void Diamond1200()
    {
        Umeng.Analytics.Event("Diamond1200");
    }
    public void Diamond300()
    {
        Umeng.Analytics.Event("Diamond300");
    }
    public void Diamond5()
    {
        Umeng.Analytics.Event("Diamond5");
    }
    public void Diamond850()
    {
        Umeng.Analytics.Event("Diamond850");
    }
    public void DoubleGold()
    {
        Umeng.Analytics.Event("DoubleGold");
    }
    public void EnableTankFeiJi()
    {
        Umeng.Analytics.Event("EnableTankFeiJi");
    }
    public void EnableTankGangTieXia()
    {
        Umeng.Analytics.Event("EnableTankGangTieXia");
    }
    public void EnableTankHeJin()
    {
        Umeng.Analytics.Event("EnableTankHeJin");
    }
    public void EnableTankLieBao()
    {
        Umeng.Analytics.Event("EnableTankLieBao");
    }
    public void Gold10000()
    {
        Umeng.Analytics.Event("Gold10000");
    }
    public void Gold50000()
    {
        Umeng.Analytics.Event("Gold50000");
    }
    public void Lighting10()
    {
        Umeng.Analytics.Event("Lighting10");
    }
    public void Lighting50()
    {
        Umeng.Analytics.Event("Lighting50");
    }
    public void Revive()
    {
        Umeng.Analytics.Event("Revive");
    }
    public void SuperItemGift()
    {
        Umeng.Analytics.Event("SuperItemGift");
    }
    public void VIPGift()
    {
        Umeng.Analytics.Event("VIPGift");
    }



    public void FightingLessForBuyTankHeJin()
    {
        Umeng.Analytics.Event("FightingLessForBuyTankHejin");
    }
    public void FailLevelForBuyTankHeJin()
    {
        Umeng.Analytics.Event("FailLevelForBuyTankHeJin");
    }
    public void BuyTankHeJinInUIShop()
    {
        Umeng.Analytics.Event("BuyTankHeJinInUIShop");
    }

    public void FirstCard()
    {
        Umeng.Analytics.Event("FirstCard");
    }

    public void SecondCard()
    {
        Umeng.Analytics.Event("SecondCard");
    }

    public void ThirdCard()
    {
        Umeng.Analytics.Event("ThirdCard");
    }

    public void LevelBuyPro()
    {
        // The event label is one more than the selected level index, so index 0 is sent as
        // level_1.
        Umeng.Analytics.Event("LevelBuyPro", "level_" + (Global.Instance.CurCheckedLevel + 1));
        print("关卡内购买道具level_" + (Global.Instance.CurCheckedLevel + 1));
    }

}

/*
 * Shows one tank model with its display name and keeps the game paused while this panel is
 * enabled. SetOpenTank hides every entry in tanks, sets the label from TankData, maps the tank
 * kind to a GameObject name and activates each entry with that name; OnDisable lifts the pause.
 */
using UnityEngine;
using System;

public class UIOpenTank : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so Instance is null until then.
    /// </summary>
    private static UIOpenTank instance;
    public static UIOpenTank Instance
    {
        get { return instance; }
    }

    public GameObject[] tanks;
    public UILabel tankname;
    //tank name guide
    private string huixiongName = "TK_M1";
    private string tianqiName = "TK_shanmao";
    private string huanyingName = "KT_T90";
    private string hejinName = "TK_hejin";
    private string feijiName = "TK_feiji";
    private string xiongmaoName = "TK_gangtiexia";
    private string showTankName = String.Empty;


    /// <summary>
    /// Sets the open tank.
    /// </summary>
    /// <param name="_tank">_tank.根据传入的坦克类型名字确定在数组中的哪一个,开启</param>
    public void SetOpenTank(EnumData.HeroTank _tank)
    {
        // The pause is lifted in OnDisable, so it lasts as long as this panel stays enabled.
        Global.Instance.GamePause = true;
        //First close---
        for (int tankeach = 0; tankeach < tanks.Length; tankeach++)
        {
            tanks[tankeach].SetActive(false);
        }
        //Second set tank name---
        tankname.text = TankData.Instance.TankName(_tank);

        //Third open tank object---
         switch (_tank)
            {
            case EnumData.HeroTank.HuiXiong:
                    showTankName = huixiongName;
                    break;
            case EnumData.HeroTank.TianQi:
                    showTankName = tianqiName;
                    break;
            case EnumData.HeroTank.HuanYing:
                    showTankName = huanyingName;
                    break;
            case EnumData.HeroTank.HeJin:
                    showTankName = hejinName;
                    break;
            case EnumData.HeroTank.FeiJi:
                    showTankName = feijiName;
                    break;
            case EnumData.HeroTank.GangTieXia:
                    showTankName = xiongmaoName;
                    break;
            }

        // A tank kind outside the six cases above keeps showTankName from the previous call, empty
        // on the first; entries are matched by exact GameObject name, so only entries named like
        // that string are shown.
        for (int tankeach = 0; tankeach < tanks.Length; tankeach++)
        {
            if(tanks[tankeach].name == showTankName)
            { 
                tanks[tankeach].SetActive(true);
            }
        }


    }
    // Use this for initialization
    void Awake()
    {
        instance = this;

    }

    void OnDisable()
    {
        // Unpauses only when a Global instance exists.
        if (Global.Instance)
        {
            Global.Instance.GamePause = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}

using UnityEngine;
using EnumData;

/// <summary>
/// 玩家资产显示；
/// </summary>
public class UIAccount : MonoBehaviour
{
    public Account account;
    public UILabel accountValue;

	// Use this for initialization
	void OnEnable () 
    {
        if (Global.Instance == null)
            return;

        Global.Instance.UpdateGoldShow = true;
        Global.Instance.UpdateDiamond = true;
	}
	void Start () 
    {
	}
	
	void Update () 
    {
        if (Global.Instance == null)
            return;

        if (Global.Instance.UpdateGoldShow)
        {
            AccountShow();
        }
        if (Global.Instance.UpdateDiamond)
        {
            AccountShow();
        }
	}

    void AccountShow()
    {
        switch (account)
        {
            case Account.Gold:
                Global.Instance.UpdateGoldShow = false;
                accountValue.text = Global.Instance.GoldCount.ToString();
                break;
            case Account.Diamond:
                Global.Instance.UpdateDiamond = false;
                accountValue.text = Global.Instance.DiamondCount.ToString();
                break;
        }
    }
}

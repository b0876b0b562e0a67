/*
 * Each of the three purchase handlers resets Global.Instance.TankLevelForShow to 1 and redraws the
 * tank panel for the currently shown tank. Only OnTianQiBuy also adds 288 diamonds before
 * redrawing, so the panel shows the new total.
 */
using UnityEngine;

public class UIRMBOpen : MonoBehaviour {

    public UITank uiTank;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTianQiBuy()
    {
        Global.Instance.TankLevelForShow = 1;
        Global.Instance.DiamondCount += 288;
        uiTank.TankInfo(Global.Instance.CurShowTank);
    }

    void OnHuanYingBuy()
    {
        Global.Instance.TankLevelForShow = 1;
        uiTank.TankInfo(Global.Instance.CurShowTank);
    }

    void OnHeJinBuy()
    {
        Global.Instance.TankLevelForShow = 1;
        uiTank.TankInfo(Global.Instance.CurShowTank);
    }
}

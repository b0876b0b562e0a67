/*
 * Prices one more attempt at the currently selected level in diamonds, by tier: below 15 costs 10,
 * 15 to 29 costs 15, and 30 or above costs 20. OnEnable shows that price in DiamondNum, and
 * BuyTiaoZhanCiShu charges the same tier, calls ForceRefreshTongGuanCiShu for the level, swaps the
 * level-select and tank panels for the prop panel, and refreshes levelGUI.
 */
using UnityEngine;

public class UITiaoZhanCiShuBuZu : MonoBehaviour {
	public UILevelSelect levelGUI;
	public UILabel DiamondNum;
	void Start () {
	
	}
	
	void OnEnable(){
		// These bounds must match the tiers in BuyTiaoZhanCiShu, or the label shows one price and
		// another is charged; for example, level 14 shows 10 and level 15 shows 15.
		if(Global.Instance.CurCheckedLevel<15){
			DiamondNum.text="10";
		}
		else if(Global.Instance.CurCheckedLevel>14&&Global.Instance.CurCheckedLevel<30){
			DiamondNum.text="15";
		}
		else if(Global.Instance.CurCheckedLevel>29){
			DiamondNum.text="20";
		}
	}
	void BuyTiaoZhanCiShu(){
		if(Global.Instance.CurCheckedLevel<15){
			// The check uses >=, so exactly 10 diamonds succeeds and leaves a balance of 0.
			if(Global.Instance.DiamondCount>=10){
				Global.Instance.GetDiamondBuZu20 = 1;
				Global.Instance.DiamondCount-=10;

				gameObject.SetActive(false);
				Global.Instance.ForceRefreshTongGuanCiShu(Global.Instance.CurCheckedLevel);
				UIManager.Instance.levelSelectGUI.SetActive(false);
				UIManager.Instance.tankGUI.SetActive(false);
				UIManager.Instance.propGUI.SetActive(true);			
				 	

				levelGUI.RefreshShow();
			}else{
				// On a shortfall nothing is deducted, and this panel stays active under the
				// diamond-shortage panel.
				UIManager.Instance.dimondBuZu.SetActive(true);
			}
		}
		else if(Global.Instance.CurCheckedLevel>14&&Global.Instance.CurCheckedLevel<30){
			if(Global.Instance.DiamondCount>=15){
				Global.Instance.GetDiamondBuZu20 = 1;
				Global.Instance.DiamondCount-=15;

				gameObject.SetActive(false);
				Global.Instance.ForceRefreshTongGuanCiShu(Global.Instance.CurCheckedLevel);
				UIManager.Instance.levelSelectGUI.SetActive(false);
				UIManager.Instance.tankGUI.SetActive(false);
				UIManager.Instance.propGUI.SetActive(true);			
				 	

				levelGUI.RefreshShow();
			}else{
				Global.Instance.GetDiamondBuZu20 = 1;
				UIManager.Instance.dimondBuZu.SetActive(true);
			}
		}
		else if(Global.Instance.CurCheckedLevel>29){
			if(Global.Instance.DiamondCount>=20){
				Global.Instance.GetDiamondBuZu20 = 1;
				Global.Instance.DiamondCount-=20;

				gameObject.SetActive(false);
				Global.Instance.ForceRefreshTongGuanCiShu(Global.Instance.CurCheckedLevel);
				UIManager.Instance.levelSelectGUI.SetActive(false);
				UIManager.Instance.tankGUI.SetActive(false);
				UIManager.Instance.propGUI.SetActive(true);			
				 	

				levelGUI.RefreshShow();
			}else{
				Global.Instance.GetDiamondBuZu20 = 1;
				UIManager.Instance.dimondBuZu.SetActive(true);
			}
		}
	}
}

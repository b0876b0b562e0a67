/*
 * Runs a seven-day login reward panel that slides in when enabled and pays one reward per claim.
 * The single button acts on LingQu: true closes the panel, false claims. OnEnable starts in close
 * mode and LoginBounds switches to claim mode, so LoginBounds must run after the panel is enabled.
 * Claiming returns to close mode, so a second tap closes.
 */
using UnityEngine;

public class UILogin : MonoBehaviour {

	/// <summary>
	/// Static access to whichever instance last ran Awake.
	/// </summary>
	private static UILogin instance;

	public GameObject aniObject;
	public Transform initPoint;
	public Transform endPoint;
	public GameObject starEffect;
	public GameObject coverGUI;
	public GameObject[] YiLingQus;
	public UISprite[] backgrounds;
	public GameObject[] LingQuPrompt;
	public GameObject buttonLingQu;
	public bool LingQu = true;	// 领取、关闭
	private UILabel btLingQuLabel;

	public static UILogin Instance{
		get{
			return instance;
		}
	}

	void Awake(){
		instance = this;
		btLingQuLabel = buttonLingQu.transform.FindChild ("Label").GetComponent<UILabel>();
		UIEventListener.Get (buttonLingQu).onClick = OnGetCallback;
	}

	public void LoginBounds(){
		LingQu = false;
		btLingQuLabel.text = "领取";
	}

	void OnEnable(){
		LingQu = true;
		btLingQuLabel.text = "关闭";
		aniObject.transform.position = initPoint.position;
		iTween.MoveTo (aniObject, iTween.Hash ("position", endPoint.position, "time", 1, "easeType", iTween.EaseType.easeOutBounce));
		// Days before LoginAmount are marked claimed and the day at LoginAmount is highlighted
		// with its prompt; YiLingQus, backgrounds and LingQuPrompt must be at least as long as
		// YiLingQus.
		for (int i = 0; i < YiLingQus.Length; i++) {
			if (i < Global.Instance.LoginAmount) {
				YiLingQus[i].SetActive(true);
			}else{
				YiLingQus[i].SetActive(false);
			}
			if (i == Global.Instance.LoginAmount) {
				backgrounds[i].spriteName = "ui_lxdl";
				LingQuPrompt[i].SetActive(true);
			}
			else{
				backgrounds[i].spriteName = "Tiao_square";
			}
		}
	}

	void OnGetCallback(GameObject _button){
		if (LingQu) {

			CloseLogic();

		}else{
			for (int i = 0; i < LingQuPrompt.Length; i++) {
				LingQuPrompt[i].SetActive(false);
			}
			Instantiate (starEffect, buttonLingQu.transform.position, Quaternion.identity);
			// The counter stops at 7, so later claims repeat the day-7 reward of 30 diamonds.
			if (Global.Instance.LoginAmount < 7) {
				Global.Instance.LoginAmount ++;
			}
			NetworkConnections.UpdateLoginTime();
			UIManager.Instance.activenessBoundsGUI.SetActive(true);
			LingQu = true;
			// The reward follows the new count: moving from 2 to 3 gives 15 diamonds.
			switch (Global.Instance.LoginAmount) {
			case 1:
				Global.Instance.GoldCount += 400;
				UIActivenessBounds.Instance.SetShow("gold_small", "400");
				break;
			case 2:
				Global.Instance.LightingCount +=10;
				UIActivenessBounds.Instance.SetShow("light_small_1", "10");
				break;
			case 3:
				Global.Instance.DiamondCount += 15;
				UIActivenessBounds.Instance.SetShow("diamond_small", "15");
				break;
			case 4:
				Global.Instance.GoldCount += 800;
				UIActivenessBounds.Instance.SetShow("gold_small", "800");
				break;
			case 5:
				Global.Instance.Bombers += 5;
				UIActivenessBounds.Instance.SetShow("hzj", "5");
				break;
			case 6:
				Global.Instance.GoldCount += 1200;
				UIActivenessBounds.Instance.SetShow("gold_small", "1200");
				break;
			case 7:
				Global.Instance.DiamondCount += 30;
				UIActivenessBounds.Instance.SetShow("diamond_small", "30");
				break;
			}
		}
	}

	public void CloseLogic () {
			iTween.MoveTo (aniObject, iTween.Hash ("position", initPoint.position, "time", 1));
			// The panel is deactivated after 0.5 seconds, halfway through the one-second slide
			// back.
			Invoke ("des__", 0.5f);
	}

	public void HideLogic () {
			iTween.MoveTo (aniObject, iTween.Hash ("position", initPoint.position, "time", 1));
			Invoke ("des", 0.5f);
	}

	void des(){
		NGUITools.SetActive (gameObject, false);
	}
	void des__(){
		NGUITools.SetActive (gameObject, false);
	}
}

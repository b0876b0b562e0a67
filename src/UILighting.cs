/*
 * Keeps a regenerating energy counter in Global.Instance that gains one unit every two minutes up
 * to five, shown as five stars plus a mm:ss countdown. OnEnable credits time that passed while the
 * object was inactive, Update runs the live countdown and adds units, and ExpendLighting opens the
 * shop or starts a level. All three share nextTime and the stored LastLightingTime string, which
 * is always written and parsed with the invariant culture so the round trip does not depend on the
 * device locale.
 */
using UnityEngine;
using System;

public class UILighting : MonoBehaviour {

	public GameObject zhedang;
	public UILabel time;
	public GameObject[] stars;
	public GameObject bigLighting;

	private DateTime nowTime;
	private DateTime nextTime;
	private TimeSpan cd;
	private TimeSpan lastCd;

	void Awake () {

	}

	void OnEnable(){

		if (Global.Instance == null) return;

		nowTime = System.DateTime.Now;
		if (Global.Instance.LastLightingTime == string.Empty) {
			Global.Instance.LastLightingTime = nowTime.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}else{
			// Catch-up adds whole two-minute steps since the stored time. Example: count 2 and 7.5
			// minutes elapsed gives 2 + 3 = 5; the stored time moves back by the 1.5-minute
			// remainder, so the next unit is due in 0.5 minutes rather than two.
			lastCd = nowTime - System.DateTime.Parse(Global.Instance.LastLightingTime, System.Globalization.CultureInfo.InvariantCulture);
			if (Global.Instance.LightingCount < 5) {
				Global.Instance.LightingCount += (int)(lastCd.TotalMinutes/2);
				// Going over the cap discards the remainder and restarts the timer from now.
				if(Global.Instance.LightingCount > 5){
					Global.Instance.LightingCount = 5;
					Global.Instance.LastLightingTime = nowTime.ToString(System.Globalization.CultureInfo.InvariantCulture);
				}else{
					Global.Instance.LastLightingTime = nowTime.AddMinutes(-(lastCd.TotalMinutes%2)).ToString(System.Globalization.CultureInfo.InvariantCulture);
				}
			}
		}
		nextTime = System.DateTime.Parse(Global.Instance.LastLightingTime, System.Globalization.CultureInfo.InvariantCulture).AddMinutes(2);

		UpdateStarShow();
	}

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (Global.Instance.LightingCount < 5) {
			cd = nextTime - System.DateTime.Now;
			// A negative remaining time means the two minutes are up, so one unit is added and the
			// timer restarts from now.
			if (cd.TotalSeconds >= 0) {
				if(time.text != cd.Minutes.ToString("00") + ":" + cd.Seconds.ToString("00")){
					time.text = cd.Minutes.ToString("00") + ":" + cd.Seconds.ToString("00");
				}
			}else{
				Global.Instance.LightingCount ++;
				UpdateStarShow();
				nowTime = System.DateTime.Now;
				Global.Instance.LastLightingTime = nowTime.ToString(System.Globalization.CultureInfo.InvariantCulture);
				nextTime = System.DateTime.Parse(Global.Instance.LastLightingTime, System.Globalization.CultureInfo.InvariantCulture).AddMinutes(2);
			}
		}
		if(Global.Instance.UpdateLighting){
			Global.Instance.UpdateLighting = false;
			UpdateStarShow();
		}

	}

	/// <summary>
	/// Shows the first LightingCount of five stars, so stars needs at least five entries; when
	/// full, the label shows the surplus, e.g. a count of 7 gives "+2".
	/// </summary>
	private void UpdateStarShow(){
		for (int i = 0; i < 5; i++) {
			if(i < Global.Instance.LightingCount){
				stars[i].SetActive(true);
			}else{
				stars[i].SetActive(false);
			}
		}
		if (Global.Instance.LightingCount >= 5) {
			time.text = "+" + (Global.Instance.LightingCount - 5).ToString();
		}
	}

	void ExpendLighting(){
		if (Global.Instance.LightingCount < 1) {
			UIManager.Instance.shopGUI.SetActive(true);
			return;
		}
		// When the checked level's current pass number already reaches its maximum, at least two
		// units are required.
		if(Global.Instance.MaxPassNumber(Global.Instance.CurCheckedLevel) <= Global.Instance.GetCurrentPassNumber(Global.Instance.CurCheckedLevel) && Global.Instance.LightingCount < 2){
			UIManager.Instance.shopGUI.SetActive(true);
			return;
		}
		// The active check blocks a second start while the previous animation is still showing.
		if (!bigLighting.activeSelf) {
			if (Global.Instance.LightingCount < 5) {
				bigLighting.transform.position = stars[Global.Instance.LightingCount - 1].transform.position;
			}else{
				bigLighting.transform.position = stars[stars.Length - 1].transform.position;
			}
			bigLighting.transform.position = new Vector3(bigLighting.transform.position.x, bigLighting.transform.position.y, -1);
			NGUITools.SetActive(bigLighting, true);
			// At exactly five the timer has been idle, so it restarts from now.
			if(Global.Instance.LightingCount == 5){
				nowTime = System.DateTime.Now;
				Global.Instance.LastLightingTime = nowTime.ToString(System.Globalization.CultureInfo.InvariantCulture);
				nextTime = System.DateTime.Parse(Global.Instance.LastLightingTime, System.Globalization.CultureInfo.InvariantCulture).AddMinutes(2);
			}
			UpdateStarShow();
			zhedang.SetActive(true);
			// The blocker stays up for two seconds, then StartGame removes it and starts the game.
			Invoke("StartGame",2f);
		}
	}

	void StartGame(){
		zhedang.SetActive(false);
		UIManager.Instance.OnPropStartCallback();
	}
}

/*
 * Shows a shortage prompt for one of four props. SetPropBuZuPrompt fills the title, icon and count
 * by index, and YesCallback later reads the icon's sprite name back to pick the matching UIProp
 * purchase.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPropBuZu : MonoBehaviour {

	static UIPropBuZu instance;

	static Dictionary<string, int> cs;

	public static UIPropBuZu Instance { get { return instance; } }

	public UILabel title;
	public UILabel buyNum; 
	public UISprite ico;

	// Use this for initialization
	void Awake () {
		instance = this;
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Indexes 1 to 4 pick the prop; any other value leaves the previous text and sprite in place.
	/// </summary>
	public void SetPropBuZuPrompt(int _propIndex)
	{
		switch(_propIndex)
		{
		case 1: 
			title.text = "铜墙铁壁数量不足！";
			ico.spriteName = "tq";
			buyNum.text = "9";
			break;
		case 2: 
			title.text = "超级炮弹数量不足！";
			ico.spriteName = "cjdd";
			buyNum.text = "9";break;
		case 3: 
			title.text = "轰炸机群数量不足！";
			ico.spriteName = "hzj";
			buyNum.text = "5";
			break;
		case 4: 
			title.text = "凶暴模式数量不足！";
			ico.spriteName = "kuangbao";
			buyNum.text = "5";
			break;
		}

		ico.MakePixelPerfect();
	}

	public void YesCallback()
	{
		gameObject.SetActive(false);

		// The sprite name is the only record of which prop was shown, so these names must match
		// the ones set in SetPropBuZuPrompt. The panel closes first; the UIProp callback then buys
		// one unit or opens the VIP panel.
		switch(ico.spriteName)
		{
		case "hzj": UIProp.Instance.OnBomberCallback(gameObject);
			break;
		case "cjdd": UIProp.Instance.OnCannonCallback(gameObject); 
			break;
		case "tq": UIProp.Instance.OnTieQiaoCallback(gameObject); 
			break;
		case "kuangbao": UIProp.Instance.OnXiongBaoCallback(gameObject); 
			break;
		}
	}

	public void NoCallback()
	{
        gameObject.SetActive(false);
        // Declining resumes time. Accepting leaves timeScale to the UIProp callback, which
        // restores it only when diamonds suffice.
        Time.timeScale = 1f;
	}
}

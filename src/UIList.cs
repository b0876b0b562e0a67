/*
 * Drives an online leaderboard screen and a detail card for a selected tank. Entering the screen
 * either runs a request chain that first recovers the player's name from the server, or goes
 * straight to submitting the score; a successful submit fetches the player's rank, then an
 * eleven-row window around it, which fills the row widgets and is kept in ranks for later taps.
 * Each coroutine starts the next by name only on success; on a request error it logs and stops,
 * leaving the loading indicator up. Tank types travel as codes 1 to 6 over the network and as an
 * enum with a 0 to 5 model index locally.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Text;
using System.Security.Cryptography;

public class UIList : MonoBehaviour {

	public const string appName = "3DTank";
	public const string listName = "3DTankListTest02";

	public UIScrollView listScrollview;

	public GameObject loading;	
	public GameObject[] ranlList;
	public UILabel[] listRank;
	public UILabel[] listScore;
	public UILabel[] userName;
	public UISprite[] tankIco;
	public UILabel[] tankLevel;
	public UILabel[] userChuangGuan;

	public UISprite[] listBg;
	public UISprite[] JinPai;

	public GameObject[] tanks;
	public GameObject tankInfo;
	public UILabel tankName;
	public UILabel tankMaxLevel;
	public UILabel tankHp;
	public UILabel tankAttack;
	public UILabel tankFire;
	public UILabel tankBulletSpeed;
	public UILabel tankMoveSpeed;
	public UILabel tankGoldAdd;
	public GameObject getButton;
	public UILabel labelForGetbutton;

	/// <summary>
	/// Rows from the last list response; the tap callbacks index into it, so they depend on GetList
	/// having succeeded.
	/// </summary>
	private JsonData ranks = new JsonData();

	void Start () {
	}

	void OnEnable(){
		loading.SetActive (true);
		UIManager.Instance.AccountGUI.SetActive (false);

		if (Global.Instance.UserName == string.Empty) {
			StartCoroutine("GetUser");
		}else{
			UpdateListRank();
		}
		// Rows stay hidden and unanimated until data arrives, and the card first shows the
		// player's own tank at TankLevelForCheck.
		for (int i = 0; i < ranlList.Length; i++) {
			ranlList[i].GetComponent<Float>().enabled = false;
			ranlList[i].transform.localPosition = Vector3.zero;
			ranlList[i].transform.parent.gameObject.SetActive(false);
		}
		tankInfo.SetActive (true);
		switch (Global.Instance.CurCheckedTank) {
		case EnumData.HeroTank.HuiXiong:
			TankInfo(EnumData.HeroTank.HuiXiong, Global.Instance.TankLevelForCheck, 0);
			break;
		case EnumData.HeroTank.TianQi:
			TankInfo(EnumData.HeroTank.TianQi, Global.Instance.TankLevelForCheck, 1);
			break;
		case EnumData.HeroTank.HuanYing:
			TankInfo(EnumData.HeroTank.HuanYing, Global.Instance.TankLevelForCheck, 2);
			break;
		case EnumData.HeroTank.HeJin:
			TankInfo(EnumData.HeroTank.HeJin, Global.Instance.TankLevelForCheck, 3);
			break;
		case EnumData.HeroTank.FeiJi:
			TankInfo(EnumData.HeroTank.FeiJi, Global.Instance.TankLevelForCheck, 4);
			break;
		case EnumData.HeroTank.GangTieXia:
			TankInfo(EnumData.HeroTank.GangTieXia, Global.Instance.TankLevelForCheck, 5);
			break;
		}
	}

	/// <summary>
	/// Restores the account panel that OnEnable hid.
	/// </summary>
	void OnDisable(){
		UIManager.Instance.AccountGUI.SetActive (true);
	}

	// Update is called once per frame
	void Update () {
	}

	public void UpdateListRank(){
		StartCoroutine("UpdateList");
	}
	
	IEnumerator UpdateList(){
		StringBuilder tBuilder = new StringBuilder();
		// The signature is the Encoders.Md5Sum of a comma-joined string of a salt, the app and
		// list names, the device identifier twice, the score and the name; the URL below carries
		// the same values in the same order, followed by the signature.
		tBuilder.Append("RANKING_SIGN_SALT");
		tBuilder.Append(",");
		tBuilder.Append(appName);
		tBuilder.Append(",");
		tBuilder.Append(listName);
		tBuilder.Append(",");
		tBuilder.Append(SystemInfo.deviceUniqueIdentifier);
		tBuilder.Append(",");
		tBuilder.Append(SystemInfo.deviceUniqueIdentifier);
		tBuilder.Append(",");
		tBuilder.Append(Global.Instance.UserScore);
		tBuilder.Append(",");
		tBuilder.Append(Global.Instance.UserName);
		
		string tSign = Encoders.Md5Sum(tBuilder.ToString());	
		
		StringBuilder tUrl = new StringBuilder();		
		tUrl.Append("http://203.0.113.10/Clump/index.php/ranking/score/");
		tUrl.Append(appName);
		tUrl.Append("/");
		tUrl.Append(listName);
		tUrl.Append("/");
		tUrl.Append(SystemInfo.deviceUniqueIdentifier);
		tUrl.Append("/");
		tUrl.Append(SystemInfo.deviceUniqueIdentifier);
		tUrl.Append("/");
		tUrl.Append(Global.Instance.UserScore);
		tUrl.Append("/");
		tUrl.Append(Global.Instance.UserName);
		tUrl.Append("/");
		tUrl.Append(tSign);
		tUrl.Append("/");
		tUrl.Append(string.Empty);
		
		WWWForm tForm = new WWWForm();
		// Tank codes run 1 to 6 in this order; ListInfoUpdate and TankInfoUpdataCallback read the
		// same codes back.
		switch (Global.Instance.CurCheckedTank) {
		case EnumData.HeroTank.HuiXiong:
			tForm.AddField("tank", 1);
			break;
		case EnumData.HeroTank.TianQi:
			tForm.AddField("tank", 2);
			break;
		case EnumData.HeroTank.HuanYing:
			tForm.AddField("tank", 3);
			break;
		case EnumData.HeroTank.HeJin:
			tForm.AddField("tank", 4);
			break;
		case EnumData.HeroTank.FeiJi:
			tForm.AddField("tank", 5);
			break;
		case EnumData.HeroTank.GangTieXia:
			tForm.AddField("tank", 6);
			break;
		}
		tForm.AddField("level", Global.Instance.TankLevelForCheck);
		// chuangguan is sent as one above UnLockLevel.
		tForm.AddField("chuangguan", Global.Instance.UnLockLevel + 1);
		
		// Only a successful post goes on to GetRanking.
		WWW w = new WWW(tUrl.ToString(), tForm);
		yield return w;				
		
		if(w.error != null){
			print("错误:" + w.error);
		}
		else{
			StartCoroutine("GetRanking");
		}
	}
	
	IEnumerator GetList(){		
		StringBuilder tReadListUrl = new StringBuilder();
		tReadListUrl.Append("http://203.0.113.10/Clump/index.php/ranking/getRanks/");
		tReadListUrl.Append(appName);
		tReadListUrl.Append("/");
		tReadListUrl.Append(listName);
		tReadListUrl.Append("/");
		tReadListUrl.Append(SystemInfo.deviceUniqueIdentifier);
		tReadListUrl.Append("/");
		// Asks for eleven rows starting five above the player's rank, clamped at zero. Example:
		// rank 10 requests from offset 5, rank 3 from offset 0.
		tReadListUrl.Append(Mathf.Max(Global.Instance.UserRanking - 5, 0).ToString());
		tReadListUrl.Append("/");
		tReadListUrl.Append(11);
		WWW tListWww = new WWW (tReadListUrl.ToString());
		yield return tListWww;
		if (tListWww.error != null) {
			Debug.Log(tListWww.error);						
		}else{
			print(tListWww.text);
			JsonData aData = JsonMapper.ToObject(tListWww.text);
			// Stored before drawing so the tap callbacks can read tank and level per row.
			ranks = aData["data"]["ranks"]; 
			ListInfoUpdate(aData);
		}
	}
	
	IEnumerator GetRanking(){
		StringBuilder tReadRankUrl = new StringBuilder();
		tReadRankUrl.Append("http://203.0.113.10/Clump/index.php/ranking/getRanks/");
		tReadRankUrl.Append(appName);
		tReadRankUrl.Append("/");
		tReadRankUrl.Append(listName);
		tReadRankUrl.Append("/");
		tReadRankUrl.Append(SystemInfo.deviceUniqueIdentifier);
		// Offset 0, length 1; only the count field of the reply is used, taken as the player's
		// rank.
		tReadRankUrl.Append("/0/1");
		WWW tRankWww = new WWW (tReadRankUrl.ToString());
		yield return tRankWww;
		if (tRankWww.error != null) {
			Debug.Log(tRankWww.error);						
		}else{
			JsonData aData = JsonMapper.ToObject(tRankWww.text);
			Global.Instance.UserRanking = int.Parse(aData["data"]["count"].ToString());
			
			StartCoroutine("GetList");	
		}
	}
	IEnumerator GetUser(){		
		StringBuilder tReadRankUrl = new StringBuilder();
		tReadRankUrl.Append("http://203.0.113.10/Clump/index.php/ranking/getRanks/");
		tReadRankUrl.Append(appName);
		tReadRankUrl.Append("/");
		tReadRankUrl.Append(listName);
		tReadRankUrl.Append("/");
		tReadRankUrl.Append(SystemInfo.deviceUniqueIdentifier);
		tReadRankUrl.Append("/0/1");
		WWW tRankWww = new WWW (tReadRankUrl.ToString());
		yield return tRankWww;
		if (tRankWww.error != null) {
			Debug.Log(tRankWww.error);						
		}else{
			print(tRankWww.text);
			JsonData aData = JsonMapper.ToObject(tRankWww.text);
			Global.Instance.UserRanking = int.Parse(aData["data"]["count"].ToString());
			
			// A count of -1 opens the user-name panel instead of looking up the name.
			if(Global.Instance.UserRanking != -1){
				StartCoroutine("GetUserName");
			}else{
				UIManager.Instance.userNameGUI.SetActive(true);
			}
		}
	}
	
	IEnumerator GetUserName(){		
		StringBuilder tReadRankUrl = new StringBuilder();
		tReadRankUrl.Append("http://203.0.113.10/Clump/index.php/ranking/getRanks/");
		tReadRankUrl.Append(appName);
		tReadRankUrl.Append("/");
		tReadRankUrl.Append(listName);
		tReadRankUrl.Append("/");
		tReadRankUrl.Append(SystemInfo.deviceUniqueIdentifier);
		tReadRankUrl.Append("/");
		// Reads the single row at the player's rank and takes its name before submitting the
		// score.
		tReadRankUrl.Append(Global.Instance.UserRanking.ToString());
		tReadRankUrl.Append("/1");
		WWW tRankWww = new WWW (tReadRankUrl.ToString());
		yield return tRankWww;
		if (tRankWww.error != null) {
			Debug.Log(tRankWww.error);						
		}else{
			print("name" + tRankWww.text);
			JsonData aData = JsonMapper.ToObject(tRankWww.text);
			JsonData aList = aData["data"]["ranks"]; 
			Global.Instance.UserName = aList[0]["name"].ToString();
			UpdateListRank();
		}
	}

	void ListInfoUpdate(JsonData _info){
		loading.SetActive(false);
		JsonData aData = _info["data"]["ranks"]; 
		// Each reply row needs a matching entry in every widget array, up to the eleven rows
		// requested.
		for (int i = 0; i < aData.Count; i++) {
			ranlList[i].transform.parent.gameObject.SetActive(true);
			// Labels follow the window GetList requested. Example: UserRanking 10 fetches from
			// offset 5 and labels row 0 as 10 - 4 + 0 = 6; ranks of 4 or less start at offset 0
			// and label rows from 1. Ranks 1 to 3 get a badge sprite, others hide it.
			if (Global.Instance.UserRanking > 4) {
				listRank[i].text = (Global.Instance.UserRanking - 4 + i).ToString();
				switch (listRank[i].text) {
				case "1":
					JinPai[i].spriteName = "badge_1";
					JinPai[i].gameObject.SetActive(true);
					break;
				case "2":
					JinPai[i].spriteName = "badge_2";
					JinPai[i].gameObject.SetActive(true);
					break;
				case "3":
					JinPai[i].spriteName = "badge_3";
					JinPai[i].gameObject.SetActive(true);
					break;
				default:
					JinPai[i].gameObject.SetActive(false);
					break;
				}
			
			}else{
				listRank[i].text = (i + 1).ToString();
				switch (listRank[i].text) {
				case "1":
					JinPai[i].spriteName = "badge_1";
					JinPai[i].gameObject.SetActive(true);
					break;
				case "2":
					JinPai[i].spriteName = "badge_2";
					JinPai[i].gameObject.SetActive(true);
					break;
				case "3":
					JinPai[i].spriteName = "badge_3";
					JinPai[i].gameObject.SetActive(true);
					break;
				default:
					JinPai[i].gameObject.SetActive(false);
					break;
				}
			}
			
			Debug.Log(aData[i]["udid"].ToString());
			Debug.Log(SystemInfo.deviceUniqueIdentifier);
			// The player's own row, matched by device identifier, gets a different background.
			if (aData[i]["udid"].ToString() == SystemInfo.deviceUniqueIdentifier) {
				listBg[i].spriteName = "Tiao_cross_item_1";
			}else{
				listBg[i].spriteName = "ui_phb";
			}
			listScore[i].text = aData[i]["score"].ToString();
			// Names arrive transformed and pass through Encoders.TheTurn and then
			// Encoders.DecryptDES before display.
			userName[i].text = Encoders.DecryptDES(Encoders.TheTurn(aData[i]["name"].ToString()),"KEY_HERE");
			tankLevel[i].text = "Lv." + aData[i]["level"].ToString();
			userChuangGuan[i].text = aData[i]["chuangguan"].ToString();
			// Codes outside 1 to 6 leave the icon sprite as it was.
			int _tank = int.Parse(aData[i]["tank"].ToString());
			switch (_tank) {
			case 1:
				tankIco[i].spriteName = "phb_tank1";
				break;
			case 2:
				tankIco[i].spriteName = "phb_tank2";
				break;
			case 3:
				tankIco[i].spriteName = "phb_tank3";
				break;
			case 4:
				tankIco[i].spriteName = "phb_tank4";
				break;
			case 5:
				tankIco[i].spriteName = "phb_tank5";
				break;
			case 6:
				tankIco[i].spriteName = "phb_tank6";
				break;
			}
		}
	}

	/// <summary>
	/// Fills the detail card for a tank at a given level and shows only the model at _tankIndex.
	/// The button text depends on whether the player's own level for that tank is above zero.
	/// </summary>
	public void TankInfo(EnumData.HeroTank _tank, int _level, int _tankIndex){
		if (Global.Instance.GetTankLevel(_tank) <= 0) {
			labelForGetbutton.text = "立即获得";
		}else{
			labelForGetbutton.text = "立即升级";
		}
		tankName.text = TankData.Instance.TankName (_tank);
		tankMaxLevel.text = _level.ToString() + "/" + TankData.Instance.TankMaxLevel (_tank).ToString();
		tankHp.text = TankData.Instance.GetTankHp (_tank, _level).ToString ();
		tankAttack.text = TankData.Instance.GetTankATK (_tank, _level).ToString ();
		tankMoveSpeed.text = TankData.Instance.TankSpeed (_tank).ToString ();
		tankBulletSpeed.text = TankData.Instance.BulletSpeed (_tank).ToString ();
		// Fire is shown inverted on a ten-point scale: a Fire value of 0.5 gives 10 - 5 = 5.
		tankFire.text =	((10 - (int)(TankData.Instance.Fire(_tank) * 10))).ToString();
		// The gold bonus is the level as a percent, e.g. level 12 shows "12%".
		tankGoldAdd.text = _level.ToString() + "%";
		
		for (int i = 0; i < tanks.Length; i++) {
			if (i == _tankIndex) {
				tanks[i].SetActive (true);
			}
			else{
				tanks[i].SetActive (false);
			}
		}
	}

	/// <summary>
	/// Eleven tap handlers map to row indices 0 to 10, matching the eleven rows GetList requests.
	/// </summary>
	void Tank01Callback(){
		TankInfoUpdataCallback (0);
	}
	void Tank02Callback(){
		TankInfoUpdataCallback (1);
	}
	void Tank03Callback(){
		TankInfoUpdataCallback (2);
	}
	void Tank04Callback(){
		TankInfoUpdataCallback (3);
	}
	void Tank05Callback(){
		TankInfoUpdataCallback (4);
	}
	void Tank06Callback(){
		TankInfoUpdataCallback (5);
	}
	void Tank07Callback(){
		TankInfoUpdataCallback (6);
	}
	void Tank08Callback(){
		TankInfoUpdataCallback (7);
	}
	void Tank09Callback(){
		TankInfoUpdataCallback (8);
	}
	void Tank10Callback(){
		TankInfoUpdataCallback (9);
	}
	void Tank11Callback(){
		TankInfoUpdataCallback (10);
	}


	/// <summary>
	/// Only the tapped row keeps its Float animation; the others stop and snap back to their rest
	/// position. The card then shows that row's tank at that row's level; a code outside 1 to 6
	/// leaves the card unchanged.
	/// </summary>
	void TankInfoUpdataCallback(int _index){
		for (int i = 0; i < ranlList.Length; i++) {
			if (i != _index) {
				ranlList[i].GetComponent<Float>().enabled = false;
				ranlList[i].transform.localPosition = Vector3.zero;
			}
			else{
				ranlList[i].GetComponent<Float>().enabled = true;
			}
		}
		tankInfo.SetActive (true);
		int _tank = int.Parse(ranks[_index]["tank"].ToString());
		switch (_tank) {
		case 1:
			TankInfo(EnumData.HeroTank.HuiXiong, int.Parse(ranks[_index]["level"].ToString()), 0);
			break;
		case 2:
			TankInfo(EnumData.HeroTank.TianQi, int.Parse(ranks[_index]["level"].ToString()), 1);
			break;
		case 3:
			TankInfo(EnumData.HeroTank.HuanYing, int.Parse(ranks[_index]["level"].ToString()), 2);
			break;
		case 4:
			TankInfo(EnumData.HeroTank.HeJin, int.Parse(ranks[_index]["level"].ToString()), 3);
			break;
		case 5:
			TankInfo(EnumData.HeroTank.FeiJi, int.Parse(ranks[_index]["level"].ToString()), 4);
			break;
		case 6:
			TankInfo(EnumData.HeroTank.GangTieXia, int.Parse(ranks[_index]["level"].ToString()), 5);
			break;
		}
	}
}

/*
 * Fills a second leaderboard layout from a JSON rank reply, hiding the list behind a loading panel
 * until every row is done. ListUpdate swaps the panels and starts the coroutine, which downloads
 * each row's picture in turn before filling that row, so rows complete one after another.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class UIListInfoLoad : MonoBehaviour {

	public GameObject list;
	public GameObject loadGUI;
	public UILabel[] listRank;
	public UITexture[] listIco;
	public UILabel[] listScore;
	public UILabel[] listName;
	public UISprite[] listBg;
	public UISprite[] tankIco;
	public UILabel[] tankLevel;
	public GameObject[] buttonChallenge;


	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

	public void ListUpdate(JsonData _info){
		NGUITools.SetActive (loadGUI, true);
		NGUITools.SetActive (list, false);
		StartCoroutine("ListInfoUpdate", _info);
	}

	IEnumerator ListInfoUpdate(JsonData _info){
		JsonData aList = _info["data"]["ranks"]; 
		for (int i = 0; i < aList.Count; i++) {
			// Same rank numbering as the main list: above 4, row i shows UserRanking - 4 + i.
			if (Global.Instance.UserRanking > 4) {
				listRank[i].text = (Global.Instance.UserRanking - 4 + i).ToString();
			}else{
				listRank[i].text = (i + 1).ToString();
			}
			WWW iIco = new WWW(Encoders.TheTurn(aList[i]["pic_url"].ToString()));
			yield return iIco;
			// A failed download is logged and the row keeps its previous texture.
			if (iIco.error != null) {
				Debug.Log(iIco.error);						
			}else{
				listIco[i].mainTexture = iIco.texture;
			}
			listScore[i].text = aList[i]["score"].ToString();
			listName[i].text = Encoders.DecryptDES(Encoders.TheTurn(aList[i]["name"].ToString()),"KEY_HERE");
			// The player's own row, matched by UserUDID, gets its own background and no challenge
			// button.
			if (aList[i]["udid"].ToString() == Global.Instance.UserUDID) {
				listBg[i].spriteName = "ranking_2";
				NGUITools.SetActive(buttonChallenge[i], false);
			}else{
				listBg[i].spriteName = "ranking_1";
				NGUITools.SetActive(buttonChallenge[i], true);
			}
			tankLevel[i].text = aList[i]["level"].ToString();
			int _tank = int.Parse(aList[i]["tank"].ToString());
			// Only codes 1 to 3 have icons here; other codes leave the sprite unchanged.
			switch (_tank) {
			case 1:
				tankIco[i].spriteName = "tank_small";
				break;
			case 2:
				tankIco[i].spriteName = "hz";
				break;
			case 3:
				tankIco[i].spriteName = "sjtz";
				break;
			}
		}
		NGUITools.SetActive (list, true);
		NGUITools.SetActive (loadGUI, false);
	}
}

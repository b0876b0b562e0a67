/*
 * Runs a three-card reward screen. On enable it picks one prize index per tier from Global's
 * pools, weighting the picks by fragment progress, and shows the three prizes over the cards in a
 * random order. After 1.5 seconds it hides them and Update animates a shuffle. Clicks are ignored
 * until card 1 finishes its second shuffle lap. The first flip grants the tier-1 prize free, the
 * second charges 20 diamonds for tier 2, and the third requests a purchase for tier 3; CardOfTime
 * counts flips and rolls back when a charge or purchase does not go through.
 */
using UnityEngine;

public class UITrueCard : MonoBehaviour
{
		/// <summary>
		/// Assigned in Awake and returned by Instance; if several copies exist, the last one to
		/// wake is the one exposed.
		/// </summary>
		private static UITrueCard instance;
		/// <summary>
		/// clipV plays when the shuffle starts in LayerLongTimeCard; clipE plays in every grant
		/// method.
		/// </summary>
		public AudioClip clipV;
		public AudioClip clipE;

		/// <summary>
		/// Closes the screen through BtOverCardCallBack.
		/// </summary>
		public GameObject btOverCard;

		public GameObject UITrueCardLayer;

		/// <summary>
		/// Popup images for granted prizes. The grant methods use indices 0-14 and
		/// BtGetPrizeCallBack hides the first 15, so the array needs at least 15 entries.
		/// </summary>
		public GameObject[] prizes;

		/// <summary>
		/// Prize display objects for tiers 1, 2 and 3, indexed by PrizePoolsNum01/02/03. Each
		/// selected index must lie inside its array or activation throws.
		/// </summary>
		public GameObject[] prizePools01;
		public GameObject[] prizePools02;
		public GameObject[] prizePools03;

		/// <summary>
		/// The card sprites switch between "Card_1" for the preview and revealed state and "Card_2"
		/// for face-down. Their transforms are what ReshuffleCards moves.
		/// </summary>
		public UISprite btCard01;
		public UISprite btCard02;
		public UISprite btCard03;

		/// <summary>
		/// Clicks counted per card. A handler acts only when its count becomes exactly 1, so
		/// repeated clicks on a flipped card fall through. A failed charge or purchase decrements
		/// the count back to 0 so the card can be clicked again.
		/// </summary>
		private int Card01Time;
		private int Card02Time;
		private int Card03Time;
		/// <summary>
		/// Number of successful flips this session. Its value after incrementing (1, 2 or 3)
		/// selects which tier a click reveals.
		/// </summary>
		private int CardOfTime;

		/// <summary>
		/// Final prize index per tier after weighting, cap checks and re-picks in OnEnable. It
		/// chooses both the object shown and the switch case in the click handlers.
		/// </summary>
		public int PrizePoolsNum01;
		public int PrizePoolsNum02;
		public int PrizePoolsNum03;

		/// <summary>
		/// Unweighted picks from Global.GetPrizePools0x. OnEnable copies them into PrizePoolsNum as
		/// a fallback when a fragment prize is capped.
		/// </summary>
		public int FlagmentPrizePoolsNum01;
		public int FlagmentPrizePoolsNum02;
		public int FlagmentPrizePoolsNum03;

		/// <summary>
		/// Spots over the first, second and third card where a tier's prize is placed for the
		/// preview and the reveal.
		/// </summary>
		public Transform FirstCardPoint;
		public Transform SecondCardPoint;
		public Transform thirdCardPoint;

		/// <summary>
		/// Parking spot for hidden prize objects between sessions.
		/// </summary>
		public Transform initCardPoint;

		/// <summary>
		/// Shuffle waypoints; ReshuffleCards compares only their x to decide when a leg ends.
		/// </summary>
		public Transform Card01Point;
		public Transform Card02Point;
		public Transform Card03Point;

		public Transform CardPoint;

		/// <summary>
		/// Shown until the first flip, hidden by the click handlers and shown again by
		/// BtOverCardCallBack.
		/// </summary>
		public GameObject FreePrize;

		/// <summary>
		/// One marker per card; Diamond20Prize shows the markers over the two cards not flipped
		/// first.
		/// </summary>
		public GameObject[] DiamondPrize;

		public GameObject UIDiamondPrize;

		/// <summary>
		/// One marker per card, shown by RMBPrizeTime over cards never flipped.
		/// </summary>
		public GameObject[] RMBPrize;

		/// <summary>
		/// Shown after a paid tier-2 flip and hidden again when a tier-3 prize is revealed.
		/// </summary>
		public GameObject UIRMBPrize;

		/// <summary>
		/// Hidden while the preview and shuffle run; Diamond20Prize shows it after the first flip.
		/// </summary>
		public GameObject UIBtBackGame;

		/// <summary>
		/// Prize popup opened by each grant method and closed by btGetPrizeYes.
		/// </summary>
		public GameObject UIGetPrize;

		public GameObject btGetPrizeYes;

		/// <summary>
		/// Weights for tiers 1-3 that PrizeValue sets from level and fragment counts and OnEnable
		/// passes to Global.GetFlagmentPrizePools0x. OnEnable may zero them. As fields they keep
		/// their last values across sessions whenever PrizeValue matches no case.
		/// </summary>
		public double FlagmentValus01 ;

		public double FlagmentValus02;

		public double FlagmentValus03;

		/// <summary>
		/// Set to 1 by Android.Instance.BuyCard when the card is paid for. The third flip reveals
		/// its prize at once only when this is 1, otherwise the counters roll back. OnEnable resets
		/// it to 0 each session.
		/// </summary>
		public int IsCard;

		private int [] LevelGold;

		/// <summary>
		/// Labels filled by UIGoldPrizePool. GoldNum holds six amounts from 10% to 50% of the
		/// level's gold, and the numbered arrays hold the gold amounts each tier's table can grant.
		/// </summary>
		public UILabel[]GoldNum;
		public UILabel[]GoldNum01;
		public UILabel[]GoldNum02;
		public UILabel[]GoldNum03;
		
		/// <summary>
		/// Per-card shuffle switches. LayerLongTimeCard turns all three on together, and each card
		/// turns its own off after its second lap.
		/// </summary>
		private bool move1;
		private bool move2;
		private bool move3;

		public UIWidget widget;

		/// <summary>
		/// Multiplied with the direction vector and Time.deltaTime, so shuffle speed does not
		/// depend on frame rate.
		/// </summary>
		private float speed = 2.3f;
		/// <summary>
		/// direction1 drives legs that end once a card's x reaches or passes its target. direction2
		/// drives legs that end once x reaches or falls below it.
		/// </summary>
		public Vector3 direction1  = Vector3.zero;
		public Vector3 direction2  = Vector3.zero;
		public Vector3 direction3  = Vector3.zero;

		/// <summary>
		/// Leg flags for card 1's four-leg shuffle path. A leg runs only while the earlier flags
		/// are true and the later ones false, and all four reset after the first lap.
		/// </summary>
		private bool IsFirstCard01;
		private bool IsFirstCard02;
		private bool IsFirstCard03;
		private bool IsFirstCard04;

		private bool IsSecondCard01;
		private bool IsSecondCard02;
		private bool IsSecondCard03;
		private bool IsSecondCard04;

		private bool IsThirdCard01;
		private bool IsThirdCard02;
		private bool IsThirdCard03;
		private bool IsThirdCard04;

		/// <summary>
		/// Gates all three click handlers. It is cleared in OnEnable and set only when card 1
		/// completes its second shuffle lap.
		/// </summary>
		private bool fanPai;

		/// <summary>
		/// Completed shuffle laps per card. The first lap resets the leg flags so the path runs
		/// again; the second stops that card.
		/// </summary>
		private int card01Laps = 0;

		private int card02Laps = 0;

		private int card03Laps = 0;

		/// <summary>
		/// Card clicked last (1, 2 or 3). BuyCardFinsh uses it to place the tier-3 prize over the
		/// card that made the purchase request.
		/// </summary>
		private int pickedCard;

		public static UITrueCard Instance{
		get{
			return instance;
		}
	}

		/// <summary>
		/// Handlers are bound once here. Each is assigned rather than added, so binding again
		/// replaces the handler instead of duplicating it.
		/// </summary>
		void Awake(){
		    instance = this;
			UIEventListener.Get(btOverCard).onClick = BtOverCardCallBack;
			UIEventListener.Get(btCard01.gameObject).onClick =BtCard01CallBack01;
			UIEventListener.Get(btCard02.gameObject).onClick =BtCard02CallBack02;
			UIEventListener.Get(btCard03.gameObject).onClick =BtCard03CallBack03;
			UIEventListener.Get (btGetPrizeYes).onClick = BtGetPrizeCallBack;
		}

		void OnEnable(){
				// PrizeValue must run before the weighted picks below, because they read the
				// FlagmentValus fields it sets.
				PrizeValue();
			fanPai = false;
			FlagmentPrizePoolsNum01 = Global.GetPrizePools01();
			FlagmentPrizePoolsNum02 = Global.GetPrizePools02();
			FlagmentPrizePoolsNum03 = Global.GetPrizePools03();
			
			// Each tier's weighted pick starts from that tier's raw pick and its weight.
			PrizePoolsNum01 = Global.GetFlagmentPrizePools01(FlagmentPrizePoolsNum01,FlagmentValus01);
			PrizePoolsNum02 = Global.GetFlagmentPrizePools02(FlagmentPrizePoolsNum02,FlagmentValus02);
			PrizePoolsNum03 = Global.GetFlagmentPrizePools03(FlagmentPrizePoolsNum03,FlagmentValus03);
		
				// Below level 30, if any tier landed on a fragment index (5-8) whose counter has
				// reached its maximum, all three tiers fall back to their raw picks, not only the
				// capped one. For example, PrizePoolsNum02 = 6 with GetCatCaononFlagement at
				// CatCaononMaxNum replaces all three. The four checks run in order, so a later
				// check sees what an earlier fallback produced.
				if (Global.Instance.CurCheckedLevel < 30) {
						if (PrizePoolsNum01 == 5 || PrizePoolsNum02 == 5 || PrizePoolsNum03 == 5) {
								if (Global.Instance.GetCatClawFlagement >= Global.Instance.CatClawMaxNum) {
										PrizePoolsNum01 = FlagmentPrizePoolsNum01;
										PrizePoolsNum02 = FlagmentPrizePoolsNum02;
										PrizePoolsNum03 = FlagmentPrizePoolsNum03;
								}
						}

						if (PrizePoolsNum01 == 6 || PrizePoolsNum02 == 6 || PrizePoolsNum03 == 6) {
								if (Global.Instance.GetCatCaononFlagement >= Global.Instance.CatCaononMaxNum) {
										PrizePoolsNum01 = FlagmentPrizePoolsNum01;
										PrizePoolsNum02 = FlagmentPrizePoolsNum02;
										PrizePoolsNum03 = FlagmentPrizePoolsNum03;
								}
						}

						if (PrizePoolsNum01 == 7 || PrizePoolsNum02 == 7 || PrizePoolsNum03 == 7) {
								if (Global.Instance.GetLenpardMetalFlagmentNum >= Global.Instance.GetLenpardMetalFlagmentMaxNum) {
										PrizePoolsNum01 = FlagmentPrizePoolsNum01;
										PrizePoolsNum02 = FlagmentPrizePoolsNum02;
										PrizePoolsNum03 = FlagmentPrizePoolsNum03;
								}
						}

						if (PrizePoolsNum01 == 8 || PrizePoolsNum02 == 8 || PrizePoolsNum03 == 8) {
								if (Global.Instance.GetLenpardCannonFlagmentNum >= Global.Instance.GetLenpardCannonFlagmentMaxNum) {
										PrizePoolsNum01 = FlagmentPrizePoolsNum01;
										PrizePoolsNum02 = FlagmentPrizePoolsNum02;
										PrizePoolsNum03 = FlagmentPrizePoolsNum03;
								}
						}

				} else {
						// From level 30 on, the weighted picks are discarded and the raw picks are
						// used.
						PrizePoolsNum01 = FlagmentPrizePoolsNum01;
						PrizePoolsNum02 = FlagmentPrizePoolsNum02;
						PrizePoolsNum03 = FlagmentPrizePoolsNum03;
				}
			// Session state resets so that flips, click counts and the shuffle start from scratch
			// each time the screen opens.
			CardOfTime = 0;
			Card01Time = 0;
			Card02Time = 0;
			Card03Time = 0;
			IsCard = 0;

			CardOfTime =0;
			move1  =false;
			move2  =false;
			move3  =false;

			IsFirstCard01 = false;
			IsFirstCard02 = false;
			IsFirstCard03 = false;
			IsFirstCard04 = false;

			IsSecondCard01  = false;
			IsSecondCard02  = false;
			IsSecondCard03  = false;
			IsSecondCard04  = false;

			IsThirdCard01  = false;
			IsThirdCard02  = false;
			IsThirdCard03  = false;
			IsThirdCard04  = false;
			
			 card01Laps = 0;

			 card02Laps = 0;
			 
		     card03Laps = 0;

		// This step runs after the cap checks and can override them. If any of the four fragment
		// counters is under its listed threshold, the tiers after the first fragment index are
		// re-picked with weight 0. A fragment in tier 1 re-picks tiers 2 and 3; otherwise a
		// fragment in tier 2 re-picks tier 3. If every counter is at or above its threshold, all
		// three tiers are re-picked with weight 0, and the zeroed weights stay in the fields.
		if (Global.Instance.GetCatClawFlagement < 9 || Global.Instance.GetCatCaononFlagement < 4 || Global.Instance.GetLenpardMetalFlagmentNum < 9 || Global.Instance.GetLenpardCannonFlagmentNum<4) {

						if (PrizePoolsNum01 == 5 || PrizePoolsNum01 == 6 || PrizePoolsNum01 == 7 || PrizePoolsNum01 == 8) {
								FlagmentValus02 = 0;
								FlagmentValus03 = 0;
								PrizePoolsNum02 = Global.GetFlagmentPrizePools02 (Global.GetPrizePools02(), FlagmentValus02);
								PrizePoolsNum03 = Global.GetFlagmentPrizePools03 (Global.GetPrizePools03(), FlagmentValus03);
						} else if (PrizePoolsNum02 == 5 || PrizePoolsNum02 == 6 || PrizePoolsNum02 == 7 || PrizePoolsNum02 == 8) {
								FlagmentValus03 = 0;
								PrizePoolsNum03 = Global.GetFlagmentPrizePools03 (Global.GetPrizePools03(), FlagmentValus03);
						}
				} else {
						FlagmentValus01 = 0;
						FlagmentValus02 = 0;
						FlagmentValus03 = 0;
						PrizePoolsNum01 = Global.GetFlagmentPrizePools01(Global.GetPrizePools01(),FlagmentValus01);
						PrizePoolsNum02 = Global.GetFlagmentPrizePools02(Global.GetPrizePools02(),FlagmentValus02);
						PrizePoolsNum03 = Global.GetFlagmentPrizePools03(Global.GetPrizePools03(),FlagmentValus03);
				}

		// Cleared here and in BtOverCardCallBack; a tier-2 flip without enough diamonds sets it to
		// 1.
		Global.Instance.GetDiamondBuZu20 = 0;
			fanPai = false;
			// Cards show "Card_1" during the preview; LayerLongTimeCard turns them to "Card_2".
			btCard01.spriteName="Card_1";
			btCard02.spriteName="Card_1";
			btCard03.spriteName="Card_1";
		
		UIGoldPrizePool ();
		// The seed keeps only the low 16 bits of the tick count, so it lies in 0..65535.
		// random.Next(0,6) returns 0-5, so RandomKind gets one of six layouts.
		System.Random random=new System.Random((int)System.DateTime.Now.Ticks&0x0000ffff);
			int layout  = random.Next(0,6);
			
		// Each chosen prize object is shown for the preview before RandomKind positions it.
		prizePools01 [PrizePoolsNum01].SetActive(true);
		prizePools02 [PrizePoolsNum02].SetActive(true);
		prizePools03 [PrizePoolsNum03].SetActive(true);

			RandomKind (layout);
		// After 1.5 seconds LayerLongTimeCard hides the preview and starts the shuffle. Clicks
		// stay ignored until fanPai is set.
		Invoke ("LayerLongTimeCard",1.5f);
		UIBtBackGame.SetActive (false);
       }
       
       void Start () {
	    }    

		void Update () {
		 // Runs every frame; once all three move flags are off it does nothing.
		 ReshuffleCards (1);
		}
		
		/// <summary>
		/// Closes the screen and restores the menu and its music. It then hides and parks this
		/// session's three prize objects and resets the markers so the next OnEnable starts clean.
		/// It relies on PrizePoolsNum still matching the objects that were shown.
		/// </summary>
		void BtOverCardCallBack(GameObject p_bt){
				UITrueCardLayer.SetActive(false);
				NGUITools.SetActive(UIManager.Instance.uiBgGUI, true);
				NGUITools.SetActive(UIManager.Instance.listGUI, true);
				AudioManager.Instance.PlayBG(AudioManager.Instance.clipBgMenu);
				prizePools01[PrizePoolsNum01].SetActive(false);
				prizePools02[PrizePoolsNum02].SetActive(false);
				prizePools03[PrizePoolsNum03].SetActive(false);
				prizePools01 [PrizePoolsNum01].transform.localPosition = initCardPoint.localPosition;
				prizePools02 [PrizePoolsNum02].transform.localPosition = initCardPoint.localPosition;
				prizePools03 [PrizePoolsNum03].transform.localPosition = initCardPoint.localPosition;
				// Shown again so the next session starts with it visible.
				FreePrize.SetActive (true);
				for (int i = 0; i < 3; i++) {
						DiamondPrize [i].SetActive (false);
				}
				for (int i = 0; i < 3; i++) {
						RMBPrize [i].SetActive (false);
				}
				Global.Instance.GetDiamondBuZu20 = 0;
		}

	/// <summary>
	/// Grants 10% of the level's gold, truncated by the int cast: a level gold of 250 gives 25.
	/// Each grant method plays clipE, adds to a Global counter and opens the popup with its own
	/// prizes entry.
	/// </summary>
	void Gold10() {
		AudioManager.Instance.Play (clipE, transform, false).Play ();
		Global.Instance.GoldCount += (int)(Global.Instance.GetLevelGold (Global.Instance.CurCheckedLevel)*0.1);
		UIGetPrize.SetActive (true);
		prizes [0].SetActive (true);
	}

	/// <summary>
	/// Example: 250 * 0.15 = 37.5, which the cast turns into 37.
	/// </summary>
	void Gold15() {
		AudioManager.Instance.Play (clipE, transform, false).Play ();
		Global.Instance.GoldCount += (int)(Global.Instance.GetLevelGold (Global.Instance.CurCheckedLevel)*0.15);
		UIGetPrize.SetActive (true);
		prizes [1].SetActive (true);
	}

	void Gold20() {
		AudioManager.Instance.Play (clipE, transform, false).Play ();
		Global.Instance.GoldCount += (int)(Global.Instance.GetLevelGold(Global.Instance.CurCheckedLevel)*0.2);
		UIGetPrize.SetActive (true);
		prizes [2].SetActive (true);
	}

	void Gold30() {
		AudioManager.Instance.Play (clipE, transform, false).Play ();
		Global.Instance.GoldCount += (int)(Global.Instance.GetLevelGold (Global.Instance.CurCheckedLevel)*0.3);
		UIGetPrize.SetActive (true);
		prizes [3].SetActive (true);
	}

	void Gold40() {
		AudioManager.Instance.Play (clipE, transform, false).Play ();
		Global.Instance.GoldCount += (int)(Global.Instance.GetLevelGold (Global.Instance.CurCheckedLevel)*0.4);
		UIGetPrize.SetActive (true);
		prizes [4].SetActive (true);
	}

	void Gold50() {
		AudioManager.Instance.Play (clipE, transform, false).Play ();
		Global.Instance.GoldCount += (int)(Global.Instance.GetLevelGold (Global.Instance.CurCheckedLevel)*0.5);
		UIGetPrize.SetActive (true);
		prizes [5].SetActive (true);
	}

	/// <summary>
	/// Diamond grants add a fixed amount rather than a share of the level's gold.
	/// </summary>
	void Diamond5() {
		AudioManager.Instance.Play (clipE, transform, false).Play ();
		Global.Instance.DiamondCount += 5;
		UIGetPrize.SetActive (true);
		prizes [6].SetActive (true);
	}

	void Diamond10() {
		AudioManager.Instance.Play (clipE, transform, false).Play ();
		Global.Instance.DiamondCount += 10;
		UIGetPrize.SetActive (true);
		prizes [7].SetActive (true);
	}

	void Diamond20() {
		AudioManager.Instance.Play (clipE, transform, false).Play ();
		Global.Instance.DiamondCount += 20;
		UIGetPrize.SetActive (true);
		prizes [8].SetActive (true);
	}

	void Diamond30() {
		AudioManager.Instance.Play (clipE, transform, false).Play ();
		Global.Instance.DiamondCount += 30;
		UIGetPrize.SetActive (true);
		prizes [9].SetActive (true);
	}

	void Diamond50() {
		AudioManager.Instance.Play (clipE, transform, false).Play ();
		Global.Instance.DiamondCount += 50;
		UIGetPrize.SetActive (true);
		prizes [10].SetActive (true);
	}

	/// <summary>
	/// Fragment grants add one to the matching Global counter. OnEnable's cap checks and
	/// PrizeValue's weights read that counter in the next session.
	/// </summary>
	void maozhua() {
		AudioManager.Instance.Play (clipE, transform, false).Play ();
		Global.Instance.GetCatClawFlagement += 1;
		UIGetPrize.SetActive (true);
		prizes [11].SetActive (true);
	}

	void maopao() {
		AudioManager.Instance.Play (clipE, transform, false).Play ();
		Global.Instance.GetCatCaononFlagement += 1;
		UIGetPrize.SetActive (true);
		prizes [12].SetActive (true);
	}

	void Liebaohejin() {
		AudioManager.Instance.Play (clipE, transform, false).Play ();
		Global.Instance.GetLenpardMetalFlagmentNum += 1;
		UIGetPrize.SetActive (true);
		prizes [13].SetActive (true);
	}

	void Liebaopaodan() {
		AudioManager.Instance.Play (clipE, transform, false).Play ();
		Global.Instance.GetLenpardCannonFlagmentNum += 1;
		UIGetPrize.SetActive (true);
		prizes [14].SetActive (true);
	}

		/// <summary>
		/// Flip handler for card 1. The tier blocks are separate ifs, not else-ifs. At most one
		/// matches, because a tier-2 or tier-3 rollback lowers CardOfTime below the checks that
		/// follow.
		/// </summary>
		void BtCard01CallBack01(GameObject p_bt){
			if (fanPai == false)
				return;
			pickedCard = 1;
			// Counted before the check, so a second click on a flipped card raises the count past
			// 1 and does nothing.
			Card01Time ++;
             if(Card01Time == 1){
	             CardOfTime ++;
					print (CardOfTime);
				   btCard01.spriteName="Card_1";
					// Tier 1 is free. Indices 0-3 grant 10%, 15%, 20% or 30% of level gold, 4
					// grants 5 diamonds and 5-8 grant one fragment each. An index outside 0-8
					// shows the object but grants nothing.
					if(CardOfTime == 1){
						prizePools01 [PrizePoolsNum01].SetActive(true);
					     prizePools01 [PrizePoolsNum01].transform.localPosition = FirstCardPoint.localPosition;
						 
							UMMananger.Instance.FirstCard();
						switch (PrizePoolsNum01) {
							case 0:
								Gold10 ();
								break;
							case 1:
								Gold15 ();
								break;
							case 2:
								Gold20 ();
								break;
							case 3:
								Gold30 ();
								break;
							case 4:
								Diamond5 ();
								break;
							case 5:
								maozhua ();
								break;
							case 6:
								maopao ();
								break;
							case 7:
								Liebaohejin ();
								break;
							case 8:
								Liebaopaodan ();
								break;
							}
							FreePrize.SetActive(false);
							// Half a second later the unflipped cards get diamond markers and the
							// back button appears.
							Invoke ("Diamond20Prize",0.5f);
					}
					if(CardOfTime == 2){
						// Tier 2 costs 20 diamonds, taken before the grant, so index 3 (20
						// diamonds) gives the cost back. In its table, 0-1 give 20% or 30% gold,
						// 2-4 give 10, 20 or 30 diamonds and 5-8 give a fragment.
						if(Global.Instance.DiamondCount >= 20){
						   Global.Instance.DiamondCount -= 20;
						   prizePools02 [PrizePoolsNum02].SetActive(true);
						     prizePools02 [PrizePoolsNum02].transform.localPosition = FirstCardPoint.localPosition;
							
							UMMananger.Instance.SecondCard();
						       switch (PrizePoolsNum02) {
							     case 0:
							        Gold20 ();
								    break;
								case 1:
									Gold30 ();
									break;
								case 2:
									Diamond10 ();
									break;
								case 3:
									Diamond20 ();
									break;
								case 4:
									Diamond30 ();
									break;
								case 5:
									maozhua ();
									break;
								case 6:
									maopao ();
									break;
								case 7:
									Liebaohejin ();
									break;
								case 8:
									Liebaopaodan ();
									break;
								}
								// Diamond markers give way to the purchase markers that
								// RMBPrizeTime shows half a second later.
								for(int i = 0 ;i<3;i++){
								     DiamondPrize [i].SetActive(false);
	        						}
								UIRMBPrize.SetActive(true);
									Invoke ("RMBPrizeTime",0.5f);
						}else{
							// Not enough diamonds: the card turns face down and both counters roll
							// back, so this or another card can retry tier 2. GetDiamondBuZu20 and
							// GetNumByBuyVip are set and the VIP panel opens.
							btCard01.spriteName="Card_2";
							CardOfTime-- ;
							Card01Time -- ;
							Global.Instance.GetDiamondBuZu20 = 1;
							Global.Instance.GetNumByBuyVip = 2;
						    UIManager.Instance.liBao_VIP.SetActive(true);
						}
					}
					// Tier 3 makes a purchase request and reveals the prize only when IsCard reads
					// 1 directly after the call. In its table, 0-2 give 30%, 40% or 50% gold, 3-4
					// give 30 or 50 diamonds and 5-8 give a fragment.
					if(CardOfTime == 3){
						btCard01.spriteName="Card_2";
						Android.Instance.BuyCard();
						if(IsCard == 1){
						prizePools03 [PrizePoolsNum03].SetActive(true);
						 prizePools03 [PrizePoolsNum03].transform.localPosition = FirstCardPoint.localPosition;
						
							UMMananger.Instance.ThirdCard();
						    switch (PrizePoolsNum03) {
							     case 0:
							        Gold30 ();
								    break;
								case 1:
									Gold40 ();
									break;
								case 2:
									Gold50 ();
									break;
								case 3:
									Diamond30 ();
									break;
								case 4:
									Diamond50 ();
									break;
								    case 5:
									maozhua ();
									break;
								case 6:
									maopao ();
									break;
								case 7:
									Liebaohejin ();
									break;
								case 8:
									Liebaopaodan ();
									break;
								    }
	        					UIRMBPrize.SetActive(false);
						}else{
							// No immediate confirmation: CardOfTime goes back to 2 and this card
							// to unclicked. BuyCardFinsh reveals the prize at pickedCard when it
							// is called.
							btCard01.spriteName="Card_2";
							CardOfTime-- ;
							Card01Time -- ;
						}
					}
			}
		}

		/// <summary>
		/// Same flow as card 1, placing prizes at SecondCardPoint.
		/// </summary>
		void BtCard02CallBack02(GameObject p_bt){
			if (fanPai == false)
				return;
			pickedCard = 2;
			Card02Time ++;
			if(Card02Time == 1){
				CardOfTime ++;
				   btCard02.spriteName="Card_1";
					if(CardOfTime == 1){
						prizePools01 [PrizePoolsNum01].SetActive(true);
					    prizePools01 [PrizePoolsNum01].transform.localPosition = SecondCardPoint.localPosition;
							
						UMMananger.Instance.FirstCard();
						switch (PrizePoolsNum01) {
							case 0:
								Gold10 ();
								break;
							case 1:
								Gold15 ();
								break;
							case 2:
								Gold20 ();
								break;
							case 3:
								Gold30 ();
								break;
							case 4:
								Diamond5 ();
								break;
							case 5:
								maozhua ();
								break;
							case 6:
								maopao ();
								break;
							case 7:
								Liebaohejin ();
								break;
							case 8:
								Liebaopaodan ();
								break;
							}
							FreePrize.SetActive(false);
							Invoke ("Diamond20Prize",0.5f);
					}
					if(CardOfTime == 2){
						if(Global.Instance.DiamondCount >= 20){
						   Global.Instance.DiamondCount -= 20;
						    prizePools02 [PrizePoolsNum02].SetActive(true);
						    prizePools02 [PrizePoolsNum02].transform.localPosition = SecondCardPoint.localPosition;
							
								UMMananger.Instance.SecondCard();
						       switch (PrizePoolsNum02) {
							     case 0:
							        Gold20 ();
								    break;
								case 1:
									Gold30 ();
									break;
								case 2:
									Diamond10 ();
									break;
								case 3:
									Diamond20 ();
									break;
								case 4:
									Diamond30 ();
									break;
								    case 5:
									maozhua ();
									break;
								case 6:
									maopao ();
									break;
								case 7:
									Liebaohejin ();
									break;
								case 8:
									Liebaopaodan ();
									break;
								   }
	        				    for(int i = 0 ;i<3;i++){
	          					    DiamondPrize [i].SetActive(false);
	        					}
	        					UIRMBPrize.SetActive(true);
									Invoke ("RMBPrizeTime",0.5f);
						}else{
							btCard02.spriteName="Card_2";
							CardOfTime-- ;
							Card02Time -- ;
							Global.Instance.GetDiamondBuZu20 = 1;
						    Global.Instance.GetNumByBuyVip = 2;
						    UIManager.Instance.liBao_VIP.SetActive(true);
						}
					}

					if(CardOfTime == 3){
						btCard02.spriteName="Card_2";
						Android.Instance.BuyCard();
						if(IsCard == 1){
						prizePools03 [PrizePoolsNum03].SetActive(true);
						 prizePools03 [PrizePoolsNum03].transform.localPosition = SecondCardPoint.localPosition;
							
							UMMananger.Instance.ThirdCard();
						    switch (PrizePoolsNum03) {
							     case 0:
							        Gold30 ();
								    break;
								case 1:
									Gold40 ();
									break;
								case 2:
									Gold50 ();
									break;
								case 3:
									Diamond30 ();
									break;
								case 4:
									Diamond50 ();
									break;
								    case 5:
									maozhua ();
									break;
								case 6:
									maopao ();
									break;
								case 7:
									Liebaohejin ();
									break;
								case 8:
									Liebaopaodan ();
									break;
								    }
	        					UIRMBPrize.SetActive(false);
						}else{
							btCard02.spriteName="Card_2";
							CardOfTime-- ;
							Card02Time -- ;
						}
					}
			}
		}

		/// <summary>
		/// Same flow as card 1, placing prizes at thirdCardPoint.
		/// </summary>
		void BtCard03CallBack03(GameObject p_bt){
			if (fanPai == false)
				return;
			pickedCard = 3;
			Card03Time ++;
			if(Card03Time == 1){
				CardOfTime ++;
				btCard03.spriteName="Card_1";
				if(CardOfTime == 1){
					prizePools01 [PrizePoolsNum01].SetActive(true);
					prizePools01 [PrizePoolsNum01].transform.localPosition = thirdCardPoint.localPosition;
						
					UMMananger.Instance.FirstCard();
						switch (PrizePoolsNum01) {
							case 0:
								Gold10 ();
								break;
							case 1:
								Gold15 ();
								break;
							case 2:
								Gold20 ();
								break;
							case 3:
								Gold30 ();
								break;
							case 4:
								Diamond5 ();
								break;
							case 5:
								maozhua ();
								break;
							case 6:
								maopao ();
								break;
							case 7:
								Liebaohejin ();
								break;
							case 8:
								Liebaopaodan ();
								break;
							}
							FreePrize.SetActive(false);
							Invoke ("Diamond20Prize",0.5f);
					}
					if(CardOfTime == 2){
						if(Global.Instance.DiamondCount >= 20){
						   Global.Instance.DiamondCount -= 20;
						    prizePools02 [PrizePoolsNum02].SetActive(true);
						    prizePools02 [PrizePoolsNum02].transform.localPosition = thirdCardPoint.localPosition;
							
								UMMananger.Instance.SecondCard();
						       switch (PrizePoolsNum02) {
							     case 0:
							        Gold20 ();
								    break;
								case 1:
									Gold30 ();
									break;
								case 2:
									Diamond10 ();
									break;
								case 3:
									Diamond20 ();
									break;
								case 4:
									Diamond30 ();
									break;
								    case 5:
									maozhua ();
									break;
								case 6:
									maopao ();
									break;
								case 7:
									Liebaohejin ();
									break;
								case 8:
									Liebaopaodan ();
									break;
								   }
	        				    for(int i = 0 ;i<3;i++){
	          					    DiamondPrize [i].SetActive(false);
	        					 }
	        					    UIRMBPrize.SetActive(true);
									Invoke ("RMBPrizeTime",0.5f);
						}else{
							btCard03.spriteName="Card_2";
							CardOfTime-- ;
							Card03Time -- ;
							Global.Instance.GetDiamondBuZu20 = 1;
						    Global.Instance.GetNumByBuyVip = 2;
						    UIManager.Instance.liBao_VIP.SetActive(true);
						}
					}
					if(CardOfTime == 3){
						btCard03.spriteName="Card_2";
						Android.Instance.BuyCard();
						if(IsCard == 1){
						prizePools03 [PrizePoolsNum03].SetActive(true);
						 prizePools03 [PrizePoolsNum03].transform.localPosition = thirdCardPoint.localPosition;
							
								UMMananger.Instance.ThirdCard();
						    switch (PrizePoolsNum03) {
							     case 0:
							        Gold30 ();
								    break;
								case 1:
									Gold40 ();
									break;
								case 2:
									Gold50 ();
									break;
								case 3:
									Diamond30 ();
									break;
								case 4:
									Diamond50 ();
									break;
								    case 5:
									maozhua ();
									break;
								case 6:
									maopao ();
									break;
								case 7:
									Liebaohejin ();
									break;
								case 8:
									Liebaopaodan ();
									break;
								    }
	        					UIRMBPrize.SetActive(false);
						}else{
							btCard03.spriteName="Card_2";
							CardOfTime-- ;
							Card03Time -- ;
						}
					}
			}
		}

		/// <summary>
		/// Invoked 0.5 s after a tier-1 flip. The card whose count is 1 is the flipped one, and
		/// markers go over the other two: flipping card 2 shows DiamondPrize[0] and [2].
		/// </summary>
		void Diamond20Prize(){
			 UIBtBackGame.SetActive(true);
			   if(Card01Time == 1){
	        		    DiamondPrize [1].SetActive(true);
	        			DiamondPrize [2].SetActive(true);
	        		}
	    
	        		if(Card02Time == 1){
	        			DiamondPrize [0].SetActive(true);
	        			DiamondPrize [2].SetActive(true);
	        		}
	
	        		if(Card03Time == 1){
	        			DiamondPrize [0].SetActive(true);
	        			DiamondPrize [1].SetActive(true);
	        		
	        		}
		}

		/// <summary>
		/// Invoked 0.5 s after a tier-2 flip; cards whose count is still 0 get a marker. Flipping
		/// card 1 and then card 3 leaves only card 2 at 0, so only RMBPrize[1] shows.
		/// </summary>
		void RMBPrizeTime(){
			    if(Card01Time == 0){
        			RMBPrize [0].SetActive(true);
	        		}
	     
	        		if(Card02Time == 0){
	        			RMBPrize [1].SetActive(true);
	        		}
	  
	        	   if(Card03Time == 0){
	        			RMBPrize [2].SetActive(true);
	        		}
		}

		/// <summary>
		/// Closes the popup and hides all 15 prize images, whichever grant opened it.
		/// </summary>
		void BtGetPrizeCallBack(GameObject p_bt){
			UIGetPrize.SetActive (false);
			for(int i = 0 ; i < 15 ; i++)
			{
				prizes[i].SetActive (false);
			}
		}

		/// <summary>
		/// Sets the three tier weights. Levels where level + 1 is a multiple of 5, such as 4, 9, 14
		/// or 19, read cannon fragment counts 0-2; other levels read claw or metal counts 0-7.
		/// Levels 30 and up, and counts outside those values, match nothing and leave the weights
		/// as they were. Example: level 9 with GetCatCaononFlagement 1 gives 0.2, 0.25 and 0.85.
		/// </summary>
		void PrizeValue(){
			      if((Global.Instance.CurCheckedLevel+1)%5 == 0){
				      // Below level 15 the GetCatCaononFlagement count decides; from 15 to 29 the
				      // GetLenpardCannonFlagmentNum count does.
				      if(Global.Instance.CurCheckedLevel < 15){
				         if(Global.Instance.GetCatCaononFlagement == 0){
					        FlagmentValus01 = 0.4;
					        FlagmentValus02 = 0.5;
					        FlagmentValus03 = 1.0;
						 }
					     if(Global.Instance.GetCatCaononFlagement == 1){
					        FlagmentValus01 = 0.2;
					        FlagmentValus02 = 0.25;
					        FlagmentValus03 = 0.85;
						 }
						 if(Global.Instance.GetCatCaononFlagement == 2){
					        FlagmentValus01 = 0.1;
					        FlagmentValus02 = 0.2;
					        FlagmentValus03 = 0.7;
						 }
				        
			         }else if(Global.Instance.CurCheckedLevel >= 15 && Global.Instance.CurCheckedLevel < 30){
				       if(Global.Instance.GetLenpardCannonFlagmentNum == 0){
					       FlagmentValus01 = 0.3;
					       FlagmentValus02 = 0.5;
					       FlagmentValus03 = 1.0;
				         }
				     if(Global.Instance.GetLenpardCannonFlagmentNum == 1){
					        FlagmentValus01 = 0.15;
					        FlagmentValus02 = 0.2;
					        FlagmentValus03 = 0.85;
						 }
						 if(Global.Instance.GetLenpardCannonFlagmentNum == 2){
					        FlagmentValus01 = 0.05;
					        FlagmentValus02 = 0.1;
					        FlagmentValus03 = 0.7;
						 }
			         }
		         }else{
			
				    // Weights drop as the claw count grows. At count 0 only tier 1 gets weight 1.0
				    // and the others 0; at count 5 they are 0.2, 0.3 and 0.5.
				    if(Global.Instance.CurCheckedLevel < 15){
				       if(Global.Instance.GetCatClawFlagement == 0){
					       FlagmentValus01 = 1.0;
					       FlagmentValus02 = 0;
					       FlagmentValus03 = 0;
				         }
				     if(Global.Instance.GetCatClawFlagement == 1){
					        FlagmentValus01 = 0.84;
					        FlagmentValus02 = 0.86;
					        FlagmentValus03 = 0.9;
						 }
						 if(Global.Instance.GetCatClawFlagement == 2){
					        FlagmentValus01 = 0.68;
					        FlagmentValus02 = 0.72;
					        FlagmentValus03 = 0.8;
						 }
						if(Global.Instance.GetCatClawFlagement == 3){
					        FlagmentValus01 = 0.52;
					        FlagmentValus02 = 0.58;
					        FlagmentValus03 = 0.7;
						 }
						 if(Global.Instance.GetCatClawFlagement == 4){
					        FlagmentValus01 = 0.36;
					        FlagmentValus02 = 0.44;
					        FlagmentValus03 = 0.6;
						 }
						 if(Global.Instance.GetCatClawFlagement == 5){
					        FlagmentValus01 = 0.2;
					        FlagmentValus02 = 0.3;
					        FlagmentValus03 = 0.5;
						 }
						 if(Global.Instance.GetCatClawFlagement == 6){
					        FlagmentValus01 = 0.1;
					        FlagmentValus02 = 0.2;
					        FlagmentValus03 = 0.5;
						 }
						 if(Global.Instance.GetCatClawFlagement == 7){
					        FlagmentValus01 = 0.1;
					        FlagmentValus02 = 0.15;
					        FlagmentValus03 = 0.5;
						 }
			     }else if(Global.Instance.CurCheckedLevel >= 15 && Global.Instance.CurCheckedLevel < 30){
				       // For levels 15-29 the GetLenpardMetalFlagmentNum count plays the same
				       // role, from 1.0, 0, 0 at count 0 down to 0.1, 0.15 and 0.4 at count 7.
				       if(Global.Instance.GetLenpardMetalFlagmentNum == 0){
					       FlagmentValus01 = 1.0;
					       FlagmentValus02 = 0;
					       FlagmentValus03 = 0;
				         }
				     if(Global.Instance.GetLenpardMetalFlagmentNum == 1){
					        FlagmentValus01 = 0.5;
					        FlagmentValus02 = 0.6;
					        FlagmentValus03 = 0.7;
						 }
						 if(Global.Instance.GetLenpardMetalFlagmentNum == 2){
					        FlagmentValus01 = 0.4;
					        FlagmentValus02 = 0.5;
					        FlagmentValus03 = 0.6;
						 }
						if(Global.Instance.GetLenpardMetalFlagmentNum == 3){
					        FlagmentValus01 = 0.3;
					        FlagmentValus02 = 0.4;
					        FlagmentValus03 = 0.5;
						 }
						 if(Global.Instance.GetLenpardMetalFlagmentNum == 4){
					        FlagmentValus01 = 0.2;
					        FlagmentValus02 = 0.3;
					        FlagmentValus03 = 0.4;
						 }
						 if(Global.Instance.GetLenpardMetalFlagmentNum == 5){
					        FlagmentValus01 = 0.15;
					        FlagmentValus02 = 0.2;
					        FlagmentValus03 = 0.4;
							}
						 if(Global.Instance.GetLenpardMetalFlagmentNum == 6){
					        FlagmentValus01 = 0.1;
					        FlagmentValus02 = 0.2;
					        FlagmentValus03 = 0.4;
							}
						 if(Global.Instance.GetLenpardMetalFlagmentNum == 7){
					        FlagmentValus01 = 0.1;
					        FlagmentValus02 = 0.15;
					        FlagmentValus03 = 0.4;
							}
			         }
		       }
		}

		/// <summary>
		/// Called from outside once the card purchase completes. It reveals the tier-3 prize over
		/// the card recorded in pickedCard and grants it with the same tier-3 table.
		/// </summary>
		public void BuyCardFinsh(){
			    // The switch below runs whatever pickedCard holds; if it is not 1-3, no object is
			    // shown but the prize is still granted. Flip counters are not changed here.
			    btCard03.spriteName="Card_1";

	        		if(pickedCard == 1){
				        prizePools03 [PrizePoolsNum03].SetActive(true);
				        prizePools03 [PrizePoolsNum03].transform.localPosition = FirstCardPoint.localPosition;
							
							UMMananger.Instance.ThirdCard();
	        		}else if(pickedCard == 2){
					    prizePools03 [PrizePoolsNum03].SetActive(true);
					    prizePools03 [PrizePoolsNum03].transform.localPosition = SecondCardPoint.localPosition;
							
						UMMananger.Instance.ThirdCard();
	        		}else if(pickedCard == 3){
					    prizePools03 [PrizePoolsNum03].SetActive(true);
					    prizePools03 [PrizePoolsNum03].transform.localPosition = thirdCardPoint.localPosition;
							
						UMMananger.Instance.ThirdCard();
	        		}
				    // Same tier-3 table as in the click handlers.
				    switch (PrizePoolsNum03) {
					        case 0:
					           Gold30 ();
						        break;
							case 1:
								Gold40 ();
								break;
							case 2:
								Gold50 ();
								break;
							case 3:
								Diamond30 ();
								break;
							case 4:
								Diamond50 ();
								break;
							    case 5:
								maozhua ();
								break;
							case 6:
								maopao ();
								break;
							case 7:
								Liebaohejin ();
								break;
							case 8:
								Liebaopaodan ();
								break;
							    }
	        					    UIRMBPrize.SetActive(false);
	        					
		}
	 
		/// <summary>
		/// Rebinds the same three handlers as Awake; assignment replaces any earlier handler.
		/// </summary>
		void BtLongTimeCard(){
			    UIEventListener.Get(btCard01.gameObject).onClick =BtCard01CallBack01;
			    UIEventListener.Get(btCard02.gameObject).onClick =BtCard02CallBack02;
			    UIEventListener.Get(btCard03.gameObject).onClick =BtCard03CallBack03;
		    }

		/// <summary>
		/// Ends the preview. It hides and parks the three prize objects, turns the cards face down
		/// and starts all three shuffles, with clipV as their sound.
		/// </summary>
		void LayerLongTimeCard(){
				prizePools01 [PrizePoolsNum01].SetActive(false);
				prizePools01 [PrizePoolsNum01].transform.localPosition = initCardPoint.localPosition;
				prizePools02 [PrizePoolsNum02].SetActive(false);
				prizePools02 [PrizePoolsNum02].transform.localPosition = initCardPoint.localPosition;
				prizePools03 [PrizePoolsNum03].SetActive(false);
				prizePools03 [PrizePoolsNum03].transform.localPosition = initCardPoint.localPosition;
				btCard01.spriteName="Card_2";
				btCard02.spriteName="Card_2";
				btCard03.spriteName="Card_2";
				move1 = true;
				move2 = true;
				move3 = true;
			 AudioManager.Instance.Play (clipV, transform, false).Play ();
		}

		/// <summary>
		/// Each label shows "x" and the truncated share of level gold. For level gold 250, GoldNum
		/// reads x25, x37, x50, x75, x100 and x125. GoldNum01 matches tier 1's gold cases,
		/// GoldNum02 tier 2's and GoldNum03 tier 3's.
		/// </summary>
		void UIGoldPrizePool(){
			GoldNum [0].text = "x"+((int)(Global.Instance.GetLevelGold(Global.Instance.CurCheckedLevel) * 0.1)).ToString();
			GoldNum [1].text = "x"+((int)(Global.Instance.GetLevelGold(Global.Instance.CurCheckedLevel) * 0.15)).ToString();
			GoldNum [2].text = "x"+((int)(Global.Instance.GetLevelGold(Global.Instance.CurCheckedLevel) * 0.2)).ToString();
			GoldNum [3].text = "x"+((int)(Global.Instance.GetLevelGold(Global.Instance.CurCheckedLevel) * 0.3)).ToString();
			GoldNum [4].text = "x"+((int)(Global.Instance.GetLevelGold(Global.Instance.CurCheckedLevel) * 0.4)).ToString();
			GoldNum [5].text = "x"+((int)(Global.Instance.GetLevelGold(Global.Instance.CurCheckedLevel) * 0.5)).ToString();
			
			GoldNum01 [0].text = "x"+((int)(Global.Instance.GetLevelGold(Global.Instance.CurCheckedLevel) * 0.1)).ToString();
			GoldNum01 [1].text = "x"+((int)(Global.Instance.GetLevelGold(Global.Instance.CurCheckedLevel) * 0.15)).ToString();
			GoldNum01 [2].text = "x"+((int)(Global.Instance.GetLevelGold(Global.Instance.CurCheckedLevel) * 0.2)).ToString();
			GoldNum01 [3].text = "x"+((int)(Global.Instance.GetLevelGold(Global.Instance.CurCheckedLevel) * 0.3)).ToString();

			GoldNum02 [0].text = "x"+((int)(Global.Instance.GetLevelGold(Global.Instance.CurCheckedLevel) * 0.2)).ToString();
			GoldNum02 [1].text = "x"+((int)(Global.Instance.GetLevelGold(Global.Instance.CurCheckedLevel) * 0.3)).ToString();
			
			GoldNum03 [0].text = "x"+((int)(Global.Instance.GetLevelGold(Global.Instance.CurCheckedLevel) * 0.3)).ToString();
			GoldNum03 [1].text = "x"+((int)(Global.Instance.GetLevelGold(Global.Instance.CurCheckedLevel) * 0.4)).ToString();
			GoldNum03 [2].text = "x"+((int)(Global.Instance.GetLevelGold(Global.Instance.CurCheckedLevel) * 0.5)).ToString();
		}

		/// <summary>
		/// Moves the three cards along fixed paths each frame; only n == 1 does anything. Each card
		/// runs four legs per lap, for two laps. A leg translates the card, snaps it onto the
		/// waypoint once its x reaches or passes it, and sets that leg's flag. The legs are
		/// sequential ifs, so the next leg can start moving in the same frame.
		/// </summary>
		void ReshuffleCards(int n){
			 if(n == 1){
	       		   		
		       // Card 1 path: right to Card03Point, left to Card02Point, right to Card03Point,
		       // left to Card01Point.
		       if(move1 == true){
			    if(IsFirstCard01 == false && IsFirstCard02 == false && IsFirstCard03 == false && IsFirstCard04 == false){
				    btCard01.transform.Translate (direction1 * speed * Time.deltaTime);
				    if(btCard01.transform.position.x >= Card03Point.position.x){
					    btCard01.transform.position =   Card03Point.transform.position;
					    if(btCard01.transform.position.x == Card03Point.position.x){
					        IsFirstCard01 = true;
				        }
				    }
			    }

			    if(IsFirstCard02 == false && IsFirstCard01 == true && IsFirstCard03 == false && IsFirstCard04 == false){
				    btCard01.transform.Translate (direction2 * speed * Time.deltaTime);
				    if(btCard01.transform.position.x <= Card02Point.position.x){
					    btCard01.transform.position =   Card02Point.transform.position;
					    if(btCard01.transform.position.x == Card02Point.position.x){
					        // The middle legs also schedule a call to Datetime 2 seconds after
					        // reaching their waypoint.
					        Invoke ("Datetime",2.0f);
					        IsFirstCard02 = true;
				        }
				    }
			    }

			    if(IsFirstCard02 == true && IsFirstCard01 == true && IsFirstCard03 == false && IsFirstCard04 == false){
				    btCard01.transform.Translate (direction1 * speed * Time.deltaTime);
				    if(btCard01.transform.position.x >= Card03Point.position.x){
					    btCard01.transform.position =   Card03Point.transform.position;
					    if(btCard01.transform.position.x == Card03Point.position.x){
						    Invoke ("Datetime",2.0f);
					        IsFirstCard03 = true;
				        }
				    }
			    }
		
			    if(IsFirstCard02 == true && IsFirstCard01 == true && IsFirstCard03 == true && IsFirstCard04 == false){
				    btCard01.transform.Translate (direction2 * speed * Time.deltaTime);
				    if(btCard01.transform.position.x <= Card01Point.position.x){
					    btCard01.transform.position =   Card01Point.transform.position;
					    if(btCard01.transform.position.x == Card01Point.position.x){
					        IsFirstCard04 = true;
						    card01Laps++;
						    // Card 1's second lap is what enables clicks, whether or not cards 2
						    // and 3 have finished.
						    if(card01Laps == 2){
						        move1 = false;
						        fanPai = true;
						    }
						    // After the first lap all leg flags reset so the same path runs again.
						    if(card01Laps == 1){
							    IsFirstCard01 = false;
							    IsFirstCard02 = false;
							    IsFirstCard03 = false;	
							    IsFirstCard04 = false;
						    }
				        }
				    }
			     }
		    }

		    // Card 2 path: left to Card01Point, right to Card03Point, left to Card01Point, right
		    // to Card02Point.
		    if(move2 == true){
			    if(IsSecondCard01 == false && IsSecondCard02 == false && IsSecondCard03 == false && IsSecondCard04 == false){
				    btCard02.transform.Translate (direction2 * speed * Time.deltaTime);
				    if(btCard02.transform.position.x <= Card01Point.position.x){
					    btCard02.transform.position =   Card01Point.transform.position;
					    if(btCard02.transform.position.x == Card01Point.position.x){
					        IsSecondCard01 = true;
				        }
				    }
			    }

			    if(IsSecondCard02 == false && IsSecondCard01 == true && IsSecondCard03 == false && IsSecondCard04 == false){
				    btCard02.transform.Translate (direction1 * speed * Time.deltaTime);
				    if(btCard02.transform.position.x >= Card03Point.position.x){
					    btCard02.transform.position =   Card03Point.transform.position;
					    if(btCard02.transform.position.x == Card03Point.position.x){
					        Invoke ("Datetime",2.0f);
					        IsSecondCard02 = true;
				        }
				    }
			    }
			    if(IsSecondCard02 == true && IsSecondCard01 == true && IsSecondCard03 == false && IsSecondCard04 == false){
				    btCard02.transform.Translate (direction2 * speed * Time.deltaTime);
				    if(btCard02.transform.position.x <= Card01Point.position.x){
					    btCard02.transform.position =   Card01Point.transform.position;
					    if(btCard02.transform.position.x == Card01Point.position.x){
					        Invoke ("Datetime",2.0f);
					        IsSecondCard03 = true;
				        }
				    }
			    }

			    if(IsSecondCard02 == true && IsSecondCard01 == true && IsSecondCard03 == true && IsSecondCard04 == false){
				    btCard02.transform.Translate (direction1 * speed * Time.deltaTime);
				    if(btCard02.transform.position.x >= Card02Point.position.x){
					    btCard02.transform.position =   Card02Point.transform.position;
					    if(btCard02.transform.position.x == Card02Point.position.x){
					        IsSecondCard04 = true;
						    card02Laps++;
						    if(card02Laps == 2){
						        move2 = false;
						    }
						    if(card02Laps == 1){
							    IsSecondCard01 = false;
							    IsSecondCard02 = false;
							    IsSecondCard03 = false;	
							    IsSecondCard04 = false;
						    }
				        }
				    }
			    }
		     }

			 // Card 3 path: left to Card01Point, right to Card02Point, left to Card01Point, right
			 // to Card03Point.
			 if(move3 == true){
			    if(IsThirdCard01 == false && IsThirdCard02 == false && IsThirdCard03 == false && IsThirdCard04 == false){
				    btCard03.transform.Translate (direction2 * speed * Time.deltaTime);
				    if(btCard03.transform.position.x <= Card01Point.position.x){
					    btCard03.transform.position =   Card01Point.transform.position;
					    if(btCard03.transform.position.x == Card01Point.position.x){
					        IsThirdCard01 = true;
				        }
				    }
			    }

			    if(IsThirdCard02 == false && IsThirdCard01 == true && IsThirdCard03 == false && IsThirdCard04 == false){
				    btCard03.transform.Translate (direction1 * speed * Time.deltaTime);
				    if(btCard03.transform.position.x >= Card02Point.position.x){
					    btCard03.transform.position =   Card02Point.transform.position;
					    if(btCard03.transform.position.x == Card02Point.position.x){
					        Invoke ("Datetime",2.0f);
					        IsThirdCard02 = true;
				        }
				    }
			    }
			    if(IsThirdCard02 == true && IsThirdCard01 == true && IsThirdCard03 == false && IsThirdCard04 == false){
				    btCard03.transform.Translate (direction2 * speed * Time.deltaTime);
				    if(btCard03.transform.position.x <= Card01Point.position.x){
					    btCard03.transform.position =   Card01Point.transform.position;
					    if(btCard03.transform.position.x == Card01Point.position.x){
					        Invoke ("Datetime",2.0f);
					        IsThirdCard03 = true;
				        }
				    }
			    }

			    if(IsThirdCard02 == true && IsThirdCard01 == true && IsThirdCard03 == true){
				    btCard03.transform.Translate (direction1 * speed * Time.deltaTime);
				    if(btCard03.transform.position.x >= Card03Point.position.x){
					    btCard03.transform.position =   Card03Point.transform.position;
					    if(btCard03.transform.position.x == Card03Point.position.x){
					        IsThirdCard04 = true;
						    card03Laps ++;
						    if(card03Laps == 2){
						       move3 = false;
						    }
						    if(card03Laps == 1){
							    IsThirdCard01 = false;
							    IsThirdCard02 = false;
							    IsThirdCard03 = false;	
							    IsThirdCard04 = false;
						    }
				        }
				    }
			    }
		    }
	     }
		}

		 /// <summary>
		 /// Lays out the three tier prizes over the three card points for the preview. Cases 0-5
		 /// are all six orders, and p_layout picks which tier shows over which card.
		 /// </summary>
		 void RandomKind(int p_layout){
			   switch (p_layout) {	 
			     case 0:
			        prizePools01 [PrizePoolsNum01].transform.localPosition = FirstCardPoint.localPosition;
			        prizePools02 [PrizePoolsNum02].transform.localPosition = SecondCardPoint.localPosition;
			        prizePools03 [PrizePoolsNum03].transform.localPosition = thirdCardPoint.localPosition;
				    break;
			     case 1:
					prizePools01 [PrizePoolsNum01].transform.localPosition = SecondCardPoint.localPosition;
					prizePools02 [PrizePoolsNum02].transform.localPosition = FirstCardPoint.localPosition;
					prizePools03 [PrizePoolsNum03].transform.localPosition = thirdCardPoint.localPosition;
					break;
			     case 2:
					prizePools01 [PrizePoolsNum01].transform.localPosition = thirdCardPoint.localPosition;
					prizePools02 [PrizePoolsNum02].transform.localPosition = SecondCardPoint.localPosition;
					prizePools03 [PrizePoolsNum03].transform.localPosition = FirstCardPoint.localPosition;
					break;
			     // Example: layout 3 puts tier 1 over the second card, tier 2 over the third card
			     // and tier 3 over the first.
			     case 3:
					prizePools01 [PrizePoolsNum01].transform.localPosition = SecondCardPoint.localPosition;
					prizePools02 [PrizePoolsNum02].transform.localPosition = thirdCardPoint.localPosition;
					prizePools03 [PrizePoolsNum03].transform.localPosition = FirstCardPoint.localPosition;
					break;
			     case 4:
					prizePools01 [PrizePoolsNum01].transform.localPosition = thirdCardPoint.localPosition;
					prizePools02 [PrizePoolsNum02].transform.localPosition = FirstCardPoint.localPosition;
					prizePools03 [PrizePoolsNum03].transform.localPosition = SecondCardPoint.localPosition;
					break;
			     case 5:
					prizePools01 [PrizePoolsNum01].transform.localPosition = FirstCardPoint.localPosition;
					prizePools02 [PrizePoolsNum02].transform.localPosition = thirdCardPoint.localPosition;
					prizePools03 [PrizePoolsNum03].transform.localPosition = SecondCardPoint.localPosition;
					break;
				}
        }

}

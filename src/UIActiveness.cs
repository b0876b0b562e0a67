/*
 * Shows the daily activeness screen from the counters kept in Global. OnEnable hides the account
 * panel, fills six task labels and progress bars, and lays out the reward tiers. OnDisable shows
 * the account panel again. RefreshBoundsInfo treats Global.Instance.LingquBoundsLevel as the
 * number of tiers already claimed. OnLingQuCallback reads the claim button's label text as its
 * state, and a successful claim raises that level, grants the tier's reward and re-runs
 * RefreshBoundsInfo.
 */
using UnityEngine;

public class UIActiveness : MonoBehaviour
{
	public	UILabel 			title;
	public	UILabel 			task01Times;
	public	UILabel 			task02Times;
	public	UILabel 			task03Times;
	public	UILabel 			task04Times;
	public	UILabel 			task05Times;
	public	UILabel 			task06Times;
	public	UISprite 			barForTask01;
	public	UISprite 			barForTask02;
	public	UISprite 			barForTask03;
	public	UISprite 			barForTask04;
	public	UISprite 			barForTask05;
	public	UISprite 			barForTask06;
	/// <summary>
	/// boundsInfo, boundsLingQuInfo and boundsTiShiInfo are indexed together by tier.
	/// RefreshBoundsInfo loops over boundsInfo.Length, so the other two arrays must be at least
	/// that long.
	/// </summary>
	public	GameObject[]		boundsInfo;
	public	GameObject[]		boundsLingQuInfo;
	public	GameObject[]		boundsTiShiInfo;
	public	GameObject			buttonLingQu;
	public	UILabel 			LabelLingQu;
	public	GameObject			buttonLingQuBg;
	public	UILabel 			task01TankNum;
	
	void OnEnable()
	{
		UIManager.Instance.AccountGUI.SetActive(false);
		title.text 				=	"今日活跃达成 " + Global.Instance.CurActiveness.ToString() + "/100";
		task01Times.text		=	Global.Instance.task01OverTimesForActiveness.ToString() + "/5";
		task02Times.text		=	Global.Instance.task02OverTimesForActiveness.ToString() + "/1";
		task03Times.text		=	Global.Instance.task03OverTimesForActiveness.ToString() + "/5";
		task04Times.text		=	Global.Instance.task04OverTimesForActiveness.ToString() + "/1";
		task05Times.text		=	Global.Instance.task05OverTimesForActiveness.ToString() + "/2";
		task06Times.text		=	Global.Instance.task06OverTimesForActiveness.ToString() + "/2";
		
		// Each fill is the number of completions divided by the cap shown in the matching label,
		// for example 3 of 5 gives 0.6. The float divisor makes the result fractional even when
		// the count is an integer.
		barForTask01.fillAmount	=	Global.Instance.task01OverTimesForActiveness / 5.0f;
		barForTask02.fillAmount	=	Global.Instance.task02OverTimesForActiveness / 1.0f;
		barForTask03.fillAmount	=	Global.Instance.task03OverTimesForActiveness / 5.0f;
		barForTask04.fillAmount	=	Global.Instance.task04OverTimesForActiveness / 1.0f;
		barForTask05.fillAmount	=	Global.Instance.task05OverTimesForActiveness / 2.0f;
		barForTask06.fillAmount	=	Global.Instance.task06OverTimesForActiveness / 2.0f;
		
		// The per-30 tank progress shows only while task 1 is below its cap of 5. For example,
		// task01TankNumber 67 reads (7/30). At the cap the label is blanked.
		if (Global.Instance.task01OverTimesForActiveness < 5)
		{
			task01TankNum.text		=	"(" + (Global.Instance.task01TankNumber % 30).ToString() + "/30)";
		}
		else
		{
			task01TankNum.text	=	string.Empty;
		}
		
		RefreshBoundsInfo();
	}
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	void Update()
	{
		
	}
	
	void OnDisable()
	{
		UIManager.Instance.AccountGUI.SetActive(true);
	}

	/// <summary>
	/// For tier i, the hint shows only when i equals LingquBoundsLevel, tiers below that level show
	/// their claimed object, and the rest show plain info. With level 2, tiers 0 and 1 are claimed,
	/// tier 2 is hinted, and tiers 3 and up are plain.
	/// </summary>
	void RefreshBoundsInfo()
	{
		for ( int i = 0; i < boundsInfo.Length; i++ )
		{
			if (i == Global.Instance.LingquBoundsLevel)
			{
				boundsTiShiInfo[i].SetActive(true);
			}
			else
			{
				boundsTiShiInfo[i].SetActive(false);
			}
			if ( i >= Global.Instance.LingquBoundsLevel )
			{
				boundsInfo[i].SetActive(true);
				boundsLingQuInfo[i].SetActive(false);
			}
			else
			{
				boundsInfo[i].SetActive(false);
				boundsLingQuInfo[i].SetActive(true);
			}
		}
		
		
		// Once every tier is claimed, the claim button hides and all hints are cleared.
		if ( Global.Instance.LingquBoundsLevel >= boundsInfo.Length )
		{
			buttonLingQu.SetActive(false);
			
			for ( int i = 0; i < boundsTiShiInfo.Length; i++ )
			{
				boundsTiShiInfo[i].SetActive(false);
			}
		}
		else
		{
			buttonLingQu.SetActive(true);
			
			// Each tier needs 20 more activeness, so with level 2 a claim needs CurActiveness of
			// at least 60. Below that threshold the label changes, the button background hides,
			// and even the current tier's hint is cleared.
			if ( Global.Instance.CurActiveness >= ( Global.Instance.LingquBoundsLevel + 1 ) * 20 )
			{
				LabelLingQu.text		=	"领取";
				buttonLingQuBg.SetActive(true);
			}
			else
			{
				LabelLingQu.text		=	"未完成";
				buttonLingQuBg.SetActive(false);
				
				for ( int i = 0; i < boundsTiShiInfo.Length; i++ )
				{
					boundsTiShiInfo[i].SetActive(false);
				}
			}
		}
	}
	
	void OnBackCallback()
	{
		UIManager.Instance.activenessGUI.SetActive(false);
		UIManager.Instance.levelSelectGUI.SetActive(true);
	}
	
	void OnLingQuCallback()
	{
		// The only way to claim is the label text written in RefreshBoundsInfo when the threshold
		// is met. Any other label makes the click do nothing.
		if ( LabelLingQu.text == "领取" )
		{
			UIManager.Instance.activenessBoundsGUI.SetActive(true);
			// The reward popup is activated before SetShow so that its Awake has set
			// UIActivenessBounds.Instance. The level is raised before the switch, so case 1 pays
			// out the first tier.
			Global.Instance.LingquBoundsLevel++;
		
			switch ( Global.Instance.LingquBoundsLevel )
			{
				case 1:
					Global.Instance.GoldCount			+=	300;
					UIActivenessBounds.Instance.SetShow ("gold_small", 		"300"); 
					//友盟统计
					UMMananger.Instance.Activeness20();
					break;
				case 2:
					Global.Instance.DiamondCount		+=	10;
					UIActivenessBounds.Instance.SetShow ("diamond_small",	"10"); 
					UMMananger.Instance.Activeness40();
					break;
				case 3:
					Global.Instance.LightingCount		+=	10;
					UIActivenessBounds.Instance.SetShow ("light_small_1",	"10"); 
					UMMananger.Instance.Activeness60();
					break;
				case 4:
					Global.Instance.GoldCount			+=	500;
					UIActivenessBounds.Instance.SetShow ("gold_small",		"500"); 
					UMMananger.Instance.Activeness80();
					break;
				case 5:
					Global.Instance.DiamondCount		+=	20;
					UIActivenessBounds.Instance.SetShow ("diamond_small",	"20"); 
					UMMananger.Instance.Activeness100();
					break;
			}
		
		
			// Re-running the layout moves the hint and claimed marks forward and checks the next
			// threshold.
			RefreshBoundsInfo();
		}
	}

}

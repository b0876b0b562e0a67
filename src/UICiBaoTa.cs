/*
 * Build dialog that pauses play while it is open and resumes it on disable. On level index 3,
 * before Guide_CiBaoTa is set, OnEnable turns it into a guide step by raising the button depths
 * and swapping the price text. OnBuildCallback either completes that step for free or charges 10
 * diamonds, then hides itself and shows the object passed in through SetCiBaoTa. With too few
 * diamonds it opens the VIP pack panel instead.
 */
using UnityEngine;

public class UICiBaoTa : MonoBehaviour {
	
	public GameObject blackBgForGuide;
	public UISprite buybutton01;
	public UILabel buybutton02;
	/// <summary>
	/// This field has no inspector binding and must be set through SetCiBaoTa before a build click,
	/// because OnBuildCallback activates it.
	/// </summary>
	GameObject ciBaoTaTop;
	public UILabel price;
	public	GameObject	Ico;
	
	void Awake()
	{
		// The build button is looked up by full scene path, so renaming or moving it in the
		// hierarchy breaks this wiring.
		GameObject button	=	GameObject.Find("UI Root/Camera/Panel_CiBaoTa/ButtonBuild");
		UIEventListener.Get(button).onClick	=	OnBuildCallback;
	}
	
	// Use this for initialization
	void OnEnable()
	{
		if ( !Global.Instance.Guide_CiBaoTa && Global.Instance.CurCheckedLevel == 3 )
		{
			blackBgForGuide.SetActive(true);
			// Depths 70 and 71 lift the buy button above the guide's black background. The build
			// click puts them back to 1 and 2.
			buybutton01.depth						=	70;
			buybutton02.depth						=	71; 
			UIGuide.Instance.jiantouForCiBaoTaBuy.SetActive(true);
			UIGame.Instance.blackCiBaoTa.SetActive(false);
			UIGuide.Instance.jiantouForCiBaoTa.SetActive(false);
			price.text								=	"免费试用";
			price.transform.localPosition			=	new Vector3(-65, price.transform.localPosition.y, 0);
			Ico.SetActive(false);
		}
		else
		{
			Ico.SetActive(true);
			price.text  							=   "x10";
			price.transform.localPosition			=	new Vector3(-14, price.transform.localPosition.y, 0);
		}
		
		// Clearing GameingA also freezes the HUD level timer while the dialog is open.
		Global.Instance.GameingA		=	false;
		Global.Instance.GamePause		=	true;
	}
	
	void OnDisable()
	{
		Global.Instance.GamePause		=	false;
		Global.Instance.GameingA		=	true;
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnBuildCallback(GameObject _button)
	{
		 // The price label doubles as the mode flag: only the text written in the guide branch of
		 // OnEnable skips the diamond charge.
		 if ( price.text == "免费试用" )
		 { 
		 	NGUITools.SetActive(gameObject, false);
		 	NGUITools.SetActive(ciBaoTaTop, true);

		 	if ( !Global.Instance.Guide_CiBaoTa && Global.Instance.CurCheckedLevel == 3 )
			{
				Global.Instance.Guide_CiBaoTa	=	true;
				blackBgForGuide.SetActive(false);
				buybutton01.depth		=	1;
				buybutton02.depth		=	2;
				UIGuide.Instance.jiantouForCiBaoTaBuy.SetActive(false);
			}
		 }
		 else
		 {   
		 	if ( Global.Instance.DiamondCount >= 10 )
		 	{
		 		Global.Instance.DiamondCount -= 10;
		 		NGUITools.SetActive(gameObject, false);
		 		NGUITools.SetActive(ciBaoTaTop, true);
		 		
		 		if ( !Global.Instance.Guide_CiBaoTa && Global.Instance.CurCheckedLevel == 3 )
				{
					Global.Instance.Guide_CiBaoTa	=	true;
					blackBgForGuide.SetActive(false);
					buybutton01.depth		=	1;
					buybutton02.depth		=	2;
					UIGuide.Instance.jiantouForCiBaoTaBuy.SetActive(false);
				}
		 		
		 	}
		 	else
		 	{   
		 		// Without 10 diamonds nothing is built and the dialog stays open while the VIP
		 		// pack panel appears on top.
		 		Global.Instance.GetNumByBuyVip			=	2;
				Global.Instance.GetNumforGoldOut 		=	1;
				UIManager.Instance.liBao_VIP.SetActive(true);
		 		
		 	}
		 }
	}
	
	void OnCancelCallback()
	{
		NGUITools.SetActive(gameObject, false);
	}
	
	public	void	SetCiBaoTa( GameObject _target )
	{
		ciBaoTaTop	=	_target;
	}
}

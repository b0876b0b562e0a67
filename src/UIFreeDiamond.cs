/*
 * Free-diamond panel with two subpanels, CD key and login reward, each gated by its own UMMananger
 * switch. Awake finds the children by name under Container, wires the three buttons and picks
 * which subpanel starts open. The two tab buttons each show one subpanel and hide the other. Back
 * closes the panel and reopens the account and level select screens.
 */
using UnityEngine;

public class UIFreeDiamond : MonoBehaviour {

	private	Transform	mTransform;
	
	private	GameObject	btBack;
	private	GameObject	btLoginBound;
	private	GameObject	btCDKey;
	private	GameObject	cdKeyUI;
	private	GameObject	loginUI;
	
	// Use this for initialization
	void Awake ()
	{
		mTransform				=	transform;
		// Child names are looked up by exact path under Container, so renaming any of them breaks
		// Awake.
		btBack					=	mTransform.FindChild("Container").FindChild("ButtonBack").gameObject;
		btLoginBound			=	mTransform.FindChild("Container").FindChild("ButtonLoginBounds").gameObject;
		btCDKey					=	mTransform.FindChild("Container").FindChild("ButtonLIPin").gameObject;
		cdKeyUI					=	mTransform.FindChild("Container").FindChild("Panel_LIPinMa").gameObject;
		loginUI					=	mTransform.FindChild("Container").FindChild("Panel_Login_FreeDiamond").gameObject;
		
		
		UIEventListener.Get(btBack).onClick				=	BTBackCallback;
		UIEventListener.Get(btLoginBound).onClick		=	BTLoginBoundCallback;
		UIEventListener.Get(btCDKey).onClick			=	BTCDKeyCallback;
		
		
		btCDKey.SetActive(		true	);
		btLoginBound.SetActive(	true	);
		cdKeyUI.SetActive(		false	);
		loginUI.SetActive(		false	);
		
		// When both switches are on, the CD key subpanel opens first. The login subpanel opens at
		// start only when login rewards are on and CD keys are off. A switched-off feature also
		// hides its tab button.
		if ( UMMananger.Instance.GetCDKey_on_off() )	
		{
			cdKeyUI.SetActive(		true	);
		}
		else
		{
			btCDKey.SetActive(		false	);
		}
		
		if ( !UMMananger.Instance.GetLoginToReward_on_off() )
		{
			btLoginBound.SetActive(	false	);
		}
		else if ( !UMMananger.Instance.GetCDKey_on_off() )
		{
			loginUI.SetActive(		true	);
		}
	}
	
	
	private	void	BTLoginBoundCallback( GameObject p_bt )
	{
		loginUI.SetActive(	true );
		cdKeyUI.SetActive(	false );
	}
	
	private	void	BTCDKeyCallback( GameObject p_bt )
	{
		loginUI.SetActive(	false );
		cdKeyUI.SetActive(	true );
	}
	
	private	void	BTBackCallback( GameObject p_bt )
	{
		gameObject.SetActive(false);
		
		UIManager.Instance.AccountGUI.SetActive(true);
		UIManager.Instance.levelSelectGUI.SetActive(true);
	}
}

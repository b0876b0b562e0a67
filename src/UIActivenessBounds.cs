/*
 * Popup that shows one reward icon and count. SetShow sets the sprite and an x-prefixed amount.
 * YesCallback closes the popup and, when the login panel is active, also calls that panel's
 * HideLogic.
 */
using UnityEngine;

public class UIActivenessBounds : MonoBehaviour {
	
	private	static UIActivenessBounds	instance;

	public UISprite 	ico;
	public UILabel  	num;
	public	UILogin		login;
	
	public static UIActivenessBounds Instance
	{
		get{return instance;}
	}

	void Awake()
	{
		// Instance is set only here, so it stays null until this object has been activated once.
		instance			=	this;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public	void	SetShow( string _ico, string _num )
	{
		ico.spriteName		=	_ico;
		num.text			=	"x" + _num;
		ico.MakePixelPerfect();
	}
	
	public	void	YesCallback()
	{
		if ( UIManager.Instance.loginGUI.activeSelf )
		{
			login.HideLogic();
		}
		
		gameObject.SetActive(false);
	}
}

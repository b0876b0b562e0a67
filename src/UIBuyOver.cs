/*
 * Result popup that runs game time at 0.01 speed while it is shown and restores normal speed when
 * it is hidden. SetShow sets the icon and count, and two empty strings clear both.
 */
using UnityEngine;

public class UIBuyOver : MonoBehaviour {
	
	private	static UIBuyOver	instance;
	
	public UISprite ico;
	public UILabel  num;
	
	public static UIBuyOver Instance
	{
		get{return instance;}
	}
	
	void Awake()
	{
		instance			=	this;
	}
	
	void OnEnable()
	{
		Time.timeScale = 0.01f;
	}
	
	void OnDisable()
	{
		Time.timeScale = 1f;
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
		
		// This runs after the normal assignment and overwrites the lone x with nothing.
		if ( _ico == string.Empty && _num == string.Empty )
		{
			ico.spriteName		=	null;
			num.text			=	string.Empty;
		}
	}
}

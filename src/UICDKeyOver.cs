/*
 * Singleton popup whose SetShow writes the given message into its prompt label. Instance is set in
 * Awake.
 */
using UnityEngine;

public class UICDKeyOver : MonoBehaviour {
	
	private	static UICDKeyOver	instance;
	public UILabel prompt;
	
	public static UICDKeyOver Instance
	{
		get{return instance;}
	}
	
	void Awake()
	{
		instance			=	this;
	}
	
	public	void	SetShow( string p_val )
	{
		prompt.text		=	p_val;
	}
}

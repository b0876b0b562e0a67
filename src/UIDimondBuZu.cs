using UnityEngine;

/// <summary>
/// Diamond top-up. On enable it immediately forwards to a shop purchase and then closes itself.
/// </summary>
public class UIDimondBuZu : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable()
	{ 
		// The time slowdown set here is undone by OnDonotBuyCallback or by an unpaid answer.
		Time.timeScale				=	0.01f;
		
		//判断补足的种类              
		if ( Global.Instance.GetNumforGoldOut == 1 || Global.Instance.GetDiamondBuZu20 == 1 )        
		{
			UIShop.Instance.Button04Callback(gameObject);  
			// The flags are cleared so the next shortage starts from the default purchase choice.
			Global.Instance.GetDiamondBuZu20     =     0;
			Global.Instance.GetNumforGoldOut     =     0;
		}
		else
		{
			UIShop.Instance.Button05Callback(gameObject);
		}
		
		gameObject.SetActive(false);
	}

	void OnDisable()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnBuyCallback()
	{
		//判断补足的种类
		if ( Global.Instance.GetNumforGoldOut == 1 )
		{
			UIShop.Instance.Button04Callback(gameObject);
		}
		else
		{
			UIShop.Instance.Button05Callback(gameObject);
		}
		
		gameObject.SetActive(false);
	}
	
	void OnDonotBuyCallback()
	{
		Time.timeScale					=	1;
		gameObject.SetActive(false);
	}
}

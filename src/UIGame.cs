/*
 * In-game HUD singleton. OnEnable reports the level start to Umeng, clears the prompt queue and
 * raises the four static refresh flags so the next Update redraws the prop counters. Update waits
 * until a Hero-tagged object exists, then redraws flagged counters, counts the level timer down
 * once per second of active play, and shows queued prompts one at a time from flags set in Global.
 * The public Update methods let other code push gold, hp and NPC changes. The bomber guide pair
 * pauses and unpauses play around raised button depths.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGame : MonoBehaviour {
	
	private	static	UIGame	instance;
	
	//教程层
	public	GameObject	guideForControl;
	//信号增幅器
	public	GameObject	blackCiBaoTa;
	
	//炸弹小立引导
	public	GameObject	bomberGuide;
	public	GameObject	bomberJiantou;
	public	UIWidget	bomberButtonW;
	public	UISprite    bomberButton01;
	public 	UISprite	bomberButton02;
	public	UISprite	bomberButton03;
	
	//界面显示
	public	GameObject	hongkuang;
	public	GameObject	promptHpBack;
	public	GameObject	promptTimeStop;
	public	GameObject	promptXunZhang;
	public	GameObject	promptTieQiao;
	public	GameObject	promptBaoHuZhao;
	public	GameObject	promptBoundTask;
	
	public	GameObject	taskPrompt;  //任务界面
	public	GameObject	starEffec;   //金币图标特效
	
	public	UISprite	bossHp;
	private	Hero 		hero;
	public	GameObject	coinIco;
	
	public	UILabel		timerLabel;     // 时间
	public	UILabel		goldLabel; 		// 金币
	public	UILabel		npcCout; 		// Npc
	public	UILabel		bomber;	    	// 炸弹
	public	UILabel		cannons;		// 炮弹
	public	UILabel		xiongBao;		// 熊猫
	public	UILabel		tieQiaos;	    // 铁
	
	public	GameObject	bomberBuy;		
	public	GameObject	cannonBuy;	
	public	GameObject	tieQiaoBuy;	
	public	GameObject	xiongBaobuy;	
	public	UISprite	heroHP;
	public	GameObject	buttonPropLiBao;
	/// <summary>
	/// The low-hp pack button can appear only once per component lifetime, because UpdateHp clears
	/// this flag when it shows the button.
	/// </summary>
	public	bool		libao = true;
	public	AudioClip	taskClip;
	
	/// <summary>
	/// Gathers frame time between one-second timer ticks.
	/// </summary>
	private	float		tempTimer;
	
	/// <summary>
	/// Public static flags, so any code can request a counter redraw. Update clears each flag after
	/// redrawing its counter.
	/// </summary>
	public static	bool	updateBomberCount	=	false;
	public static	bool	updateCannonCount	=	false;
	public static	bool	updateTieQiaoCount	=	false;
	public static	bool	updateXiongBaoCount	=	false; 
	
	/// <summary>
	/// Queue of prompt codes consumed from the front: 0 promptHpBack, 1 promptTimeStop, 2
	/// promptTieQiao, 3 promptXunZhang, 4 promptBaoHuZhao, 5 promptBoundTask.
	/// </summary>
	List<int> promptData = new List<int>();
	
	public static	UIGame		Instance
	{
		get{ return instance;}
	}
	
	void Awake()
	{
		instance			=		this;
		// The pack button is wired once here, and OnEnable hides it each time the HUD opens.
		UIEventListener.Get(buttonPropLiBao).onClick	=	OnPropLiBaoCallback;
	}
	
	// Use this for initialization
	void OnEnable () 
	{
		if ( Global.Instance == null )
		{
			return;
		}
		
		// The level is reported one-based, so CurCheckedLevel 0 becomes level_1.
		Umeng.GA.StartLevel("level_" + (Global.Instance.CurCheckedLevel + 1));
		buttonPropLiBao.SetActive(false);
		
		promptData.Clear();
		
		updateBomberCount	=	true;
		updateCannonCount	=	true;
		updateTieQiaoCount	=	true;
		updateXiongBaoCount	=	true;
		
		timerLabel.text		=	string.Empty;
		// The timer label shows only for levels whose Timer differs from NUllTimer.
		if ( Global.Instance.Timer != Global.Instance.NUllTimer )
		{
			timerLabel.gameObject.SetActive(true);
		}
		else
		{
			timerLabel.gameObject.SetActive(false);
		}
		
		UpdateGold();
		UpdateScore();
		UpdateHp();
		UpdateNpcCount();
		
		hongkuang.SetActive(false);
		bossHp.gameObject.SetActive(false);
	}
	
	void OnDisable()
	{   
		if ( guideForControl.activeSelf )
		{
			guideForControl.SetActive(false);
		}
		
		NGUITools.SetActive(promptHpBack,		false);
		NGUITools.SetActive(promptBaoHuZhao,	false);
		NGUITools.SetActive(promptTieQiao,		false);
		NGUITools.SetActive(promptXunZhang,		false);
		NGUITools.SetActive(promptTimeStop,		false);
		NGUITools.SetActive(promptBoundTask,	false);
		hongkuang.SetActive(false);
		bossHp.gameObject.SetActive(false);
	}
	
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if ( Global.Instance == null )
		{
			return;
		}
		
		// The Hero lookup by tag is retried every frame. Nothing below runs until a Hero exists,
		// including draining the prompt queue.
		if ( hero == null )
		{
			if ( GameObject.FindGameObjectWithTag("Hero") )
			{	
				hero	=	GameObject.FindGameObjectWithTag("Hero").GetComponent<Hero>();
			}
			if ( hero == null )
			{
				return;
			}
		}
		
		//更新武器的信息
		if ( updateBomberCount )
		{
			updateBomberCount		=	false;
			bomber.text				=	Global.Instance.Bombers.ToString(); 
			// At zero the buy button shows and GetNumByBuyPro becomes 2. The value is set only on
			// the frame the button goes from hidden to shown.
			if ( Global.Instance.Bombers <= 0 )
			{
				if ( !bomberBuy.activeSelf )
				{
					bomberBuy.SetActive(true);     
					Global.Instance.GetNumByBuyPro = 2;
				}
			}
			else
			{
				if ( bomberBuy.activeSelf )
				{
					bomberBuy.SetActive(false);
				}
			}
		}
		
		if ( updateXiongBaoCount )
		{
			updateXiongBaoCount		=	false;
			xiongBao.text			=	Global.Instance.XiongBaos.ToString(); 
			if ( Global.Instance.XiongBaos <= 0 )
			{
				if ( !xiongBaobuy.activeSelf )
				{
					Global.Instance.GetNumByBuyPro = 2;
					xiongBaobuy.SetActive(true);
				}
			}
			else
			{
				if ( xiongBaobuy.activeSelf )
				{
					xiongBaobuy.SetActive(false);
				}
			}
		}
		
		if ( updateCannonCount )
		{
			updateCannonCount		=	false;
			cannons.text			=	Global.Instance.Cannons.ToString(); 
			if ( Global.Instance.Cannons <= 0 )
			{
				if ( !cannonBuy.activeSelf )
				{
					Global.Instance.GetNumByBuyPro = 2;
					cannonBuy.SetActive(true);
				}
			}
			else
			{
				if ( cannonBuy.activeSelf )
				{
					cannonBuy.SetActive(false);
				}
			}
		}
		
		if ( updateTieQiaoCount )
		{
			updateTieQiaoCount		=	false;
			tieQiaos.text			=	Global.Instance.BuyedTieQiao.ToString(); 
			if ( Global.Instance.BuyedTieQiao <= 0 )
			{
				if ( !tieQiaoBuy.activeSelf )
				{
					Global.Instance.GetNumByBuyPro = 2;
					tieQiaoBuy.SetActive(true);
				}
			}
			else
			{
				if ( tieQiaoBuy.activeSelf )
				{
					tieQiaoBuy.SetActive(false);
				}
			}
		}
			
					
		// The countdown runs only when a timer exists and has not reached zero, and it advances
		// only while GameingA is true, so dialogs that clear GameingA freeze it. A tick needs more
		// than 1 s gathered, and the leftover fraction is dropped.
		if ( Global.Instance.Timer != Global.Instance.NUllTimer && Global.Instance.Timer.TotalSeconds != 0.0f )
		{
			if ( Global.Instance.GameingA )
			{
			 	tempTimer += Time.deltaTime;
				if ( tempTimer > 1 )
				{
					tempTimer = 0;
					Global.Instance.Timer	=	Global.Instance.Timer.Subtract(new System.TimeSpan(0,0,1));
				}
			}
			
			// The timer is formatted as mm:ss, for example 1 minute 5 seconds gives 01:05. The
			// label is rewritten only when that string changes.
			if ( timerLabel.text != Global.Instance.Timer.Minutes.ToString("00") + ":" + Global.Instance.Timer.Seconds.ToString("00") )	
			{
				timerLabel.text		=	Global.Instance.Timer.Minutes.ToString("00") + ":" + Global.Instance.Timer.Seconds.ToString("00");	
			}	
		}
		
		// Only the front entry is checked each frame. Codes 0 to 4 wait until the other four of
		// those prompts are all inactive, so two different ones never show together. Code 5 shows
		// at once and plays taskClip. A blocked front entry holds back everything queued behind
		// it.
		if ( promptData.Count > 0 )
		{
			switch ( promptData[0] )
			{  
				case 0:
					if ( !promptTieQiao.activeSelf && !promptXunZhang.activeSelf && !promptTimeStop.activeSelf && !promptBaoHuZhao.activeSelf )
					{
						NGUITools.SetActive(promptHpBack, 		true);
						promptData.RemoveAt(0);
					}
					
					break;
				case 1:
					if ( !promptTieQiao.activeSelf && !promptXunZhang.activeSelf && !promptHpBack.activeSelf && !promptBaoHuZhao.activeSelf)
					{
						NGUITools.SetActive(promptTimeStop, 	true);
						promptData.RemoveAt(0);
					}
					break;
				case 2:
					if ( !promptHpBack.activeSelf && !promptXunZhang.activeSelf && !promptTimeStop.activeSelf && !promptBaoHuZhao.activeSelf)
					{
						NGUITools.SetActive(promptTieQiao, 		true);
						promptData.RemoveAt(0);
					}
					break;
				case 3:
					if ( !promptTieQiao.activeSelf && !promptHpBack.activeSelf && !promptTimeStop.activeSelf && !promptBaoHuZhao.activeSelf)
					{
						NGUITools.SetActive(promptXunZhang, 	true);
						promptData.RemoveAt(0);
					}
					break;
				case 4:
					if ( !promptTieQiao.activeSelf && !promptXunZhang.activeSelf && !promptTimeStop.activeSelf && !promptHpBack.activeSelf)
					{
						NGUITools.SetActive(promptBaoHuZhao, 	true);
						promptData.RemoveAt(0);
					}	
					break;
				case 5:
					NGUITools.SetActive(promptBoundTask, 	true);
					AudioManager.Instance.Play(taskClip, transform.position, false).Play();
					promptData.RemoveAt(0);
					break;
			}
		}
		
		// Each Global prompt flag is consumed and queued here. Flags set in the same frame queue
		// in this fixed order and are first shown on the next frame's drain.
		if ( Global.Instance.xueBaoPrompt )
		{
			Global.Instance.xueBaoPrompt	=	false;
			promptData.Add(0);
		}
		
		if ( Global.Instance.timeStopPrompt )
		{
			Global.Instance.timeStopPrompt	=	false;
			promptData.Add(1);
		}
		
		if ( Global.Instance.tieQiaoPrompt )
		{
			Global.Instance.tieQiaoPrompt	=	false;
			promptData.Add(2);
		}
		
		if ( Global.Instance.xunZhangPrompt )
		{
			Global.Instance.xunZhangPrompt	=	false;
			promptData.Add(3);
		}
		
		if ( Global.Instance.baoHuZhaoPrompt )
		{
			Global.Instance.baoHuZhaoPrompt	=	false;
			promptData.Add(4);
		}
		
		if ( Global.Instance.boundTaskPrompt )
		{
			Global.Instance.boundTaskPrompt	=	false;
			promptData.Add(5);
		}
		
	}
	
	/// <summary>
	/// The bar fill is Hp divided by TankHpForCheck, for example 40 of 100 gives 0.4. The check
	/// runs only when the fill would change, and the first drop below half shows the pack button.
	/// </summary>
	public	void	UpdateHp()
	{
		if ( heroHP.fillAmount != Hero.Instance.Hp / Global.Instance.TankHpForCheck )
		{
			heroHP.fillAmount				=	Hero.Instance.Hp / Global.Instance.TankHpForCheck;
			if ( libao )
			{
				if ( Hero.Instance.Hp < Global.Instance.TankHpForCheck / 2f)
				{
					buttonPropLiBao.SetActive(true);
					libao = false;
				}
			}
		}
	}
	
	public	void	UpdateScore()
	{
	}
	
	public	void	UpdateGold()
	{
		// A change in CurGolds makes the coin icon jump to 1.4 scale and spawns a star effect at
		// it. iTween then eases the icon back to scale 1 over 0.2 s.
		if ( goldLabel.text != Global.Instance.CurGolds.ToString() )
		{
			coinIco.transform.localScale	= new Vector3(1.4f, 1.4f, 1.4f);
		    Instantiate(starEffec, coinIco.transform.position, Quaternion.identity);
			goldLabel.text					=	Global.Instance.CurGolds.ToString();
			iTween.ScaleTo(coinIco, iTween.Hash("scale", Vector3.one, "time", 0.2f, "easeType", iTween.EaseType.easeInBack));
		}
	}
	
	public	void	UpdateNpcCount()
	{
		if ( npcCout.text != NpcManager.NpcTotalCount.ToString() )
		{
			npcCout.text	=	NpcManager.NpcTotalCount.ToString();
		}
	}

	/// <summary>
	/// Pauses play and lifts the bomber button widgets to depths 40 to 43 so they draw above the
	/// guide overlay. BomberButtonGuideOver restores 0 to 3 and unpauses.
	/// </summary>
	public	void	BomberButtonGuideStart()
	{
		Global.Instance.GamePause			=	true;
		
		bomberGuide.SetActive(true);
		bomberJiantou.SetActive(true);
		bomberButtonW.depth					=	40;
		bomberButton01.depth				=	41;
		bomberButton02.depth				=	42;
		bomberButton03.depth				=	43;
	}
	
	public	void	BomberButtonGuideOver()
	{
		Global.Instance.GamePause			=	false;
		
		bomberGuide.SetActive(false);
		bomberJiantou.SetActive(false);
		bomberButtonW.depth					=	0;
		bomberButton01.depth				=	1;
		bomberButton02.depth				=	2;
		bomberButton03.depth				=	3;
	}
	
	private	void	OnPropLiBaoCallback( GameObject _button )
	{
		// This is set before the checks, so it changes even when the panel stays closed.
		Global.Instance.GetNumByBuyPro = 2 ;
		
		// The pack panel opens only during active play with NPCs left, the hero alive and, when a
		// Home exists, Home hp above zero. Opening it slows time to 0.01.
		if ( !Global.Instance.GameingA || NpcManager.NpcTotalCount == 0 || Hero.Instance.Hp <= 0 )
		{
			return;
		}
		
		if ( Home.Instance != null && Home.Instance.Hp <= 0 )
		{
			return;
		}
		
		UIManager.Instance.propLiBao.SetActive(true);
		Time.timeScale  	= 		0.01f;
	}
}

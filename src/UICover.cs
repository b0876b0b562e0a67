/*
 * Title screen that reveals its parts one after another. OnEnable blocks input and schedules
 * DisplayLogo, which chains through music, help and sound 0.1 s apart using Invoke. DisplaySound
 * then shows the start button, starts the blink and lifts the input block. OnDisable hides
 * everything so the sequence replays on the next enable. Start opens the notice panel when
 * UMMananger returns a non-empty notice.
 */
using UnityEngine;

public class UICover : MonoBehaviour 
{
	public GameObject 	logo;
	public GameObject 	music;
	public GameObject 	help;
	public GameObject	sound;
	public	GameObject	startButton;
	public	GameObject	startButtonBg;
	public	bool		startAnimation;
	
	public	UINotice	noticeGUI;
	
	private	float		blinkTimer;
	
	void Start()
	{
		if (UMMananger.Instance.GetNotic()!=string.Empty)
		{
			noticeGUI.gameObject.SetActive(true);
			noticeGUI.noticeLabel.Add(UMMananger.Instance.GetNotic());
		}
	}
	
	void OnEnable()
	{
		// Without Global, the input block and account panel are left alone and only the reveal
		// runs, starting after 0.5 s.
		if ( Global.Instance == null )
		{
			Invoke("DisplayLogo", 0.5f);
			return;
		}
		
		UIManager.Instance.inputBan.SetActive(true);
		NGUITools.SetActive(UIManager.Instance.AccountGUI, false);
		
		Invoke("DisplayLogo", 0.1f);
	}
	
	void OnDisable()
	{
		logo.SetActive(false);
		music.SetActive(false);
		help.SetActive(false);
		sound.SetActive(false);
		startButton.SetActive(false);
		startButtonBg.SetActive(false);
		startAnimation		=	false;
	}

	void Update () 
	{
		if ( startAnimation )
		{
			// The start button background toggles each time more than 0.5 s has gathered, and the
			// timer restarts from zero.
			blinkTimer	+=	Time.deltaTime;
			if ( blinkTimer > 0.5f )
			{
				blinkTimer		=	0;
				if ( startButtonBg.activeSelf )
				{
					startButtonBg.SetActive(false);
				}
				else
				{
					startButtonBg.SetActive(true);
				}
			}
		}
	}
	
	void DisplayLogo()
	{
		logo.SetActive(true);
		Invoke("DisplayMusic", 0.1f);
	}

	void DisplayMusic()
	{
		music.SetActive(true);
		Invoke("DisplayHelp", 0.1f);
	}
	
	void DisplayHelp()
	{
		help.SetActive(true);
		Invoke("DisplaySound", 0.1f);
	}

	void DisplaySound()
	{
		sound.SetActive(true);
		startButton.SetActive(true);
		startAnimation  	= true;
		UIManager.Instance.inputBan.SetActive(false);
	}
	
	///////////////////////////////////////
	void OnCoverClickGameCallback()
	{   
		// Clicks are ignored while the login panel is open.
		if ( !UIManager.Instance.loginGUI.activeSelf )
		{
			NGUITools.SetActive(UIManager.Instance.coverGUI,	false);
			NGUITools.SetActive(UIManager.Instance.uiBgGUI,			true); 
			NGUITools.SetActive(UIManager.Instance.levelSelectGUI,	true);
		}
	}

	void HideSelf()
	{
	}
}

/*
 * Runs the revive countdown panel. Enabling it pauses the game, dims the background panel to half
 * alpha, refills the countdown bar and picks the button label: a guided variant on first use, a
 * free variant while free revives remain, otherwise a paid one. Update drains the bar unless the
 * guide overlay is up, and when the bar empties it closes the panel and may flag a failed game.
 * OnDisable undoes the dimming and the pause and removes the guide overlay.
 */
using UnityEngine;

public class UIRevive : MonoBehaviour {

    public GameObject blackBgForGuide;

    public UISprite reviveButton01;

    public UILabel reviveButton02;

    public GameObject uiBg;

    public UISprite reviveBar;

    public GameObject Ico;

    public GameObject oneYan;

    /// <summary>
    /// Fraction of the bar drained per second, so a full bar empties in 1 / 0.2 = 5 seconds.
    /// </summary>
    private float speed = 0.2f;

    private static UIRevive instance;
    public static UIRevive Instance
    {
        get
        {
            return instance;
        }
    }

	// Use this for initialization
	void Awake () {
        instance = this;

        GameObject buyRevive = GameObject.Find("UI Root/Camera/Panel_Revive/Buy");
        UIEventListener.Get(buyRevive).onClick = OnRevive;
	}

    void OnEnable()
    {
        oneYan.SetActive(false);
        if (!Global.Instance.Guide_Revive)
        {
            Global.Instance.Guide_Revive = true;
            blackBgForGuide.SetActive(true);
            // Lifts both parts of the button above the guide overlay; OnDisable puts them back at
            // 16 and 17.
            reviveButton01.depth = 70;
            reviveButton02.depth = 71;
            reviveButton02.text = "免费复活";
            reviveButton02.transform.localPosition = new Vector3(-70, reviveButton02.transform.localPosition.y, 0f);
            Ico.SetActive(false);
            UIGuide.Instance.jiantouForRevive.SetActive(true);
        }
        else
        {
            if (Global.Instance.FreeRevive > 0)
            {
                reviveButton02.text = "免费复活";
                reviveButton02.transform.localPosition = new Vector3(-70, reviveButton02.transform.localPosition.y, 0f);
                Ico.SetActive(false);
            }
            else {
                oneYan.SetActive(true);
                reviveButton02.text = "立即复活";
                reviveButton02.transform.localPosition = new Vector3(-70, reviveButton02.transform.localPosition.y, 0f);
                Ico.SetActive(false);
            }
        }
        uiBg.GetComponent<UIPanel>().alpha = 0.5f;
        NGUITools.SetActive(uiBg, true);
        Global.Instance.GamePause = true;
        reviveBar.fillAmount = 1f;
    }

    void OnDisable()
    {
        uiBg.GetComponent<UIPanel>().alpha = 1f;
        NGUITools.SetActive(uiBg, false);
        Global.Instance.GamePause = false;

        if (blackBgForGuide.activeSelf)
        {
            blackBgForGuide.SetActive(false);
            reviveButton01.depth = 16;
            reviveButton02.depth = 17;
            UIGuide.Instance.jiantouForRevive.SetActive(false);
        }
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (blackBgForGuide.activeSelf)
        {
            return;
        }
        reviveBar.fillAmount -= speed * Time.deltaTime;
        if (reviveBar.fillAmount <= 0f)
        {
            NGUITools.SetActive(this.gameObject, false);
            // The failure outcome is recorded only while GameingA is set; otherwise the panel just
            // closes.
            if (Global.Instance.GameingA)
            {
                Global.Instance.GameOver = true;
                Global.Instance.overKind = EnumData.OverKind.Fail;
            }
            return;
        }
	}

    void OnClick()
    {
        // Each click on this panel takes 0.2 off the bar, one second's worth of countdown.
        reviveBar.fillAmount -= 0.2f;
    }

    public void ReviveFinish()
    {
        UMMananger.Instance.Revive();
        UMMananger.Instance.LevelBuyPro();
        Time.timeScale = 1;
        Global.Instance.reviveHero = true;
        NGUITools.SetActive(this.gameObject, false);
    }

    void OnRevive(GameObject button)
    {
        // The choice rests on the label text set in OnEnable. The guided first revive sets the
        // same text, so it also takes this free path and decrements FreeRevive.
        if (reviveButton02.text == "免费复活")
        {
            Global.Instance.FreeRevive--;
            Global.Instance.reviveHero = true;
            NGUITools.SetActive(this.gameObject, false);
            return;
        }
        // While the external purchase runs, time is slowed almost to a stop but not set to zero;
        // ReviveFinish sets it back to 1.
        Time.timeScale = 0.000001f;
        Android.Instance.BuyRevive();
    }
}

/*
 * Plays the pre-level briefing panel. OnEnable writes the chapter-level title, hides every
 * section, sets the scaled sections to 1.5 and blocks input. Init slides the panel in and starts a
 * chain of Invoke calls that reveals the sections one at a time. DisplayStart then shows a
 * flashing start button and unblocks input. Pressing start opens a tutorial or resumes play, then
 * shrinks the panel toward the pause button and hides it.
 */
using UnityEngine;

public class UIGameTask : MonoBehaviour
{
    public GameObject blackBg;
    public UILabel levelTitle;
    public UILabel levelTitle01;

    public GameObject benGuanRenWu;
    public GameObject jiangLiRenWu;
    public GameObject levelAbout;
    public GameObject startBg;
    public GameObject boundAbout;

    public Transform initPoint;
    public Transform endPoint;

    /// <summary>
    /// Delay in seconds between revealing one section and the next.
    /// </summary>
    private float displayJianGe = 0.2f;
    /// <summary>
    /// Duration in seconds of each shrink-to-normal scale tween.
    /// </summary>
    private float scaleJianGe = 0.3f;

    public AudioClip gameBg;

    public GameObject startButton;
    public GameObject taskButton;
    public GameObject pauseButton;

    void Awake()
    {
        UIEventListener.Get(startButton).onClick = OnGameTaskCallback;
        // Instance is set in Awake, so it is available before any Start method runs.
        instance = this;
    }
    // Use this for initialization
    void OnEnable()
    {
        if (Global.Instance == null)
        {
            return;
        }
        // CurCheckedLevel is zero-based and there are 15 levels per chapter. Index 16 gives 17,
        // which shows chapter 17/15+1 = 2, level 17%15 = 2, so "2-2".
        if ((Global.Instance.CurCheckedLevel + 1) % 15 != 0)
        {
            levelTitle.text = "关卡" + ((Global.Instance.CurCheckedLevel + 1) / 15 + 1).ToString() + "-" + ((Global.Instance.CurCheckedLevel + 1) % 15).ToString();
            levelTitle01.text = LevelData.levelName[Global.Instance.CurCheckedLevel];
        }
        else
        {
            // A multiple of 15 would give level 0 in the branch above. Index 14 gives 15, so this
            // shows chapter 15/15 = 1, level "15".
            levelTitle.text = "关卡" + ((Global.Instance.CurCheckedLevel + 1) / 15).ToString() + "-15";
            levelTitle01.text = LevelData.levelName[Global.Instance.CurCheckedLevel];
        }
        // Input stays blocked until DisplayStart finishes the reveal sequence.
        UIManager.Instance.inputBan.SetActive(true);
        startFlare = false;
        blackBg.SetActive(true);
        levelTitle01.gameObject.SetActive(false);
        benGuanRenWu.SetActive(false);
        levelAbout.SetActive(false);
        jiangLiRenWu.SetActive(false);
        boundAbout.SetActive(false);
        startBg.gameObject.SetActive(false);
        // These start at 1.5 so that ScaleTo(Vector3.one) in the Display methods shrinks them into
        // place.
        levelTitle01.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        levelAbout.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        boundAbout.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
    }
    private bool startFlare = false;
    private float flareTimer = 0;
    // Update is called once per frame
    void Update()
    {
        if (startFlare)
        {
            flareTimer += Time.deltaTime;
            // While startFlare is set, startBg toggles every 0.4 seconds so the start prompt
            // blinks.
            if (flareTimer > 0.4f)
            {
                flareTimer = 0;
                if (startBg.activeSelf)
                {
                    startBg.SetActive(false);
                }
                else
                {
                    startBg.SetActive(true);
                }
            }
        }
    }

    private static UIGameTask instance = null;
    public static UIGameTask Instance
    {
        get { return instance; }
    }

    public void Init()
    {
        transform.position = initPoint.position;
        // Each Invoke below names a method by string, so renaming any Display method breaks the
        // chain. The start button appears 0.1 + 5 × 0.2 = 1.1 seconds after Init.
        iTween.MoveTo(gameObject, iTween.Hash("position", endPoint.position, "time", 0.1f));
        this.Invoke("DisplayLevelTitle", 0.1f);
    }

    private void DisplayLevelTitle()
    {
        levelTitle01.gameObject.SetActive(true);
        iTween.ScaleTo(levelTitle01.gameObject, iTween.Hash("scale", Vector3.one, "time", scaleJianGe, "easeType", iTween.EaseType.easeInBack));
        this.Invoke("DisplayBenGuanRenWu", displayJianGe);
    }

    private void DisplayBenGuanRenWu()
    {
        benGuanRenWu.SetActive(true);
        this.Invoke("DisplayLevelAbout", displayJianGe);
    }

    private void DisplayLevelAbout()
    {
        levelAbout.SetActive(true);
        iTween.ScaleTo(levelAbout, iTween.Hash("scale", Vector3.one, "time", scaleJianGe, "easeType", iTween.EaseType.easeInBack));
        this.Invoke("DisplayJiangLiRenWu", displayJianGe);
    }

    private void DisplayJiangLiRenWu()
    {
        jiangLiRenWu.SetActive(true);
        this.Invoke("DisplayBoundAbout", displayJianGe);
    }

    private void DisplayBoundAbout()
    {
        boundAbout.SetActive(true);
        iTween.ScaleTo(boundAbout, iTween.Hash("scale", Vector3.one, "time", scaleJianGe, "easeType", iTween.EaseType.easeInBack));
        this.Invoke("DisplayStart", displayJianGe);
    }

    void DisplayStart()
    {
        NGUITools.SetActive(startButton, true);
        startBg.SetActive(true);
        startFlare = true;
        UIManager.Instance.inputBan.SetActive(false);
    }


    void OnGameTaskCallback(GameObject _button)
    {
        blackBg.SetActive(false);
        NGUITools.SetActive(startButton, false);
        // The control tutorial comes first. The CiBaoTa hint appears only on level index 3 and
        // only once the control guide is done. Otherwise play resumes at once.
        if (!Global.Instance.Guide_Control)
        {
            UIGame.Instance.guideForControl.SetActive(true);
        }
        else if (!Global.Instance.Guide_CiBaoTa && Global.Instance.CurCheckedLevel == 3)
        {
            UIGame.Instance.blackCiBaoTa.SetActive(true);
            UIGuide.Instance.jiantouForCiBaoTa.SetActive(true);
        }
        else
        {
            Global.Instance.GameingA = true;
            Global.Instance.GamePause = false;
        }
        iTween.MoveTo(gameObject, iTween.Hash("position", pauseButton.transform.position, "time", 0.2f, "easeType", iTween.EaseType.linear));
        // When the shrink finishes, iTween calls OnScaleCallback by name.
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.1f, 0.1f, 0.1f), "time", 0.2f, "easeType", iTween.EaseType.linear, "onComplete", "OnScaleCallback"));
    }

    void OnScaleCallback()
    {
        // Restores full scale before deactivating, so the next showing does not start at 0.1.
        transform.localScale = new Vector3(1, 1, 1);
        gameObject.SetActive(false);
    }
}

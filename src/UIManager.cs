/*
 * A single scene-persistent MonoBehaviour switches NGUI panels for the menu, level loading,
 * in-game, pause and result screens, and drives the game flow through flags on Global. Awake
 * records the instance, wires four button handlers and leaves the panels hidden. StartGameScene
 * starts an async scene load, and Update polls it each frame; when the load completes, Update
 * plays the start music and hides the loading panels. Update also reacts to the GameOver and
 * GameDie flags on Global, clearing each before acting on it, and turns Escape into a pause or an
 * app exit. The pause and continue handlers set Global.GamePause and Global.GameingA to opposite
 * values.
 */
using UnityEngine;
using System.Collections;
using System;
using Hayate;
using LitJson;

public class UIManager : MonoBehaviour
{
    // appID和渠道号最好放在非受保护的文件里面，这样多平台发布时，比较容易切换
    private const string AppID = "YOUR_APP_ID";
    private const string ChannelId = "MM"; // 渠道号

    /// <summary>
    /// Set in Awake to the latest instance, so Instance stays null until the first Awake runs.
    /// </summary>
    private static UIManager instance = null;
    public static UIManager Instance
    {
        get { return instance; }
    }

    public UILabel RankListContinueLabel = null;
    public GameObject freeDiamondGUI;
	public GameObject loginGUI;
    public GameObject uiBgGUI;
    public GameObject loadGUI;
    public GameObject levelSelectGUI;
    public GameObject coverGUI;
    public GameObject tankGUI;
    public GameObject propGUI;
    public GameObject gameGUI;
    public GameObject pauseGUI;
    public GameObject shopGUI;
    public GameObject overGUI;
    public GameObject helpGUI;
    public GameObject reviveGUI;
    public GameObject friendlyPrompt;
    public GameObject ciBaoTaGUI;
    public GameObject talkWindow;
    public GameObject AccountGUI;

    /// <summary>
    /// The panel shown when the friendly prompt's yes handler runs; Start sets it to coverGUI and
    /// no code here changes it afterwards.
    /// </summary>
    private GameObject friendlyPromptNextGUI;

    public GameObject inputBan;

    public GameObject goldBuZu;
    public GameObject dimondBuZu;
    public GameObject lightShangXian;
    public GameObject propShangXian;
    public GameObject quitGUI;
    public GameObject accountGuideBg;
    public GameObject accountGuideBgForLight;

    public GameObject listGUI;
    public GameObject userNameGUI;
    public GameObject activenessGUI;
    public GameObject zhanlibuzuGUI;
    public GameObject tiaoZhanCiShuBuZuGUI;
    public GameObject activenessBoundsGUI;

    public GameObject liPinGUI;
    public GameObject liPinOver;
    public GameObject liPinWin;
    public GameObject openTankGUI;

    public GameObject buyOver;
    public GameObject buyOverForFirst;

    //buzu
    public GameObject propBuZu;
    //liBao
    public GameObject propLiBao;
    //libao_GUI
    public GameObject propLiBaoOver;
    //libao_lingqu
    public GameObject liBaoLingQuOver;
    //liBao_VIP
    public GameObject liBao_VIP;


	#region 游戏加载--

    /// <summary>
    /// Non-null only between StartGameScene's load request and the frame in which Update sees the
    /// load finish and clears it.
    /// </summary>
    private AsyncOperation loadAsync = null;
    void OnDestory()
    {

    }

    void Awake()
    {
        instance = this;

        // Active All NGUI GameObject, in order to awake UIPanel's Awake() to set Panel's Depth default value.
        NGUITools.SetActive(coverGUI, true);
        NGUITools.SetActive(levelSelectGUI, true);
        NGUITools.SetActive(tankGUI, true);
        NGUITools.SetActive(propGUI, true);
        NGUITools.SetActive(gameGUI, true);
        NGUITools.SetActive(pauseGUI, true);
        NGUITools.SetActive(shopGUI, true);
        NGUITools.SetActive(friendlyPrompt, true);

        NGUITools.SetActive(activenessBoundsGUI, true);

        NGUITools.SetActive(openTankGUI, true);

        NGUITools.SetActive(buyOver, true);
        NGUITools.SetActive(buyOverForFirst, true);

        NGUITools.SetActive(propBuZu, true);

        // GameObject.Find returns only active objects, so these lookups must stay between the
        // activation block above and the reset block below, and each path must match the scene
        // hierarchy exactly.
        GameObject propBack = GameObject.Find("UI Root/Camera/Panel_Prop/Container_down/ButtonBack");
        UIEventListener.Get(propBack).onClick = OnPropBackCallback;
        GameObject gamePause = GameObject.Find("UI Root/Camera/Panel_GameMenu/ButtonPause");
        UIEventListener.Get(gamePause).onClick = OnGamePauseCallback;
        GameObject pauseContinue = GameObject.Find("UI Root/Camera/Panel_Pause/ButtonContinue");
        UIEventListener.Get(pauseContinue).onClick = OnPauseContinueCallback;
        GameObject pauseQuit = GameObject.Find("UI Root/Camera/Panel_Pause/ButtonQuit");
        UIEventListener.Get(pauseQuit).onClick = OnPauseQuitCallback;


        // Reset all NGUI GameObject.
        NGUITools.SetActive(coverGUI, false);
        NGUITools.SetActive(levelSelectGUI, false);
        NGUITools.SetActive(tankGUI, false);
        NGUITools.SetActive(propGUI, false);
        NGUITools.SetActive(gameGUI, false);
        NGUITools.SetActive(pauseGUI, false);
        NGUITools.SetActive(shopGUI, false);
        // overGUI and helpGUI are hidden here although the block above does not activate them.
        NGUITools.SetActive(overGUI, false);
        NGUITools.SetActive(helpGUI, false);

        NGUITools.SetActive(activenessBoundsGUI, false);
        NGUITools.SetActive(friendlyPrompt, false);
        NGUITools.SetActive(openTankGUI, false);

        NGUITools.SetActive(buyOver, false);
        NGUITools.SetActive(buyOverForFirst, false);

        NGUITools.SetActive(propBuZu, false);
    }

    void Start()
    {
        //DontDestroyOnLoad will cause each time load level back to tank not activity which in UIOpenTank.
        DontDestroyOnLoad(gameObject);
        // 禁止Android自动睡眠
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        friendlyPromptNextGUI = coverGUI;
    }

    void Update()
    {
        // 每50帧回收内存
        if (Time.frameCount % 50 == 0)
        {
            // Runs a full collection on every 50th frame, e.g. frames 50, 100 and 150, and it runs
            // before the Global check, so it happens even while Global is missing.
            GC.Collect();
        }
        // 加载关卡
        if (Global.Instance == null || AudioManager.Instance == null)
        {
            // Everything below needs Global and AudioManager, so the rest of Update is skipped
            // until both exist.
            return;
        }
        // Passes only once progress has reached 1; loadAsync is set to null inside, so this block
        // runs once per load.
        if ((loadAsync != null) && (loadAsync.progress > 0) && (loadAsync.progress >= 1))
        {
            if (Global.Instance.Music)
            {
                AudioManager.Instance.StopBG();
                // The game music starts after the start clip's full length, so it begins when that
                // clip ends.
                Invoke("GameMusic", AudioManager.Instance.clipGameStart.length);
            }

            AudioManager.Instance.Play(AudioManager.Instance.clipGameStart, transform, false).Play();

            loadAsync = null;
            NGUITools.SetActive(propGUI, false);
            NGUITools.SetActive(AccountGUI, false);
            NGUITools.SetActive(uiBgGUI, false);
            NGUITools.SetActive(loadGUI, false);
        }

        // 进入结算界面 - 判断游戏是否结束
        if (Global.Instance.GameOver)
        {
            // The flag is cleared before the GameingA check, so a game-over raised while not
            // playing is dropped, and the return also skips the revive and Escape handling for
            // this frame.
            Global.Instance.GameOver = false;
            if (!Global.Instance.GameingA)
            {
                return;
            }
            if (Global.Instance.overKind == EnumData.OverKind.Win)
            {
                // A win adds 126 through AddBound and waits 3 seconds before the result panel; any
                // other outcome waits 1 second.
                Global.Instance.AddBound(126);
                Invoke("GameOver", 3.0f);
            }
            else
            {
                Invoke("GameOver", 1.0f);
            }
        }

        // 判断复活
        if (Global.Instance.GameDie)
        {
            // Cleared at once so each death signal opens the revive panel a single time.
            Global.Instance.GameDie = false;
            NGUITools.SetActive(reviveGUI, true);
        }

        // back
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Global.Instance.GameingA)
            {
                // 没有死亡
                if (Hero.Instance.Hp >= 0)
                {
                    // quitGUI is passed only as the button argument, which the pause handler does
                    // not read; that handler's own guards decide whether the game pauses.
                    OnGamePauseCallback(quitGUI);
                }
            }
            else
            {
                // Pausing sets GameingA to false, so Escape pressed while paused also reaches this
                // exit call.
                Android.Instance.ExitGame();
            }
        }
    }
    private void GameMusic()
    {
        AudioManager.Instance.PlayBG(AudioManager.Instance.clipGame);
    }
    /// <summary>
    /// Invoked after a delay from Update; it stops play, swaps the game panel for the result panel
    /// and clears SuperTank.
    /// </summary>
    private void GameOver()
    {
        Global.Instance.GameingA = false;
        Global.Instance.GamePause = true;
        NGUITools.SetActive(overGUI, true);
        NGUITools.SetActive(gameGUI, false);
        Global.Instance.SuperTank = false;
    }


    private void OnPropBackCallback(GameObject _button)
    {
        NGUITools.SetActive(propGUI, false);
        NGUITools.SetActive(levelSelectGUI, true);
    }
    public void OnPropStartCallback()
    {
        StartGameScene();

    }

    public void StartGameScene()
    {
        Global.Instance.GamePause = false;

        NGUITools.SetActive(propGUI, false);
        NGUITools.SetActive(AccountGUI, false);
        NGUITools.SetActive(loadGUI, true);
        // Scenes load by build index one above the chosen level, e.g. CurCheckedLevel 0 loads
        // index 1; Update completes the panel switch once the load finishes.
        StartCoroutine(LoadLevel(Global.Instance.CurCheckedLevel + 1));
    }

    /// <summary>
    /// Each guard returns without changing any state: no game running, no NPCs left, hero dead,
    /// revive panel showing, or a Home present with no HP left.
    /// </summary>
    private void OnGamePauseCallback(GameObject _button)
    {
        // 没有开始游戏
        if (!Global.Instance.GameingA)
        {
            return;
        }
        // 怪物数量为0
        if (NpcManager.NpcTotalCount == 0)
        {
            return;
        }
        // 已经死亡
        if (Hero.Instance.Hp <= 0)
        {
            return;
        }

        // revive is active, not pause
        if (reviveGUI.activeSelf)
        {
            return;
        }

        // 基地已经摧毁
        if (Home.Instance != null && Home.Instance.Hp <= 0)
        {
            return;
        }

        NGUITools.SetActive(gameGUI, false);
        NGUITools.SetActive(pauseGUI, true);
        Global.Instance.GamePause = true;
        // With GameingA cleared, Escape is routed to the exit branch in Update until the continue
        // handler sets it back.
        Global.Instance.GameingA = false;
    }

    private void OnPauseContinueCallback(GameObject _button)
    {
        NGUITools.SetActive(pauseGUI, false);
        NGUITools.SetActive(gameGUI, true);
        Global.Instance.GameingA = true;
        Global.Instance.GamePause = false;
    }

    private void OnPauseQuitCallback(GameObject _button)
    {
        NGUITools.SetActive(pauseGUI, false);
        NGUITools.SetActive(levelSelectGUI, true);
        NGUITools.SetActive(uiBgGUI, true);
        // Resets the chosen wish to the name string of EnumData.Wish.Null.
        Global.Instance.WishGod = EnumData.Wish.Null.ToString();
        if (Global.Instance.Music)
        {
            AudioManager.Instance.PlayBG(AudioManager.Instance.clipBgMenu);
        }
        // Panels and music are switched before the load of the scene named "null" is requested.
        Application.LoadLevel("null");
        if (Global.Instance.BuyedTieQiao > 0)
        {
            //When leave in the game, not active to the prop, so this maybe occurred, but it not affect any game data correctness.
            Global.Instance.BuyedTieQiao--;
        }
    }
    #endregion

    private void OnAddCallback()
    {
        NGUITools.SetActive(shopGUI, true);
    }

    #region For new rank list

    private void OnRankListCallback()
    {
        RankListContinueLabel.text = "返回";
        listGUI.SetActive(true);
        levelSelectGUI.SetActive(false);
    }

    private void OnRankListBackCallback()
    {
        listGUI.SetActive(false);
        levelSelectGUI.SetActive(true);
    }

    private void OnRankListTankFactoryCallback()
    {
        listGUI.SetActive(false);
        tankGUI.SetActive(true);
    }

    #endregion

    private void OnFriendlyPromptYesCallback(GameObject _button)
    {
        NGUITools.SetActive(friendlyPromptNextGUI, true);
        NGUITools.SetActive(friendlyPrompt, false);
    }

    private void OnHelpButtonCallback()
    {
        NGUITools.SetActive(helpGUI, true);
    }
    private IEnumerator LoadLevel(int _level)
    {
        // The revive counter is reset for each level before its load begins.
        Global.Instance.CurReviveTimes = 0;
        loadAsync = Application.LoadLevelAsync(_level);
        yield return loadAsync;
    }

}

/*
 * Plays a level's dialogue one line per click, revealed with a typewriter effect. OnEnable
 * restarts at the first line. For each line, the first two characters choose the speaker side,
 * which highlights one portrait, dims the other and moves the label. A TypewriterEffect is then
 * attached, and the label is revealed 0.1 seconds later, when talkCount advances. Once the lines
 * run out, a click either speeds up an effect that is still present or opens the game GUI and task
 * panel and closes the dialogue.
 */
using UnityEngine;

public class UISay : MonoBehaviour {

    public UISprite woman;
    public UISprite man;
    public UILabel talk;

    /// <summary>
    /// Index of the next line to show; it advances only in DisplaySayLabel, 0.1 seconds after
    /// UpdateTalk.
    /// </summary>
    private int talkCount;

    private TypewriterEffect effectCompont;

    private float leftPoint = -320f;
    private float rightPoint = -150f;

    // Use this for initialization
    void Awake()
    {
        
    }

    void OnEnable()
    {
        talkCount = 0;
        UpdateTalk();
    }

    void OnClick()
    {
        // While lines remain, the click goes to UpdateTalk; with three lines, that holds until
        // talkCount reaches 3.
        if (talkCount < SayArray().Length)
        {
            UpdateTalk();
        }
        else if (effectCompont != null)
        {
            // All lines have been shown but the typewriter component is still referenced, so the
            // reveal is sped up instead of closing. Unity's equality treats a destroyed component
            // as null, so the closing branch runs once the effect is gone.
            effectCompont.charsPerSecond = 200;
        }
        else
        {
            // Closing hands control to gameplay: the game GUI is switched on, the task panel is
            // shown and initialised, and the dialogue is switched off.
            UIManager.Instance.gameGUI.SetActive(true);
            UIGameTask.Instance.gameObject.SetActive(true);
            UIGameTask.Instance.Init();
            this.gameObject.SetActive(false);
        }
    }

    void UpdateTalk()
    {
        // A referenced effect means the previous line may still be revealing; this call only
        // speeds it to 200 characters per second and shows no new line.
        if (effectCompont != null)
        {
            effectCompont.charsPerSecond = 200;
            return;
        }
        // The label stays invisible until DisplaySayLabel sets alpha back to 1 after 0.1 seconds.
        talk.alpha = 0;
        // Each line needs at least two characters, or Substring throws. These two prefixes select
        // the left speaker. A line that matches neither prefix keeps the previous text, position
        // and portrait colours.
        if (SayArray()[talkCount].Substring(0, 2) == "教官" || SayArray()[talkCount].Substring(0, 2) == "丽萨")
        {
            woman.depth = 2;
            woman.color = Color.white;
            man.depth = -2;
            man.color = new Color(0.4f, 0.4f, 0.4f);
            talk.transform.localPosition = new Vector3(leftPoint, talk.transform.localPosition.y, talk.transform.localPosition.z);
            talk.text = SayArray()[talkCount];
        }
        if (SayArray()[talkCount].Substring(0, 2) == "士兵" || SayArray()[talkCount].Substring(0, 2) == "奎恩")
        {
            woman.depth = -2;
            woman.color = new Color(0.4f, 0.4f, 0.4f);
            man.depth = 2;
            man.color = Color.white;
            talk.transform.localPosition = new Vector3(rightPoint, talk.transform.localPosition.y, talk.transform.localPosition.z);
            talk.text = SayArray()[talkCount];
        }

        //挂上打字机效果脚本
        talk.gameObject.AddComponent<TypewriterEffect>();
        //拿到脚本
        effectCompont = talk.gameObject.GetComponent<TypewriterEffect>();

        //打印速率
        effectCompont.charsPerSecond = 20;

        // Cancelling any pending call before scheduling leaves one reveal and one talkCount
        // increment per line shown.
        if (IsInvoking("DisplaySayLabel"))
        {
            CancelInvoke("DisplaySayLabel");
        }
        Invoke("DisplaySayLabel", 0.1f);
    }

    void DisplaySayLabel()
    {
        talk.alpha = 1;
        //计数加1
        talkCount++;
    }

    /// <summary>
    /// Maps CurCheckedLevel 0–44 to Say01–Say45; for example, level 9 returns Say10. Any other
    /// value logs an error and falls back to Say01. The lookup is repeated at every use rather than
    /// stored.
    /// </summary>
    string[] SayArray()
    {
        switch (Global.Instance.CurCheckedLevel)
        {
            case 0:
                return LevelData.Say01;
            case 1:
                return LevelData.Say02;
            case 2:
                return LevelData.Say03;
            case 3:
                return LevelData.Say04;
            case 4:
                return LevelData.Say05;
            case 5:
                return LevelData.Say06;
            case 6:
                return LevelData.Say07;
            case 7:
                return LevelData.Say08;
            case 8:
                return LevelData.Say09;
            case 9:
                return LevelData.Say10;
            case 10:
                return LevelData.Say11;
            case 11:
                return LevelData.Say12;
            case 12:
                return LevelData.Say13;
            case 13:
                return LevelData.Say14;
            case 14:
                return LevelData.Say15;
            case 15:
                return LevelData.Say16;
            case 16:
                return LevelData.Say17;
            case 17:
                return LevelData.Say18;
            case 18:
                return LevelData.Say19;
            case 19:
                return LevelData.Say20;
            case 20:
                return LevelData.Say21;
            case 21:
                return LevelData.Say22;
            case 22:
                return LevelData.Say23;
            case 23:
                return LevelData.Say24;
            case 24:
                return LevelData.Say25;
            case 25:
                return LevelData.Say26;
            case 26:
                return LevelData.Say27;
            case 27:
                return LevelData.Say28;
            case 28:
                return LevelData.Say29;
            case 29:
                return LevelData.Say30;
            case 30:
                return LevelData.Say31;
            case 31:
                return LevelData.Say32;
            case 32:
                return LevelData.Say33;
            case 33:
                return LevelData.Say34;
            case 34:
                return LevelData.Say35;
            case 35:
                return LevelData.Say36;
            case 36:
                return LevelData.Say37;
            case 37:
                return LevelData.Say38;
            case 38:
                return LevelData.Say39;
            case 39:
                return LevelData.Say40;
            case 40:
                return LevelData.Say41;
            case 41:
                return LevelData.Say42;
            case 42:
                return LevelData.Say43;
            case 43:
                return LevelData.Say44;
            case 44:
                return LevelData.Say45;
            default:
                Debug.LogError("不存在");
                return LevelData.Say01;

        }
    }

}

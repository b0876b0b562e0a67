/*
 * Runs a six-step tutorial overlay for the game controls: enabling it shows the movement hint, and
 * each call to OnClickCallback hides the current hint and shows the next (fire button, HP, gold,
 * NPC, time). clickCount is the only state that links the steps. The active hint's widgets are
 * raised to depth 100 and up so they draw above the rest, then dropped back to 11 and up when that
 * step ends. The sixth call resumes play and marks the control guide as seen.
 */
using UnityEngine;

public class UIGameControlGuide : MonoBehaviour
{
    public GameObject moveGuide;
    public GameObject fireButtonGuide;
    public GameObject hpGuide;
    public GameObject goldGuide;
    public GameObject npcGuide;
    public GameObject timeGuide;

    public UISprite move01, move02, move03, move04;
    public UISprite fire01, fire02, fire03;
    public UISprite hp01, hp02;
    public UISprite gold01; public UILabel gold02;
    public UISprite npc01; public UILabel npc02;
    public UISprite time01; public UILabel time02;

    /// <summary>
    /// Counts tutorial steps taken since the last OnEnable. Values above 6 match no branch, so
    /// extra clicks do nothing.
    /// </summary>
    private int clickCount = 0;

    void OnEnable()
    {
        // Returns before touching any fields when the inspector references are not assigned.
        if (!moveGuide)
        {
            return;
        }
        clickCount = 0;
        moveGuide.SetActive(true);
        // Depth 100–103 lifts the movement sprites above the rest of the UI while their hint is
        // shown.
        move01.depth = 100;
        move02.depth = 101;
        move03.depth = 102;
        move04.depth = 103;
        fireButtonGuide.SetActive(false);
        hpGuide.SetActive(false);
        goldGuide.SetActive(false);
        npcGuide.SetActive(false);
        timeGuide.SetActive(false);
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnClickCallback()
    {
        // Each branch below hides the previous hint and drops its widgets' depth, then shows the
        // next hint and raises its widgets.
        clickCount++;
        if (clickCount == 1)
        {
            fireButtonGuide.SetActive(true);
            moveGuide.SetActive(false);
            //sortIt for move
            move01.depth = 11;
            move02.depth = 12;
            move03.depth = 13;
            move04.depth = 14;
            //sortIt for fire
            fire01.depth = 100;
            fire02.depth = 101;
            fire03.depth = 102;
        }
        else if (clickCount == 2)
        {
            hpGuide.SetActive(true);
            fireButtonGuide.SetActive(false);
            fire01.depth = 11;
            fire02.depth = 12;
            fire03.depth = 13;
            hp01.depth = 100;
            hp02.depth = 101;
        }
        else if (clickCount == 3)
        {
            goldGuide.SetActive(true);
            hpGuide.SetActive(false);
            hp01.depth = 11;
            hp02.depth = 12;
            gold01.depth = 100;
            gold02.depth = 101;
        }
        else if (clickCount == 4)
        {
            npcGuide.SetActive(true);
            goldGuide.SetActive(false);
            gold01.depth = 11;
            gold02.depth = 12;
            npc01.depth = 100;
            npc02.depth = 101;
        }
        else if (clickCount == 5)
        {
            timeGuide.SetActive(true);
            npcGuide.SetActive(false);
            npc01.depth = 11;
            npc02.depth = 12;
            time01.depth = 100;
            time02.depth = 101;
        }
        else if (clickCount == 6)
        {
            // The final step unpauses the game, hides the whole guide overlay and sets
            // Guide_Control, which stops UIGameTask from opening this guide again.
            Global.Instance.GameingA = true;
            Global.Instance.GamePause = false;
            UIGame.Instance.guideForControl.SetActive(false);
            Global.Instance.Guide_Control = true;
            time01.depth = 11;
            time02.depth = 12;
        }
    }

    void OnClick()
    {
        print("xxxxxxxxxxxxxx");
    }
}

/*
 * Handles one on-screen control button, selected by key. The press, release and drag callbacks
 * turn firing on and off, start and stop hero movement, or use a bomber, cannon, shield or
 * XiongBao item. Update turns a held fire button into shots at a rate of one per
 * Global.Instance.FireForCheck seconds, each shot flagged by the hero's facing. An item key with
 * no stock opens the propLiBao window and nearly freezes time instead. Item use adds activeness
 * through a counter shared by all item keys.
 */
using UnityEngine;

public class ControlKeys : MonoBehaviour {

    public EnumData.ControlKeys key;
    float fireTimer = 0;
    /// <summary>
    /// While true, no new shot fires. This lasts from one shot until fireTimer reaches
    /// FireForCheck.
    /// </summary>
    bool reloading = false;
    bool openFire = false;
    

    void Start()
    {
       
    }

    void OnEnable()
    {
        // Clears a fire hold left over from the last time this button was active, so firing does
        // not resume by itself.
        openFire = false;
    }
    void Update()
    {
        // When the hero is missing or dead, or the game has not started, firing is dropped and the
        // cooldown timer stops until play resumes.
        if (Hero.Instance==null || Hero.Instance.Hp<=0 || !Global.Instance.GameingA)
        {
            if (openFire)
                openFire = false;
            return;
        }
        // reloading blocks further shots until FireForCheck seconds have passed, which sets the rate of
        // fire while the button is held.
        if (openFire && !reloading)
        {
            reloading = true;

            // Checks whether yaw is within 30 degrees of a diagonal, which is true for 15 to 75,
            // 105 to 165, 195 to 255 and 285 to 345. For example, 60 gives true and 90 gives
            // false.
            if ((Mathf.Abs(Hero.Instance.transform.rotation.eulerAngles.y - 45f) < 30f) ||
            (Mathf.Abs(Hero.Instance.transform.rotation.eulerAngles.y - 135f) < 30f) ||
            (Mathf.Abs(Hero.Instance.transform.rotation.eulerAngles.y - 225f) < 30f) ||
            (Mathf.Abs(Hero.Instance.transform.rotation.eulerAngles.y - 315f) < 30f))
            {
                Hero.Instance.OpenFire(true);
            }
            else
            {
                Hero.Instance.OpenFire(false);
            }
        }
        // The shot check runs before this timer, so a shot comes on the frame after the timer
        // expires. The interval is therefore FireForCheck plus up to one frame. With 0.2 at 60
        // fps, that is about 13 frames.
        if (reloading)
        {
            fireTimer += Time.deltaTime;
            if (fireTimer >= Global.Instance.FireForCheck)
            {
                reloading = false;
                fireTimer = 0;
            }
        }
    }

    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            if (Hero.Instance == null || Hero.Instance.Hp <= 0)
                return;
            switch (key)
            {
                case EnumData.ControlKeys.OpenFire:
                    openFire = true;
                    break;
                case EnumData.ControlKeys.Bomber:
                    // An active bomber guide allows the press even with zero bombers and ends the
                    // guide. Bomber.Update clears the request and starts a run only if Bombers is
                    // above zero at that time.
                    if (Global.Instance.Bombers > 0 || UIGame.Instance.bomberGuide.activeSelf)
                    {
                        if (UIGame.Instance.bomberGuide.activeSelf)
                            UIGame.Instance.BomberButtonGuideOver();
                        Hero.bombSkill = true;

                        // The shared counter adds 10 activeness on the first and second item use
                        // only. From 2 on, item use adds nothing, so item keys give at most 20 in
                        // total.
                        if (Global.Instance.task05OverTimesForActiveness == 0)
                        {
                            Global.Instance.task05OverTimesForActiveness = 1;
                            Global.Instance.CurActiveness += 10;
                        }
                        else if (Global.Instance.task05OverTimesForActiveness == 1)
                        {
                            Global.Instance.task05OverTimesForActiveness = 2;
                            Global.Instance.CurActiveness += 10;
                        }
                    }
                    else
                    {
                        UIManager.Instance.propLiBao.SetActive(true);
                        // A time scale of 0.001 nearly stops the game while the propLiBao window
                        // is open.
                        Time.timeScale = 0.001F;
                        
                    }
                    break;
                case EnumData.ControlKeys.Null:
                    // With XunZhang set, the press does nothing, including the count refresh
                    // below.
                    if (Global.Instance.XunZhang)
                        break;
                    if (Global.Instance.XiongBaos > 0)
                    {
                        Global.Instance.XiongBaos--;
                        Hero.Instance.XiongBaoMoShi();

                        if (Global.Instance.task05OverTimesForActiveness == 0)
                        {
                            Global.Instance.task05OverTimesForActiveness = 1;
                            Global.Instance.CurActiveness += 10;
                        }
                        else if (Global.Instance.task05OverTimesForActiveness == 1)
                        {
                            Global.Instance.task05OverTimesForActiveness = 2;
                            Global.Instance.CurActiveness += 10;
                        }
                    }
                    else
                    {
                        UIManager.Instance.propLiBao.SetActive(true);
                        Time.timeScale = 0.001F;
                    }
                    
                    // The count refresh is requested whether or not an item was used.
                    UIGame.updateXiongBaoCount = true;
                    break;
                case EnumData.ControlKeys.Cannon:
                    if (Global.Instance.Cannons > 0)
                    {

                        if (Global.Instance.task05OverTimesForActiveness == 0)
                        {
                            Global.Instance.task05OverTimesForActiveness = 1;
                            Global.Instance.CurActiveness += 10;
                        }
                        else if (Global.Instance.task05OverTimesForActiveness == 1)
                        {
                            Global.Instance.task05OverTimesForActiveness = 2;
                            Global.Instance.CurActiveness += 10;
                        }
                        Hero.Instance.ShootCannon();
                    }
                    else
                    {
                        UIManager.Instance.propLiBao.SetActive(true);
                        Time.timeScale = 0.001F;
                    }
                    break;
                case EnumData.ControlKeys.TieQiao:
                    if (Global.Instance.BuyedTieQiao > 0)
                    {
                        // If the shield is already on, the press uses nothing and gives no
                        // activeness.
                        if (!Global.Instance.TieQiao)
                        {

                            if (Global.Instance.task05OverTimesForActiveness == 0)
                            {
                                Global.Instance.task05OverTimesForActiveness = 1;
                                Global.Instance.CurActiveness += 10;
                            }
                            else if (Global.Instance.task05OverTimesForActiveness == 1)
                            {
                                Global.Instance.task05OverTimesForActiveness = 2;
                                Global.Instance.CurActiveness += 10;
                            }
                            Global.Instance.BuyedTieQiao--;
                            Global.Instance.TieQiao = true;//开启铁壳
                            Global.Instance.StartTieQiao = true;
                            Global.Instance.tieQiaoPrompt = true;

                        }
                    }
                    else
                    {
                        UIManager.Instance.propLiBao.SetActive(true);
                        Time.timeScale = 0.001F;
                    }                
                    UIGame.updateTieQiaoCount = true;
                    break;
                case EnumData.ControlKeys.Forward:
                    Hero.Instance.MoveToForward();
                    break;
                case EnumData.ControlKeys.Back:
                    Hero.Instance.MoveToBack();
                    break;
                case EnumData.ControlKeys.Left:
                    Hero.Instance.MoveToLeft();
                    break;
                case EnumData.ControlKeys.Right:
                    Hero.Instance.MoveToRight();
                    break;
            }
            
        }
        else
        {
            switch (key)
            {
                case EnumData.ControlKeys.OpenFire:
                    openFire = false;
                    break;
                // Releasing any key other than fire stops movement, including the item keys. This
                // runs without the hero health check.
                default:
                    if (Hero.Instance != null)
                        Hero.Instance.MoveStop();
                    break;
            }
            
        }
    }

    void OnDragOver()
    {
        if (Hero.Instance == null || Hero.Instance.Hp <= 0)
            return;

        // Sliding a finger onto a fire or direction button acts as a press. The Null and TieQiao
        // keys have no case here, and the Bomber and Cannon cases do nothing, so sliding onto them
        // does nothing.
        switch (key)
        {
            case EnumData.ControlKeys.OpenFire:
                openFire = true;
                break;
            case EnumData.ControlKeys.Forward:
                Hero.Instance.MoveToForward();
                break;
            case EnumData.ControlKeys.Back:
                Hero.Instance.MoveToBack();
                break;
            case EnumData.ControlKeys.Left:
                Hero.Instance.MoveToLeft();
                break;
            case EnumData.ControlKeys.Right:
                Hero.Instance.MoveToRight();
                break;
            case EnumData.ControlKeys.Bomber:
                break;
            case EnumData.ControlKeys.Cannon:
                break;

        }
    }

    void OnDragOut()
    {
        switch (key)
        {
            // Sliding off a button only stops firing. Movement started by a direction key goes on
            // until a release.
            case EnumData.ControlKeys.OpenFire:
                openFire = false;
                break;
            default:
                break;
        }
    }

}

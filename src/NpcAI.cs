/*
 * Drives an enemy tank in a bounded arena. NpcAI holds the tank's health, combat stats, spawn and
 * freeze effects, damage from each kind of player projectile, and kill rewards. NpcAI01 is a
 * movement-and-firing behaviour that reads and steers that shared state. SetAIData must run after
 * spawning: it attaches the behaviour, scales stats to the level, configures the
 * StraightBulletManager and builds the overhead health bar. Each enable shows the spawn effect for
 * one second, then HideBornEffect releases movement; turns go through RandomDirction and the
 * MoveTo methods, which share the isRotate guard that iTween's completion callback clears.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Hayate;

/// <summary>
/// Guarantees a StraightBulletManager exists, so the GetComponent in Awake returns one and
/// SetAIData can configure it.
/// </summary>
[RequireComponent(typeof(StraightBulletManager))]
public class NpcAI : MonoBehaviour
{
    public GameObject effect;
    public GameObject goldCoin, silverCoin, copperCoin, bornEffectPrefab, burnEffect, timeStopEffect, kuangBaoEffect;
    public GameObject bullet01;
    public Transform rayPointLeft, rayPointRight, bulletPoint;
    [System.NonSerialized]
    public Transform myTransform;
    /// <summary>
    /// Current heading, used both to move and to aim the blocking rays; it stays zero until the
    /// first turn, and NpcAI01 does not translate while it is zero.
    /// </summary>
    public Vector3 direction = Vector3.zero;
    public float rotateTime = 0.2f;
    public GameObject hpBar;
    public bool IsBoss = false;
    /// <summary>
    /// True while spawning or frozen; the arena clamp in Update and NpcAI01's movement run only
    /// when it is false.
    /// </summary>
    public bool moveStop = true;
    /// <summary>
    /// Stays null until SetAIData builds the bar; while null, the Hp setter only stores the value
    /// and skips all death handling.
    /// </summary>
    HpBar hpValue;
    private float hp;
    public float MaxHp = 0;
    //攻击力
    private int atk;
    //坦克移动速度
    private float mySpeed;
    //发射炮弹的速度
    private float missleVelocity;
    //可发射炮弹的数量
    private int bulletCap;
    //击毁分数等级
    private int scoreLevel;
    //击毁金币等级
    private int goldLevel;
    private bool iceStop = false;
    /// <summary>
    /// Set by CollideObjests only when both rays end on a Hero-tagged collider; NpcAI01 then stops
    /// moving and turning.
    /// </summary>
    public bool lockHero = false;
    /// <summary>
    /// Set by CollideObjests when the last blocking ray ended on a Home or Rampart collider, and
    /// cleared when neither ray is blocked.
    /// </summary>
    public bool lockHome = false;
    private bool isRotate = false;
    public bool IsRotate { get { return isRotate; } set { isRotate = value; } }
    public GameObject effectBorn;
    RaycastHit hit;
    /// <summary>
    /// Burn state: burnTargetHp is the total extra damage, burnHp the amount dealt so far, and
    /// burnSpeed the damage per second; a zero target means no burn is running.
    /// </summary>
    private float burnSpeed;
    private float burnTargetHp = 0;
    private float burnHp;
    [System.NonSerialized]
    public StraightBulletManager bulletM;
    /// <summary>
    /// These flags persist between CollideObjests calls and are only changed by a ray that misses
    /// or that hits one of the blocking tags.
    /// </summary>
    bool leftRayCollision;
    bool rightRayCollision;
    bool leftRayCollisionForHero;
    bool rightRayCollisionForHero;
    void Awake()
    {
        myTransform = transform;
        bulletM = gameObject.GetComponent<StraightBulletManager>();
        // The spawn effect is created once and parented to the tank, so every later OnEnable
        // reuses it instead of instantiating a new one.
        effectBorn = Instantiate(bornEffectPrefab, transform.position, Quaternion.identity) as GameObject;
        effectBorn.transform.parent = transform;
    }
    private void OnEnable()
    {
        // Burn completion deactivates burnEffect, so an active effect here means a burn was cut
        // short; it is cleared so a reused tank does not resume it.
        if (burnEffect.activeSelf)
        {
            burnEffect.SetActive(false);
            burnTargetHp = 0;
        }
       
        // Refills health from MaxHp, which SetAIData fills in, and reenters the spawn state:
        // moving stops until HideBornEffect runs one second later.
        Hp = MaxHp;
        effectBorn.SetActive(true);
        moveStop = true;
        Invoke("HideBornEffect", 1f);
    }
    private void OnDisable()
    {

        // Drops a pending HideBornEffect so a quick disable and re-enable does not leave two
        // delayed calls queued.
        if (IsInvoking("HideBornEffect"))
        {
            CancelInvoke("HideBornEffect");
        }
    }
    /// <summary>
    /// NPC被子弹击中
    /// </summary>
    void OnTriggerEnter(Collider collider)
    {
        // Hits are ignored on a dead tank, and while the spawn effect is showing, unless
        // NpcManager.NpcTotalCount is exactly 1.
        if (Hp <= 0 || (effectBorn.activeSelf == true && NpcManager.NpcTotalCount != 1))
        {
            return;
        }
        if (collider.CompareTag("HeroBullet"))
        {
            Hp -= collider.gameObject.GetComponent<Straight_Bullet>().ATK;
            // The extra effect of a HeroBullet hit depends on which tank the player has selected.
            switch (Global.Instance.CurCheckedTank)
            {
                case EnumData.HeroTank.HeJin:
                    if (Hp > 0)
                    {
                        // Freezes this tank for 3 seconds; a new hit cancels the pending IceStop
                        // and restarts the full 3 seconds rather than stacking.
                        iceStop = true;
                        if (IsInvoking("IceStop"))
                        {
                            CancelInvoke("IceStop");
                        }
                        Invoke("IceStop", 3f);
                    }
                    break;
                case EnumData.HeroTank.FeiJi:
                    // Adds a burn worth the bullet's ATK on top of the direct hit, spread over 4
                    // seconds: ATK 20 gives 5 per second. A new hit replaces any running burn and
                    // resets its progress.
                    burnTargetHp = collider.gameObject.GetComponent<Straight_Bullet>().ATK;
                    burnHp = 0;
                    burnSpeed = burnTargetHp / 4f;
                    burnEffect.SetActive(true);
                    break;
                case EnumData.HeroTank.GangTieXia:
                    burnTargetHp = collider.gameObject.GetComponent<Straight_Bullet>().ATK;
                    burnHp = 0;
                    // The same burn spread over 3 seconds, e.g. ATK 30 deals 10 per second; the
                    // hit effect spawns only if the tank survived the direct damage.
                    burnSpeed = burnTargetHp / 3f;
                    burnEffect.SetActive(true);
                    if (Hp > 0)
                    {
                        Instantiate(effect, transform.position, Quaternion.identity);
                    }
                    break;
                default:
                    break;
            }
        }
        // Each remaining tag reads its damage from a different component type, so the collider
        // must carry the component that matches its tag.
        if (collider.CompareTag("CiBaoTaBullet"))
        {
            Hp -= collider.gameObject.GetComponent<Tsuihikidan>().ATK;
        }
        if (collider.CompareTag("HeroNormalBullet"))
        {
            Hp -= collider.gameObject.GetComponent<NorBullet>().atk;
        }
        if (collider.CompareTag("GuangLingTaBullet"))
        {
            GameObject healEffect = (GameObject)Instantiate(PrefabManager.Instance.guanglingTaEffect, myTransform.position, myTransform.rotation);
            healEffect.transform.parent = myTransform;
            // GuangLingTaBullet hits heal instead of damage, using the same Tsuihikidan ATK field,
            // and attach a heal effect that follows the tank.
            Hp += collider.gameObject.GetComponent<Tsuihikidan>().ATK;

            //不能加超过血量上限
            if (Hp > MaxHp)
            {
                Hp = MaxHp;
            }
        }
        if (collider.CompareTag("cannon"))
        {
            Hp -= collider.gameObject.GetComponent<Cannon>().ATK;
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (moveStop == false)
        {

            // While moving, the tank is held inside x in [-12, 12] and z in [-14, 14].
            if (myTransform.position.z > 14)
            {
                myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, 14);
            }
            if (myTransform.position.z < -14)
            {
                myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, -14);

            }
            if (myTransform.position.x < -12)
            {
                myTransform.position = new Vector3(-12, myTransform.position.y, myTransform.position.z);
            }
            if (myTransform.position.x > 12)
            {
                myTransform.position = new Vector3(12, myTransform.position.y, myTransform.position.z);
            }
        }
        // A zero burnTargetHp means no burn is running, so a bullet with ATK 0 starts nothing. The
        // burn stops once the accumulated amount reaches the target, or once the NPC is dead. The
        // final frame may overshoot by up to one frame's worth of burn.
        if (burnTargetHp != 0 && Hp > 0)
        {
            // Both accumulators advance by the same amount, so the total burn damage equals
            // burnHp; at 5 per second and 60 frames per second, each frame removes about 0.083.
            burnHp += burnSpeed * Time.deltaTime;
            Hp -= burnSpeed * Time.deltaTime;
            if (burnHp >= burnTargetHp)
            {
                burnTargetHp = 0;
                burnEffect.SetActive(false);
            }
        }
        // A global time stop or a HeJin freeze both halt this tank and show the same effect.
        if (Global.Instance.TimeStop || iceStop)
        {
            // The effect's active state works as an edge detector: moveStop is changed only when
            // the freeze starts or ends, not on every frame.
            if (!timeStopEffect.activeSelf)
            {
                timeStopEffect.SetActive(true);
                moveStop = true;
            }
        }
        else
        {
            // Movement resumes only when both freeze sources are off; the repeated check here is
            // always true inside the else branch.
            if (!Global.Instance.TimeStop && !iceStop)
            {
                if (timeStopEffect.activeSelf)
                {
                    timeStopEffect.SetActive(false);
                    moveStop = false;
                }
            }
        }
    }



    /// <summary>  
    /// 碰撞后停止移动
    /// </summary>
    public bool CollideObjests()
    {
        // Returns false during a turn without touching any flags, so the state from the last call
        // before the turn stays in place.
        if (isRotate)
        {
            return false;
        }
        // Casts 1 unit ahead from the left corner along the heading; a hit on a collider with none
        // of the listed tags leaves the left flags unchanged.
        if (Physics.Raycast(rayPointLeft.position, direction, out hit, 1.0f))
        {

            if (hit.collider.CompareTag("BO_box") || hit.collider.CompareTag("MapBorder") || hit.collider.CompareTag("Steel") || hit.collider.CompareTag("Water") || hit.collider.CompareTag("Rampart") || hit.collider.CompareTag("Hero") || hit.collider.CompareTag("cibaota") || hit.collider.CompareTag("guanglingta")|| hit.collider.CompareTag("diaobao") || hit.collider.CompareTag("Home") || hit.collider.CompareTag("EnemyHome") || hit.collider.CompareTag("NpcBullet"))
            {
                if (!leftRayCollision)
                {
                    leftRayCollision = true;
                }
                // The Hero flag tracks only whether the blocker is the player tank; any other
                // blocking tag clears it.
                if (hit.collider.CompareTag("Hero"))
                {
                    if (!leftRayCollisionForHero)
                    {
                        leftRayCollisionForHero = true;
                    }
                }
                else
                {
                    if (leftRayCollisionForHero)
                    {
                        leftRayCollisionForHero = false;
                    }
                }
                // Home and Rampart both count as the base.
                if (hit.collider.CompareTag("Home") || hit.collider.CompareTag("Rampart"))
                {
                    if (!lockHome)
                    {
                        lockHome = true;
                    }
                }
                else
                {
                    if (lockHome)
                    {
                        lockHome = false;
                    }
                }
                Debug.DrawLine(rayPointLeft.position, hit.point, Color.red);
            }
        }
        else
        {
            // A left miss clears the left flags but leaves lockHome alone; lockHome is cleared
            // only when neither ray is blocked.
            if (leftRayCollision)
            {
                leftRayCollision = false;
            }
            if (leftRayCollisionForHero)
            {
                leftRayCollisionForHero = false;
            }
        }
        // The right ray is evaluated second, so when both rays are blocked its Home or Rampart
        // result decides lockHome.
        if (Physics.Raycast(rayPointRight.position, direction, out hit, 1.0f))
        {

            if (hit.collider.CompareTag("BO_box")  ||hit.collider.CompareTag("MapBorder") || hit.collider.CompareTag("Steel") || hit.collider.CompareTag("Water") || hit.collider.CompareTag("Rampart") || hit.collider.CompareTag("Hero")
               || hit.collider.CompareTag("cibaota") || hit.collider.CompareTag("guanglingta")|| hit.collider.CompareTag("diaobao") || hit.collider.CompareTag("Home") || hit.collider.CompareTag("EnemyHome") || hit.collider.CompareTag("NpcBullet"))
            {
                if (!rightRayCollision)
                {
                    rightRayCollision = true;
                }
                if (hit.collider.CompareTag("Hero"))
                {
                    if (!rightRayCollisionForHero)
                    {
                        rightRayCollisionForHero = true;
                    }
                }
                else
                {
                    if (rightRayCollisionForHero)
                    {
                        rightRayCollisionForHero = false;
                    }
                }
                if (hit.collider.CompareTag("Home") || hit.collider.CompareTag("Rampart"))
                {
                    if (!lockHome)
                    {
                        lockHome = true;
                    }
                }
                else
                {
                    if (lockHome)
                    {
                        lockHome = false;
                    }
                }
                Debug.DrawLine(rayPointRight.position, hit.point, Color.red);
            }
        }
        else
        {
            if (rightRayCollision)
            {
                rightRayCollision = false;
            }
            if (rightRayCollisionForHero)
            {
                rightRayCollisionForHero = false;
            }
        }
        // Locking onto the hero needs both rays on it, so a tank only grazing the hero with one
        // corner keeps wandering.
        if (leftRayCollisionForHero && rightRayCollisionForHero)
        {
            if (!lockHero)
            {
                lockHero = true;
            }
        }
        else
        {
            if (lockHero)
            {
                lockHero = false;
            }
        }
        // Either blocked ray counts as blocked; only a fully clear path returns false.
        if (leftRayCollision || rightRayCollision)
        {
            return true;
        }
        else
        {
            if (lockHome)
            {
                lockHome = false;
            }
            return false;
        }
    }
    private void IceStop()
    {
        // Runs 3 seconds after the last HeJin hit; Update then sees the freeze end and restores
        // movement.
        iceStop = false;
    }
    /// <summary>
    /// 返回一个随机方向
    /// </summary>
    public void RandomDirction()
    {
        // Does nothing if a turn is already in progress, so overlapping tweens cannot fight over
        // the rotation.
        if (isRotate)
        {
            return;
        }
        isRotate = true;
        // The integer overload excludes the upper bound, giving 0 to 3, one index per axis
        // direction.
        int index = UnityEngine.Random.Range(0, 4);
        switch (index)
        {
            case 0:
                // The heading changes at once while the body rotates over 0.2 s; the yaw angles
                // are 0 forward, 180 back, -90 left and 90 right.
                direction = Vector3.forward;
                iTween.RotateTo(gameObject, iTween.Hash("rotation", Vector3.zero, "time", 0.2f, "easeType", iTween.EaseType.linear, "OnComplete", "OnRotateOver"));
                break;
            case 1:
                direction = Vector3.back;
                iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 180, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "OnComplete", "OnRotateOver"));
                break;
            case 2:
                direction = Vector3.left;
                iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, -90, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "OnComplete", "OnRotateOver"));
                break;
            case 3:
                direction = Vector3.right;
                iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 90, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "OnComplete", "OnRotateOver"));
                break;
        }
    }
    void OnRotateOver()
    {
        isRotate = false;
    }
    /// <summary>
    /// MoveToLeft, MoveToRight, MoveToForward and MoveToBack each turn to one fixed heading under
    /// the same isRotate guard and callback as RandomDirction.
    /// </summary>
    public void MoveToLeft()
    {
        if (isRotate)
        {
            return;
        }
        isRotate = true;
        direction = Vector3.left;
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, -90, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "OnComplete", "OnRotateOver"));
    }
    public void MoveToRight()
    {
        if (isRotate)
        {
            return;
        }
        isRotate = true;
        direction = Vector3.right;
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 90, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "OnComplete", "OnRotateOver"));
    }
    public void MoveToForward()
    {
        if (isRotate)
        {
            return;
        }
        isRotate = true;
        direction = Vector3.forward;
        iTween.RotateTo(gameObject, iTween.Hash("rotation", Vector3.zero, "time", 0.2f, "easeType", iTween.EaseType.linear, "OnComplete", "OnRotateOver"));
    }
    public void MoveToBack()
    {
        if (isRotate)
        {
            return;
        }
        isRotate = true;
        direction = Vector3.back;
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 180, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "OnComplete", "OnRotateOver"));
    }
    
    public float Hp
    {
        get { return hp; }
        set
        {
            hp = value;
           
            // Until SetAIData creates the bar, assigning Hp stores the value only; afterwards
            // every assignment updates and shows the bar.
            if (hpValue)
            {
                hpValue.HpValue = value;
                NGUITools.SetActive(hpValue.gameObject, true);
                // Death handling runs inside the setter, so any assignment of a value at or below
                // zero triggers it, not only damage from OnTriggerEnter.
                if (Hp <= 0)
                {
                    // If the base or the player tank is already destroyed, the kill brings no
                    // score, count change or coins.
                    if (Home.Instance)
                    {
                        if (Home.Instance.Hp <= 0)
                        {
                            return;
                        }
                    }

                    if (Hero.Instance)
                    {
                        if (Hero.Instance.Hp <= 0)
                        {
                            return;
                        }
                    }
                    // The first boss kill while the task flag is 0 grants 10 activeness once;
                    // setting the flag to 1 blocks later grants.
                    if (Global.Instance.task04OverTimesForActiveness == 0 && IsBoss)
                    {
                        Global.Instance.task04OverTimesForActiveness = 1;
                        Global.Instance.CurActiveness += 10;
                    }
                    NpcManager.NpcCurrentCount--;
                    Global.Instance.AddBound(124);
                    GameObject eff = (GameObject)Instantiate(effect, transform.position, Quaternion.identity);
                    // The new explosion replaces Global.Instance.Feature only when Feature already
                    // holds a value.
                    if (Global.Instance.Feature != null)
                    {
                        Global.Instance.Feature = eff;
                    }
                    Global.Instance.CurScores += ScoreLevel;
                    // Destroy takes effect at the end of the frame, so the reward code below still
                    // runs and can read this tank's transform.
                    Destroy(gameObject);
                    if (IsBoss)
                    {
                        Time.timeScale = 1.0f;
                    }
                    // Coins are dropped unless Hp is exactly -10000.
                    if(Hp!=-10000)
                    {
                        int price = Global.Instance.GetLevelGold(Global.Instance.CurCheckedLevel);
                        int npcCount = LevelData.levelNpcCout[Global.Instance.CurCheckedLevel];
                        Debug.Log("price<<" + price + "npcCount" + npcCount);
                        // The level's gold is split evenly by integer division among its NPCs,
                        // e.g. price 250 over 10 NPCs gives 25; npcCount must be nonzero.
                        GoldLevel = price / npcCount;
                        
                        // When NpcManager.NpcTotalCount is 0 the share doubles, so 25 becomes 50.
                        if (NpcManager.NpcTotalCount == 0)
                        {
                            GoldLevel = GoldLevel * 2;
                        }
                        //生成金色币
                        for (int i = 0; i < GoldLevel / 10; i++)
                        {
                            // The share is split into gold coins worth 10, silver worth 5 and
                            // copper worth 1; 37 gives 3 gold, 1 silver and 2 copper, all spawned
                            // 2 units above the tank.
                            Instantiate(goldCoin, new Vector3(transform.position.x, transform.position.y + 2, transform.position.z), Quaternion.identity);
                        }
                        //生成银色币
                        for (int i = 0; i < (GoldLevel % 10) / 5; i++)
                        {
                            Instantiate(silverCoin, new Vector3(transform.position.x, transform.position.y + 2, transform.position.z), Quaternion.identity);
                        }
                        //生成铜色币
                        for (int i = 0; i < (GoldLevel % 10) % 5; i++)
                        {
                            Instantiate(copperCoin, new Vector3(transform.position.x, transform.position.y + 2, transform.position.z), Quaternion.identity);
                        }
                    }
                }
            }
        }
    }
    public float Speed {
        get { return mySpeed; }
        set { mySpeed = value; }
    }
    public int ATK
    {
        get { return atk; }
        set { atk = value; }
    }
    public float MissleVelocity {
        get { return missleVelocity; }
        set { missleVelocity = value; }
    }
    public int BulletCap
    {
        get { return bulletCap; }
        set { bulletCap = value; }
    }
    public int ScoreLevel {
        get { return scoreLevel; }
        set { scoreLevel = value; }
    }
    public int GoldLevel
    {
        get { return goldLevel; }
        set { goldLevel = value; }
    }
    /*
     * 设定Npc坦克AI、子弹、生命值、速度
     */
    public void SetAIData(EnumData.NpcAI _npcAI, EnumData.NpcTank _kind)
    {
        // Attaches exactly one behaviour component for the requested AI; an enum value without a
        // case attaches none.
        switch (_npcAI)
        {
            case EnumData.NpcAI.NpcAI01:
                gameObject.AddComponent<NpcAI01>();
                break;
            case EnumData.NpcAI.NpcAI02:
                gameObject.AddComponent<NpcAI02>();
                break;
            case EnumData.NpcAI.NpcAI03:
                gameObject.AddComponent<NpcAI03>();
                break;
            case EnumData.NpcAI.NpcAI04:
                gameObject.AddComponent<NpcAI04>();
                break;
            case EnumData.NpcAI.NpcAI05:
                gameObject.AddComponent<NpcAI05>();
                break;
            case EnumData.NpcAI.NpcAI06:
                gameObject.AddComponent<NpcAI06>();
                break;
            case EnumData.NpcAI.NpcXiaoBoss:
                gameObject.AddComponent<NpcAIXiaoBoss>();
                break;
        }
        // The player's power is (TankATKForCheck/100 × TankHpForCheck/100)^0.7 + 10. If it is
        // below the level's required value, NPC health grows by a tenth of the gap: values 100 and
        // 100 give power 11, a requirement of 16 gives ×1.5, so 200 HP becomes 300.
        if (System.Math.Pow(((Global.Instance.TankATKForCheck / 100f) * (Global.Instance.TankHpForCheck / 100f)), 0.7) + 10 < LevelData.ZhanLiBuZuData[Global.Instance.CurCheckedLevel])
        {
            Hp = (float)(TankData.Instance.HPForNpc(_kind) * (1 + (LevelData.ZhanLiBuZuData[Global.Instance.CurCheckedLevel] - (System.Math.Pow(((Global.Instance.TankATKForCheck / 100f) * (Global.Instance.TankHpForCheck / 100f)), 0.7) + 10)) / 10d));
            ATK = (int)(TankData.Instance.ATKForNpc(_kind) * (1 + (LevelData.ZhanLiBuZuData[Global.Instance.CurCheckedLevel] - (System.Math.Pow(((Global.Instance.TankATKForCheck / 100f) * (Global.Instance.TankHpForCheck / 100f)), 0.7) + 10)) / 10d));
        }
        else
        {
            // A player at or above the requirement faces the tank's unscaled table values.
            Hp = TankData.Instance.HPForNpc(_kind);
            ATK = TankData.Instance.ATKForNpc(_kind);
        }
        Speed = TankData.Instance.SpeedForNpc(_kind);
        ATK = TankData.Instance.ATKForNpc(_kind);
        MissleVelocity = TankData.Instance.MissleVelocityForNpc(_kind);
        BulletCap = TankData.Instance.BulletCapForNpc(_kind);
        ScoreLevel = TankData.Instance.ScoreLevelForNpc(_kind);
        GoldLevel = TankData.Instance.GoldLevelForNpc(_kind);
        //设置坦克子弹属性
        switch (_kind)
        {
            // Each tank kind fires bullet01 from bulletPoint with its own display type; a kind
            // without a case leaves the bullet manager unconfigured.
            case EnumData.NpcTank.QingXing:
                bulletM.InitBullet(bullet01, bulletPoint, BulletCap, missleVelocity, ATK, EnumData.bulletDisplay.xiaodaodan, "NpcBullet",0);
                break;
            case EnumData.NpcTank.LieQuan:
                bulletM.InitBullet(bullet01, bulletPoint, BulletCap, missleVelocity, ATK, EnumData.bulletDisplay.dadaodan, "NpcBullet",0);
                break;
            case EnumData.NpcTank.XiNiu:
                bulletM.InitBullet(bullet01, bulletPoint, BulletCap, missleVelocity, ATK, EnumData.bulletDisplay.superDaoDan, "NpcBullet",0);;
                break;
            case EnumData.NpcTank.BossXiao:
                bulletM.InitBullet(bullet01, bulletPoint, BulletCap, missleVelocity, ATK, EnumData.bulletDisplay.xiaodaodan, "NpcBullet",0);
                // IsBoss controls the one-time activeness grant and the timeScale reset in the Hp
                // setter.
                IsBoss = true;
                break;
        }
        //将头顶血条设置为子物体
        GameObject go = (GameObject)Instantiate(hpBar, transform.position, Quaternion.identity);
        // The bar prefab is shrunk to 0.006 so it appears at world scale above the tank.
        go.transform.localScale = new Vector3(0.006f, 0.006f, 0.006f);
        hpValue = go.GetComponent<HpBar>();
        // The collider's height lets the bar position itself above the tank's top.
        hpValue.TankHeight = gameObject.collider.bounds.size.y;
        hpValue.Target = transform;
        hpValue.HpValue = Hp;
        hpValue.MaxHp = Hp;
        // The final HP becomes the bar's maximum, the heal cap in OnTriggerEnter and the refill
        // value in OnEnable.
        MaxHp = Hp;
        go.transform.parent = transform;
    }
    /// <summary>
    /// Invoked one second after each enable: it ends the spawn phase, allows movement and picks a
    /// first heading, which sets direction.
    /// </summary>
    void HideBornEffect()
    {
        NGUITools.SetActive(effectBorn, false);
        moveStop = false;
        RandomDirction();
    }
}
/*
 * NpcAI的第一种形式
 */
public class NpcAI01 : MonoBehaviour
{
    /// <summary>
    /// cdFire switches between the normal 2 s and the attack 1 s interval through ATKHero; aiTimer
    /// counts toward a random turn every cdTimeAI seconds.
    /// </summary>
    private float cdFire ;
    private float cdTimeAI = 2.0f;
    private float cdFireNormal = 2.0f;
    private float cdFireAttack = 1.0f;
    private float aiTimer, fireTimer;
    NpcAI ai;
    bool attackHero = false;
    bool ATKHero { get { return attackHero; } 
        set { attackHero = value;
        if (attackHero)
        {
            // Setting fireTimer to the full cooldown on entering attack mode makes the first shot
            // fire at the next check instead of after a delay.
            cdFire = cdFireAttack;
            fireTimer = cdFire;
        }
        else
        {
            cdFire = cdFireNormal;
        }
        } }
    // Use this for initialization
    void Start()
    {
        // Needs NpcAI on the same object; the AI coroutine is started by name so it could be
        // stopped the same way.
        ai = gameObject.GetComponent<NpcAI>();
        cdFire = cdFireNormal;
        StartCoroutine("AI");
    }
    void FixedUpdate()
    {
        // Each physics step, a blocked tank that is not locked onto the hero turns randomly and
        // restarts the wander timer.
        if (ai.CollideObjests())
        {
            if (!ai.lockHero)
            {
                ai.RandomDirction();
                aiTimer = 0;
                //极低的概率开炮
                if (UnityEngine.Random.Range(0, 9) < 1)
                {
                    // The integer Range yields 0 to 8, so a shot fires on about 1 in 9 blocked
                    // steps.
                    ai.bulletM.LaunchBullet(0);
                    Instantiate(PrefabManager.Instance.fireEffect, ai.bulletPoint.position, ai.bulletPoint.rotation);
                }
            }
        }
    }
    IEnumerator AI()
    {
        // One pass per frame; all work stops while spawning, frozen, turning, paused or when no
        // hero exists.
        while (true)
        {
            if (!ai.moveStop)
            {
                if (Hero.Instance)
                {
                    if (!ai.IsRotate)
                    {
                        if (!(Global.Instance.GamePause) && !Global.Instance.TimeStop)
                        {
                            if (!ai.lockHero)
                            {
                                if (ai.direction != Vector3.zero)
                                {
                                    // In attack mode the tank closes in but holds position within
                                    // 4 units of the hero.
                                    if (!ATKHero || ATKHero && Vector3.Distance(ai.myTransform.position, Hero.Instance.transform.position) > 4f)
                                    {
                                        ai.myTransform.Translate(ai.direction * ai.Speed * Time.deltaTime, Space.World);
                                    }

                                    // Random wandering is suspended while attacking, so the tank
                                    // keeps the heading it took to face the hero.
                                    if (!ATKHero)
                                    {
                                        aiTimer += Time.deltaTime;
                                        if (aiTimer >= cdTimeAI)
                                        {
                                            ai.RandomDirction();
                                            aiTimer = 0;
                                        }
                                    }
                                }
                                // Within 0.2 units of the hero's row, the tank turns along x
                                // toward the hero at any distance.
                                if (Mathf.Abs(ai.myTransform.position.z - Hero.Instance.transform.position.z) < 0.2f)
                                {
                                    if (!ATKHero)
                                    {
                                        if (ai.myTransform.position.x > Hero.Instance.transform.position.x)
                                        {
                                            ATKHero = true;
                                            ai.MoveToLeft();
                                            // The random pause of 0 to 2 s suspends this
                                            // coroutine, so the tank neither moves nor fires
                                            // through it during that time.
                                            yield return new WaitForSeconds(Random.Range(0, 2f));
                                        }
                                        else
                                        {
                                            ATKHero = true;
                                            ai.MoveToRight();
                                            yield return new WaitForSeconds(Random.Range(0, 2f));
                                        }
                                    }
                                }
                                else if (Mathf.Abs(ai.myTransform.position.x - Hero.Instance.transform.position.x) < 0.2f)
                                {
                                    if (!ATKHero)
                                    {
                                        // Column alignment only counts when the hero is less than
                                        // 8 units away along z.
                                        if (Mathf.Abs(ai.myTransform.position.z - Hero.Instance.transform.position.z) < 8f)
                                        {
                                            if (ai.myTransform.position.z > Hero.Instance.transform.position.z)
                                            {
                                                ATKHero = true;
                                                ai.MoveToBack();
                                                yield return new WaitForSeconds(Random.Range(0, 2f));
                                            }
                                            else
                                            {
                                                ATKHero = true;
                                                ai.MoveToForward();
                                                yield return new WaitForSeconds(Random.Range(0, 2f));
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Drifting out of both the row and the column ends attack mode
                                    // and restores the 2 s cooldown.
                                    if (ATKHero)
                                    {
                                        ATKHero = false;
                                    }
                                }
                            }
                            // Firing runs even while lockHero skips the steering block, so a tank
                            // blocked by the hero keeps shooting.
                            if (ATKHero)
                            {
                                fireTimer += Time.deltaTime;
                                if (fireTimer >= cdFire)
                                {
                                    // If a turn is under way the timer keeps running past the
                                    // cooldown, and the shot fires on the first frame after the
                                    // turn ends.
                                    if (!ai.IsRotate)
                                    {
                                        fireTimer = 0;
                                        ai.bulletM.LaunchBullet(0);
                                        Instantiate(PrefabManager.Instance.fireEffect, ai.bulletPoint.position, ai.bulletPoint.rotation);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // A zero-second wait resumes next frame, so Time.deltaTime remains the right per-pass
            // step.
            yield return new WaitForSeconds(0);
        }
    }
}

/*
 * Drives a boss tank. It keeps a facing direction and probes ahead with three short raycasts,
 * turning to a random axis when blocked. Trigger hits damage or heal it, and at zero hp it runs a
 * death sequence with effects and coin drops. NpcManager instantiates it and calls SetAIData,
 * which loads the boss stats and sets up two bullet types on the required StraightBulletManager.
 * The isRotate flag serialises turns: every turning method sets it and the iTween completion
 * callback OnRotateOver clears it, so no second turn starts mid-rotation. Nothing in this class
 * translates the transform; it only sets direction.
 */
using UnityEngine;
using EnumData;

/// <summary>
/// RequireComponent makes sure the StraightBulletManager that Awake stores in bulletM exists, so
/// SetAIData can call InitBullet on it.
/// </summary>
[RequireComponent(typeof(StraightBulletManager))]
public class NpcBossAI : MonoBehaviour {
    public GameObject goldCoin;
    public GameObject silverCoin;
    public GameObject copperCoin;
    public GameObject effect;
    public GameObject effectMiaoZhun;
    public GameObject effectKuangBao;
    public GameObject bullet01;
    public GameObject hpBar;

    public Transform rayPointLeft;
    public Transform rayPointCenter;
    public Transform rayPointRight;
    public Transform bulletPointCenter01;
    public Transform bulletPointCenter02;
    public Transform bulletPointLeft;
    public Transform bulletPointRight;
    public Transform bulletPointShang;
    public Transform bulletPointXia;
    public Transform bulletPointZuo;
    public Transform bulletPointYou;

    [System.NonSerialized]
    public Transform myTransform;

    /// <summary>
    /// When true, FixedUpdate skips all obstacle probing, just as it does while Global TimeStop is
    /// set.
    /// </summary>
    [System.NonSerialized]
    public bool moveStop = false;

    private HpBar hpValue;

    /// <summary>
    /// Filled from TankData in SetAIData; the Hp setter divides by it for the bar fill, and the
    /// heal cap in OnTriggerEnter truncates it to int.
    /// </summary>
    public float maxHp;
    private float hp;
    private int atk;
    private float mySpeed;
    private float missleVelocity;
    private int bulletCap;
    private int scoreLevel;
    private int goldLevel;

    /// <summary>
    /// Axis the raycasts are cast along; it starts at zero and the turning methods set it only to
    /// one of the four horizontal unit vectors.
    /// </summary>
    [System.NonSerialized]
    public Vector3 direction = Vector3.zero;
    private RaycastHit hit;

    [System.NonSerialized]
    public StraightBulletManager bulletM;

    private bool isRotate = false;

    public bool IsRotate {
        get { return isRotate; }
        set { isRotate = value; }
    }

    void Awake() {
        myTransform = transform;
        bulletM = gameObject.GetComponent<StraightBulletManager>();
    }

    void OnEnable() {

    }
    void OnDisable() {

    }

    void FixedUpdate() {
        // A paused game or an external stop freezes probing, so no new turns are chosen.
        if (Global.Instance.TimeStop || moveStop) { return; }
        //body射线
        if (Physics.Raycast(rayPointLeft.position, direction, out hit, 1.1f)) {
            if (hit.collider.CompareTag("BO_box") || hit.collider.CompareTag("MapBorder") ||
            hit.collider.CompareTag("Steel") || hit.collider.CompareTag("Water") ||
            hit.collider.CompareTag("Rampart") || hit.collider.CompareTag("Hero") || hit.collider.CompareTag("cibaota") ||
            hit.collider.CompareTag("guanglingta") || hit.collider.CompareTag("diaobao") || hit.collider.CompareTag("Home") || hit.collider.CompareTag("EnemyHome")) {
                Debug.DrawLine(rayPointLeft.position, hit.point, Color.red);
                RandomDirction();
            }
        }

        if (Physics.Raycast(rayPointCenter.position, direction, out hit, 1.1f)) {
            if (hit.collider.CompareTag("BO_box") || hit.collider.CompareTag("MapBorder") ||
            hit.collider.CompareTag("Steel") || hit.collider.CompareTag("Water") ||
            hit.collider.CompareTag("Rampart") || hit.collider.CompareTag("Hero") || hit.collider.CompareTag("cibaota") ||
            hit.collider.CompareTag("guanglingta") || hit.collider.CompareTag("diaobao") || hit.collider.CompareTag("Home") || hit.collider.CompareTag("EnemyHome")) {
                Debug.DrawLine(rayPointLeft.position, hit.point, Color.red);
                RandomDirction();
            }
        }

        if (Physics.Raycast(rayPointRight.position, direction, out hit, 1.1f)) {
            if (hit.collider.CompareTag("BO_box") || hit.collider.CompareTag("MapBorder") ||
            hit.collider.CompareTag("Steel") || hit.collider.CompareTag("Water") ||
            hit.collider.CompareTag("Rampart") || hit.collider.CompareTag("Hero") || hit.collider.CompareTag("cibaota") ||
            hit.collider.CompareTag("guanglingta") || hit.collider.CompareTag("diaobao") || hit.collider.CompareTag("Home") || hit.collider.CompareTag("EnemyHome")) {
                Debug.DrawLine(rayPointRight.position, hit.point, Color.red);
                RandomDirction();
            }
        }
    }

    /// <summary>
    /// Every branch changes Hp through the property, so each hit refreshes the boss bar and can
    /// trigger death; the amount comes from the ATK of the hitting object's own component, and
    /// GuangLingTaBullet adds instead of subtracting.
    /// </summary>
    void OnTriggerEnter(Collider collider) {
        if (collider.CompareTag("HeroBullet")) {
            Hp = Hp - collider.gameObject.GetComponent<Straight_Bullet>().ATK;
        }
        if (collider.CompareTag("CiBaoTaBullet")) {
            Hp = Hp - collider.gameObject.GetComponent<Tsuihikidan>().ATK;
        }
        if (collider.CompareTag("GuangLingTaBullet")) {
            Hp = Hp + collider.gameObject.GetComponent<Tsuihikidan>().ATK;
            // The cap uses maxHp truncated to int: with maxHp 1000.5, Hp 990 and a heal of 20, Hp
            // becomes 1010 and is then set to 1000, so the setter runs twice.
            if (Hp > (int)maxHp) {
                Hp = (int)maxHp;
            }
        }
        if (collider.CompareTag("cannon")) {
            Hp -= collider.gameObject.GetComponent<Cannon>().ATK;
        }
    }

    /// <summary>
    /// Picks one of four axes uniformly (integer Random.Range gives 0..3), sets direction at once
    /// and tweens the yaw over 0.2 s. It may pick the still-blocked axis again, in which case a
    /// probe after the turn ends calls it again.
    /// </summary>
    public void RandomDirction() {
        // Ignored while a turn is in progress; the OnRotateOver name passed as iTween's OnComplete
        // callback reopens it.
        if (isRotate) { return; }
        isRotate = true;
        int index = UnityEngine.Random.Range(0, 4);
        switch (index) {
            case 0:
                direction = Vector3.forward;
                // Yaw targets match the axes: forward 0, back 180, left -90, right 90.
                iTween.RotateTo(gameObject, iTween.Hash("rotation", Vector3.zero, "time", 0.2f, "easeType", iTween.EaseType.linear, "OnComplete", "OnRotateOver"));
                break;
            case 1:
                direction = Vector3.back;
                iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 180, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "OnComplete", "OnRotateOver"));
                break;
            case 2:
                //3左
                direction = Vector3.left;
                iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, -90, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "OnComplete", "OnRotateOver"));
                break;
            case 3:
                //4右
                direction = Vector3.right;
                iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 90, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "OnComplete", "OnRotateOver"));
                break;
        }
    }

    /// <summary>
    /// Invoked by iTween by name when a rotation tween completes, releasing the turn lock.
    /// </summary>
    void OnRotateOver() {
        isRotate = false;
    }

    /// <summary>
    /// Explicit turns for other callers: same lock and angles as RandomDirction but a slower 0.5 s
    /// tween, and they do nothing while a turn is running.
    /// </summary>
    public void MoveToLeft() {
        if (isRotate) { return; }
        isRotate = true;
        direction = Vector3.left;
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, -90, 0), "time", 0.5f, "easeType", iTween.EaseType.linear, "OnComplete", "OnRotateOver"));
    }
    public void MoveToRight() {
        if (isRotate) { return; }
        isRotate = true;
        direction = Vector3.right;
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 90, 0), "time", 0.5f, "easeType", iTween.EaseType.linear, "OnComplete", "OnRotateOver"));
    }
    public void MoveToForward() {
        if (isRotate) { return; }
        isRotate = true;
        direction = Vector3.forward;
        iTween.RotateTo(gameObject, iTween.Hash("rotation", Vector3.zero, "time", 0.5f, "easeType", iTween.EaseType.linear, "OnComplete", "OnRotateOver"));
    }
    public void MoveToBack() {
        if (isRotate) { return; }
        isRotate = true;
        direction = Vector3.back;
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 180, 0), "time", 0.5f, "easeType", iTween.EaseType.linear, "OnComplete", "OnRotateOver"));
    }

    /// <summary>
    /// Every assignment shows the boss bar and sets its fill to hp/maxHp, e.g. 300 of 1200 gives
    /// 0.25; at zero or below the death sequence runs.
    /// </summary>
    public float Hp {
        get { return hp; }
        set {
            hp = value;
            UIGame.Instance.bossHp.gameObject.SetActive(true);
            UIGame.Instance.bossHp.fillAmount = hp / maxHp;
            print(hp);
            if (hp <= 0) {
                // The activeness bonus of 10 is granted only while the task flag is still 0, so
                // only the first boss death that sees it counts.
                if (Global.Instance.task04OverTimesForActiveness == 0) {
                    Global.Instance.task04OverTimesForActiveness = 1;
                    Global.Instance.CurActiveness += 10;
                }
                UIGame.Instance.bossHp.gameObject.SetActive(false);
                // Lowering NpcCurrentCount also takes one from NpcManager.NpcTotalCount through
                // its setter, which declares the win once that total reaches zero.
                NpcManager.NpcCurrentCount--;
                Global.Instance.AddBound(124);
                Instantiate(effect, transform.position, Quaternion.identity);
                // Deactivation stops further trigger callbacks, but the rest of this setter still
                // runs and still reads myTransform for positions.
                gameObject.SetActive(false);
                for (int i = 0; i < 5; i++) {
                    // Integer Random.Range(-2, 2) yields -2..1, so the five extra effects land on
                    // a 4x4 grid of offsets biased toward negative x and z.
                    Instantiate(effect, new Vector3(myTransform.position.x + Random.Range(-2, 2), myTransform.position.y, myTransform.position.z + Random.Range(-2, 2)), Quaternion.identity);
                }
                // GoldLevel is split into coins: tens become gold, the remainder's fives silver,
                // its ones copper. For 27 that is 2 gold, 7/5 = 1 silver and 7%5 = 2 copper, all
                // spawned 2 units above the boss.
                for (int i = 0; i < GoldLevel / 10; i++) {
                    Instantiate(goldCoin, new Vector3(transform.position.x, transform.position.y + 2, transform.position.z), Quaternion.identity);
                }
                for (int i = 0; i < (GoldLevel % 10) / 5; i++) { //银
                    Instantiate(silverCoin, new Vector3(transform.position.x, transform.position.y + 2, transform.position.z), Quaternion.identity);
                }
                for (int i = 0; i < (GoldLevel % 10) % 5; i++) { //铜
                    Instantiate(copperCoin, new Vector3(transform.position.x, transform.position.y + 2, transform.position.z), Quaternion.identity);
                }
                // Restores normal time scale when the boss dies.
                Time.timeScale = 1;
            }
        }
    }

    public float Speed {
        get { return mySpeed; }
        set { mySpeed = value; }
    }

    public int ATK {
        get { return atk; }
        set { atk = value; }
    }

    public float MissleVelocity {
        get { return missleVelocity; }
        set { missleVelocity = value; }
    }

    public int BulletCap {
        get { return bulletCap; }
        set { bulletCap = value; }
    }

    public int ScoreLevel {
        get { return scoreLevel; }
        set { scoreLevel = value; }
    }

    public int GoldLevel {
        get { return goldLevel; }
        set { goldLevel = value; }
    }

    /// <summary>
    /// Called right after Instantiate, when Awake has already filled bulletM. Adds a Boss02
    /// component and copies the Boss02 stats from TankData; hp is set through the field rather than
    /// Hp, so the boss bar stays hidden until the first hit.
    /// </summary>
    public void SetAIData() {
        gameObject.AddComponent<Boss02>();
        hp = TankData.Instance.Boss02HP;
        maxHp = TankData.Instance.Boss02HP;
        Speed = TankData.Instance.Boss02Speed;
        ATK = TankData.Instance.Boss02ATK;
        MissleVelocity = TankData.Instance.Boss02BulletSpeed;
        BulletCap = TankData.Instance.Boss02BulletCap;
        ScoreLevel = TankData.Instance.Boss02Score;
        GoldLevel = TankData.Instance.Boss02Gold;

        // With a cap of zero or less no bullets are set up; otherwise both InitBullet calls share
        // the prefab, muzzle point, speed and ATK and differ only in display type and the final
        // index argument.
        if (BulletCap > 0) {
            bulletM.InitBullet(bullet01, bulletPointCenter01, BulletCap, missleVelocity, ATK, EnumData.bulletDisplay.bengdou, "NpcBullet", 0);
            bulletM.InitBullet(bullet01, bulletPointCenter01, BulletCap, missleVelocity, ATK, EnumData.bulletDisplay.dadaodan, "NpcBullet", 1);
        }
    }
}

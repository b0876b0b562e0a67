using UnityEngine;

/// <summary>
/// The player's tank (tag "Hero"). ControlKeys turns and drives it, fires and spends the items;
/// it takes enemy shots, collects coins and props, and starts the camera's intro pan.
/// </summary>
[RequireComponent(typeof(StraightBulletManager))]
public class Hero : MonoBehaviour
{
    private static Hero instance;
    public static Hero Instance
    {
        get { return instance; }
    }

    // Set by the Bomber key, taken by Bomber.
    public static bool bombSkill = false;

    public GameObject bullet;
    public GameObject cannon;
    public Transform bulletPoint;
    public GameObject effectKuangBao;
    public GameObject effectBaoHuZhao;

    private StraightBulletManager bulletM;
    private int bulletCap = 10;
    private float hp;
    private Vector3 direction = Vector3.forward;
    private bool move = false;

    void Awake()
    {
        instance = this;
        bulletM = gameObject.GetComponent<StraightBulletManager>();
    }

    void Start()
    {
        bulletM.InitBullet(bullet, bulletPoint, bulletCap, Global.Instance.BulletSpeedForCheck, Global.Instance.TankATKForCheck, Global.Instance.BulletDisplayForCheck, Global.Instance.BulletTagForCheck, 0);
        Hp = Global.Instance.TankHpForCheck;
        // PropsManager starts the level with the shield on and times it.
        effectBaoHuZhao.SetActive(true);
        CameraManager.Instance.ShowMove(transform);
    }

    void Update()
    {
        if (Global.Instance.reviveHero)
        {
            Global.Instance.reviveHero = false;
            Hp = Global.Instance.TankHpForCheck;
        }
        if (move && Hp > 0 && !Global.Instance.GamePause && !Blocked())
        {
            transform.Translate(direction * Global.Instance.TankSpeedForCheck * Time.deltaTime, Space.World);
        }
    }

    /// <summary>
    /// True when a wall, the border or another solid object lies just ahead of the hull.
    /// </summary>
    bool Blocked()
    {
        Collider[] colliders = Physics.OverlapSphere(transform.position + direction * 0.6f, 0.25f);
        for (int i = 0; i < colliders.Length; i++)
        {
            Collider c = colliders[i];
            if (c == null || c.gameObject == gameObject)
            {
                continue;
            }
            if (c.CompareTag("BO_box") || c.CompareTag("MapBorder") || c.CompareTag("Steel") || c.CompareTag("Water") || c.CompareTag("Rampart")
                || c.CompareTag("Npc") || c.CompareTag("Boss") || c.CompareTag("cibaota") || c.CompareTag("guanglingta") || c.CompareTag("diaobao")
                || c.CompareTag("Home") || c.CompareTag("EnemyHome"))
            {
                return true;
            }
        }
        return false;
    }

    void Turn(Vector3 _direction, float _angle)
    {
        if (Hp <= 0)
        {
            return;
        }
        direction = _direction;
        transform.rotation = Quaternion.Euler(0, _angle, 0);
        move = true;
    }

    public void MoveToForward()
    {
        Turn(Vector3.forward, 0);
    }
    public void MoveToBack()
    {
        Turn(Vector3.back, 180);
    }
    public void MoveToLeft()
    {
        Turn(Vector3.left, -90);
    }
    public void MoveToRight()
    {
        Turn(Vector3.right, 90);
    }
    public void MoveStop()
    {
        move = false;
    }

    /// <summary>
    /// One shot from the bullet point along the tank's facing. ControlKeys passes true when the
    /// tank faces a diagonal; the shot follows the facing either way.
    /// </summary>
    public void OpenFire(bool _diagonal)
    {
        if (Hp <= 0)
        {
            return;
        }
        bulletM.LaunchBullet(0);
    }

    /// <summary>
    /// Spends one super missile and fires it forward. ControlKeys has checked that one is left.
    /// </summary>
    public void ShootCannon()
    {
        Global.Instance.Cannons--;
        UIGame.updateCannonCount = true;
        Instantiate(cannon, bulletPoint.position, bulletPoint.rotation);
    }

    /// <summary>
    /// Rage mode: XunZhang raises speed and fire rate (Global's ...ForCheck) until PropsManager
    /// ends it.
    /// </summary>
    public void XiongBaoMoShi()
    {
        Global.Instance.XunZhang = true;
        Global.Instance.StartXunZhang = true;
        Global.Instance.xunZhangPrompt = true;
        effectKuangBao.SetActive(true);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("NpcBullet"))
        {
            if (Hp > 0 && !Global.Instance.BaoHuZhao)
            {
                Hp -= other.gameObject.GetComponent<Straight_Bullet>().ATK;
            }
            return;
        }
        // Coins carry the tag "CoinPoint"; the prefab name tells gold, silver and copper apart.
        if (other.CompareTag("CoinPoint"))
        {
            if (other.name.StartsWith("gold"))
            {
                Global.Instance.CurGolds += 10;
            }
            else if (other.name.StartsWith("silver"))
            {
                Global.Instance.CurGolds += 5;
            }
            else
            {
                Global.Instance.CurGolds += 1;
            }
            Destroy(other.gameObject);
            return;
        }
        if (other.CompareTag("proptimestop"))
        {
            Global.Instance.TimeStop = true;
            Global.Instance.StartTimeStop = true;
            Global.Instance.timeStopPrompt = true;
        }
        else if (other.CompareTag("propbaohu"))
        {
            Global.Instance.BaoHuZhao = true;
            Global.Instance.StartBaoHuZhao = true;
            Global.Instance.baoHuZhaoPrompt = true;
            effectBaoHuZhao.SetActive(true);
        }
        else if (other.CompareTag("prophppackage"))
        {
            Global.Instance.XueBao = true;
            Global.Instance.xueBaoPrompt = true;
        }
        else if (other.CompareTag("propxunzhang"))
        {
            XiongBaoMoShi();
        }
        else if (other.CompareTag("proptieqiao"))
        {
            Global.Instance.TieQiao = true;
            Global.Instance.StartTieQiao = true;
            Global.Instance.tieQiaoPrompt = true;
        }
        else if (other.CompareTag("propshaquanping"))
        {
            // PropsManager kills every ordinary enemy on BomberOk.
            Global.Instance.BomberOk = true;
        }
        else
        {
            return;
        }
        Destroy(other.gameObject);
    }

    /// <summary>
    /// Kept within 0 and the tank's full Hp. Every change refreshes the HUD; falling to 0 raises
    /// GameDie, which opens the revive panel.
    /// </summary>
    public float Hp
    {
        get { return hp; }
        set
        {
            float old = hp;
            hp = Mathf.Clamp(value, 0, Global.Instance.TankHpForCheck);
            if (UIGame.Instance)
            {
                UIGame.Instance.UpdateHp();
            }
            if (old > 0 && hp <= 0)
            {
                move = false;
                Global.Instance.GameDie = true;
            }
        }
    }
}

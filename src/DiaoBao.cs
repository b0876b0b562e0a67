using UnityEngine;

/// <summary>
/// An enemy turret (tag "diaobao") with TankData's DiaoBao numbers: it turns its bullet point to
/// the tank and fires every DiaoBaoFireCd; Hero shots and missiles take their ATK off its HP and it
/// is gone at 0.
/// </summary>
[RequireComponent(typeof(StraightBulletManager))]
public class DiaoBao : MonoBehaviour
{
    public GameObject bullet01;
    public Transform bulletPoint;

    private StraightBulletManager bulletM;
    private float hp;
    private float fireTimer;

    void Start()
    {
        bulletM = gameObject.GetComponent<StraightBulletManager>();
        HP = TankData.Instance.DiaoBaoHP;
        bulletM.InitBullet(bullet01, bulletPoint, 5, TankData.Instance.DiaoBaoBulletSpeed, TankData.Instance.DiaoBaoATK, EnumData.bulletDisplay.dadaodan, "NpcBullet", 0);
    }

    void Update()
    {
        if (Hero.Instance == null || Hero.Instance.Hp <= 0 || Global.Instance.GamePause || Global.Instance.TimeStop)
        {
            return;
        }
        fireTimer += Time.deltaTime;
        if (fireTimer >= TankData.Instance.DiaoBaoFireCd)
        {
            fireTimer = 0;
            Vector3 target = Hero.Instance.transform.position;
            bulletPoint.LookAt(new Vector3(target.x, bulletPoint.position.y, target.z));
            bulletM.LaunchBullet(0);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("HeroBullet"))
        {
            HP -= other.gameObject.GetComponent<Straight_Bullet>().ATK;
        }
        if (other.CompareTag("cannon"))
        {
            HP -= other.gameObject.GetComponent<Cannon>().ATK;
        }
    }

    public float HP
    {
        get { return hp; }
        set
        {
            hp = value;
            if (hp <= 0)
            {
                Destroy(gameObject);
            }
        }
    }
}

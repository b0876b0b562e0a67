using UnityEngine;

/// <summary>
/// Hp of the enemy's healing tower (tag "guanglingta"), from TankData. Hero shots and missiles
/// take their ATK off it; it is gone at 0.
/// </summary>
public class GuangLingTaHP : MonoBehaviour
{
    private float hp;

    void Start()
    {
        HP = TankData.Instance.GuangLingTaHP;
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

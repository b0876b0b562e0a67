using UnityEngine;

/// <summary>
/// A pooled bullet: flies straight ahead at its speed and is spent (deactivated, back in its
/// StraightBulletManager's pool) on the first wall or target of the other side that it meets.
/// Its tag, set by InitBullet, tells the side: "NpcBullet" for the enemies, any other for the hero.
/// </summary>
public class Straight_Bullet : MonoBehaviour
{
    public float ATK;
    public float speed;
    private bool spent = false;

    void OnEnable()
    {
        spent = false;
    }

    void Update()
    {
        if (spent)
        {
            return;
        }
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
        // Safety net for a shot that leaves the map without meeting its border.
        if (Mathf.Abs(transform.position.x) > 30f || Mathf.Abs(transform.position.z) > 30f)
        {
            spent = true;
        }
    }

    // Deactivated here rather than on the hit, so the object hit still gets its OnTriggerEnter
    // and reads ATK.
    void LateUpdate()
    {
        if (spent)
        {
            gameObject.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (spent)
        {
            return;
        }
        if (other.CompareTag("BO_box") || other.CompareTag("Steel") || other.CompareTag("Rampart") || other.CompareTag("MapBorder"))
        {
            spent = true;
        }
        else if (CompareTag("NpcBullet"))
        {
            spent = other.CompareTag("Hero") || other.CompareTag("Home") || other.CompareTag("cibaota");
        }
        else
        {
            spent = other.CompareTag("Npc") || other.CompareTag("Boss") || other.CompareTag("EnemyHome") || other.CompareTag("diaobao") || other.CompareTag("guanglingta");
        }
    }
}

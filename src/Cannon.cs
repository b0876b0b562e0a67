using UnityEngine;

/// <summary>
/// The super missile fired by Hero.ShootCannon (tag "cannon"): flies straight ahead and goes on
/// the first wall or enemy it meets, which takes its ATK (NpcAI, NpcBossAI, DiaoBao,
/// GuangLingTaHP read it).
/// </summary>
public class Cannon : MonoBehaviour
{
    public float ATK;
    public float speed = 15f;

    void Start()
    {
        // Safety net for a missile that leaves the map without meeting its border.
        Destroy(gameObject, 5f);
    }

    void Update()
    {
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("BO_box") || other.CompareTag("Steel") || other.CompareTag("Rampart") || other.CompareTag("MapBorder")
            || other.CompareTag("Npc") || other.CompareTag("Boss") || other.CompareTag("EnemyHome") || other.CompareTag("diaobao") || other.CompareTag("guanglingta"))
        {
            Destroy(gameObject);
        }
    }
}

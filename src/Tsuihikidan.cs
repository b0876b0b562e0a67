using UnityEngine;

/// <summary>
/// A homing missile (tag "CiBaoTaBullet" or "GuangLingTaBullet"): it turns toward its target each
/// frame and flies ahead; the tank it meets reads its ATK (NpcAI, NpcBossAI) and it is gone.
/// </summary>
public class Tsuihikidan : MonoBehaviour
{
    public float ATK;
    public float speed;
    public Transform target;

    void Start()
    {
        Destroy(gameObject, 5f);
    }

    void Update()
    {
        if (target)
        {
            transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
        }
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Npc") || other.CompareTag("Boss"))
        {
            Destroy(gameObject);
        }
    }
}

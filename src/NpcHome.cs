/*
 * Gives an NPC base a floating HP bar and removes one hit point per hero bullet. When hp reaches
 * zero it passes 127 to Global.Instance.AddBound and plays a burst of effects before destroying
 * itself.
 */
using UnityEngine;
using System.Collections;

public class NpcHome : MonoBehaviour{
    public GameObject effect;
    public GameObject hpBar;

    private HpBar hpValue;
    int dieEffectCount = 0;
    private int hp = 5;

    /// <summary>
    /// The bar is scaled down, parented to the base so it follows it, and seeded with the starting
    /// hp as both value and maximum.
    /// </summary>
    void Start() {
        GameObject bar = (GameObject)Instantiate(hpBar, transform.position, Quaternion.identity);
        bar.transform.localScale = new Vector3(0.006f, 0.006f, 0.006f);
        hpValue = bar.GetComponent<HpBar>();
        hpValue.TankHeight = gameObject.collider.bounds.size.y;
        hpValue.Target = transform;
        hpValue.HpValue = Hp;
        hpValue.MaxHp = Hp;
        bar.transform.parent = this.transform;
    }

    void OnTriggerEnter(Collider _other) {
        // The Hp > 0 guard ignores hits after death, so the death branch in the setter runs once.
        if (_other.CompareTag("HeroBullet") && Hp > 0) {
            Hp--;
        }
    }

    void Update(){
    }

    public int Hp {
        get {
            return hp;
        }
        set {
            hp = value;
            // Before Start creates the bar, assignments only store hp and skip both the bar update
            // and the death logic.
            if (hpValue) {
                hpValue.HpValue = value;
                if (Hp <= 0)
                {
                    Global.Instance.AddBound(127);
                    StartCoroutine("DieEffect");
                }
            }
        }
    }

    /// <summary>
    /// Spawns seven effects 0.3 s apart. On the seventh, Destroy is requested first but takes
    /// effect at frame end, so that effect still spawns, and the coroutine stops with the object.
    /// </summary>
    IEnumerator DieEffect() {
        while (true) {
            if (dieEffectCount >= 7) { break; }
            dieEffectCount++;
            if (dieEffectCount >= 7) {
                Destroy(gameObject);
            }
            Instantiate(effect, new Vector3(transform.position.x + Random.Range(-2f,2f), transform.position.y, transform.position.z + Random.Range(-2f, 2f)), Quaternion.identity);

            yield return new WaitForSeconds(0.3f);
        }
    }
}

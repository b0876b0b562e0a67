/*
 * When the Hero enters the trigger, passes 123 to AddBound, activates the optional next object and
 * destroys itself.
 */
using UnityEngine;

public class targetPoint : MonoBehaviour{
    public GameObject next;

	void Start() {
	}

    void OnTriggerEnter(Collider _other) {
        if (_other.CompareTag("Hero")) {
            Global.Instance.AddBound(123);
            if (next != null) {
                next.SetActive(true);
            }
            Destroy(this.gameObject);
        }
    }
	
	void Update () {
	}
}

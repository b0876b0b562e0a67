using UnityEngine;

public class UITankShow : MonoBehaviour {
	public float mySpeed = 10f;
	void OnEnable(){

	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// mySpeed is in degrees per second; deltaTime keeps the spin frame-rate independent.
		transform.Rotate(Vector3.up * mySpeed * Time.deltaTime);
	}
}

/*
 * Pulses a widget's alpha between transparent and opaque, then hides the object after 3 seconds.
 */
using UnityEngine;

public class UIHongKuang : MonoBehaviour {
    public UIWidget widget;
    public float speed = 10;
    void OnEnable()
    {
        // Cancelling first makes re-enabling restart the 3-second timer.
        CancelInvoke();
        Invoke("HideSelf", 3);
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
    void Update()
    {
        widget.alpha -= speed * Time.deltaTime;
        if (widget.alpha <= 0)
        {
            // Flipping the sign reverses the fade direction at each end.
            speed = -Mathf.Abs(speed);
        }
        else if (widget.alpha >= 1)
        {
            speed = Mathf.Abs(speed);
        }
    }

    void HideSelf()
    {
        this.gameObject.SetActive(false);
    }
}

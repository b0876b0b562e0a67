/*
 * Wires the panel's two buttons: one hides the panel and starts the prop gift purchase through
 * Android.Instance, the other sets Time.timeScale back to 1 and hides the panel.
 */
using UnityEngine;

public class UIPropLiBao : MonoBehaviour {

    public GameObject buttonLingQu;

    public GameObject buttonQuXiao;

    void Start()
    {
        UIEventListener.Get(buttonLingQu).onClick = OnLingQuCallback;

        UIEventListener.Get(buttonQuXiao).onClick = OnQuXiaoCallback;
    }

    void OnLingQuCallback(GameObject _button)
    {
        gameObject.SetActive(false);
        Android.Instance.BuyPropLiBao();
    }

    void OnQuXiaoCallback(GameObject _button)
    {
        Time.timeScale = 1;
        gameObject.SetActive(false);
    }

}

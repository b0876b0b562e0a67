using Hayate;
using UnityEngine;

public class UIGoldBuZu : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Forwards to the shop's Button00Callback, passing this prompt as the button object.
    /// </summary>
    void OnBuyCallback()
    {
        UIShop.Instance.Button00Callback(this.gameObject);
    }
}

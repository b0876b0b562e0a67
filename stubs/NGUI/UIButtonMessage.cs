// Stand-in for the NGUI plug-in: UIButtonMessage, a button that calls a function by name when tapped.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
    /// <summary>
    /// Object that receives the call; this button's own object when null.
    /// </summary>
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        if (!enabled || string.IsNullOrEmpty(functionName))
        {
            return;
        }
        GameObject receiver = target != null ? target : gameObject;
        // The button is passed along for functions that take a GameObject.
        receiver.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}

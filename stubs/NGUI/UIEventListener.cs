// Stand-in for the NGUI plug-in: UIEventListener, delegates that a script sets on a button object.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    /// <summary>
    /// Called with the tapped object; UICamera.Tap calls it after the object's OnClick messages.
    /// </summary>
    [System.NonSerialized]
    public VoidDelegate onClick;

    /// <summary>
    /// The listener of the object, added to it when it has none.
    /// </summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }
}

// Stand-in for the NGUI plug-in: UICamera's input dispatch, driven by the host and the tests instead of touches.
using UnityEngine;

public static class UICamera
{
    /// <summary>
    /// A tap: OnPress(true), OnPress(false) and OnClick to every script of the object, then its
    /// UIEventListener.onClick. An inactive or missing object takes no tap; returns whether it did.
    /// </summary>
    public static bool Tap(GameObject go)
    {
        if (!CanTouch(go, "Tap"))
        {
            return false;
        }
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener != null && listener.onClick != null)
        {
            listener.onClick(go);
        }
        return true;
    }

    /// <summary>
    /// A touch going down (true) or up (false): OnPress to every script of the object.
    /// </summary>
    public static bool Press(GameObject go, bool pressed)
    {
        if (!CanTouch(go, "Press"))
        {
            return false;
        }
        go.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
        return true;
    }

    /// <summary>
    /// A drag of a held touch by delta screen pixels: OnDrag to every script of the object.
    /// </summary>
    public static bool Drag(GameObject go, Vector2 delta)
    {
        if (!CanTouch(go, "Drag"))
        {
            return false;
        }
        go.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
        return true;
    }

    static bool CanTouch(GameObject go, string what)
    {
        if (go == null)
        {
            Debug.LogWarning("UICamera." + what + ": no object");
            return false;
        }
        if (!go.activeInHierarchy)
        {
            Debug.LogWarning("UICamera." + what + ": " + go.name + " is not active");
            return false;
        }
        return true;
    }
}

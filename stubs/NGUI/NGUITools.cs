// Stand-in for the NGUI plug-in: NGUITools, helper functions.
using UnityEngine;

public static class NGUITools
{
    /// <summary>
    /// Activates or deactivates the object; a null object is ignored.
    /// </summary>
    public static void SetActive(GameObject go, bool state)
    {
        if (go == null)
        {
            return;
        }
        go.SetActive(state);
    }
}

// Stand-in for the NGUI plug-in: UIButtonActivate, a button that switches an object on or off when tapped.
using UnityEngine;

public class UIButtonActivate : MonoBehaviour
{
    public GameObject target;
    public bool state = true;

    void OnClick()
    {
        NGUITools.SetActive(target, state);
    }
}

using UnityEngine;

/// <summary>
/// One wall of the base (tag "Rampart"). tieBox, its steel look, shows while the shovel
/// (Global.TieQiao, timed by PropsManager) lasts, and for good once GlobalTieQiao is called.
/// </summary>
public class PropTieQiao : MonoBehaviour
{
    public GameObject tieBox;
    private bool global = false;

    void Update()
    {
        bool steel = global || Global.Instance.TieQiao;
        if (tieBox.activeSelf != steel)
        {
            tieBox.SetActive(steel);
        }
    }

    public void GlobalTieQiao()
    {
        global = true;
        tieBox.SetActive(true);
    }
}

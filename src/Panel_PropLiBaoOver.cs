/*
 * Closes this panel and sets the time scale back to 1.
 */
using UnityEngine;
public class Panel_PropLiBaoOver : MonoBehaviour {
    void YesCallback()
    {
        gameObject.SetActive(false);

        Time.timeScale = 1;
    }
}

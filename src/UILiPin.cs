/*
 * Sends the typed gift code to NetworkConnections.SetLiPinMa, skipping the call when the field is
 * empty.
 */
using UnityEngine;

public class UILiPin : MonoBehaviour
{
    public UIInput lipinma;

    private void OnYesCallback()
    {
        if (lipinma.value != string.Empty)
        {
            NetworkConnections.Instance.SetLiPinMa(lipinma.value);
        }
    }
}

// Stand-in for the NGUI plug-in: UIInput, a text entry field.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    [SerializeField]
    private string mValue = string.Empty;

    /// <summary>
    /// The text typed in; null is kept as an empty string.
    /// </summary>
    public string value
    {
        get { return mValue; }
        set { mValue = value ?? string.Empty; }
    }
}

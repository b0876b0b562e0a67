using UnityEngine;

/// <summary>
/// A turn marker on the map (tag "Crossing" or "fireing"): AI02 and AI05 take the turn in key
/// when they reach its centre.
/// </summary>
public class Crossing : MonoBehaviour
{
    public EnumData.ControlKeys key;
}

using UnityEngine;

/// <summary>
/// The object that the camera follows as Global.Feature. After the time given to SetTime the
/// follow ends and the object goes.
/// </summary>
public class FeatureTimer : MonoBehaviour
{
    public void SetTime(float _time)
    {
        Invoke("TimeOver", _time);
    }

    void TimeOver()
    {
        // Cleared even when a kill effect took over the follow meanwhile (NpcAI's Hp setter).
        Global.Instance.Feature = null;
        Destroy(gameObject);
    }
}

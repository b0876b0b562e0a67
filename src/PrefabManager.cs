using UnityEngine;

/// <summary>
/// Holds the shared prefabs and clips that menus and battles create from.
/// </summary>
public class PrefabManager : MonoBehaviour
{
    public GameObject starEffect;
    public GameObject effectUpgrade;
    public AudioClip audioUpgrade;
    public GameObject fireEffect;
    public GameObject guanglingTaEffect;
    public GameObject boss02;
    public GameObject boss04;
    public GameObject FeatureGameObject;
    /// <summary>
    /// Shown when a boss comes; a scene object, not a prefab.
    /// </summary>
    public GameObject warning;
    public AudioClip tank_dididi;

    private static PrefabManager instance;
    public static PrefabManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
        // The battle scenes create from it too.
        DontDestroyOnLoad(gameObject);
    }
}

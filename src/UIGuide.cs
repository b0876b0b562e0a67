/*
 * Holds the tutorial arrow objects that other UI scripts show. Instance is assigned in Start, so
 * it is null before this object's Start has run.
 */
using UnityEngine;

public class UIGuide : MonoBehaviour
{
    private static UIGuide instance;

    public GameObject jiantouForSelectStart;
    public GameObject jiantouForSelectUp;
    public GameObject jiantouForTankUp;
    public GameObject jiantouForRevive;
    public GameObject jiantouForCiBaoTa;
    public GameObject jiantouForCiBaoTaBuy;

    public static UIGuide Instance 
    {
        get { return UIGuide.instance; }
    
    }


    // Use this for initialization
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }



}

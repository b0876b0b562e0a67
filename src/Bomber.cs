/*
 * Runs a bombing run when the player asks for one. Awake fills a pool of 15 inactive bullet
 * copies. Update reads the Hero.bombSkill request and starts a run if none is active and
 * Global.Instance.Bombers is above zero. It then moves the bombers object forward and drops five
 * waves of three pooled bullets as its z passes fixed thresholds. Once z reaches 20, BombOver is
 * scheduled two seconds later and puts the bombers back at their start point.
 */
using UnityEngine;
using System.Collections.Generic;

public class Bomber : MonoBehaviour
{
    public GameObject  bullet;
    /// <summary>
    /// This object is moved forward during a run. Its world z decides both when each wave drops and
    /// when the run ends.
    /// </summary>
    public GameObject  bombers;
    public  Transform[] bulletPoints;

    private bool bomb = false;

    /// <summary>
    /// Filled with 15 copies in Awake. Wave n (0 to 4) uses indices 3n to 3n+2, so 15 is exactly
    /// five waves of three.
    /// </summary>
    private List<GameObject> bulletLib=new List<GameObject>();

    /// <summary>
    /// Counts the waves dropped so far in the current run, from 0 to 5. Each wave branch below
    /// needs the previous count, so the waves drop in order and each drops once per run.
    /// </summary>
    private float wavesDropped = 0;

    /// <summary>
    /// Random.Range with int arguments excludes the max, so each drop x is a whole number from -7
    /// to 6.
    /// </summary>
    int maxX=7; int minX=-7;

    // Use this for initialization
    void Awake()
    {
        for (int i = 0; i < 15; ++i)
        {
            GameObject t = (GameObject)Instantiate(bullet, Vector3.zero, Quaternion.identity);
            t.SetActive(false);
            bulletLib.Add(t);       
        }
        
        
    }

	void Start () 
    {
        
        
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (Hero.bombSkill)
        {
            // The request is cleared even when a run is already active or no bombers remain, so
            // those presses are dropped, not queued.
            Hero.bombSkill = false;
            if (bomb == false && Global.Instance.Bombers>0)
            {
                Global.Instance.GamePause = true;
                bomb = true;


                Global.Instance.Bombers--;
                UIGame.updateBomberCount = true;
            }
        }
        if (bomb)
        {
             if (bombers.transform.position.z >= 20)
             {
                 // IsInvoking stops BombOver from being scheduled again on every frame spent at z
                 // >= 20, so BomberOk is set once per run.
                 if (!IsInvoking("BombOver"))
                 {
                     Invoke("BombOver", 2);
                     Global.Instance.BomberOk = true;
                 }
             }
             else
             {
                 // At 20 units per second, the trip from BombOver's start z of -20 to 20 takes 2
                 // seconds.
                 bombers.transform.Translate(Vector3.forward * 20 * Time.deltaTime);
             }

            
             // Only one branch runs per frame. If a long frame skips past several thresholds, the
             // remaining waves drop on the next frames, because their z tests still hold.
             if (bombers.transform.position.z > -13 && wavesDropped == 0)
             {
                 // Bombs start at height 9.5 at the bombers' current z, spread out only in x.
                 bulletLib[0].transform.position = new Vector3(Random.Range(minX, maxX), 9.5f, bombers.transform.position.z);
                 bulletLib[1].transform.position = new Vector3(Random.Range(minX, maxX), 9.5f, bombers.transform.position.z);
                 bulletLib[2].transform.position = new Vector3(Random.Range(minX, maxX), 9.5f, bombers.transform.position.z);

                 bulletLib[0].SetActive(true);
                 bulletLib[1].SetActive(true);
                 bulletLib[2].SetActive(true);

                 wavesDropped = 1;
             }
             else if (bombers.transform.position.z > -7 && wavesDropped == 1)
             {
                 bulletLib[3].transform.position = new Vector3(Random.Range(minX, maxX), 9.5f, bombers.transform.position.z);
                 bulletLib[4].transform.position = new Vector3(Random.Range(minX, maxX), 9.5f, bombers.transform.position.z);
                 bulletLib[5].transform.position = new Vector3(Random.Range(minX, maxX), 9.5f, bombers.transform.position.z);

                 bulletLib[3].SetActive(true);
                 bulletLib[4].SetActive(true);
                 bulletLib[5].SetActive(true);
                 wavesDropped = 2;
             }
             else if (bombers.transform.position.z > 0 && wavesDropped == 2)
             {
                 bulletLib[6].transform.position = new Vector3(Random.Range(minX, maxX), 9.5f, bombers.transform.position.z);
                 bulletLib[7].transform.position = new Vector3(Random.Range(minX, maxX), 9.5f, bombers.transform.position.z);
                 bulletLib[8].transform.position = new Vector3(Random.Range(minX, maxX), 9.5f, bombers.transform.position.z);

                 bulletLib[6].SetActive(true);
                 bulletLib[7].SetActive(true);
                 bulletLib[8].SetActive(true);
                 wavesDropped = 3;
             }
             else if (bombers.transform.position.z > 7 && wavesDropped == 3)
             {
                 bulletLib[9].transform.position = new Vector3(Random.Range(minX, maxX), 9.5f, bombers.transform.position.z);
                 bulletLib[10].transform.position = new Vector3(Random.Range(minX, maxX), 9.5f, bombers.transform.position.z);
                 bulletLib[11].transform.position = new Vector3(Random.Range(minX, maxX), 9.5f, bombers.transform.position.z);

                 bulletLib[9].SetActive(true);
                 bulletLib[10].SetActive(true);
                 bulletLib[11].SetActive(true);
                 wavesDropped = 4;
             }
             else if (bombers.transform.position.z > 13 && wavesDropped == 4)
             {
                 bulletLib[12].transform.position = new Vector3(Random.Range(minX, maxX), 9.5f, bombers.transform.position.z);
                 bulletLib[13].transform.position = new Vector3(Random.Range(minX, maxX), 9.5f, bombers.transform.position.z);
                 bulletLib[14].transform.position = new Vector3(Random.Range(minX, maxX), 9.5f, bombers.transform.position.z);

                 bulletLib[12].SetActive(true);
                 bulletLib[13].SetActive(true);
                 bulletLib[14].SetActive(true);
                 wavesDropped = 5;
             }
        }
	}

    void BombOver()
    {
        // Resetting the count lets the next run reuse the pool from index 0. The bullets are
        // repositioned and reactivated then, not deactivated here.
        bomb = false;
        wavesDropped = 0;
        bombers.transform.position = new Vector3(0, 5, -20);
    }
}

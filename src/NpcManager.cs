/*
 * Controls enemy tank spawning for a level. Awake resets the shared static counters and the level
 * timer, Start fills a static pool of inactive tanks from the level's LevelData counts, and Update
 * releases waves from that pool on a random cooldown while the field is below a cap.
 * NpcCurrentCount tracks tanks on the field and NpcTotalCount those still to beat: any decrease of
 * the first takes one from the second, and a total of zero during play ends the game as a win.
 * When the pool is empty and one enemy remains, RealizeTanks runs level-specific boss steps.
 */
using UnityEngine;
using System.Collections.Generic;
using EnumData;

public class NpcManager : MonoBehaviour {
    public Transform[] initPoint;

    /// <summary>
    /// Field cap: 5 on level 4 once the bomber guide has been shown, otherwise 8.
    /// </summary>
    private int npcTop { get { if (Global.Instance.Guide_Bombers && Global.Instance.CurCheckedLevel == 4) {
                                    return top;
                                } else return 8; } }
    private int top = 5;

    public GameObject qingxing;
    public GameObject liequan;
    public GameObject xiniu;
    public GameObject zibao;
    public GameObject xiaoBoss;
    public GameObject AI;

    public float maxNpcCD = 1.8f;
    public float minNpcCD = 1f;
    public int minNpcInitNum = 1;

    private float npcCD;
    private float npcCDTimer;

    /// <summary>
    /// Spawn point indices still free in the current wave; refilled each wave and also read by
    /// Update when placing the boss02.
    /// </summary>
    private List<int> points = new List<int>();
    /// <summary>
    /// Static, so it outlives the scene; Awake clears it so tanks from an earlier level are not
    /// reused.
    /// </summary>
    private static List<GameObject> npcLib = new List<GameObject>();
    private static NpcManager instance;

    private static int npcCurrentCount = 0;
    private static int npcTotalCount = 0;

    private int npcIndex;
    private int waveSize;
    private int pointIndex;

    public static int NpcTotalCount
    {
        get
        {
            return npcTotalCount;
        }

        set
        {
            // Negative values are clamped to zero.
            if (value < 0)
            {
                value = 0;
            }
            // Every assignment other than the level's starting count adds to task01TankNumber, so
            // the initial set in Awake is not counted but each later decrement is: going from 20
            // to 19 adds one.
            if (value != LevelData.levelNpcCout[Global.Instance.CurCheckedLevel])
            {
                Global.Instance.task01TankNumber++;
            }
            npcTotalCount = value;

            // On level 4, with fewer than 10 left and the game GUI visible, the bomber guide
            // starts once; setting Guide_Bombers also shrinks the field cap and the wave size.
            if (!Global.Instance.Guide_Bombers && npcTotalCount<10 && Global.Instance.CurCheckedLevel == 4 ) {
                print("bomber");
                if (UIManager.Instance.gameGUI.activeSelf) {
                    print("bomber");
                    Global.Instance.Guide_Bombers = true;
                    UIGame.Instance.BomberButtonGuideStart();
                }
            }
            if (UIGame.Instance) { UIGame.Instance.UpdateNpcCount(); }

            // The win is declared only while GameingA is set.
            if (npcTotalCount <= 0 && Global.Instance.GameingA)
            {
                Global.Instance.overKind = OverKind.Win;
                Global.Instance.GameOver = true;
            }
        }
    }

    public static int NpcCurrentCount
    {
        get
        {
            return npcCurrentCount;
        }

        set
        {
            // Any decrease, whatever its size, takes exactly one from the total; increases, such
            // as the boss slot reservations in RealizeTanks, leave the total unchanged.
            if (value < npcCurrentCount)
            {
                NpcTotalCount--;
            }
            npcCurrentCount = value;
        }
    }

    public static NpcManager Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// Static fields keep their values across scene loads, so the counters and pool are reset here
    /// before Start builds the new pool.
    /// </summary>
    void Awake () {
        Global.Instance.SuperTank = false;
        instance = this;
        npcLib.Clear();
        // The leftover count is reset on the field, so it counts as no kill.
        npcCurrentCount = 0;
        NpcTotalCount = LevelData.levelNpcCout[Global.Instance.CurCheckedLevel];
        Global.Instance.BoundCurrentCount = 0;
        // Bonus time is stored in minutes: a value of 3 yields a three-minute TimeSpan, and zero
        // falls back to NUllTimer.
        if (LevelData.levelBounsTimeCount[Global.Instance.CurCheckedLevel] != 0)
        {
            Global.Instance.Timer = new System.TimeSpan(0, LevelData.levelBounsTimeCount[Global.Instance.CurCheckedLevel], 0);
        }
        else
        {
            Global.Instance.Timer = Global.Instance.NUllTimer;
        }
        // Spawn points are used only as positions; their renderers are switched off.
        for (int i = 0; i < initPoint.Length; i++) {
            initPoint[i].renderer.enabled = false;
        }
        UIGame.Instance.libao = true;
    }

    void Start () {
        // Each call reads one column of the level's row: columns 0-3 are QingXing with AI01-04,
        // 4-7 LieQuan and 8-11 XiNiu with the same AIs, 12-13 ZiBao with AI05 and AI06.
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel,0], EnumData.NpcTank.QingXing, EnumData.NpcAI.NpcAI01);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 1], EnumData.NpcTank.QingXing, EnumData.NpcAI.NpcAI02);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 2], EnumData.NpcTank.QingXing, EnumData.NpcAI.NpcAI03);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 3], EnumData.NpcTank.QingXing, EnumData.NpcAI.NpcAI04);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 4], EnumData.NpcTank.LieQuan, EnumData.NpcAI.NpcAI01);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 5], EnumData.NpcTank.LieQuan, EnumData.NpcAI.NpcAI02);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 6], EnumData.NpcTank.LieQuan, EnumData.NpcAI.NpcAI03);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 7], EnumData.NpcTank.LieQuan, EnumData.NpcAI.NpcAI04);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 8], EnumData.NpcTank.XiNiu, EnumData.NpcAI.NpcAI01);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 9], EnumData.NpcTank.XiNiu, EnumData.NpcAI.NpcAI02);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 10], EnumData.NpcTank.XiNiu, EnumData.NpcAI.NpcAI03);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 11], EnumData.NpcTank.XiNiu, EnumData.NpcAI.NpcAI04);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 12], EnumData.NpcTank.ZiBao, EnumData.NpcAI.NpcAI05);
        InitTanks(LevelData.levelNpcData[Global.Instance.CurCheckedLevel, 13], EnumData.NpcTank.ZiBao, EnumData.NpcAI.NpcAI06);
    }

    void Update () {
        if (NpcCurrentCount < npcTop) {
            // With the field empty and enemies left, the timer is primed to the full cooldown, so
            // a wave fires this frame if GameingA is set; npcCD starts at 0, so the first wave is
            // immediate too.
            if (npcCurrentCount <= 0 && NpcTotalCount > 0) {
                npcCDTimer = npcCD;
            }
            npcCDTimer += Time.deltaTime;
            // The timer keeps counting while GameingA is false, so a wave fires as soon as it
            // turns true; the next cooldown is a float between minNpcCD and maxNpcCD, 1 to 1.8 s
            // by default.
            if (npcCDTimer >= npcCD && Global.Instance.GameingA) {
                npcCD = Random.Range(minNpcCD, maxNpcCD);
                npcCDTimer = 0;
                RealizeTanks();
            }
        }

        // BossAppear is raised by RealizeTanks on levels 29 and 44 and consumed here; clearing it
        // first means a single boss02 is created, at a point taken from what the last wave left in
        // points.
        if (Global.Instance.BossAppear) {
            if (Global.Instance.CurCheckedLevel == 29 || Global.Instance.CurCheckedLevel == 44) {
                Global.Instance.BossAppear = false;
                pointIndex = Random.Range(0, points.Count);
                GameObject boss = (GameObject)Instantiate(PrefabManager.Instance.boss02, initPoint[points[pointIndex]].position, Quaternion.identity);
                boss.GetComponent<NpcBossAI>().SetAIData();
                GameObject feature = (GameObject)Instantiate(PrefabManager.Instance.FeatureGameObject, boss.transform.position, boss.transform.rotation);
                feature.GetComponent<FeatureTimer>().SetTime(2f);
                Global.Instance.Feature = feature;
            }
        }
    }

	/// <summary>
	/// Instantiates the model for a kind at the parent's pose and parents it so it moves with the
	/// tank; BossXiao uses PrefabManager's boss04, and any other kind adds nothing.
	/// </summary>
	public void SetTankSkin (EnumData.NpcTank _skin, Transform _parent) {
        switch (_skin) {
            case EnumData.NpcTank.QingXing:
                GameObject skin1 = (GameObject)Instantiate(qingxing, _parent.position, _parent.rotation);
                skin1.transform.parent = _parent;
                break;
            case EnumData.NpcTank.LieQuan:
                GameObject skin2 = (GameObject)Instantiate(liequan, _parent.position, _parent.rotation);
                skin2.transform.parent = _parent;
                break;
            case EnumData.NpcTank.XiNiu:
                GameObject skin3 = (GameObject)Instantiate(xiniu, _parent.position, _parent.rotation);
                skin3.transform.parent = _parent;
                break;
            case EnumData.NpcTank.ZiBao:
                GameObject skin4 = (GameObject)Instantiate(zibao, _parent.position, _parent.rotation);
                skin4.transform.parent = _parent;
                break;
            case EnumData.NpcTank.BossXiao:
                GameObject skin5 = (GameObject)Instantiate(PrefabManager.Instance.boss04, _parent.position, _parent.rotation);
                skin5.transform.parent = _parent;
                break;
        }
    }

    private void RealizeTanks() {
        // Every wave starts with all spawn points free.
        points.Clear();
        for (int i = 0; i < initPoint.Length; i++)
        {
            points.Add(i);
        }

        // Integer Random.Range excludes its upper bound: 1 or 2 tanks during the level 4 bomber
        // phase, otherwise 2 or 3.
        if (Global.Instance.Guide_Bombers && Global.Instance.CurCheckedLevel == 4)
        {
            waveSize = Random.Range(1, 3); //boombers
        }
        else {
                waveSize = Random.Range(2, 4); 
        }

        for (int i = 0; i < waveSize; i++) {
            if (NpcCurrentCount >= npcTop) {
                break;
            }
            // A random pooled tank is placed at a random free point and activated; removing the
            // point keeps the tanks of one wave apart, and removing the tank from the pool means
            // it is released only once. Only non-null, inactive entries are used.
            if (npcLib.Count > 0) {
                pointIndex = Random.Range(0, points.Count);
                npcIndex = Random.Range(0, npcLib.Count);
                if (npcLib[npcIndex] != null && !npcLib[npcIndex].activeSelf) {
                    npcLib[npcIndex].transform.position = initPoint[points[pointIndex]].position;
                    points.RemoveAt(pointIndex);
                    npcLib[npcIndex].SetActive(true);
                    npcLib.RemoveAt(npcIndex);
                    NpcCurrentCount++;
                }
            }
            else {
                // With the pool empty, the boss steps run only when the field is empty and exactly
                // one enemy is left in the total.
                if (Global.Instance.CurCheckedLevel == 29 || Global.Instance.CurCheckedLevel == 44)
                {
                    if (NpcCurrentCount == 0 && NpcTotalCount == 1)
                    {
                        PrefabManager.Instance.warning.SetActive(true);
                        Global.Instance.BossAppear = true;
                        // Incrementing the field count reserves the last slot so this branch
                        // cannot match again; when the boss later lowers it, NpcTotalCount drops
                        // to 0 and the win fires. Creating the boss is left to Update through
                        // BossAppear.
                        NpcCurrentCount++;
                    }
                }
                if (Global.Instance.CurCheckedLevel == 4 || Global.Instance.CurCheckedLevel == 19 || Global.Instance.CurCheckedLevel == 34)
                {
                    if (NpcCurrentCount == 0 && NpcTotalCount == 1)
                    {
                        PrefabManager.Instance.warning.SetActive(true);

                        pointIndex = Random.Range(0, points.Count);
                        // The small boss is built directly from the AI prefab with the BossXiao
                        // skin and NpcXiaoBoss AI, and a feature object with a 2 s timer is stored
                        // on Global.
                        GameObject boss= (GameObject)Instantiate(AI, initPoint[points[pointIndex]].position, Quaternion.identity);
                        SetTankSkin(NpcTank.BossXiao, boss.transform);
                        boss.GetComponent<NpcAI>().SetAIData(EnumData.NpcAI.NpcXiaoBoss, NpcTank.BossXiao);
                        NpcCurrentCount++;
                        GameObject feature = (GameObject)Instantiate(PrefabManager.Instance.FeatureGameObject, boss.transform.position, boss.transform.rotation);
                        feature.GetComponent<FeatureTimer>().SetTime(2f);
                        Global.Instance.Feature = feature;
                    }
                }

                if (Global.Instance.CurCheckedLevel == 14 || Global.Instance.CurCheckedLevel == 39)
                {
                    if (NpcCurrentCount == 0 && NpcTotalCount == 1)
                    {
                        // Levels 14 and 39 only show the warning and reserve the slot; no tank is
                        // created here.
                        PrefabManager.Instance.warning.SetActive(true);
                        NpcCurrentCount++;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds _count tanks at the origin with the given skin and AI, adds them to the pool and
    /// deactivates them so they wait hidden for RealizeTanks; a count of zero or less adds nothing.
    /// </summary>
    private void InitTanks(int _count, EnumData.NpcTank _kind, EnumData.NpcAI _npcAI) {
        for (int i = 0; i < _count; i++) {
            GameObject tank= (GameObject)Instantiate(AI, Vector3.zero, Quaternion.identity);
            SetTankSkin(_kind, tank.transform);
            tank.GetComponent<NpcAI>().SetAIData(_npcAI, _kind);
            npcLib.Add(tank);
            tank.SetActive(false);
        }
    }
}

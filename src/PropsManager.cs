/*
 * Runs the in-game power-ups through flags on the global singleton. Start resets them, turns the
 * shield on with its timer preset, and gives a super tank a permanent speed boost. Each timed
 * power-up uses a one-shot Start flag that zeroes its timer, plus an active flag that adds
 * deltaTime until the duration ends it. The shovel, health pack and bomber also apply instant
 * effects to the hero, NPCs, drop boxes and towers found by tag.
 */
using EnumData;
using UnityEngine;

public class PropsManager : MonoBehaviour {

    /// <summary>
    /// 时间停止计时
    /// </summary>
    private float TimeStopTimer;
    /// <summary>
    /// 护罩计时
    /// </summary>
    private float BaoHuZhaoTimer;
    /// <summary>
    /// 铁锹计时
    /// </summary>
    private float TieQiaoTimer;

    //闪电计时
    private float XunZhangTimer;

    /// <summary>
    /// 时间停止的持续时间
    /// </summary>
    private float TimeStopTime = 10f;

    /// <summary>
    /// 护罩的持续时间
    /// </summary>
    private float BaoHuZhaoTime = 10f;

    /// <summary>
    /// 铁锹的持续时间
    /// </summary>
    private float TieQiaoTime = 20f;
	
	//闪电的持续时间
    private float XunZhangTime = 10f;
	
	
    // Use this for initialization
    void Start()
    {
        //重置道具；
        Global.Instance.TimeStop = false;
        // The shield starts on; with its timer preset to 7 of its 10 seconds, this opening shield
        // lasts about 3 seconds.
        Global.Instance.BaoHuZhao = true;
        Global.Instance.TieQiao = false;
        Global.Instance.XueBao = false;
        Global.Instance.TieQiaoStateForGlobal = false;

        // For a super tank the boost never runs out, because its timer below skips the super tank.
        if (Global.Instance.SuperTank)
        {
            Global.Instance.XunZhang = true;

            Hero.Instance.effectKuangBao.SetActive(true);
        }
        else
        {
            Global.Instance.XunZhang = false;
            Hero.Instance.effectKuangBao.SetActive(false);
        }
        Global.Instance.BomberOk = false;

        //立即启动护罩道具；
        BaoHuZhaoTimer = 7f;
    }

    // Update is called once per frame
    void Update()
    {
        // The timers advance only while GameingA is set. They also stop under a time scale of 0,
        // since they add deltaTime.
        if (Global.Instance.GameingA)
        {

            //判断时间停止
            if (Global.Instance.StartTimeStop)
            {
                // Picking an item up again zeroes its timer, so the full duration starts over.
                Global.Instance.StartTimeStop = false;

                TimeStopTimer = 0f;
            }

            if (Global.Instance.TimeStop)
            {
                TimeStopTimer += Time.deltaTime;

                if (TimeStopTimer >= TimeStopTime)
                {
                    Global.Instance.TimeStop = false;

                    TimeStopTimer = 0f;
                }
            }

            //判断护罩
            if (Global.Instance.StartBaoHuZhao)
            {
                Global.Instance.StartBaoHuZhao = false;

                BaoHuZhaoTimer = 0f;
            }

            if (Global.Instance.BaoHuZhao)
            {
                BaoHuZhaoTimer += Time.deltaTime;

                if (BaoHuZhaoTimer >= BaoHuZhaoTime)
                {
                    Global.Instance.BaoHuZhao = false;

                    BaoHuZhaoTimer = 0f;

                    // The shield effect is turned off only on expiry.
                    Hero.Instance.effectBaoHuZhao.SetActive(false);
                }
            }

            //判断铁锹
            if (Global.Instance.StartTieQiao)
            {
                Global.Instance.StartTieQiao = false;

                TieQiaoTimer = 0f;

                //杀死基地附近的Npc坦克
                GameObject[] npcs = GameObject.FindGameObjectsWithTag(EnumData.MyTag.Npc.ToString());
                for (int i = 0; i < npcs.Length; i++)
                {
                    if (npcs[i].GetComponent<NpcAI>())
                    {
                        // When the shovel starts, non-boss NPCs within 4 units of the base die at
                        // once.
                        if (Vector3.Distance(npcs[i].transform.position, Home.Instance.transform.position) <= 4f)
                        {
                            if (!npcs[i].GetComponent<NpcAI>().IsBoss)
                            {
                                npcs[i].GetComponent<NpcAI>().Hp = 0;
                            }
                        }
                    }
                }
            }

            if (Global.Instance.TieQiao)
            {
                TieQiaoTimer += Time.deltaTime;

                if (TieQiaoTimer >= TieQiaoTime)
                {
                    Global.Instance.TieQiao = false;

                    TieQiaoTimer = 0f;
                }
            }


            //判断血包
            if (Global.Instance.XueBao)
            {
                Global.Instance.XueBao = false;

                // Heals the hero by half of TankHpForCheck, once per pickup.
                Hero.Instance.Hp += Global.Instance.TankHpForCheck / 2f;
            }

            //判断speed
            if (Global.Instance.StartXunZhang)
            {
                Global.Instance.StartXunZhang = false;

                XunZhangTimer = 0F;
            }

            if (Global.Instance.XunZhang && !Global.Instance.SuperTank)
            {
                XunZhangTimer += Time.deltaTime;
                if (XunZhangTimer >= XunZhangTime)
                {
                    Global.Instance.XunZhang = false;

                    XunZhangTimer = 0f;

                    Hero.Instance.effectKuangBao.SetActive(false);
                }
            }

            //判断call
            if (Global.Instance.BomberOk)
            {
                // The bomber acts once: its flag is cleared at once and BomberBoss is set.
                Global.Instance.BomberOk = false;

                Global.Instance.BomberBoss = true;

                GameObject[] npcs = GameObject.FindGameObjectsWithTag(EnumData.MyTag.Npc.ToString());
                for (int i = 0; i < npcs.Length; i++)
                {
                    if (npcs[i].GetComponent<NpcAI>())
                    {
                        if (!npcs[i].GetComponent<NpcAI>().IsBoss)
                        {
                            npcs[i].GetComponent<NpcAI>().Hp = 0;
                        }
                        else
                        {
                            // A boss loses 20% of its maximum, e.g. 200 of 1000, while every other
                            // NPC dies.
                            npcs[i].GetComponent<NpcAI>().Hp -= npcs[i].GetComponent<NpcAI>().MaxHp * 0.2f; 
                        }
                    }
                }

                GameObject[] diaoBaos = GameObject.FindGameObjectsWithTag(EnumData.MyTag.diaobao.ToString());
                for (int i = 0; i < diaoBaos.Length; i++)
                {
                    if (diaoBaos[i].GetComponent<DiaoBao>())
                    {
                        // Each hit removes half the configured full HP, so two strikes destroy a
                        // full-health box; towers below take the same share.
                        diaoBaos[i].GetComponent<DiaoBao>().HP -= TankData.Instance.DiaoBaoHP * 0.5f;
                    }
                }

                GameObject[] guangLingTas = GameObject.FindGameObjectsWithTag(EnumData.MyTag.guanglingta.ToString());
                for (int i = 0; i < guangLingTas.Length; i++)
                {
                    if (guangLingTas[i].GetComponent<GuangLingTaHP>())
                    {
                        guangLingTas[i].GetComponent<GuangLingTaHP>().HP -= TankData.Instance.GuangLingTaHP * 0.5f;
                    }
                }
                // The bomber strike ends by clearing GamePause.
                Global.Instance.GamePause = false;
            }

        }
    }
}

using UnityEngine;


/// <summary>
/// Supplies fixed and level-scaled combat numbers: each lookup switches on an EnumData.HeroTank or
/// EnumData.NpcTank value or returns a constant, and nothing is cached except one randomly drawn
/// timer. Hero values scale with a level argument. NPC, tower and boss values read
/// Global.Instance.CurCheckedLevel on every call, so Global.Instance must exist first and results
/// follow any change to that level. Awake stores the component in a static field that Instance
/// returns, so Instance is null until Awake has run. Unlisted enum values get -1000 from the
/// numeric hero lookups and 0 from the NPC lookups.
/// </summary>
public class TankData : MonoBehaviour {

    /// <summary>
    /// The field is static, so one reference is shared by every caller.
    /// </summary>
    private static TankData instance = null;
    public static TankData Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        // If two TankData components exist, the one whose Awake runs last replaces the earlier
        // reference.
        instance = this;
    }
    #region 坦克本身的数值，非近战战车数据

    /// <summary>
    /// An unlisted tank gets a fallback text rather than null, so every call returns a string.
    /// </summary>
    public string TankName(EnumData.HeroTank _tank)  
    {
        switch (_tank)
        {
            case EnumData.HeroTank.HuiXiong:
                return "灰熊坦克";
            case EnumData.HeroTank.TianQi:
                return "砰砰喵";
          
            case EnumData.HeroTank.HuanYing:
                return "猎豹坦克";
           
            case EnumData.HeroTank.HeJin:
                return "合金战车";
           
            case EnumData.HeroTank.FeiJi:
                return "冒险飞翼";

            case EnumData.HeroTank.GangTieXia:
                return "钢铁英雄";
               
            case EnumData.HeroTank.HuiMeiQiShi:
                return "毁灭骑士";
            default:
                return "木有名字";
        }
    }
    /// <summary>
    /// HuiMeiQiShi has a name and description but no case here, so it returns -1000 like any
    /// unlisted tank. A check such as level &lt; TankMaxLevel is then false for every positive
    /// level.
    /// </summary>
    public int TankMaxLevel(EnumData.HeroTank _tank)
    {
        switch (_tank)
        {
            case EnumData.HeroTank.HuiXiong:
                return 10;
            case EnumData.HeroTank.TianQi:
                return 30;
            case EnumData.HeroTank.HuanYing:
                return 40;
            case EnumData.HeroTank.HeJin:
                return 40;
            case EnumData.HeroTank.FeiJi:
                return 50;
            case EnumData.HeroTank.GangTieXia:
                return 60;
            default:
                return -1000;
        }
    }
    /// <summary>
    /// This covers the same seven tanks as TankName, including HuiMeiQiShi.
    /// </summary>
    public string TankAbout(EnumData.HeroTank _tank)
    {
        switch (_tank)
        {
            case EnumData.HeroTank.HuiXiong:
                return "基础的战斗用D级战车";
            case EnumData.HeroTank.TianQi:
                return "炮弹速度超快的C级战车";
            case EnumData.HeroTank.HuanYing:
                return "炮弹具有范围破坏效果的B级战车";
            case EnumData.HeroTank.HeJin:
                return "炮弹能让敌人失去移动能力的A级战车 ";
            case EnumData.HeroTank.FeiJi:
                return "快速灵活且同时能发射两枚导弹的S级战车";
            case EnumData.HeroTank.GangTieXia:
                return "炮弹具有贯穿以及持续伤害能力的S级战车";
            case EnumData.HeroTank.HuiMeiQiShi:
                return "毁灭骑士,即将登场！";
            default:
                return "???";
        }
    }
    /// <summary>
    /// The result is linear in level, base + step * (level - 1), computed as int and converted to
    /// float. Level 1 returns the base. HuiXiong at level 10 gives 160 + 160 * 9 = 1760, the same
    /// as TianQi at level 1. Level 0 returns base minus step, which is 0 for HuiXiong.
    /// </summary>
    public float GetTankHp(EnumData.HeroTank  _tank,int _level)
    {
        switch (_tank)
        {
            case EnumData.HeroTank.HuiXiong:
                return 160+ 160 * (_level - 1);
            case EnumData.HeroTank.TianQi:
                return 1760 + 153 * (_level - 1);
            case EnumData.HeroTank.HuanYing:
                return 4760 + 247 * (_level - 1);
            case EnumData.HeroTank.HeJin:
                return 2560 + 139 * (_level - 1);
            case EnumData.HeroTank.FeiJi:
                return 6560 + 258 * (_level - 1);
            case EnumData.HeroTank.GangTieXia:
                return 20160 + 309 * (_level - 1);
            default:
                return -1000;
        }
    }
    /// <summary>
    /// This has the same linear shape as GetTankHp with its own base and step. TianQi at level 30
    /// gives 418 + 98 * 29 = 3260, and HuiXiong at level 10 gives 22 + 38 * 9 = 364.
    /// </summary>
    public float GetTankATK(EnumData.HeroTank _tank,int _level)
    {
        switch (_tank)
        {
            case EnumData.HeroTank.HuiXiong:
                return 22 + 38 * (_level - 1);
            case EnumData.HeroTank.TianQi:
                return 418 + 98 * (_level - 1);
            case EnumData.HeroTank.HuanYing:
                return 2070 + 427 * (_level - 1);
            case EnumData.HeroTank.HeJin:
                return 860 + 106 * (_level - 1);
            case EnumData.HeroTank.FeiJi:
                return 3580 + 510 * (_level - 1);
            case EnumData.HeroTank.GangTieXia:
                return 30660 + 150 * (_level - 1);
            default:
                return -1000;
        }
    }
    /// <summary>
    /// The value is fixed per tank and does not depend on level.
    /// </summary>
    public float TankSpeed(EnumData.HeroTank _tank)
    {
        switch (_tank)
        {
            case EnumData.HeroTank.HuiXiong:
                return 6.5f;
            case EnumData.HeroTank.TianQi:
                return 6.8f;
            case EnumData.HeroTank.HuanYing:
                return 7.3f;
            case EnumData.HeroTank.HeJin:
                return 7.4f;
            case EnumData.HeroTank.FeiJi:
                return 8f;
            case EnumData.HeroTank.GangTieXia:
                return 7.5f;
            default:
                return -1000f;
        }
    }
    /// <summary>
    /// Returns 10 for every tank, which is above every per-tank value in TankSpeed; the largest of
    /// those is FeiJi's 8.
    /// </summary>
    public float TankSpeedForXunZhang
    {
        get
        {
            return 10;
        }
    }

    /// <summary>
    /// Returns an int, unlike the float lookups around it. Only TianQi differs from 15, with 20.
    /// </summary>
    public int BulletSpeed(EnumData.HeroTank _tank)
    {
        switch (_tank)
        {
            case EnumData.HeroTank.HuiXiong:
                return 15;
            case EnumData.HeroTank.TianQi:
                return 20;
            case EnumData.HeroTank.HuanYing:
                return 15;        
            case EnumData.HeroTank.HeJin:
                return 15;     
            case EnumData.HeroTank.FeiJi:
                return 15;      
            case EnumData.HeroTank.GangTieXia:
                return 15;      
            default:
                return -1000;
        }
    }
    /// <summary>
    /// FeiJi's 0.3 is the lowest value; the other listed tanks return 0.5 or 0.6.
    /// </summary>
    public float Fire(EnumData.HeroTank _tank)
    {
        switch (_tank)
        {
            case EnumData.HeroTank.HuiXiong:
                return 0.6f; 
            case EnumData.HeroTank.TianQi:
                return 0.5f;
            case EnumData.HeroTank.HuanYing:
                return 0.6f;  
            case EnumData.HeroTank.HeJin:
                return 0.5f;

            case EnumData.HeroTank.FeiJi:
                return 0.3f;    
            case EnumData.HeroTank.GangTieXia:
                return 0.5f;            
            default:
                return -1000f; 
        }
    }
    /// <summary>
    /// Returns 0.3 for every tank. This equals FeiJi's Fire value and is below every other listed
    /// tank's value.
    /// </summary>
    public float FireForXunZhang
    {
        get
        {
            return 0.3f;
        }
    }
 #endregion
   
    #region 陆地NPC坦克的数值,近战战车数值（陆地npc坦克，Boss）
   

    
        
    #region 近战战车数值
    /// <summary>
    /// Integer division truncates. At CurCheckedLevel 7, LieQuan gives (45 + 7) / 5 = 10 and
    /// BossXiao gives (150 + 7) / 5 = 31. For non-negative levels the result rises by one every
    /// five levels. LieQuan and XiNiu share one formula.
    /// </summary>
    public int GoldLevelForNpc(EnumData.NpcTank _npcKind)
    {
        switch (_npcKind)
        {
            case EnumData.NpcTank.LieQuan:
                return (45 + Global.Instance.CurCheckedLevel) / 5;
               
            case EnumData.NpcTank.QingXing:
                return (25 + Global.Instance.CurCheckedLevel) /  5;
            case EnumData.NpcTank.XiNiu:
                return (45 + Global.Instance.CurCheckedLevel) / 5;
            case EnumData.NpcTank.ZiBao:
                return (55 + Global.Instance.CurCheckedLevel) /  5;
            case EnumData.NpcTank.BossXiao:
                return (150 + Global.Instance.CurCheckedLevel) /  5;
            default:
                return 0;
        }
    }
    /// <summary>
    /// Every non-boss kind shares 20 + 4 * level, so level 10 gives 60, while BossXiao gives 500 +
    /// 40 = 540.
    /// </summary>
    public int ScoreLevelForNpc(EnumData.NpcTank _npcKind)
    {
        switch (_npcKind)
        {
            case EnumData.NpcTank.LieQuan: 
                  return 20+4 * Global.Instance.CurCheckedLevel;
            case EnumData.NpcTank.QingXing: 
                  return 20+4 * Global.Instance.CurCheckedLevel;
            case EnumData.NpcTank.XiNiu: 
                return 20+4 * Global.Instance.CurCheckedLevel;
            case EnumData.NpcTank.ZiBao: 
                    return 20+4 * Global.Instance.CurCheckedLevel;
            case EnumData.NpcTank.BossXiao:
                 return 500 + 4 * Global.Instance.CurCheckedLevel;
            default:
                return 0;
        }
    }
    
    public float SpeedForNpc(EnumData.NpcTank _npcKind)
    {
        switch (_npcKind)
        {
            case EnumData.NpcTank.LieQuan:
                return 6;
            case EnumData.NpcTank.QingXing:
                return 3;
            case EnumData.NpcTank.XiNiu:
                return 3;
            case EnumData.NpcTank.ZiBao:
                return 3.5f;
            case EnumData.NpcTank.BossXiao:
                return 3.5f;
            default:
                return 0f;
        }

    }
    /// <summary>
    /// ZiBao returns 0, the same as an unlisted kind, so this value alone cannot tell the two
    /// apart.
    /// </summary>
    public float MissleVelocityForNpc(EnumData.NpcTank _npcKind)
    {
        switch (_npcKind)
        {
            case EnumData.NpcTank.LieQuan:
                return 13;
            case EnumData.NpcTank.QingXing:
                return 10;
            case EnumData.NpcTank.XiNiu:
                return 15;
            case EnumData.NpcTank.ZiBao:
                return 0;
            case EnumData.NpcTank.BossXiao:
                return 10;
            default:
                return 0f;
        }

    }

    

    /// <summary>
    /// ZiBao again returns 0, and BossXiao has the largest cap at 5.
    /// </summary>
    public int BulletCapForNpc(EnumData.NpcTank _npcKind)
    {
        switch (_npcKind)
        {
            case EnumData.NpcTank.LieQuan:
                return 3;
            case EnumData.NpcTank.QingXing:
                return 3;
            case EnumData.NpcTank.XiNiu:
                return 3;
            case EnumData.NpcTank.ZiBao:
                return 0;
            case EnumData.NpcTank.BossXiao:
                return 5;
            default:
                return 0;
        }
    }
    /// <summary>
    /// Let n = CurCheckedLevel + 1. Base HP is (5 + 3n) * n below level 15, (20 + 6n) * n - 996
    /// from 15 to 29, and (40 + 23n) * n - 17843 from 30 on. Across the joins the values go 750 at
    /// level 14, 860 at 15, 5004 at 29 and 5500 at 30. LieQuan and QingXing use the base, XiNiu
    /// doubles it, ZiBao triples it and BossXiao multiplies it by 30; each multiplier applies after
    /// the offset is subtracted.
    /// </summary>
    public int HPForNpc(EnumData.NpcTank _npcKind)
    {
        switch (_npcKind)
        {
            case EnumData.NpcTank.LieQuan:
                if(Global.Instance.CurCheckedLevel < 15)
                return (5 + 3 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1);
                else if (Global.Instance.CurCheckedLevel < 30)
                    return (20 + 6 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) -996;
                else return (40 + 23 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) -17843;
            case EnumData.NpcTank.QingXing:
                if (Global.Instance.CurCheckedLevel < 15)
                    return (5 + 3 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1);
                else if (Global.Instance.CurCheckedLevel < 30)
                    return (20 + 6 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 996;
                else return (40 + 23 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 17843;
            case EnumData.NpcTank.XiNiu:
                // The doubling wraps the whole band, so level 15 gives 2 * 860 = 1720.
                if (Global.Instance.CurCheckedLevel < 15)
                    return 2 * ((5 + 3 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1));
                else if (Global.Instance.CurCheckedLevel < 30)
                    return 2 * ((20 + 6 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 996);
                else return 2 * ((40 + 23 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 17843);
            case EnumData.NpcTank.ZiBao:
                if (Global.Instance.CurCheckedLevel < 15)
                    return 3 * ((5 + 3 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1));
                else if (Global.Instance.CurCheckedLevel < 30)
                    return 3 * ((20 + 6 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 996);
                else return 3 * ((40 + 23 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 17843);
            case EnumData.NpcTank.BossXiao:
                // At level 0, n = 1 and the base is (5 + 3) * 1 = 8, so BossXiao gets 30 * 8 =
                // 240.
                if (Global.Instance.CurCheckedLevel < 15)
                    return 30 * ((5 + 3 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1));
                else if (Global.Instance.CurCheckedLevel < 30)
                    return 30 * ((20 + 6 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 996);
                else return 30  * ((40 + 23 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 17843);
            default:
                return 0;
        }
    }
    /// <summary>
    /// There are three bands on n = level + 1: 20n below 15, 45n - 350 from 15 to 29, and 120n -
    /// 2400 from 30. Level 14 gives 300, 15 gives 370, 29 gives 1000 and 30 gives 1320. QingXing
    /// matches LieQuan exactly.
    /// </summary>
    public int ATKForNpc(EnumData.NpcTank _npcKind)
    {
        switch (_npcKind)
        {
            case EnumData.NpcTank.LieQuan:
                if(Global.Instance.CurCheckedLevel < 15)
                    return 20* (Global.Instance.CurCheckedLevel + 1);
                else if(Global.Instance.CurCheckedLevel < 30)
                    return  45 * (Global.Instance.CurCheckedLevel + 1) - 350;
                else return  120 * (Global.Instance.CurCheckedLevel + 1) - 2400;
            case EnumData.NpcTank.QingXing:
                if (Global.Instance.CurCheckedLevel < 15)
                    return 20 * (Global.Instance.CurCheckedLevel + 1);
                else if (Global.Instance.CurCheckedLevel < 30)
                    return 45 * (Global.Instance.CurCheckedLevel + 1) - 350;
                else return 120 * (Global.Instance.CurCheckedLevel + 1) - 2400;
            case EnumData.NpcTank.XiNiu:
                // Multiplies the shared bands by 1.5 in double and casts to int, which truncates.
                // Level 16 gives 1.5 * 415 = 622.5, returned as 622.
                if (Global.Instance.CurCheckedLevel < 15)
                    return (int)(30.0 * (Global.Instance.CurCheckedLevel + 1));
                else if (Global.Instance.CurCheckedLevel < 30)
                    return (int)(1.5 * (45 * (Global.Instance.CurCheckedLevel + 1) - 350));
                else return (int)(1.5 * (120 * (Global.Instance.CurCheckedLevel + 1) - 2400));
            case EnumData.NpcTank.ZiBao:
                // The result is exactly twice the LieQuan value, with no rounding step.
                if (Global.Instance.CurCheckedLevel < 15)
                    return 40 * (Global.Instance.CurCheckedLevel + 1);
                else if (Global.Instance.CurCheckedLevel < 30)
                    return 2 * (45 * (Global.Instance.CurCheckedLevel + 1) - 350);
                else return 2 * (120 * (Global.Instance.CurCheckedLevel + 1) - 2400);
            case EnumData.NpcTank.BossXiao:
                // BossXiao has its own bands, 8n, 18n - 200 and 50n - 300. Level 20 gives 18 * 21
                // - 200 = 178, and level 30 gives 50 * 31 - 300 = 1250.
                if (Global.Instance.CurCheckedLevel < 15)
                    return 8 * (Global.Instance.CurCheckedLevel + 1);
                else if (Global.Instance.CurCheckedLevel < 30)
                    return 18 * (Global.Instance.CurCheckedLevel + 1) - 200;
                else return 50 * (Global.Instance.CurCheckedLevel + 1) - 300;
            default:
                return 0;
        }
    }
    #endregion

    #region 钓饱Data
    /// <summary>
    /// This is five times the base HP curve of HPForNpc, so level 14 gives 5 * 750 = 3750.
    /// </summary>
    public int DiaoBaoHP
    {
        get
        {
            if (Global.Instance.CurCheckedLevel < 15)
                return 5 * ((5 + 3 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1));
            else if (Global.Instance.CurCheckedLevel < 30)
                return 5 * ((20 + 6 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 996);
            else return 5 * ((40 + 23 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 17843);
        }
    }
    /// <summary>
    /// Uses the same bands and values as LieQuan in ATKForNpc.
    /// </summary>
    public int DiaoBaoATK
    {
        get
        {
            if (Global.Instance.CurCheckedLevel < 15)
                return 20 * (Global.Instance.CurCheckedLevel + 1);
            else if (Global.Instance.CurCheckedLevel < 30)
                return 45 * (Global.Instance.CurCheckedLevel + 1) - 350;
            else return 120 * (Global.Instance.CurCheckedLevel + 1) - 2400;
        }
    }
    /// <summary>
    /// This and DiaoBaoFireCd are constants and ignore CurCheckedLevel.
    /// </summary>
    public float DiaoBaoBulletSpeed
    {
        get
        {
            return 5f;
        }
    }
    public float DiaoBaoFireCd
    {
        get
        {
            return 2.0f;
        }
    }
    #endregion


    #region 磁暴塔Data
    public int CiBaoTaBulletSpeed
    {
        get
        {
            return 15;
        }
    }
    /// <summary>
    /// Fixed at 10000 at every level and never reads Global, unlike the level-scaled NPC attacks.
    /// </summary>
    public int CiBaoTaATK
    {
        get
        {
            return 10000;
        }
    }
    public float CiBaoTaFireCd
    {
        get
        {
            return 2.0f;
        }
    }
    #endregion

    #region 光棱塔Data
    /// <summary>
    /// Five times the base HP curve, computed as int and returned as float, so its numbers match
    /// DiaoBaoHP.
    /// </summary>
    public float GuangLingTaHP
    {
        get
        {
           
                if (Global.Instance.CurCheckedLevel < 15)
                    return 5 * ((5 + 3 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1));
                else if (Global.Instance.CurCheckedLevel < 30)
                    return 5 * ((20 + 6 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 996);
                else return 5 * ((40 + 23 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 17843);
            
        }
    }
    public float GuangLingTaBulletSpeed
    {
        get
        {
            return 15;
        }
    }
    /// <summary>
    /// Fixed at 50000 at every level, five times CiBaoTaATK.
    /// </summary>
    public int GuangLingTaATK
    {
        get
        {
            return 50000;
        }
    }
    public float GuangLingTaFireCd
    {
        get
        {
            return 0.5f;
        }
    }
    #endregion


    #endregion

    #region Boss的数值（关卡boss，飞机boss）

    #region 关卡Boss
    /// <summary>
    /// Forty times the base HP curve, returned as float. At level 0, n = 1 gives 40 * 8 = 320.
    /// </summary>
    public float Boss01HP
    {
        get
        {
          
                if (Global.Instance.CurCheckedLevel < 15)
                    return 40 * ((5 + 3 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1));
                else if (Global.Instance.CurCheckedLevel < 30)
                    return 40 * ((20 + 6 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 996);
                else return 40 * ((40 + 23 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 17843);
            
        }
    }
    /// <summary>
    /// Uses the same bands as XiNiu in ATKForNpc, including the truncating cast.
    /// </summary>
    public int Boss01ATK
    {
        get
        {
           
                if (Global.Instance.CurCheckedLevel < 15)
                    return (int)(30.0 * (Global.Instance.CurCheckedLevel + 1));
                else if (Global.Instance.CurCheckedLevel < 30)
                    return (int)(1.5 * (45 * (Global.Instance.CurCheckedLevel + 1) - 350));
                else return (int)(1.5 * (120 * (Global.Instance.CurCheckedLevel + 1) - 2400));
           
        }
    }
    public float Boss01BulletSpeed
    {
        get
        {
            return 10f;
        }
    }
    public int Boss01BulletCap
    {
        get
        {
            return 5;
        }
    }
    public float Boss01FireCd
    {
        get
        {
            return 1f;
        }
    }
    /// <summary>
    /// At level 10 this gives 1000 + 50 = 1050.
    /// </summary>
    public int Boss01Score
    {
        get
        {
            return 1000+5 * Global.Instance.CurCheckedLevel;
        }
    }
    /// <summary>
    /// 350 + 5 * level is always a multiple of 5, so the division is exact and equals 70 +
    /// CurCheckedLevel, for example 80 at level 10.
    /// </summary>
    public int Boss01Gold
    {
        get
        {
            return (350 + 5 * Global.Instance.CurCheckedLevel) / 5;
        }
    }
    #endregion

    #region 飞机Boss
    public float Boss02Speed
    {
        get
        {
            return 2;
        }
    }
    /// <summary>
    /// Uses the same formula and gives the same values as Boss01HP.
    /// </summary>
    public float Boss02HP
    {
        get
        {
         

                if (Global.Instance.CurCheckedLevel < 15)
                    return 40 * ((5 + 3 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1));
                else if (Global.Instance.CurCheckedLevel < 30)
                    return 40 * ((20 + 6 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 996);
                else return 40 * ((40 + 23 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 17843);
            

        }
    }
    /// <summary>
    /// Uses the same formula and gives the same values as Boss01ATK.
    /// </summary>
    public int Boss02ATK
    {
        get
        {
          

                if (Global.Instance.CurCheckedLevel < 15)
                    return (int)(30.0 * (Global.Instance.CurCheckedLevel + 1));
                else if (Global.Instance.CurCheckedLevel < 30)
                    return (int)(1.5 * (45 * (Global.Instance.CurCheckedLevel + 1) - 350));
                else return (int)(1.5 * (120 * (Global.Instance.CurCheckedLevel + 1) - 2400));
           

        }
    }
    /// <summary>
    /// This and the bullet cap, fire cooldown, score and gold below return the same numbers as
    /// their Boss01 counterparts.
    /// </summary>
    public float Boss02BulletSpeed
    {
        get
        {
            return 10;
        }
    }
    public int Boss02BulletCap
    {
        get
        {
            return 5;
        }
    }
    public float Boss02FireCd
    {
        get
        {
            return 1f ;
        }
    }
    public int Boss02Score
    {
        get
        {
            return 1000+5 * Global.Instance.CurCheckedLevel;
        }
    }
    public int Boss02Gold
    {
        get
        {
            return (350 + 5 * Global.Instance.CurCheckedLevel) / 5;
        }
    }
    #endregion

    #region 行星Boss
    /// <summary>
    /// Twenty times the base HP curve, which is half of Boss01HP at the same level; level 0 gives
    /// 160.
    /// </summary>
    public float Boss03HP
    {
        get
        {
          

                if (Global.Instance.CurCheckedLevel < 15)
                    return 20 * ((5 + 3 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1));
                else if (Global.Instance.CurCheckedLevel < 30)
                    return 20 * ((20 + 6 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 996);
                else return 20 * ((40 + 23 * (Global.Instance.CurCheckedLevel + 1)) * (Global.Instance.CurCheckedLevel + 1) - 17843);
            
        }
    }
    /// <summary>
    /// The three HP-split methods below multiply this fraction by Boss01HP, not by Boss03HP.
    /// </summary>
    public float StateBounds
    {
        get
        {
            return 0.5f;
        }
    }
    /// <summary>
    /// A value of 0 means no number has been drawn yet, and the getter fills it on first read.
    /// </summary>
    float timerCdForCutState02;
    /// <summary>
    /// The getter draws from Random.Range(5f, 10f) only while the field is 0, then returns the same
    /// value on every read. Any assignment, whatever its value, resets the field to 0. A read might
    /// give 7.3 and keep giving 7.3; after an assignment, the next read draws a new value between 5
    /// and 10.
    /// </summary>
    public float TimeCDForCutState02
     {
        
         get
         {
             if (timerCdForCutState02 == 0)
                 timerCdForCutState02 = Random.Range(5f, 10f);
             return timerCdForCutState02;
           
         }
         set
         {
             timerCdForCutState02 = 0;
         }
       
    }
    /// <summary>
    /// Fixed at 20, unlike the randomly drawn TimeCDForCutState02.
    /// </summary>
    public float TimeCDForCutState03
    {
        
        get
        {
            return 20;
        }
    }
   /// <summary>
   /// Compares the given HP with Boss01HP * StateBounds using strict greater-than. At level 0 the
   /// threshold is 160, so HP 200 returns 6, and HP 160 or lower returns 7.
   /// </summary>
   public  float speedForLeftAndRightForState01(float _Hp)
    {
        if (_Hp > Boss01HP * StateBounds)
        {
            return 6f;
        }
        return 7f;
    }
    /// <summary>
    /// Uses the same threshold: HP above half of Boss01HP returns 0.3, and HP at or below it
    /// returns 0.2.
    /// </summary>
    public float fireCdForLeftAndRightForState01(float _Hp)
    {
        if (_Hp > Boss01HP * StateBounds)
        {
            return 0.3f;
        }
        return 0.2f;
    }
    /// <summary>
    /// This and the next two values are fixed and take no level or HP input.
    /// </summary>
    public float speedForFollowForState02
    {
        get
        {

            return 10;
        }
    }
    public float moveDistanceForFollowForState02
    {
        get
        {

            return 1;
        }
    }
    public float moveCdForFollowForState02
    {
        get
        {

            return 0.2f;
        }
    }
    /// <summary>
    /// Uses the same half-of-Boss01HP split, returning 3 above it and 5 at or below it.
    /// </summary>
    public int fireValue(float _Hp)
    {
        if (_Hp > Boss01HP * StateBounds)
        {
            return 3;
        }
        return 5;
    }

    /// <summary>
    /// Fixed at 0.2 whatever the HP, the same as the low-HP result of
    /// fireCdForLeftAndRightForState01.
    /// </summary>
    public float fireCd
    {
        get
        {

            return 0.2f;
        }
    }
    

    public float speedForState03
    {
        get
        {

            return 6f;
        }
    }
    /// <summary>
    /// Returns an int, unlike the float timings around it.
    /// </summary>
    public int XuRuoTime
    {
        get
        {
            return 5;
        }
    }
    #endregion
    #endregion

}

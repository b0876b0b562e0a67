// The game's enums. None is cast to or from int or stored by number; Wish and MyTag are used by
// name through ToString, as save value and as scene tags.
namespace EnumData
{
    /// <summary>
    /// Player tanks in shop order (UITank.TankForPoint, UIList). HuiXiong, owned by every save,
    /// comes first so that an unset field names a real tank.
    /// </summary>
    public enum HeroTank
    {
        HuiXiong,
        TianQi,
        HuanYing,
        HeJin,
        FeiJi,
        GangTieXia,
        HuiMeiQiShi,
        Null
    }

    /// <summary>
    /// Enemy tank kinds, in the column order of LevelData.levelNpcData, then the mini-boss.
    /// </summary>
    public enum NpcTank
    {
        QingXing,
        LieQuan,
        XiNiu,
        ZiBao,
        BossXiao
    }

    /// <summary>
    /// Which behaviour script NpcAI.SetAIData adds.
    /// </summary>
    public enum NpcAI
    {
        NpcAI01,
        NpcAI02,
        NpcAI03,
        NpcAI04,
        NpcAI05,
        NpcAI06,
        NpcXiaoBoss
    }

    /// <summary>
    /// On-screen buttons. Null first, so a button the scene left unset does nothing.
    /// </summary>
    public enum ControlKeys
    {
        Null,
        Forward,
        Back,
        Left,
        Right,
        OpenFire,
        Cannon,
        Bomber,
        TieQiao
    }

    public enum bulletDisplay
    {
        xiaodaodan,
        dadaodan,
        superDaoDan,
        xinBullet,
        iceBall,
        shayuDaoDan,
        lanQiu,
        bengdou
    }

    /// <summary>
    /// Tags looked up by name; each must match the scene's tag exactly.
    /// </summary>
    public enum MyTag
    {
        Npc,
        diaobao,
        guanglingta
    }

    public enum OverKind
    {
        Win,
        Fail
    }

    /// <summary>
    /// angle01 first: CameraManager starts every battle there.
    /// </summary>
    public enum CameraAngle
    {
        angle01,
        angle02
    }

    /// <summary>
    /// Wishes are saved by name (Global.WishGod); Null is "no wish".
    /// </summary>
    public enum Wish
    {
        Null,
        ATK5,
        ATK10,
        ATK20,
        Gold5,
        Gold10,
        Gold20,
        GoldDouble,
        DiamondDouble,
        TankHuanYing,
        TankHeJin,
        TankFeiJi,
        TankXiongMao
    }
}

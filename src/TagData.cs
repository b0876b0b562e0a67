/// <summary>
/// Supplies string constants, each named with a tag_ prefix and grouped as map pieces, terrain,
/// units, bullets, towers, bases, props and other objects; the class has no other members.
/// </summary>
public class TagData {
    public const string tag_Joystick = "Joystick";
    public const string tag_CoinPoint = "CoinPoint";
    public const string tag_BO_box = "BO_box";
    public const string tag_MapBorder = "MapBorder";
    public const string tag_Crossing = "Crossing";
    /// <summary>
    /// The value is lowercase "fireing", unlike the capitalised values around it. C# string
    /// equality is case-sensitive, so use the exact value.
    /// </summary>
    public const string tag_Fireing = "fireing";

    public const string tag_Steel = "Steel";
    public const string tag_Water = "Water";
    public const string tag_Rampart = "Rampart";

    public const string tag_Npc = "Npc";
    public const string tag_Hero = "Hero";
    public const string tag_Boss = "Boss";

    /// <summary>
    /// The constant name starts with a lowercase npc, but its value is "NpcBullet".
    /// </summary>
    public const string tag_npcBullet = "NpcBullet";
    public const string tag_HeroBullet = "HeroBullet";
    public const string tag_HeroNormalBullet = "HeroNormalBullet";

    /// <summary>
    /// The value "cannon" is lowercase even though the constant name is capitalised.
    /// </summary>
    public const string tag_Cannon = "cannon";
    public const string tag_CiBaoTaBullet = "CiBaoTaBullet";
    public const string tag_GuangLingTaBullet = "GuangLingTaBullet";
    public const string tag_BaoLieBullet = "BaoLieBullet";

    public const string tag_Home = "Home";
    public const string tag_EnemyHome = "EnemyHome";

    /// <summary>
    /// All prop values are lowercase with no separator, unlike the capitalised constant names.
    /// </summary>
    public const string tag_PropTimeStop = "proptimestop";
    public const string tag_PropBaoHu = "propbaohu";
    public const string tag_PropShaQuanPing = "propshaquanping";
    public const string tag_PropTieQiao = "proptieqiao";
    public const string tag_PropHpPackage = "prophppackage";
    public const string tag_PropXunZhang = "propxunzhang";

    /// <summary>
    /// These object values are lowercase as well.
    /// </summary>
    public const string tag_ChiLun = "chilun";
    public const string tag_CiBaoTa = "cibaota";
    public const string tag_GuangLingTa = "guanglingta";
     public const string tag_DiaoBao = "diaobao";
     public const string tag_ChuanSongMen = "chuansongmen";
}

/// <summary>
/// Holds string constants that give each entry a fixed text identifier, plus one instance field,
/// LevelGold. There are no methods, so the class only supplies names for other code to use. The
/// constants fall into groups: general entries, one name per tank, thirteen per-tank stat entries
/// for each of six tanks, fragment counts, and prize-pool and purchase entries. Because these are
/// const fields, C# copies each value into the code that uses it when that code is compiled. The
/// value, not the constant's name, is the identifier that matters.
/// </summary>
public class SaveData {
    /// <summary>
    /// The name and the value differ in case (UserName versus "username"). C# string equality with
    /// == is case-sensitive, so hand-written text must match the value exactly.
    /// </summary>
    public const string UserName = "username";
    /// <summary>
    /// The value shares no text with the constant's name, so anything matching on the string must
    /// use the value, not the word loginAmount.
    /// </summary>
    public const string loginAmount = "lianxuLogin";
    /// <summary>
    /// lastLoginTime and lastLightTime differ by a single word in both name and value, yet they
    /// name two separate entries.
    /// </summary>
    public const string lastLoginTime = "lastLoginTime";
    public const string lastLightTime = "lastLightTime";
    public const string lastReshLevel = "lastReshLevel";
    public const string music = "music";
    public const string sound = "sound";
    public const string wish = "wish";
    public const string doubleGold = "doubleGold";
    public const string bombers = "bombers";
    public const string xiongBaos = "xiongbao";
    public const string cannons = "cannons";
    public const string buyedTieQiao = "tieqiao";
    public const string buyedHp = "buyHp";
    public const string unLockLevel = "unLockLevel";
    public const string newLevel = "newLevel";
    /// <summary>
    /// curCheckedTank ("curCheckedTank") and TempCheckedTank ("tempcheckedtank") have different
    /// values, so they name two independent entries.
    /// </summary>
    public const string curCheckedTank = "curCheckedTank";
    public const string TempCheckedTank = "tempcheckedtank";
    public const string goldCount = "goldcount";
    public const string diamondCount = "diamondcount";
    /// <summary>
    /// The value is spelled differently from the constant's name, so always go through the constant
    /// to keep the exact text.
    /// </summary>
    public const string lightingCount = "lightingcout";

    /// <summary>
    /// The tank-name values are lowercase except xiongMao. Only some of them equal the prefix of
    /// the matching stat values below: feiJiTank is "feiji", while feiJiTankHp is "feiJihp".
    /// </summary>
    public const string huiXiongTank = "huixiong";
    public const string tianQiTank = "tianqi";
    public const string huanYingTank = "huanying";
    public const string heJinTank = "hejin";
    public const string feiJiTank = "feiji";
    /// <summary>
    /// This constant has no Tank suffix, unlike its siblings, while its stat constants below are
    /// named xiongMaoTank..., so search for both forms.
    /// </summary>
    public const string xiongMao = "xiongMao";

    /// <summary>
    /// Each of the six tanks gets the same thirteen entries in the same order, so a new stat needs
    /// one constant in every block. Suffix casing varies between blocks: huiXiongTankMoveSpeed is
    /// "huixiongmoveSpeed", but tianQiTankMoveSpeed is "tianqimovespeed". Values therefore cannot
    /// be rebuilt by joining a prefix to a shared suffix.
    /// </summary>
    public const string huiXiongTankHp = "huixionghp";
    public const string huiXiongTankAttack = "huixiongAttack";
    public const string huiXiongTankFire = "huixiongFire";
    public const string huiXiongTankBulletSpeed = "huixiongbulletSpeed";
    public const string huiXiongTankMoveSpeed = "huixiongmoveSpeed";
    public const string huiXiongTankTimeStop = "huixiongtimestop";
    public const string huiXiongTankBaoHu = "huixiongbaohu";
    public const string huiXiongTankTieQiao = "huixiongtieqiao";
    public const string huiXiongTankXunZhang = "huixiongxunzhang";
    public const string huiXiongTankShengmingHuifu = "huixiongshengminghuifu";
    public const string huiXiongTankCLS = "huixiongcls";
    public const string huiXiongTankGoldAdd = "huixionggoldadd";
    public const string huiXiongTankScoreAdd = "huixiongscoreadd";

    public const string tianQiTankHp = "tianqihp";
    public const string tianQiTankAttack = "tianqiAttack";
    public const string tianQiTankFire = "tianqiFire";
    public const string tianQiTankBulletSpeed = "tianqibulletSpeed";
    public const string tianQiTankMoveSpeed = "tianqimovespeed";
    public const string tianQiTankTimeStop = "tianqitimestop";
    public const string tianQiTankBaoHu = "tianqibaohu";
    public const string tianQiTankTieQiao = "tianqitieqiao";
    public const string tianQiTankXunZhang = "tianqixunzhang";
    public const string tianQiTankShengmingHuifu = "tianqishengminghuifu";
    public const string tianQiTankCLS = "tianqicls";
    public const string tianQiTankGoldAdd = "tianqigoldadd";
    public const string tianQiTankScoreAdd = "tianqiscoreadd";

    public const string huanYingTankHp = "huanyinghp";
    public const string huanYingTankAttack = "huanyingAttack";
    public const string huanYingTankFire = "huanyingfire";
    public const string huanYingTankBulletSpeed = "huanyingbulletSpeed";
    public const string huanYingTankMoveSpeed = "huanyingmoveSpeed";
    public const string huanYingTankTimeStop = "huanyingtimestop";
    public const string huanYingTankBaoHu = "huanyingbaohu";
    public const string huanYingTankTieQiao = "huanyingtieqiao";
    public const string huanYingTankXunZhang = "huanyingxunzhang";
    public const string huanYingTankShengmingHuifu = "huanyingshengminghuifu";
    public const string huanYingTankCLS = "huanyingcls";
    public const string huanYingTankGoldAdd = "huanyinggoldadd";
    public const string huanYingTankScoreAdd = "huanyingscoreadd";

    public const string heJinTankHp = "hejinhp";
    public const string heJinTankAttack = "hejinAttack";
    public const string heJinTankFire = "hejinfire";
    public const string heJinTankBulletSpeed = "hejinbulletSpeed";
    public const string heJinTankMoveSpeed = "hejinmoveSpeed";
    public const string heJinTankTimeStop = "hejintimestop";
    public const string heJinTankBaoHu = "hejinbaohu";
    public const string heJinTankTieQiao = "hejintieqiao";
    public const string heJinTankXunZhang = "hejinxunzhang";
    public const string heJinTankShengmingHuifu = "hejinshengminghuifu";
    public const string heJinTankCLS = "hejincls";
    public const string heJinTankGoldAdd = "hejingoldadd";
    public const string heJinTankScoreAdd = "hejinscoreadd";

    /// <summary>
    /// Every value in this block keeps the capital J, unlike the all-lowercase value of feiJiTank.
    /// </summary>
    public const string feiJiTankHp = "feiJihp";
    public const string feiJiTankAttack = "feiJiAttack";
    public const string feiJiTankFire = "feiJifire";
    public const string feiJiTankBulletSpeed = "feiJibulletSpeed";
    public const string feiJiTankMoveSpeed = "feiJimoveSpeed";
    public const string feiJiTankTimeStop = "feiJitimestop";
    public const string feiJiTankBaoHu = "feiJibaohu";
    public const string feiJiTankTieQiao = "feiJitieqiao";
    public const string feiJiTankXunZhang = "feiJixunzhang";
    public const string feiJiTankShengmingHuifu = "feiJishengminghuifu";
    public const string feiJiTankCLS = "feiJicls";
    public const string feiJiTankGoldAdd = "feiJigoldadd";
    public const string feiJiTankScoreAdd = "feiJiscoreadd";

    public const string xiongMaoTankHp = "xiongMaohp";
    public const string xiongMaoTankAttack = "xiongMaoAttack";
    public const string xiongMaoTankFire = "xiongMaofire";
    public const string xiongMaoTankBulletSpeed = "xiongMaobulletSpeed";
    public const string xiongMaoTankMoveSpeed = "xiongMaomoveSpeed";
    public const string xiongMaoTankTimeStop = "xiongMaotimestop";
    public const string xiongMaoTankBaoHu = "xiongMaobaohu";
    public const string xiongMaoTankTieQiao = "xiongMaotieqiao";
    public const string xiongMaoTankXunZhang = "xiongMaoxunzhang";
    public const string xiongMaoTankShengmingHuifu = "xiongMaoshengminghuifu";
    public const string xiongMaoTankCLS = "xiongMaocls";
    public const string xiongMaoTankGoldAdd = "xiongMaogoldadd";
    public const string xiongMaoTankScoreAdd = "xiongMaoscoreadd";

    /// <summary>
    /// For these four fragment entries, each value is the same text as its constant's name.
    /// </summary>
    public const string CatCannonFlagmentNum = "CatCannonFlagmentNum";//喵炮碎片
    public const string CatClawFlagmentNum = "CatClawFlagmentNum";//喵爪碎片
    public const string LenpardMetalFlagmentNum = "LenpardMetalFlagmentNum"; //猎豹金属碎片
    public const string LenpardCannonFlagmentNum = "LenpardCannonFlagmentNum";//猎炮碎片

    /// <summary>
    /// Name and value also match for these four. PrizePllsNum03 breaks the PrizePoolNum pattern and
    /// must be referenced by that exact name.
    /// </summary>
    public const string DiamondBuzu20 = "DiamondBuzu20";//购物20个钻石补足
    public const string PrizePoolNum01 = "PrizePoolNum01";//猎豹之炮
    public const string PrizePoolNum02 = "PrizePoolNum02";//神之飞翼
    public const string PrizePllsNum03 = "PrizePllsNum03";//毁灭骑士

    /// <summary>
    /// The value is "GlodNum", which differs from goldCount's "goldcount", so these two constants
    /// never name the same entry.
    /// </summary>
    public const string GoldNum = "GlodNum";//金币
    public const string BuyTankHeJinKind = "BuyTankHeJinKind";
    public const string BuyProLiBao = "BuyProLiBao";//买豪华礼包
    public const string BuyVipLiBao = "BuyVipLiBao";//买vip礼包

    /// <summary>
    /// This is the only non-const member. Each SaveData instance has its own LevelGold starting at
    /// 0, and it can be reached only through an instance, unlike every constant above.
    /// </summary>
    public int LevelGold = 0;
}

/*
 * Holds the game's shared player and session state in one MonoBehaviour singleton, which other
 * code reaches through Global.Instance once Awake has run. Most properties are thin wrappers that
 * read or write a named key through one private DataAccess object, so their values outlive a
 * session. Plain fields and a few backed properties hold per-run state that is lost when the
 * object goes away. A daily cycle ties several members together: TongGuanTimesRefresh clears the
 * per-level pass counts and calls ActivenessRefresh when the calendar date changes, while the task
 * setters and the IsBoundTaskOver getter add activeness in steps of 5. Tank stats combine a stored
 * per-tank level with TankData lookups and apply the stored wish where it matches. Static draw
 * methods pick a prize or fragment kind from weighted lists, using a System.Random seeded from the
 * clock.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Threading;



/// <summary>
/// Every member is an instance member except the draw methods. The fragment draws among them still
/// read Instance.CurCheckedLevel, so a Global must have woken before they run.
/// </summary>
public class Global : MonoBehaviour

{
    /// <summary>
    /// Set in Awake, so it is null until the first Global wakes and is replaced by each later one
    /// that wakes.
    /// </summary>
    private static Global instance;
    public int _vipTimes;
    private int userRanking;
    /// <summary>
    /// Cleared whenever CurScores is set to 0; nothing else in this class changes it.
    /// </summary>
    public int CurReviveTimes;
    public EnumData.CameraAngle cameraAngle;
    public GameObject Feature;
    public bool Falling;

    
    /// <summary>
    /// Single store behind every persisted property. The key string is what ties a saved value to
    /// its property, so renaming a key makes the property return its read fallback (the second
    /// argument) instead of the saved value.
    /// </summary>
    private DataAccess data = new DataAccess();
    public string Notice=string.Empty;
    private string udid=string.Empty;

    //玩家性别,名字,个人头像等
    private string userIco=string.Empty;
   




    //一关的本局计时
    public TimeSpan Timer = new TimeSpan();
    /// <summary>
    /// Compared against Timer by AddBound. A Timer equal to this value, or any nonzero Timer, lets
    /// a pickup count; a Timer still at its default of zero does not.
    /// </summary>
    public TimeSpan NUllTimer = new TimeSpan(0, 50, 0);


  

    /// <summary>
    /// Unity runs Awake before any Start, so Start methods elsewhere can rely on Instance, but
    /// another object's Awake may still run before this one and see null.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

    public static Global Instance
    {
        get { return instance; }
    }

  
    /// <summary>
    /// UDID, icon and ranking live only in memory fields and start empty or zero on each launch.
    /// UserName goes through the store instead.
    /// </summary>
    public string UserUDID
    {
        set { udid = value; }
        get { return udid; }

    }

    public string UserName
    {
        get { return data.DataReadString("userName", "");}
        set { data.DataWrite("userName", value); }
    }



    public string UserIco
    {
        set { userIco = value; }
        get { return userIco; }

    }

  
    public int UserRanking
    {
        set { userRanking = value;}
        get { return userRanking; }
    }

    /// <summary>
    /// The setter logs the value through MonoBehaviour.print before writing it. The getter reads 0
    /// when nothing is stored.
    /// </summary>
    public int UserScore
    {
        set
        {
            print("userScore:"+value);
            data.DataWrite("userScoreForList", value);
        }
        get { return data.DataReadInt("userScoreForList", 0); }
    }

    public int UserChallengeScore
    {
        set { data.DataWrite("userChallengeScore", value); }
        get { return data.DataReadInt("userChallengeScore", 0); }

    }

    
    public int LoginAmount
    {
        set { data.DataWrite("lianxuLogin", value); }
        get { return data.DataReadInt("lianxuLogin", 0); }
    }

    /// <summary>
    /// Kept as raw text, and this class never parses it, so its format is whatever the writer
    /// chose.
    /// </summary>
    public string LastLoginTime
    {
        set { data.DataWrite("lastLoginTime", value); }
        get { return data.DataReadString("lastLoginTime", string.Empty); }
    }
    #region 教学开关
    /// <summary>
    /// Every guide flag reads false until a true is written, so on a fresh store all of them are
    /// unset.
    /// </summary>
    public bool Guide_Bombers
    {
        set { data.DataWrite("guidebomber", value); }
        get { return data.DataReadBool("guidebomber", false); }
    }
    public bool Guide_Level01_start
    {
        set { data.DataWrite("guidelevel01start", value); }
        get { return data.DataReadBool("guidelevel01start", false); }
    }
    public bool Guide_Prop_start
    {
        set { data.DataWrite("guidepropstart", value); }
        get { return data.DataReadBool("guidepropstart", false); }
    }
    public bool Guide_Control
    {
        set { data.DataWrite("guidecontrol", value); }
        get { return data.DataReadBool("guidecontrol", false); }
    }

    public bool Guide_Level02_up
    {
        set { data.DataWrite("guidelevel02up", value); }
        get { return data.DataReadBool("guidelevel02up", false); }
    }
    public bool Guide_tank_up
    {
        set { data.DataWrite("guidetankup", value); }
        get { return data.DataReadBool("guidetankup", false); }
    }
    public bool Guide_Revive
    {
        set { data.DataWrite("guiderevive", value); }
        get { return data.DataReadBool("guiderevive", false); }
    }
    public bool Guide_CiBaoTa
    {
        set { data.DataWrite("guideciBaota", value); }
        get { return data.DataReadBool("guideciBaota", false); }
    }
#endregion
    public bool NewLiBao_VIP
    {
        set { data.DataWrite("newlibao_VIP", value); }
        get { return data.DataReadBool("newlibao_VIP", false); }
    }

    public bool First001
    {
        set { data.DataWrite("first001", value); }
        get { return data.DataReadBool("first001", false); }
    }

    public bool First002
    {
        set { data.DataWrite("first002", value); }
        get { return data.DataReadBool("first002", false); }
    }
    public bool First003
    {
        set { data.DataWrite("first003", value); }
        get { return data.DataReadBool("first003", false); }
    }
    public bool First004
    {
        set { data.DataWrite("first004", value); }
        get { return data.DataReadBool("first004", false); }
    }

    /// <summary>
    /// Reads 3 when nothing is stored. The setter writes any value, negatives included.
    /// </summary>
    public int FreeRevive
    {
        set { data.DataWrite("freerevive", value); }
        get { return data.DataReadInt("freerevive", 3); }
    }




    /// <summary>
    /// Resets the daily state when the stored stamp is empty or names a different calendar date
    /// than _nowTime. It clears every nonzero pass count for levels 0 to 44, replaces the stamp
    /// with _nowTime and calls ActivenessRefresh. Only .Date is compared, so a second call on the
    /// same date changes nothing whatever the time of day. Both branches do the same work; the
    /// first only skips the parse when no stamp exists yet.
    /// </summary>
    public void TongGuanTimesRefresh(DateTime _nowTime)
    {
        if (LastPassNumberUpdate==string.Empty)
        {
            // Only nonzero counts are written, so a level that was never played costs a read but
            // no write.
            for (int i = 0; i < 45 ; i++)
            {
                if (GetCurrentPassNumber(i)!=0)
                {
                    SetCurrentPassNumber(i,0);
                }
            }
            // The stamp is written with DateTime.ToString and read back with DateTime.Parse. Both
            // use the invariant culture, so a change of the device's culture reads it the same.
            LastPassNumberUpdate = _nowTime.ToString(System.Globalization.CultureInfo.InvariantCulture);


            // Runs after the new stamp is saved. If it throws, a later call on the same date still
            // finds today's stamp and does not clear the counts again.
            ActivenessRefresh();
        }
        else if (DateTime.Parse(LastPassNumberUpdate, System.Globalization.CultureInfo.InvariantCulture).Date != _nowTime.Date)
        {
            
            // DateTime.Parse in the condition above throws a FormatException when the stored text
            // is not a date it can read. Any other writer of LastPassNumberUpdate must therefore
            // keep the invariant-culture form.
            for (int i = 0; i < 45 ; i++)
            {
                if (GetCurrentPassNumber(i) != 0)
                {
                    SetCurrentPassNumber(i,0);
                }
            }


            LastPassNumberUpdate = _nowTime.ToString(System.Globalization.CultureInfo.InvariantCulture);


            ActivenessRefresh();
        }
    }

    /// <summary>
    /// Clears one level's count outside the daily cycle. The stamp is left alone, so the next date
    /// change still triggers the full reset.
    /// </summary>
    public void ForceRefreshTongGuanCiShu(int _level)
    {
        SetCurrentPassNumber(_level,0);

    }



    #region 音乐控制

    /// <summary>
    /// Music and Sound both read true until a false is stored, so audio is on by default.
    /// </summary>
    public bool Music
    {
        set { data.DataWrite("music", value); }
        get { return data.DataReadBool("music", true); }
    }
    public bool Sound
    {
        set { data.DataWrite("sound", value); }
        get { return data.DataReadBool("sound", true); }
    }
    #endregion

    //许愿界面许的愿望
    public string WishGod
    {
        // GetTankHpLevel and TankATKForCheck compare this text with EnumData.Wish member names via
        // ToString. A wish therefore takes effect only when the stored text is exactly one
        // member's name, and only one wish can be active at a time.
        set
        { data.DataWrite("wish", value); }
        get
        { return data.DataReadString("wish", string.Empty); }
    }


    /// <summary>
    /// Zeroes the activeness total, every task counter and the claimed reward level. The
    /// task01TankNumber and task03LevelOverTimes setters run their threshold checks on the way, but
    /// no branch matches a value of 0, so no activeness is added back after CurActiveness is
    /// cleared.
    /// </summary>
    public void ActivenessRefresh()
    {
        CurActiveness=0;
        task01OverTimesForActiveness=0;
        task01TankNumber=0;
        task02OverTimesForActiveness=0;
        task03LevelOverTimes = 0;
        task03OverTimesForActiveness=0;
        task04OverTimesForActiveness=0;
        task05OverTimesForActiveness=0;
        task06OverTimesForActiveness=0;
        LingquBoundsLevel=0;
    }


    //活跃度
    public int CurActiveness
    {
        // In this class it only grows, in steps of 5, from the task setters and IsBoundTaskOver,
        // and only ActivenessRefresh sets it back to 0. No upper bound is applied.
        set { data.DataWrite("activeness", value); }
        get { return data.DataReadInt("activeness", 0); }
    }

    //最高领到过的奖励等级
    public int LingquBoundsLevel
    {
        // Only reset here, by ActivenessRefresh; nothing else in this class reads or changes it.
        set { data.DataWrite("lingqujianglilevel", value); }
        get { return data.DataReadInt("lingqujianglilevel", 0); }
    }








    #region task01 part
    /// <summary>
    /// Step counter for task 1, running from 0 to 5. Only the task01TankNumber setter advances it,
    /// one step per qualifying set.
    /// </summary>
    public int task01OverTimesForActiveness
    {
        set
        {
            data.DataWrite("task01overtimesforactiveness", value);
        }
        get { return data.DataReadInt("task01overtimesforactiveness", 0); }
    }

    /// <summary>
    /// Stores the task-1 tank count, then tests the stored value against 150, 120, 90, 60 and 30,
    /// highest first. Only the highest threshold reached is tested, and it advances
    /// task01OverTimesForActiveness (adding 5 activeness) only when that counter is exactly one
    /// step below. For example, with the counter at 2, setting 95 gives 3 and +5. With the counter
    /// at 0, setting 95 does nothing, because the 90 branch wants 2. Counts that rise in small
    /// steps pass each threshold in turn.
    /// </summary>
    public int task01TankNumber
    {
        set
        {
            data.DataWrite("task01tanknumforactivenes", value);




            // The test reads the value back from the store rather than using value, so it sees
            // what DataAccess actually kept.
            if (data.DataReadInt("task01tanknumforactivenes", 0) >= 150)
            {
                if (task01OverTimesForActiveness == 4)
                {
                    // At 150 the counter reaches 5, its last step. Later sets at 150 or above find
                    // it at 5 and add nothing more.
                    task01OverTimesForActiveness = 5;
                    CurActiveness +=5;
                }

            }
            else if (data.DataReadInt("task01tanknumforactivenes", 0) >= 120)
            {
                if (task01OverTimesForActiveness == 3)
                {
                    task01OverTimesForActiveness = 4;
                    CurActiveness +=5;
                }

            }
            else if (data.DataReadInt("task01tanknumforactivenes", 0) >= 90)
            {
                if (task01OverTimesForActiveness == 2)
                {
                    task01OverTimesForActiveness = 3;
                    CurActiveness += 5;
                }

            }
            else if (data.DataReadInt("task01tanknumforactivenes", 0) >= 60)
            {
                if (task01OverTimesForActiveness == 1)
                {
                    task01OverTimesForActiveness = 2;
                    CurActiveness += 5;
                }

            }
            else if (data.DataReadInt("task01tanknumforactivenes", 0) >= 30)
            {
                if (task01OverTimesForActiveness == 0)
                {
                    task01OverTimesForActiveness = 1;
                    CurActiveness += 5;
                }

            }



        }
        get { return data.DataReadInt("task01tanknumforactivenes", 0); }
    }


    #endregion







    #region task02 part
    //每日完成任务2的次数
    public int task02OverTimesForActiveness
    {
        // Plain store. Nothing in this class advances the task 2, 4 or 5 counters;
        // ActivenessRefresh only clears them.
        set
        {
            data.DataWrite("task02overtimesforactiveness", value);

           
        }
        get { return data.DataReadInt("task02overtimesforactiveness", 0); }
    }

    #endregion







    #region task03 part




     //每日完成任务3的次数
    public int task03OverTimesForActiveness
    {
        set
        {
            data.DataWrite("task03overtimesforactiveness", value);
        }
        get { return data.DataReadInt("task03overtimesforactiveness", 0); }
    }





    /// <summary>
    /// Stores the task-3 count, then matches the stored value exactly against 1 to 5. Each match
    /// advances task03OverTimesForActiveness from the step just below and adds 5 activeness; for
    /// example, setting 3 with the counter at 2 makes it 3. A value of 0 or above 5 matches
    /// nothing. Skipping a number, such as setting 3 with the counter at 1, leaves the counter
    /// where it is until the matching value is set.
    /// </summary>
    public int task03LevelOverTimes
    {
        set
        {
            data.DataWrite("task03levelovertimesforactivenes", value);


            //当通关数加1后，活跃度处理
            if (data.DataReadInt("task03levelovertimesforactivenes", 0) == 1)
            {
                if (task03OverTimesForActiveness == 0)
                {
                    task03OverTimesForActiveness = 1;
                    CurActiveness += 5;
                }
            }
            else if (data.DataReadInt("task03levelovertimesforactivenes", 0) == 2)
            {
                if (task03OverTimesForActiveness == 1)
                {
                    task03OverTimesForActiveness = 2;
                    CurActiveness +=5;
                }

            }
            else if (data.DataReadInt("task03levelovertimesforactivenes", 0) == 3)
            {
                if (task03OverTimesForActiveness== 2)
                {
                    task03OverTimesForActiveness = 3;
                    CurActiveness += 5;
                }

            }
            else if (data.DataReadInt("task03levelovertimesforactivenes", 0) == 4)
            {
                if (task03OverTimesForActiveness == 3)
                {
                    task03OverTimesForActiveness = 4;
                    CurActiveness += 5;
                }

            }
            else if (data.DataReadInt("task03levelovertimesforactivenes", 0) == 5)
            {
                if (task03OverTimesForActiveness == 4)
                {
                    task03OverTimesForActiveness = 5;
                    CurActiveness += 5;
                }

            }



        }
        get { return data.DataReadInt("task03levelovertimesforactivenes", 0); }
    }
    #endregion








    #region task04 part

    public int task04OverTimesForActiveness
    {
        set
        {
            data.DataWrite("task04overtimesforactiveness", value);
        }
        get { return data.DataReadInt("task04overtimesforactiveness", 0); }
    }

    #endregion




    #region task05 part
    //每日完成任务5的次数
    public int task05OverTimesForActiveness
    {
        set
        {
            data.DataWrite("task05overtimesforactiveness", value);
        }
        get { return data.DataReadInt("task05overtimesforactiveness", 0); }
    }


    #endregion




    #region task06 part
    //每日完成任务6的次数
    public int task06OverTimesForActiveness
    {
        // Step counter for task 6, advanced from 0 to 1 and then to 2 only by reads of
        // IsBoundTaskOver that return true.
        set
        {
            data.DataWrite("task06overtimesforactiveness", value);

            
        }
        get { return data.DataReadInt("task06overtimesforactiveness", 0); }
    }

   

   

    



    #endregion




    /// <summary>
    /// 传入的参数是关数level，关数level从0开始
    /// </summary>
    /// <param name="_level"></param>
    /// <returns></returns>
    public string BoundKind(int _level)
    {
        // Picks a reward kind from the 1-based level number's position in its group of five.
        // Positions 1 and 2 give the first string and positions 3 and 5 the second. Position 4
        // picks one of three item strings, rotating every fifteen levels: 4, 19 and 34; 9, 24 and
        // 39; 14, 29 and 44. A position-4 level outside those lists, such as 49, and a negative
        // level with a negative remainder both fall to the last string. Example: level 13 gives
        // number 14, position 4, the third item list.
        if (((_level + 1) % 5 == 1) || ((_level + 1) % 5 == 2))
        {
            return "金币";
        }
        else if (((_level + 1) % 5 == 3) || ((_level + 1) % 5 == 0))
        {
            return "钻石";
        }
        else if ((_level + 1 == 4) || (_level + 1 == 19) || (_level + 1 == 34))
        {
            return "铜墙铁壁";

        }
        else if ((_level + 1 == 9) || (_level + 1 == 24) || (_level + 1 == 39))
        {
            return "超级导弹";

        }
        else if ((_level + 1 == 14) || (_level + 1 == 29) || (_level + 1 == 44))
        {
            return "轰炸机群";

        }
        else
        {
            return "什么都木有";
        }

    }

    /// <summary>
    /// 最大通过次数
    /// </summary>
    public int MaxPassNumber(int _level)
    {
        // Daily pass limit by position in the group of five: 6, 3, 2, 1, 2. When _level + 1 is
        // negative and not a multiple of 5, C# gives a negative remainder and it falls to 0. For
        // example, -2 gives -1 % 5 == -1.
        if ((_level + 1) % 5 == 1)
        {
            return 6;
        }
        else if ((_level + 1) % 5 == 2)
        {
            return 3;
        }
        else if ((_level + 1) % 5 == 3)
        {
            return 2;
        }
        else if ((_level + 1) % 5 == 4)
        {
            return 1;
        }
        else if ((_level + 1) % 5 == 0)
        {
            return 2;
        }
        else
        {
            return 0;
        }
    }

    


    //最后更新通关次数的时间
    public string LastPassNumberUpdate
    {
        // Empty until the first daily reset. An empty value sends TongGuanTimesRefresh into its
        // first-run branch.
        set { data.DataWrite("lastReshLevel", value); }
        get { return data.DataReadString("lastReshLevel", string.Empty); }
    }



    //当前通关次数
    public int GetCurrentPassNumber(int _level) 
    {
        // Each level has its own key, made by appending the level number to a fixed prefix, so
        // level 12 uses the prefix followed by 12. A level with nothing stored reads 0.
        return data.DataReadInt("CurrentPassNumber" + _level, 0); 
    }
    public void SetCurrentPassNumber(int _level,int _num)
    {
        data.DataWrite("CurrentPassNumber"+_level,_num);
    }


    /// <summary>
    /// Uses the same key as Get/SetCurrentPassNumber(CurCheckedLevel). While CurCheckedLevel is
    /// still -1, the key ends in -1, which the daily reset's loop over 0 to 44 never clears.
    /// </summary>
    public int CurrentPassNumberForCheck
    {
        set { data.DataWrite("CurrentPassNumber"+CurCheckedLevel, value); }
        get { return data.DataReadInt("CurrentPassNumber"+CurCheckedLevel, 0); }
    }

    
    //通关的所有关卡的时间都跟这个有关
    public int CurCheckedLevel = -1;

 
    /// <summary>
    /// Reward amount by band of five levels (0 to 4, 5 to 9, and so on up to 40 to 44) and by the
    /// same group position that BoundKind uses. Position 1 pays 100 in the first band, rising by 50
    /// per band, and position 2 pays 200, rising by 100. Positions 3 and 5 step up once every three
    /// bands, and position 4 always pays 1. Example: level 27 sits in band 25 to 29 and (27+1)%5 ==
    /// 3, so it returns 2. Levels 45 and above, and negatives whose remainder matches no case,
    /// return 0.
    /// </summary>
    public int BoundCount(int _level)
    {
        if (_level < 5)
        {
            switch ((_level + 1) % 5)
            {
                case 0:
                    {
                        return 2;
                    }
                case 1:
                    {
                        return 100;
                    }
                case 2:
                    {
                        return 200;
                    }
                case 3:
                    {
                        return 1;
                    }
                case 4:
                    {
                        return 1;
                    }
            }
        }
        else if (5 <= _level && _level < 10)
        {
            switch ((_level + 1) % 5)
            {
                case 0:
                    {
                        return 2;
                    }
                case 1:
                    {
                        return 150;
                    }
                case 2:
                    {
                        return 300;
                    }
                case 3:
                    {
                        return 1;
                    }
                case 4:
                    {
                        return 1;
                    }
            }
        }
        else if (10 <= _level && _level < 15)
        {
            switch ((_level + 1) % 5)
            {
                case 0:
                    {
                        return 2;
                    }
                case 1:
                    {
                        return 200;
                    }
                case 2:
                    {
                        return 400;
                    }
                case 3:
                    {
                        return 1;
                    }
                case 4:
                    {
                        return 1;
                    }
            }
        }
        else if (15 <= _level && _level < 20)
        {
            switch ((_level + 1) % 5)
            {
                case 0:
                    {
                        return 3;
                    }
                case 1:
                    {
                        return 250;
                    }
                case 2:
                    {
                        return 500;
                    }
                case 3:
                    {
                        return 2;
                    }
                case 4:
                    {
                        return 1;
                    }
            }
        }
        else if (20 <= _level && _level < 25)
        {
            switch ((_level + 1) % 5)
            {
                case 0:
                    {
                        return 3;
                    }
                case 1:
                    {
                        return 300;
                    }
                case 2:
                    {
                        return 600;
                    }
                case 3:
                    {
                        return 2;
                    }
                case 4:
                    {
                        return 1;
                    }
            }
        }
        else if (25 <= _level && _level < 30)
        {
            switch ((_level + 1) % 5)
            {
                case 0:
                    {
                        return 3;
                    }
                case 1:
                    {
                        return 350;
                    }
                case 2:
                    {
                        return 700;
                    }
                case 3:
                    {
                        return 2;
                    }
                case 4:
                    {
                        return 1;
                    }
            }
        }
        else if (30 <= _level && _level < 35)
        {
            switch ((_level + 1) % 5)
            {
                case 0:
                    {
                        return 4;
                    }
                case 1:
                    {
                        return 400;
                    }
                case 2:
                    {
                        return 800;
                    }
                case 3:
                    {
                        return 3;
                    }
                case 4:
                    {
                        return 1;
                    }
            }
        }
        else if (35 <= _level && _level < 40)
        {
            switch ((_level + 1) % 5)
            {
                case 0:
                    {
                        return 4;
                    }
                case 1:
                    {
                        return 450;
                    }
                case 2:
                    {
                        return 900;
                    }
                case 3:
                    {
                        return 3;
                    }
                case 4:
                    {
                        return 1;
                    }
            }
        }
        else if (40 <= _level && _level < 45)
        {
            switch ((_level + 1) % 5)
            {
                case 0:
                    {
                        return 4;
                    }
                case 1:
                    {
                        return 500;
                    }
                case 2:
                    {
                        return 1000;
                    }
                case 3:
                    {
                        return 3;
                    }
                case 4:
                    {
                        return 1;
                    }
            }
        }

        return 0;
    }



    //最后更新体力的时间
    public string LastLightingTime
    {
        set { data.DataWrite("lastLightTime", value); }
        get { return data.DataReadString("lastLightTime", string.Empty); }
    }

    //最大体力值
    public int MaxLightingCount
    {
        // Fixed cap of 999, enforced only by the LightingCount setter.
        get { return 999; }
    }

    //剩余体力值
    public int LightingCount
    {
        // Values above 999 are stored as 999. There is no lower bound, so a negative value is
        // stored as given. Every set raises UpdateLighting, even when the value has not changed,
        // and reads give 30 when nothing is stored.
        set {
            if (value > MaxLightingCount)
            {
                value = MaxLightingCount;
            }
            data.DataWrite("lightingcout", value);
            UpdateLighting = true;
        }
        get { return data.DataReadInt("lightingcout", 30); }
    }



    //拥有金币数量
    public int GoldCount
    {
        // Each set raises UpdateGoldShow. No check stops the stored count from going negative.
        set
        {
            data.DataWrite("goldcount", value);
            UpdateGoldShow = true;
            
        }
        get { return data.DataReadInt("goldcount", 0); }
    }


    //拥有钻石数量
    public int DiamondCount
    {
        // Each set raises UpdateDiamond, with the same lack of a lower bound as GoldCount.
        set
        {
            data.DataWrite("diamondcount", value);
            UpdateDiamond = true;
        }
        get { return data.DataReadInt("diamondcount", 0); }
    }


    /// <summary>
    /// 解锁到的关卡
    /// </summary>
    public int UnLockLevel
    {
        // A value of 45 or more is dropped without a write, so the stored level keeps its old
        // value. Anything below 45 is written, negatives included.
        set { 
            if(value<45)
            data.DataWrite("unLockLevel", value); }
        get { return data.DataReadInt("unLockLevel", 0); }
    }



    //幸运符攻击两倍金币
    public bool DoubleGold
    {
        set { data.DataWrite("doubleGold", value); }
        get { return data.DataReadBool("doubleGold", false); }
    }


    //拥有的轰炸机数量
    public int Bombers
    {
        // Bombers, XiongBaos, Cannons and BuyedTieQiao each read 3 until a value is stored.
        set { data.DataWrite("bombers", value); }
        get { return data.DataReadInt("bombers", 3); }
    }
    //熊宝数量
    public int XiongBaos
    {
        set { data.DataWrite("xiongbao", value); }
        get { return data.DataReadInt("xiongbao", 3); }
    }


    public int Cannons
    {
        set { data.DataWrite("cannons", value); }
        get { return data.DataReadInt("cannons", 3); }
    }

    public int BuyedTieQiao
    {
        set { data.DataWrite("tieqiao", value); }
        get { return data.DataReadInt("tieqiao", 3); }
    }

    /// <summary>
    /// The caps (3, 8, 8 and 3) are only returned for callers to compare against. The matching
    /// fragment-count setters write any value without checking them.
    /// </summary>
    public int CatCaononMaxNum
    {
        get { return 3; }
    }
    public int GetCatCaononFlagement
    {
        set { data.DataWrite("CatCannonFlagmentNum", value); }
        get { return data.DataReadInt("CatCannonFlagmentNum", 0); }
    }

    
    public int CatClawMaxNum
    {
        get { return 8; }
    }
    public int GetCatClawFlagement
    {
        set { data.DataWrite("CatClawFlagmentNum", value); }
        get { return data.DataReadInt("CatClawFlagmentNum", 0); }
    }

    public int GetLenpardMetalFlagmentMaxNum
    {
        get { return 8; }
    }
    public int GetLenpardMetalFlagmentNum
    {
        set { data.DataWrite("LenpardMetalFlagmentNum", value); }
        get { return data.DataReadInt("LenpardMetalFlagmentNum", 0); }
    }

    public int GetLenpardCannonFlagmentMaxNum
    {
        get { return 3; }
    }
    public int GetLenpardCannonFlagmentNum
    {
        set { data.DataWrite("LenpardCannonFlagmentNum", value); }
        get { return data.DataReadInt("LenpardCannonFlagmentNum", 0); }
    }

    public int GetDiamondBuZu20
    {
        set { data.DataWrite("DiamondBuzu20", value); }
        get { return data.DataReadInt("DiamondBuzu20", 0); }
    }

    public int GetNumforGoldOut
    {
        set { data.DataWrite("GlodNum", value); }
        get { return data.DataReadInt("GlodNum", 0); }
    }



    public int GetNumByBuyTank
    {
        set { data.DataWrite("BuyTankHeJinKind", value); }
        get { return data.DataReadInt("BuyTankHeJinKind", 0); }
    }

    public int GetNumByBuyPro
    {
        set { data.DataWrite("BuyProLiBao", value); }
        get { return data.DataReadInt("BuyProLiBao", 0); }
    }

    public int GetNumByBuyVip
    {
        set { data.DataWrite("BuyVipLiBao", value); }
        get { return data.DataReadInt("BuyVipLiBao", 0); }
    }
    private int curGolds;
    /// <summary>
    /// In-memory run total, separate from the stored GoldCount. Each set asks the in-game UI to
    /// refresh when UIGame.Instance tests true.
    /// </summary>
    public int CurGolds
    {
        get { return curGolds; }
        set
        {
            curGolds = value;
            if(UIGame.Instance)
            UIGame.Instance.UpdateGold();
        }
    }

    private int curScores;
    public int CurScores
    {
        get { return curScores; }
        set
        {
            // Setting the score to 0 also resets CurReviveTimes, before the UI refresh.
            if(value==0)
            {
                CurReviveTimes=0;
            }
            curScores = value;
            
            if(UIGame.Instance)
            UIGame.Instance.UpdateScore();
        }
    }

    //通关任务奖励
    public int CurrentDiamond;
    /// <summary>
    /// These reward fields are filled by IsBoundTaskOver, one field per true read. None is cleared
    /// in this class, so a field keeps its value from an earlier level until it is assigned again.
    /// </summary>
    public int CurrentTongQiangTieBi;
    public int CurrentChaoJiDaoDan;
    public int CurrentHongZhaJi;
    public int CurrentBoundGold;




    //不在战斗状态
    private bool gameOver;
    public bool GameOver
    {
        set
        {
            // Setting true takes effect only while GameingA is true; outside a game the flag keeps
            // its old value. Setting false always applies.
            if (value)
            {
                //如果当前在游戏中，才能停止游戏
                if (GameingA)
                {
                    gameOver = value;
                }
            }
            else
            {
                gameOver = value;
            }
              
        }
        get
        {
            return gameOver;
        }
        
    }

    /// <summary>
    /// Constant 0.1, separate from Unity's Time.timeScale and never written here.
    /// </summary>
    public float TimeScale
    {
        get
        {
            return 0.1f;

        }
    }
    



    /// <summary>
    /// Raised by the GoldCount, DiamondCount and LightingCount setters. Nothing in this class
    /// lowers them, so clearing them is left to whatever reads them.
    /// </summary>
    public bool UpdateGoldShow=false;
    public bool UpdateDiamond=false;
    public bool UpdateLighting=false;



    //能否发射超级子弹
    public bool SuperTank = false;

    //当前游戏中
    public bool GameingA=false;

    //游戏暂停
    public bool GamePause = false;

    //boss,是否登场
    public bool BossAppear=false;

    //坦克patrol用
    private bool gameDie;
    public bool GameDie
    {
        set
        {
            // Every set, true or false, is dropped unless GameingA is true, so the flag cannot be
            // cleared outside a game.
            if (GameingA)
            {
                gameDie = value;
            }
        }
        get { return gameDie; }
    }

    /// <summary>
    /// Per-run flags with no persistence. Of these, only XunZhang is read in this class, where it
    /// replaces the checked tank's speed and fire.
    /// </summary>
    public GameObject ignoreGameObject;
    public bool reviveHero;
    public bool reviveHome;
    public bool TimeStop;
    public bool StartTimeStop;
    public bool timeStopPrompt;
    public bool BaoHuZhao;
    public bool StartBaoHuZhao;
    public bool baoHuZhaoPrompt;
    public bool XueBao;
    public bool xueBaoPrompt;
    public bool TieQiao;
    public bool StartTieQiao;
    public bool tieQiaoPrompt;
    public bool XunZhang;
    public bool StartXunZhang;
    public bool xunZhangPrompt;
    public bool BomberOk;
    public bool BomberBoss;
    public bool boundTaskPrompt;
    public EnumData.OverKind overKind;

    #region 钻石属性

    /// <summary>
    /// Nothing in this class sets it back to 0, so it carries over until something sets
    /// BoundCurrentCount.
    /// </summary>
    private int boundCurrentCount;

    public int BoundCurrentCount
    {
        set
        {
            boundCurrentCount = value;
            // The prompt is raised only when the new count equals the level's target exactly, so
            // counting up by one raises it once and jumping past the target does not.
            // CurCheckedLevel must already index the current level in
            // LevelData.levelBounsObjectCount. Nothing in this class clears the flag.
            if (boundCurrentCount == LevelData.levelBounsObjectCount[CurCheckedLevel])
            {
                boundTaskPrompt = true;
            }
        }
        get { return boundCurrentCount; }
    }


    /// <summary>
    /// A getter with side effects. When the count has reached the target, each read advances
    /// task06OverTimesForActiveness by one, up to 2, adds 5 activeness per step, fills one reward
    /// field and returns true. Reading it twice in a finished level therefore counts twice toward
    /// task 6 until the counter is 2. Below the target it returns false and changes nothing.
    /// </summary>
    public bool IsBoundTaskOver
    {
        get
        {

            if (boundCurrentCount >= LevelData.levelBounsObjectCount[CurCheckedLevel])
            {


                if (task06OverTimesForActiveness ==0)
                {
                    task06OverTimesForActiveness = 1;
                    CurActiveness += 5;

                }
                else if (task06OverTimesForActiveness == 1)
                {
                    task06OverTimesForActiveness = 2;
                    CurActiveness += 5;
                }






                #region 完成通关任务给玩家相应的奖励，道具还是钻石，还是金币
                // The reward kind comes from BoundKind and the amount from BoundCount for the same
                // level, so these literals must match BoundKind's strings exactly. Only the
                // matching field is assigned, and a kind with no branch here assigns none.
                // Example: level 2 gives (2+1)%5 == 3, BoundKind's second string, so
                // CurrentDiamond becomes BoundCount(2) = 1.
                if (BoundKind(CurCheckedLevel) == "金币")
                {
                    CurrentBoundGold = BoundCount(CurCheckedLevel);
                }
                else if (BoundKind(CurCheckedLevel) == "钻石")
                {
                    CurrentDiamond = BoundCount(CurCheckedLevel);
                }
                else if (BoundKind(CurCheckedLevel) == "铜墙铁壁")
                {
                    CurrentTongQiangTieBi = BoundCount(CurCheckedLevel);
                }
                else if (BoundKind(CurCheckedLevel) == "超级导弹")
                {
                    CurrentChaoJiDaoDan = BoundCount(CurCheckedLevel);
                }
                else if (BoundKind(CurCheckedLevel) == "轰炸机群")
                {
                    CurrentHongZhaJi = BoundCount(CurCheckedLevel);
                }
                #endregion
                 return true;
            }
            return false;
        }
    }


    

    /// <summary>
    /// Counts a pickup toward the level's task only when _kind equals the target kind stored for
    /// CurCheckedLevel and the Timer condition holds. The increment goes through the
    /// BoundCurrentCount setter, so reaching the target raises boundTaskPrompt.
    /// </summary>
    public void AddBound(int _kind)
    {
        if (_kind == LevelData.levelBounsObjectKind[CurCheckedLevel])
        {
            //如果开始计时前，此时Timer是0，表示不计时，那么在计时前拿到钻石还是要加的
            if (Timer == NUllTimer || Timer.TotalSeconds != 0)
            {
                BoundCurrentCount++;
            }

        }
    }


    #endregion

    private int curHp;
       public int CurHp
    {
        get { return curHp; }
        set { curHp = value; }
    }


    public float CurSpeed=0;
    public int CurATK=0;
    public float CurBulletSpeed = 0;

    EnumData.HeroTank curShowTank;
    public EnumData.HeroTank CurShowTank
    {
        get { return curShowTank; }
        set { curShowTank = value; }
    }
    /// <summary>
    /// Saved as one fixed name per tank, with GangTieXia written as xiongMao, and read back through
    /// the same table. Unknown or empty text reads as Null, and setting Null writes an empty
    /// string.
    /// </summary>
    public EnumData.HeroTank TempCheckedTank
    {
        get
        {
            switch (data.DataReadString("tempcheckedtank", string.Empty))
            {
                case "huixiong":
                    return EnumData.HeroTank.HuiXiong;
                case "tianqi":
                    return EnumData.HeroTank.TianQi;
                case "huanying":
                    return EnumData.HeroTank.HuanYing;
                case "hejin":
                    return EnumData.HeroTank.HeJin;
                case "feiji":
                    return EnumData.HeroTank.FeiJi;
                case "xiongMao":
                    return EnumData.HeroTank.GangTieXia;
                default:
                    return EnumData.HeroTank.Null;
            }
        }
        set
        {
            switch (value)
            {
                case EnumData.HeroTank.HuiXiong:
                    data.DataWrite("tempcheckedtank", "huixiong");
                    break;
                case EnumData.HeroTank.TianQi:
                    data.DataWrite("tempcheckedtank", "tianqi");
                    break;
                case EnumData.HeroTank.HuanYing:
                    data.DataWrite("tempcheckedtank", "huanying");
                    break;
                case EnumData.HeroTank.HeJin:
                    data.DataWrite("tempcheckedtank", "hejin");
                    break;
                case EnumData.HeroTank.FeiJi:
                    data.DataWrite("tempcheckedtank", "feiji");
                    break;
                case EnumData.HeroTank.GangTieXia:
                    data.DataWrite("tempcheckedtank", "xiongMao");
                    break;
                case EnumData.HeroTank.Null:
                    data.DataWrite("tempcheckedtank", string.Empty);
                    break;
            }
        }
    }
    /// <summary>
    /// Uses the same name table as TempCheckedTank but falls back differently. Unknown or empty
    /// text reads as HuiXiong, and setting Null, or any value without a case, leaves the stored
    /// tank unchanged. The getter therefore never returns Null.
    /// </summary>
    public EnumData.HeroTank CurCheckedTank
    {
        set
        {
            switch (value)
            {
                case EnumData.HeroTank.HuiXiong:
                    data.DataWrite("curCheckedTank", "huixiong");
                    break;
                case EnumData.HeroTank.TianQi:
                    data.DataWrite("curCheckedTank", "tianqi");
                    break;
                case EnumData.HeroTank.HuanYing:
                    data.DataWrite("curCheckedTank", "huanying");
                    break;
                case EnumData.HeroTank.HeJin:
                    data.DataWrite("curCheckedTank", "hejin");
                    break;
                case EnumData.HeroTank.FeiJi:
                    data.DataWrite("curCheckedTank", "feiji");
                    break;
                case EnumData.HeroTank.GangTieXia:
                    data.DataWrite("curCheckedTank", "xiongMao");
                    break;
            }
        }
        get
        {
            switch (data.DataReadString("curCheckedTank", string.Empty))
            {
                case "huixiong":
                    return EnumData.HeroTank.HuiXiong;
                case "tianqi":
                    return EnumData.HeroTank.TianQi;
                case "huanying":
                    return EnumData.HeroTank.HuanYing;
                case "hejin":
                    return EnumData.HeroTank.HeJin;
                case "feiji":
                    return EnumData.HeroTank.FeiJi;
                case "xiongMao":
                    return EnumData.HeroTank.GangTieXia;
                default:
                    return EnumData.HeroTank.HuiXiong;
            }
        }
    }

    bool tieQiaoState;
    public bool TieQiaoStateForGlobal
    {
        get { return tieQiaoState; }
        set { tieQiaoState = value; }
    } 

    /// <summary>
    /// The ForCheck members describe the stored CurCheckedTank. The ForShow members describe
    /// CurShowTank, which lives only in memory and is not saved.
    /// </summary>
    public string TankNameForCheck
    {
        get { return TankData.Instance.TankName(CurCheckedTank); }

    }
    public string TankNameForShow
    {
        get { return TankData.Instance.TankName(CurShowTank); }

    }

    public string TankAboutForCheck
    {
        get { return TankData.Instance.TankAbout(CurCheckedTank); }

    }

    public string TankAboutForShow
    {
        get { return TankData.Instance.TankAbout(CurShowTank); }

    }

    /// <summary>
    /// With XunZhang set, a fixed speed from TankData replaces the checked tank's own speed. The
    /// ForShow value never applies it.
    /// </summary>
    public float TankSpeedForCheck
    {
        get {
            if (XunZhang)
                return TankData.Instance.TankSpeedForXunZhang;
            else
            return TankData.Instance.TankSpeed(CurCheckedTank); }

    }

    public float TankSpeedForShow
    {
        get { return TankData.Instance.TankSpeed(CurShowTank); }

    }

    public int BulletSpeedForCheck
    {
        get { return TankData.Instance.BulletSpeed(CurCheckedTank); }


    }
    public int BulletSpeedForShow
    {
        get { return TankData.Instance.BulletSpeed(CurShowTank); }


    }

    /// <summary>
    /// XunZhang swaps in a fixed fire value here, just as it does for speed. FireForShow is
    /// unaffected.
    /// </summary>
    public float FireForCheck
    {
        get {
            if (XunZhang)
                return TankData.Instance.FireForXunZhang;

            return TankData.Instance.Fire(CurCheckedTank); 
        }
    }
    public float FireForShow
    {
        get { return TankData.Instance.Fire(CurShowTank); }
    }






    /// <summary>
    /// The maximum comes straight from TankData; nothing here clamps GetTankLevel against it.
    /// </summary>
    public int TankMaxLevelForCheck
    {
        get
        {
            
           return TankData.Instance.TankMaxLevel(CurCheckedTank);


        }
    }

    public int TankMaxLevelForShow
    {
        get
        {

            return TankData.Instance.TankMaxLevel(CurShowTank);


        }
    }





    /// <summary>
    /// HP is looked up for the tank at its HP level, so a wish that forces that level to 40 raises
    /// this value too.
    /// </summary>
    public float TankHpForCheck
    {
        get
        {
            return TankData.Instance.GetTankHp(CurCheckedTank, GetTankHpLevel(CurCheckedTank));
        }
    }
    public float TankHpForShow
    {
        get
        {
            return TankData.Instance.GetTankHp(CurShowTank, GetTankHpLevel(CurShowTank));
        }
    }

    public int TankHpLevelForShow
    {
        get{ return GetTankHpLevel(CurShowTank); }
        set{ SetTankHpLevel(CurShowTank,value); }    
    }

    /// <summary>
    /// 得到坦克血量等级
    /// </summary>
    /// <param name="_tank"></param>
    /// <returns></returns>
    public int GetTankHpLevel(EnumData.HeroTank _tank)
    {
        //如果是合金坦克，血量好一些

        if (Instance.WishGod == EnumData.Wish.TankHuanYing.ToString() && _tank == EnumData.HeroTank.HuanYing)
        {
            // A wish naming this tank forces its HP level to 40 whatever is stored. Only one wish
            // text is stored, so at most one tank gets this at a time.
            return 40;
        }
        else if (Instance.WishGod == EnumData.Wish.TankHeJin.ToString() && _tank == EnumData.HeroTank.HeJin)
        {
            return 40;
        }
        else if (Instance.WishGod == EnumData.Wish.TankFeiJi.ToString() && _tank == EnumData.HeroTank.FeiJi)
        {
            return 40;

        }
        else if (Instance.WishGod == EnumData.Wish.TankXiongMao.ToString() && _tank == EnumData.HeroTank.GangTieXia)
        {
            return 40;

        }


        // Without a matching wish, each tank reads its own key and defaults to level 1. A tank
        // without a case, such as Null, gets -1000.
        switch (_tank)
        {
            case EnumData.HeroTank.HuiXiong:
                {
                    return data.DataReadInt("huixionghp", 1);
                }
            case EnumData.HeroTank.TianQi:
                {
                    return data.DataReadInt("tianqihp", 1);
                }
            case EnumData.HeroTank.HuanYing:
                {
                    return data.DataReadInt("huanyinghp", 1);
                }
            case EnumData.HeroTank.HeJin:
                {
                    return data.DataReadInt("hejinhp", 1);
                }
            case EnumData.HeroTank.FeiJi:
                {
                    return data.DataReadInt("feiJihp", 1);
                }
            case EnumData.HeroTank.GangTieXia:
                {
                    return data.DataReadInt("xiongMaohp", 1);
                }
                
        }
        return -1000;
    }
    /// <summary>
    /// 设置坦克生命力
    /// </summary>
    /// <param name="_tank"></param>
    /// <param name="_val"></param>
    public void SetTankHpLevel(EnumData.HeroTank _tank,int _val)
    {
        // Writes the tank's HP level key, with no range check; Null and other uncased values are
        // ignored. A matching wish in GetTankHpLevel still overrides whatever is written here.
        switch (_tank)
        {
            case EnumData.HeroTank.HuiXiong:
                {
                    data.DataWrite("huixionghp", _val);

                    break;
                }
            case EnumData.HeroTank.TianQi:
                {
                    data.DataWrite("tianqihp", _val);
                    break;
                }
            case EnumData.HeroTank.HuanYing:
                {
                    data.DataWrite("huanyinghp", _val);

                    break;
                }
            case EnumData.HeroTank.HeJin:
                {
                    data.DataWrite("hejinhp", _val);

                    break;
                }
            case EnumData.HeroTank.FeiJi:
                {
                    data.DataWrite("feiJihp", _val);

                    break;
                }
            case EnumData.HeroTank.GangTieXia:
                {
                    data.DataWrite("xiongMaohp", _val);

                    break;
                }

        }

      
    }


    /// <summary>
    /// All six tanks map to the same tag.
    /// </summary>
    public string BulletTagForCheck
    {
        get
        {
            switch (CurCheckedTank)
            {
                case EnumData.HeroTank.HuiXiong:
                    {
                        return "HeroBullet";
                    }
                case EnumData.HeroTank.TianQi:
                    {
                        return "HeroBullet";
                    }
                case EnumData.HeroTank.HuanYing:
                    {
                        return "HeroBullet";
                    }
                case EnumData.HeroTank.HeJin:
                    {
                        return "HeroBullet";
                    }
                case EnumData.HeroTank.FeiJi:
                    {
                        return "HeroBullet";
                    }

                case EnumData.HeroTank.GangTieXia:
                    {
                        return "HeroBullet";
                    }
                    

                default:
                    {
                        Debug.LogError("bulletKind is error");
                        return "dssssssss";
                    }
            }
        }
    }

    /// <summary>
    /// Maps the checked tank to its bullet display. Because CurCheckedTank falls back to HuiXiong,
    /// an empty store gives HuiXiong's display.
    /// </summary>
    public EnumData.bulletDisplay BulletDisplayForCheck
    {
        get
        {
            switch (CurCheckedTank)
            {
                case EnumData.HeroTank.HuiXiong:
                    {
                        return EnumData.bulletDisplay.xiaodaodan;
                    }
                case EnumData.HeroTank.TianQi:
                    {
                        return EnumData.bulletDisplay.xinBullet;
                    }
                case EnumData.HeroTank.HuanYing:
                    {
                        return EnumData.bulletDisplay.superDaoDan;
                    }
                case EnumData.HeroTank.HeJin:
                    {
                        return EnumData.bulletDisplay.iceBall;
                    }
                case EnumData.HeroTank.FeiJi:
                    {
                        return EnumData.bulletDisplay.shayuDaoDan;
                    }

                case EnumData.HeroTank.GangTieXia:
                    {
                        return EnumData.bulletDisplay.lanQiu;
                    }
                    

                default:
                    {
                        Debug.LogError("bulletKind is error");
                        return EnumData.bulletDisplay.bengdou;
                    }
            }
        }
    }



    /// <summary>
    /// 当前关卡，当前选定坦克的攻击力
    /// </summary>
    public float TankATKForCheck
    {
        get
        {
            // A stored ATK wish scales the base attack by 5, 10 or 20 percent, written as
            // /100f*105f and so on. For example, a base of 200 becomes 210, 220 or 240.
            // TankATKForShow never gets this bonus.
            if(WishGod==EnumData.Wish.ATK5.ToString())
            return TankData.Instance.GetTankATK(CurCheckedTank, GetTankATKLevel(CurCheckedTank))/100f*105f;
            else if(WishGod==EnumData.Wish.ATK10.ToString())
            return TankData.Instance.GetTankATK(CurCheckedTank, GetTankATKLevel(CurCheckedTank)) / 100f * 110f;
            else if(WishGod==EnumData.Wish.ATK20.ToString())
            return TankData.Instance.GetTankATK(CurCheckedTank, GetTankATKLevel(CurCheckedTank)) / 100f * 120f;
            else
            return TankData.Instance.GetTankATK(CurCheckedTank, GetTankATKLevel(CurCheckedTank));
        }
    }

    /// <summary>
    /// 预览界面，当前选定坦克的攻击力
    /// </summary>
    public float TankATKForShow
    {
        get
        {
            return TankData.Instance.GetTankATK(CurShowTank, GetTankATKLevel(CurShowTank));
        }
    }

    public int TankATKLevelForShow
    {
        get { return GetTankATKLevel(CurShowTank); }
        set { SetTankATKLevel(CurShowTank, value); }
    }

    /// <summary>
    /// 得到坦克攻击等级
    /// </summary>
    /// <param name="_tank"></param>
    /// <returns></returns>
    public int GetTankATKLevel(EnumData.HeroTank _tank)
    {

        // Each tank defaults to attack level 1; an uncased tank gives -1000.
        switch (_tank)
        {
            case EnumData.HeroTank.HuiXiong:
                {
                    return data.DataReadInt("huixiongAttack", 1);
                }
            case EnumData.HeroTank.TianQi:
                {
                    return data.DataReadInt("tianqiAttack", 1);
                }
            case EnumData.HeroTank.HuanYing:
                {
                    return data.DataReadInt("huanyingAttack", 1);
                }
            case EnumData.HeroTank.HeJin:
                {
                    return data.DataReadInt("hejinAttack", 1);
                }
            case EnumData.HeroTank.FeiJi:
                {
                    return data.DataReadInt("feiJiAttack", 1);
                }
            case EnumData.HeroTank.GangTieXia:
                {
                    return data.DataReadInt("xiongMaoAttack", 1);
                }
                

        }
        return -1000;
    }

    /// <summary>
    /// Uncased tanks are ignored, and no range check is made.
    /// </summary>
    public void SetTankATKLevel(EnumData.HeroTank _tank, int _val)
    {
        switch (_tank)
        {
            case EnumData.HeroTank.HuiXiong:
                {
                    data.DataWrite("huixiongAttack", _val);
                    break;
                }
            case EnumData.HeroTank.TianQi:
                {
                    data.DataWrite("tianqiAttack", _val);
                    break;
                }
            case EnumData.HeroTank.HuanYing:
                {
                    data.DataWrite("huanyingAttack", _val);
                    break;
                }
            case EnumData.HeroTank.HeJin:
                {
                    data.DataWrite("hejinAttack", _val);
                    break;
                }
            case EnumData.HeroTank.FeiJi:
                {
                    data.DataWrite("feiJiAttack", _val);
                    break;
                }
            case EnumData.HeroTank.GangTieXia:
                {
                    data.DataWrite("xiongMaoAttack", _val);

                    break;
                }
        }
    }

    /// <summary>
    /// 当前关卡，当前选定坦克的等级
    /// </summary>
    public int TankLevelForCheck
    {
        get
        {
            return GetTankLevel(CurCheckedTank);

        }
    }
    /// <summary>
    /// 预览界面，当前选定坦克的等级
    /// </summary>
    public int TankLevelForShow
    {
        get
        {
            return GetTankLevel(CurShowTank);
        }
        set
        {
            SetTankLevel(CurShowTank, value);

        }
    }

    /// <summary>
    /// 获取坦克等级
    /// </summary>
    /// <param name="_tank"></param>
    /// <returns></returns>
    public int GetTankLevel(EnumData.HeroTank _tank)
    {
        // HuiXiong defaults to 1 and the other five tanks to 0, so on a fresh store only HuiXiong
        // has a nonzero level. An uncased tank gives -1000.
        switch (_tank)
        {
            case EnumData.HeroTank.HuiXiong:
                {
                    return data.DataReadInt("huixiong", 1);
                }
            case EnumData.HeroTank.TianQi:
                {
                    return data.DataReadInt("tianqi", 0);
                }
            case EnumData.HeroTank.HuanYing:
                {
                    return data.DataReadInt("huanying", 0);
                }
            case EnumData.HeroTank.HeJin:
                {
                    return data.DataReadInt("hejin", 0);
                }
            case EnumData.HeroTank.FeiJi:
                {
                    return data.DataReadInt("feiji", 0);
                }
            case EnumData.HeroTank.GangTieXia:
                {
                    return data.DataReadInt("xiongMao", 0);
                }
        }
        return -1000;
    }
    /// <summary>
    /// 设置坦克等级
    /// </summary>
    /// <param name="_tank"></param>
    /// <param name="_val"></param>
    public void SetTankLevel(EnumData.HeroTank _tank, int _val)
    {
        //因为这个函数是只有解锁时候调用1，才代表解锁，这样设置检查，只调用一次
        if(_val==1)
        {
            //解锁坦克动画播放
            UIManager.Instance.openTankGUI.SetActive(true);
            // Any set to exactly 1 opens the unlock display for that tank, before the level is
            // written, and does so again each time 1 is set. UIManager.Instance and
            // UIOpenTank.Instance must both exist at that point.
            UIOpenTank.Instance.SetOpenTank(_tank);
        }


        switch (_tank)
        {
            case EnumData.HeroTank.HuiXiong:
                {
                    data.DataWrite("huixiong", _val);

                     break;
                }
            case EnumData.HeroTank.TianQi:
                {
                    data.DataWrite("tianqi", _val);

                    break;
                }
            case EnumData.HeroTank.HuanYing:
                {
                    data.DataWrite("huanying",_val);
                     break;
                }
            case EnumData.HeroTank.HeJin:
                {
                    data.DataWrite("hejin", _val);
                    break;
                }
            case EnumData.HeroTank.FeiJi:
                {
                    data.DataWrite("feiji",_val);
                     break;
                }
            case EnumData.HeroTank.GangTieXia:
                {
                    data.DataWrite("xiongMao", _val);

                    break;
                }
            
        }
    }




    /// <summary>
    /// Difference between the show tank's HP at levels 2 and 1, whatever its current HP level. If
    /// those levels give 120 and 100, the result is 20.
    /// </summary>
    public float HPUpdateValue
    {
        get
        {
            return TankData.Instance.GetTankHp(CurShowTank, 2) - TankData.Instance.GetTankHp(CurShowTank, 1);
         }
    }


    /// <summary>
    /// Gain from raising the show tank's current attack level by one. ATK wishes are not applied.
    /// </summary>
    public float ATKUpdateValue
    {
        get
        {
            return TankData.Instance.GetTankATK(CurShowTank, GetTankATKLevel(CurShowTank) + 1) -
                TankData.Instance.GetTankATK(CurShowTank, GetTankATKLevel(CurShowTank));
        }
    }

    


    #region 抽奖

    //01区
    public static int  GetPrizePools01()
    {
        // Seven keys, 0 to 6, whose weights sum to 1; keys 1, 5 and 6 weigh 0. A draw walks the
        // running totals 0.55, 0.55, 0.80, 0.95 and 1.00 and returns the first key whose total is
        // at least the draw, so 0.6 gives key 2 and 0.3 gives key 0. A zero-weight key is never
        // returned, because an earlier key with the same running total is tested first.
        List<KeyValuePair<long, double>> pairList = new List<KeyValuePair<long, double>>();
        pairList.Add(new KeyValuePair<long, double>(00, 0.55));
        pairList.Add(new KeyValuePair<long, double>(01, 0.00));
        pairList.Add(new KeyValuePair<long, double>(02, 0.25));
        pairList.Add(new KeyValuePair<long, double>(03, 0.15));
        pairList.Add(new KeyValuePair<long, double>(04, 0.05));
        pairList.Add(new KeyValuePair<long, double>(05, 0.00));
        pairList.Add(new KeyValuePair<long, double>(06, 0.00));



        double sum = 0;
        foreach (KeyValuePair<long, double> one in pairList)
        {
            sum += one.Value;
        }
        // The sum is compared exactly. When it is not exactly 1, the method returns 13, which is
        // none of the keys, without drawing.
        if (sum != 1)
        {
            System.Console.WriteLine("奖品概率设置错误！");
            System.Console.WriteLine(sum);
            System.Console.ReadLine();
            return 13;
        }

        // The seed keeps only the low 16 bits of the clock ticks, so there are 65,536 base seeds.
        // The +3 offset keeps this pool from sharing a seed with pools 02 (+2) and 03 (+1) when
        // they are drawn in the same tick.
        System.Random rdm = new System.Random(((int)DateTime.Now.Ticks & 0x0000FFFF) + 3);
        long grade = 0;
        while (true)
        {
            for (int i = 0; i < 20; i++)
            {



                // NextDouble returns a value in [0, 1), and the running total is built with the
                // same additions as the checked sum, so it ends at exactly 1 and some key is
                // always found.
                double prd = rdm.NextDouble();
                double d = 0;
                for (int j = 0; j < pairList.Count; j++)
                {
                    d += pairList[j].Value;
                    if (prd <= d)
                    {
                        grade = pairList[j].Key;
                        break;
                    }
                }
                return (int)grade;
            }
            string str = System.Console.ReadLine();
            if (str == "e")
            {
                break;
            }
        }
        return (int)grade;

    }


    //02区
    public static int GetPrizePools02()
    {
        // Keys 0 to 4 weigh 0.4, 0.3, 0.15, 0.1 and 0.05, giving running totals of 0.4, 0.7, 0.85,
        // 0.95 and 1.0, so a draw of 0.72 returns key 2. Keys 5 and 6 weigh 0 and are never
        // returned.
        List<KeyValuePair<long, double>> pairList = new List<KeyValuePair<long, double>>();

        pairList.Add(new KeyValuePair<long, double>(0, 0.4));
        pairList.Add(new KeyValuePair<long, double>(1, 0.3));
        pairList.Add(new KeyValuePair<long, double>(2, 0.15));
        pairList.Add(new KeyValuePair<long, double>(3, 0.1));
        pairList.Add(new KeyValuePair<long, double>(4, 0.05));
        pairList.Add(new KeyValuePair<long, double>(5, 0.00));
        pairList.Add(new KeyValuePair<long, double>(6, 0.00));




        double sum = 0;
        foreach (KeyValuePair<long, double> one in pairList)
        {
            sum += one.Value;
        }
        if (sum != 1)
        {
            System.Console.WriteLine("奖品概率设置错误！");
            System.Console.WriteLine(sum);
            System.Console.ReadLine();
            return 13;
        }

        // The offset is +2, one below pool 01 and one above pool 03.
        System.Random rdm = new System.Random(((int)DateTime.Now.Ticks & 0x0000FFFF) + 2);

        long grade = 0;
        while (true)
        {
            for (int i = 0; i < 40; i++)
            {



                double prd = rdm.NextDouble();
                double d = 0;

                for (int j = 0; j < pairList.Count; j++)
                {
                    d += pairList[j].Value;
                    if (prd <= d)
                    {
                        grade = pairList[j].Key;
                        break;
                    }
                }
                return (int)grade;
            }
            string str = System.Console.ReadLine();
            if (str == "e")
            {
                break;
            }
        }

        return (int)grade;

    }

    //03区
    public static int GetPrizePools03()
    {
        // Same weights, sum check and draw as pool 02. Only the seed offset (+1) differs, so a
        // call in the same tick as pool 02 uses a different seed.
        List<KeyValuePair<long, double>> pairList = new List<KeyValuePair<long, double>>();
        pairList.Add(new KeyValuePair<long, double>(0, 0.4));
        pairList.Add(new KeyValuePair<long, double>(1, 0.3));
        pairList.Add(new KeyValuePair<long, double>(2, 0.15));
        pairList.Add(new KeyValuePair<long, double>(3, 0.1));
        pairList.Add(new KeyValuePair<long, double>(4, 0.05));
        pairList.Add(new KeyValuePair<long, double>(5, 0.00));
        pairList.Add(new KeyValuePair<long, double>(6, 0.00));




        double sum = 0;
        foreach (KeyValuePair<long, double> one in pairList)
        {
            sum += one.Value;
        }
        if (sum != 1)
        {
            System.Console.WriteLine("奖品概率设置错误！");
            System.Console.WriteLine(sum);
            System.Console.ReadLine();
            return 13;
        }

        System.Random rdm = new System.Random(((int)DateTime.Now.Ticks & 0x0000FFFF) + 1);

        long grade = 0;
        while (true)
        {
            for (int i = 0; i < 50; i++)
            {


                double prd = rdm.NextDouble();
                double d = 0;

                for (int j = 0; j < pairList.Count; j++)
                {
                    d += pairList[j].Value;
                    if (prd <= d)
                    {
                        grade = pairList[j].Key;
                        break;
                    }
                }
                return (int)grade;
            }
            string str = System.Console.ReadLine();
            if (str == "e")
            {
                break;
            }
        }
        return (int)grade;

    }

    #endregion


    //碎片抽奖池,抽到某种类型的碎片


    #region 改变碎片概率

    public static int GetFlagmentPrizePools01(int baseKind,double bonusChance)
    {
        // Two-entry pool: the caller's baseKind gets weight 1-bonusChance and one bonus fragment
        // kind gets bonusChance. bonusChance is expected in 0..1. Outside that range one weight goes
        // negative and the cumulative pick no longer behaves as a probability.
        List<KeyValuePair<int, double>> pairList = new List<KeyValuePair<int, double>>();
        // baseKind is listed first, so a draw at or below 1-bonusChance returns it. For example,
        // with bonusChance 0.2 a draw of 0.85 is above 0.8 and returns the bonus kind.
        pairList.Add(new KeyValuePair<int, double>(baseKind, (1-bonusChance)));

        // The bonus kind depends on CurCheckedLevel. Levels whose number (level+1) is a multiple
        // of 5 give 6 below level 15 and 8 from 15 on; other levels give 5 below 15 and 7 from 15
        // on. Example: level 9 gives 6, and level 16 gives 7.
        if ((Instance.CurCheckedLevel + 1) % 5 == 0) //通关特殊关卡
        {
            if (Instance .CurCheckedLevel<15)
            {
                pairList.Add(new KeyValuePair<int, double>(6, bonusChance)); //超级导弹
            }
            else
            {
                pairList.Add(new KeyValuePair<int, double>(8, bonusChance)); //轰炸机编队
            }
        }
        else //通关一般关卡
        {
            
            if (Instance .CurCheckedLevel<15)
            {
                pairList.Add(new KeyValuePair<int, double>(5, bonusChance)); //铜墙铁壁
            }
            else
            {
                pairList.Add(new KeyValuePair<int, double>(7, bonusChance)); //铜墙铁壁
            }
        }


        double sum = 0;
        foreach (KeyValuePair<int, double> one in pairList)
        {
            sum += one.Value;
        }
        // The sum is (1-bonusChance)+bonusChance, compared exactly. If rounding keeps it off 1,
        // baseKind is returned as if it had been drawn.
        if (sum != 1)
        {
            System.Console.WriteLine("奖品概率设置错误！");
            System.Console.WriteLine(sum);
            System.Console.ReadLine();
            return baseKind;
        }

        // No offset here, so the three fragment pools share the same seed when called in the same
        // tick. With the same bonusChance they then make the same pick.
        System.Random rdm = new System.Random((int)DateTime.Now.Ticks & 0x0000FFFF);
        int grade = 0;
        while (true)
        {
            for (int i = 0; i < 60; i++)
            {



                double prd = rdm.NextDouble();
                double d = 0;
                for (int j = 0; j < pairList.Count; j++)
                {
                    d += pairList[j].Value;
                    if (prd <= d)
                    {
                        grade = pairList[j].Key;
                        break;
                    }
                }
                return grade;
            }
            string str = System.Console.ReadLine();
            if (str == "e")
            {
                break;
            }
        }
        return grade;

    }




    //02区
    public static int GetFlagmentPrizePools02(int baseKind, double bonusChance)
    {
        List<KeyValuePair<int, double>> pairList = new List<KeyValuePair<int, double>>();
        // Same two-entry layout as pool 01. bonusChance is the chance of the bonus kind.
        pairList.Add(new KeyValuePair<int, double>(baseKind, (1 - bonusChance)));

        // Reads Instance.CurCheckedLevel here too, so this static method also needs a woken
        // Global.
        if ((Instance.CurCheckedLevel + 1) % 5 == 0) //通关特殊关卡
        {
            if (Instance .CurCheckedLevel<15)
            {
                pairList.Add(new KeyValuePair<int, double>(6, bonusChance)); //超级导弹
            }
            else
            {
                pairList.Add(new KeyValuePair<int, double>(8, bonusChance)); //轰炸机编队
            }
        }
        else //通关一般关卡
        {
            if (Instance .CurCheckedLevel<15)
            {
                pairList.Add(new KeyValuePair<int, double>(5, bonusChance)); //铜墙铁壁
            }
            else
            {
                pairList.Add(new KeyValuePair<int, double>(7, bonusChance)); //铜墙铁壁
            }
        }

        double sum = 0;
        foreach (KeyValuePair<int, double> one in pairList)
        {
            sum += one.Value;
        }
        if (sum != 1)
        {
            System.Console.WriteLine("奖品概率设置错误！");
            System.Console.WriteLine(sum);
            System.Console.ReadLine();
            return baseKind;
        }

        System.Random rdm = new System.Random((int)DateTime.Now.Ticks & 0x0000FFFF);

        int grade = 0;
        while (true)
        {
            for (int i = 0; i < 100; i++)
            {



                double prd = rdm.NextDouble();
                double d = 0;

                for (int j = 0; j < pairList.Count; j++)
                {
                    d += pairList[j].Value;
                    if (prd <= d)
                    {
                        grade = pairList[j].Key;
                        break;
                    }
                }
                return grade;
            }
            string str = System.Console.ReadLine();
            if (str == "e")
            {
                break;
            }
        }

        return grade;

    }


    //03区
    public static int GetFlagmentPrizePools03(int baseKind, double bonusChance)
    {
        List<KeyValuePair<int, double>> pairList = new List<KeyValuePair<int, double>>();
        // Same two-entry layout as pool 01. bonusChance is the chance of the bonus kind.
        pairList.Add(new KeyValuePair<int, double>(baseKind, (1 - bonusChance)));

        // The bonus kinds follow the same level rules as pools 01 and 02, so for equal arguments
        // only the seed timing can make the three pools differ.
        if ((Instance.CurCheckedLevel + 1) % 5 == 0) //通关特殊关卡
        {
            if (Instance .CurCheckedLevel<15)
            {
                pairList.Add(new KeyValuePair<int, double>(6, bonusChance)); //超级导弹
            }
            else
            {
                pairList.Add(new KeyValuePair<int, double>(8, bonusChance)); //轰炸机编队
            }
        }
        else //通关一般关卡
        {
            if (Instance .CurCheckedLevel<15)
            {
                pairList.Add(new KeyValuePair<int, double>(5, bonusChance)); //铜墙铁壁
            }
            else
            {
                pairList.Add(new KeyValuePair<int, double>(7, bonusChance)); //铜墙铁壁
            }
        }


        double sum = 0;
        foreach (KeyValuePair<int, double> one in pairList)
        {
            sum += one.Value;
        }
        if (sum != 1)
        {
            System.Console.WriteLine("奖品概率设置错误！");
            System.Console.WriteLine(sum);
            System.Console.ReadLine();
            return baseKind;
        }

        System.Random rdm = new System.Random((int)DateTime.Now.Ticks & 0x0000FFFF);

        int grade = 0;
        while (true)
        {
            for (int i = 0; i < 70; i++)
            {



                double prd = rdm.NextDouble();
                double d = 0;

                for (int j = 0; j < pairList.Count; j++)
                {
                    d += pairList[j].Value;
                    if (prd <= d)
                    {
                        grade = pairList[j].Key;
                        break;
                    }
                }
                return grade;
            }
            string str = System.Console.ReadLine();
            if (str == "e")
            {
                break;
            }
        }

        return grade;

    }
    #endregion

    #region Gold Method
    /// <summary>
    /// Gold from a fixed table keyed by the 1-based level number, 1 to 45. The last level of each
    /// group of five pays more than its neighbours: for example, index 4 (number 5) pays 100,
    /// against 80 before it and 70 after. Indices outside 0 to 44 match no case and return 0.
    /// </summary>
    public int GetLevelGold(int level)
    {
        int gold = 0;
        switch (level + 1)
        {
            case 1:
                {
                    gold = 50;
                    break;
                }
            case 2:
                {
                    gold = 60;
                    break;
                }
            case 3:
                {
                    gold = 70;
                    break;
                }
            case 4:
                {
                    gold = 80;
                    break;
                }
            case 5:
                {
                    gold = 100;
                    break;
                }
            case 6:
                {
                    gold = 70;
                    break;
                }
            case 7:
                {
                    gold = 80;
                    break;
                }
            case 8:
                {
                    gold = 90;
                    break;
                }

            case 9:
                {
                    gold = 100;
                    break;
                }
            case 10:
                {
                    gold = 150;
                    break;
                }
            case 11:
                {
                    gold = 100;
                    break;
                }
            case 12:
                {
                    gold = 110;
                    break;
                }
            case 13:
                {
                    gold = 120;
                    break;
                }
            case 14:
                {
                    gold = 130;
                    break;
                }
            case 15:
                {
                    gold = 200;
                    break;
                }
            case 16:
                {
                    gold = 150;
                    break;
                }
            case 17:
                {
                    gold = 170;
                    break;
                }
            case 18:
                {
                    gold = 190;
                    break;
                }
            case 19:
                {
                    gold = 210;
                    break;
                }
            case 20:
                {
                    gold = 300;
                    break;
                }
            case 21:
                {
                    gold = 250;
                    break;
                }
            case 22:
                {
                    gold = 255;
                    break;
                }
            case 23:
                {
                    gold = 260;
                    break;
                }
            case 24:
                {
                    gold = 260;
                    break;
                }
            case 25:
                {
                    gold = 300;
                    break;
                }
            case 26:
                {
                    gold = 270;
                    break;
                }
            case 27:
                {
                    gold = 275;
                    break;
                }
            case 28:
                {
                    gold = 280;
                    break;
                }
            case 29:
                {
                    gold = 285;
                    break;
                }
            case 30:
                {
                    gold = 400;
                    break;
                }
            case 31:
                {
                    gold = 290;
                    break;
                }
            case 32:
                {
                    gold = 295;
                    break;
                }
            case 33:
                {
                    gold = 300;
                    break;
                }
            case 34:
                {
                    gold = 305;
                    break;
                }
            case 35:
                {
                    gold = 400;
                    break;
                }
            case 36:
                {
                    gold = 310;
                    break;
                }
            case 37:
                {
                    gold = 315;
                    break;
                }
            case 38:
                {
                    gold = 320;
                    break;
                }
            case 39:
                {
                    gold = 325;
                    break;
                }
            case 40:
                {
                    gold = 450;
                    break;
                }
            case 41:
                {
                    gold = 330;
                    break;
                }
            case 42:
                {
                    gold = 335;
                    break;
                }
            case 43:
                {
                    gold = 340;
                    break;
                }
            case 44:
                {
                    gold = 345;
                    break;
                }
            case 45:
                {
                    gold = 500;
                    break;
                }

        }

        return gold;
    }
    #endregion
}

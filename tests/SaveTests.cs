/*
 * Checks saved data. The first test reads a fresh save's defaults, writes values, restarts and
 * reads them back. The second feeds TongGuanTimesRefresh explicit times to show that pass counters
 * and activeness are cleared only when the day changes, whatever culture wrote the stamp.
 */
using System;
using System.Globalization;
using EnumData;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SaveTests : GameTest
    {
        [Fact]
        public void SavesOutliveRestartAndFreshSaveReadsDefaults()
        {
            Load("Main");
            Global g = Global.Instance;
            Assert.Equal(3, g.FreeRevive);
            Assert.Equal(1, g.GetTankLevel(HeroTank.HuiXiong));
            Assert.Equal(0, g.GetTankLevel(HeroTank.TianQi));
            Assert.Equal(0, g.GoldCount);
            Assert.False(g.Guide_Control);
            g.GoldCount = 1500;
            g.DiamondCount = 80;
            g.SetTankLevel(HeroTank.HuiXiong, 4);
            g.Guide_Control = true;

            // Restart tears the scene down (UI Root is gone), so the values read after loading
            // come from the save alone.
            Restart();
            Assert.Null(GameObject.Find("UI Root"));
            Load("Main");
            g = Global.Instance;
            Assert.Equal(1500, g.GoldCount);
            Assert.Equal(80, g.DiamondCount);
            Assert.Equal(4, g.GetTankLevel(HeroTank.HuiXiong));
            Assert.True(g.Guide_Control);
        }

        [Fact]
        public void DailyResetClearsPassCountersAndActivenessOnNewDayOnly()
        {
            Load("Main");
            Global g = Global.Instance;
            DateTime day = new DateTime(2030, 3, 1, 9, 0, 0);
            // The first refresh stamps the day at 9:00.
            g.TongGuanTimesRefresh(day);
            g.SetCurrentPassNumber(0, 2);
            g.SetCurrentPassNumber(44, 1);
            g.CurActiveness = 25;
            g.task02OverTimesForActiveness = 1;
            g.LingquBoundsLevel = 2;

            // 14 hours on is 23:00 the same day, so nothing is cleared.
            g.TongGuanTimesRefresh(day.AddHours(14));
            Assert.Equal(2, g.GetCurrentPassNumber(0));
            Assert.Equal(25, g.CurActiveness);

            // 15.5 hours on is 00:30 the next day. Counters for every level, activeness, the task
            // count and the reward level all drop to zero.
            g.TongGuanTimesRefresh(day.AddHours(15.5));
            Assert.Equal(0, g.GetCurrentPassNumber(0));
            Assert.Equal(0, g.GetCurrentPassNumber(44));
            Assert.Equal(0, g.CurActiveness + g.task02OverTimesForActiveness + g.LingquBoundsLevel);

            // The stamp saved under one culture reads as the same day under another.
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                // These two cultures order day and month differently in short dates, so a stamp
                // read back through the current culture could land on another day and clear the
                // counter.
                CultureInfo.CurrentCulture = new CultureInfo("en-US");
                g.TongGuanTimesRefresh(day.AddDays(1));
                g.SetCurrentPassNumber(0, 2);
                CultureInfo.CurrentCulture = new CultureInfo("en-GB");
                g.TongGuanTimesRefresh(day.AddDays(1).AddHours(1));
                Assert.Equal(2, g.GetCurrentPassNumber(0));
            }
            finally { CultureInfo.CurrentCulture = culture; }
        }
    }
}

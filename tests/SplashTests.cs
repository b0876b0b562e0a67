/*
 * Checks the logo scene. Its two halves start beyond ±1000 and come to rest at ±160, and Main
 * loads between 1.95 s and 2.05 s.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SplashTests : GameTest
    {
        [Fact]
        public void LogoHalvesBounceInThenMainLoads()
        {
            Load("Logo");
            GameObject left = Find(Ui + "Panel_Logo/LogoImage");
            GameObject right = Find(Ui + "Panel_Logo/LogoDorreLia");
            // One frame lets the start positions take effect before they are read.
            Player.Frame();
            Assert.True(left.transform.localPosition.x < -1000f && right.transform.localPosition.x > 1000f);
            Wait(1.95f);
            Assert.Equal("Logo", Player.LoadedScene);
            Wait(0.1f);
            Assert.Equal(-160f, left.transform.localPosition.x, 1);
            Assert.Equal(160f, right.transform.localPosition.x, 1);
            Assert.Equal("Main", Player.LoadedScene);
        }
    }
}

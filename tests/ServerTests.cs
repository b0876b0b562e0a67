/*
 * Tests gift-code redemption and the rank list against a local server that is restarted for each
 * test. The redeem helper closes the last result panel, types a code, taps confirm and returns the
 * failure prompt, or null when no failure panel shows. Stopping the server shows the network
 * message path.
 */
using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Gift codes and the rank list, through the panels and the HTTP round trip to the server stand-in.
    public class ServerTests : GameTest
    {
        const string Down = Ui + "Panel_LevelSelect/Container/Container_down/";

        // A fresh server for each test: its data file only.
        public ServerTests()
        {
            // xUnit builds a new instance per test, so each test starts this server afresh.
            StopServer();
            StartServer();
        }

        [Fact]
        public void GiftCodeGrantsOnceElseInvalidOrNeedsNetwork()
        {
            ToLevelSelect();
            Tap(Down + "ButtonLiPin");
            UILiPin liPin = Find(Ui + "Panel_LiPin").GetComponent<UILiPin>();
            int gold = G.GoldCount, diamond = G.DiamondCount, light = G.LightingCount;
            Func<string, string> redeem = code =>
            {
                // The last answer's panel is closed with its button first.
                foreach (string panel in new[] { "Panel_LiPinOver", "Panel_LiPinWin" })
                    if (Shown(Ui + panel)) Tap(Ui + panel + "/ButtonClose");
                liPin.lipinma.value = code;
                Tap(Ui + "Panel_LiPin/ButtonYes");
                Wait(0.1f);
                // Null covers both a win and no answer at all; callers check the win panel
                // separately.
                return UIManager.Instance.liPinOver.activeSelf ? UICDKeyOver.Instance.prompt.text : null;
            };

            // An empty code brings up neither panel.
            Assert.Null(redeem(""));
            Assert.False(UIManager.Instance.liPinWin.activeSelf);
            Assert.Equal("激活码无效。", redeem("NOSUCHCODE"));
            StopServer();
            // With the server down, a valid code shows the network prompt and grants nothing.
            Assert.Equal("领取礼包需要联网，\n请检查您的网络状态。", redeem("TANK2024"));
            Assert.Equal(gold, G.GoldCount);
            StartServer();

            redeem("TANK2024");
            Assert.True(UIManager.Instance.liPinWin.activeSelf);
            // One redemption adds 5000 gold, 100 diamonds and 10 lightning.
            Assert.Equal(new[] { gold + 5000, diamond + 100, light + 10 }, new[] { G.GoldCount, G.DiamondCount, G.LightingCount });
            // The win panel lists diamonds first, then gold, then lightning.
            Assert.Equal(new[] { "恭喜您获得       x100", "恭喜您获得       x5000", "恭喜您获得       x10" },
                Array.ConvertAll(UILiPinWin.Instance.nums, n => n.text));
            // The same code a second time is invalid, and gold stays 5000 up.
            Assert.Equal("激活码无效。", redeem("TANK2024"));
            Assert.Equal(gold + 5000, G.GoldCount);
        }

        [Fact]
        public void RankListUploadsScoreAndShowsRowsAroundListedPlayer()
        {
            // Selects which device the server looks up in its list.
            Environment.SetEnvironmentVariable("GAME_DEVICE", "listed-device");
            ToLevelSelect();
            G.UserScore = 50000;   // listed at 41200 (8th); now 7th
            Tap(Down + "ButtonRankList");
            Wait(0.2f);
            UIList list = Find(Ui + "Panel_List").GetComponent<UIList>();

            Assert.False(list.loading.activeSelf);
            // The player now ranks 7th and sits in row 5, so the rows run from rank 2 (7 − 5) to
            // rank 12 (7 + 5).
            Assert.Equal("2 坦克王者 86500", list.listRank[0].text + " " + list.userName[0].text + " " + list.listScore[0].text);
            Assert.Equal("7 测试玩家 50000 Lv.1", list.listRank[5].text + " " + list.userName[5].text + " " + list.listScore[5].text + " " + list.tankLevel[5].text);
            Assert.Equal("12 钢铁意志 18800", list.listRank[10].text + " " + list.userName[10].text + " " + list.listScore[10].text);
            Assert.Equal("Tiao_cross_item_1", list.listBg[5].spriteName);
            // Only the player's row uses the highlight sprite.
            Assert.Single(list.listBg, b => b.spriteName == "Tiao_cross_item_1");
            Assert.True(list.JinPai[0].gameObject.activeSelf && !list.JinPai[2].gameObject.activeSelf);

            // Tank 5 maps to tanks[4], so tank numbers run one above the array index.
            Tap(list.ranlList[0]);   // rank 2 drives tank 5 at level 46
            Assert.Equal("冒险飞翼 46/50", list.tankName.text + " " + list.tankMaxLevel.text);
            Assert.True(list.tanks[4].activeSelf && !list.tanks[0].activeSelf);
        }

        [Fact]
        public void RankListForUnlistedDeviceOpensUserNameGui()
        {
            // A device the server doesn't list opens the user-name panel in place of the list.
            ToLevelSelect();
            Tap(Down + "ButtonRankList");
            Wait(0.2f);
            Assert.True(UIManager.Instance.userNameGUI.activeSelf);
            Tap(Ui + "Panel_UserName/ButtonClose");
            Assert.False(UIManager.Instance.userNameGUI.activeSelf);
        }
    }
}

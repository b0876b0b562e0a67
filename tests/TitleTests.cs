/*
 * Tests the title screen: the timed reveal and notices, the notice config switch, the start
 * button's gating by the login panel, the music and sound switches and their persistence, Escape
 * and the quit panel, and the account bars. Most tests reach the cover through ToTitle and read
 * results through UIManager panels, G and the player harness.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TitleTests : GameTest
    {
        const string Cover = Ui + "Panel_Cover/";

        [Fact]
        public void StartRevealsTitleThenShowsNotices()
        {
            Load("Logo");
            // 2.1 s covers the logo scene's switch to Main.
            Wait(2.1f);
            Assert.Equal("Main", Player.LoadedScene);
            UICover cover = UIManager.Instance.coverGUI.GetComponent<UICover>();
            // Input stays blocked while the title reveals. The logo shows by 0.15 s, start and
            // sound by 0.45 s, and then input is freed.
            Assert.True(UIManager.Instance.inputBan.activeSelf);
            Assert.False(cover.logo.activeSelf);
            Wait(0.15f);
            Assert.True(cover.logo.activeSelf && !cover.startButton.activeSelf);
            Wait(0.3f);
            Assert.True(cover.sound.activeSelf && cover.startButton.activeSelf);
            Assert.False(UIManager.Instance.inputBan.activeSelf);
            Assert.Equal("欢迎回来！每日登录可领取奖励。", Find(Cover + "Panel_Notice/Chat Area").GetComponent<UILabel>().text);
            // The rolling ticker starts empty and has its text 0.6 s later.
            Assert.Equal("", NoticeRoll.instance.GGLabel.text);
            Wait(0.6f);
            Assert.StartsWith("首次充值60钻", NoticeRoll.instance.GGLabel.text);
        }

        [Fact]
        public void NoticeStaysClosedUnlessItsSwitchIsOne()
        {
            // A uniquely named temp file keeps runs apart. Its switch "0" must keep the notice
            // panel from appearing while start still works.
            string config = Path.Combine(Path.GetTempPath(), "umeng-off-" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(config, "{\"notice_on-off\": \"0\", \"notice\": \"hidden\"}");
            Environment.SetEnvironmentVariable("UMENG_CONFIG", config);
            try
            {
                ToTitle();
                Assert.True(Find(Cover + "startButton").activeSelf);
                Assert.Null(GameObject.Find(Cover + "Panel_Notice"));
            }
            finally
            {
                // Clearing the variable and deleting the file lets later tests read the default
                // notice config.
                Environment.SetEnvironmentVariable("UMENG_CONFIG", null);
                File.Delete(config);
            }
        }

        [Fact]
        public void StartButtonOpensLevelSelectExceptWhileLoginIsOpen()
        {
            ToTitle();
            Tap(Cover + "startButton");
            Assert.False(UIManager.Instance.coverGUI.activeSelf);
            Assert.True(UIManager.Instance.uiBgGUI.activeSelf && UIManager.Instance.levelSelectGUI.activeSelf);
            // A fresh save opens the daily login over level select; going back leaves it open.
            Assert.True(UIManager.Instance.loginGUI.activeSelf);
            Tap(Ui + "Panel_LevelSelect/Container/Container_down/ButtonBack");
            // Back to the cover with the login panel still open. Start then leaves the cover
            // showing and level select hidden.
            Wait(0.8f);
            Tap(Cover + "startButton");
            Assert.True(UIManager.Instance.coverGUI.activeSelf);
            Assert.False(UIManager.Instance.levelSelectGUI.activeSelf);
            // The first tap claims and the second closes; only after that does start open level
            // select.
            Tap(Ui + "Panel_Login/buttonLingQu");
            Tap(Ui + "Panel_Login/buttonLingQu");
            Wait(0.6f);
            Assert.False(UIManager.Instance.loginGUI.activeSelf);
            Tap(Cover + "startButton");
            Assert.True(UIManager.Instance.levelSelectGUI.activeSelf);
        }

        [Fact]
        public void MusicAndSoundSwitchesFlipSettingSpriteAndMusic()
        {
            ToTitle();
            AudioSource bgm = AudioManager.Instance.GetComponent<AudioSource>();
            UISprite musicBg = Find(Cover + "music").GetComponent<MusicSet>().bg;
            Assert.True(bgm.isPlaying);
            Assert.Equal("button_setting_up", musicBg.spriteName);
            Tap(Cover + "music");
            // Music off clears the setting, stops the background music and shows the down sprite.
            Assert.False(G.Music || bgm.isPlaying);
            Assert.Equal("button_setting_down", musicBg.spriteName);
            Tap(Cover + "sound");
            Assert.False(G.Sound);
            Assert.Equal("button1_setting_down", Find(Cover + "sound").GetComponent<MusicSet>().bg.spriteName);
            // Off stays off on the next start.
            Restart();
            ToTitle();
            Assert.False(AudioManager.Instance.GetComponent<AudioSource>().isPlaying);
            Tap(Cover + "music");
            Assert.True(G.Music && AudioManager.Instance.GetComponent<AudioSource>().isPlaying);
            // Switching music back on plays the menu clip.
            Assert.Equal(AudioManager.Instance.clipBgMenu, AudioManager.Instance.GetComponent<AudioSource>().clip);
            Assert.Equal("button_setting_up", Find(Cover + "music").GetComponent<MusicSet>().bg.spriteName);
        }

        [Fact]
        public void EscapeOnMenusQuitsAndQuitPanelAnswers()
        {
            ToTitle();
            Player.PressKey(KeyCode.Escape);
            Player.Frame();
            // Escape on the title requests quit within one frame.
            Assert.True(Player.QuitRequested);

            Restart();
            ToTitle();
            // No line of the game opens the quit panel; it is opened here as the scene would.
            UIManager.Instance.quitGUI.SetActive(true);
            // The open quit panel pauses time at scale 0. No closes it and restores 1, and Yes
            // requests quit.
            Assert.Equal(0f, Time.timeScale);
            Tap(Ui + "Panel_Quit/ButtonNo");
            Assert.False(UIManager.Instance.quitGUI.activeSelf || Player.QuitRequested);
            Assert.Equal(1f, Time.timeScale);
            UIManager.Instance.quitGUI.SetActive(true);
            Tap(Ui + "Panel_Quit/ButtonYes");
            Assert.True(Player.QuitRequested);
        }

        [Fact]
        public void AccountBarsShowAndFollowCounts()
        {
            ToTitle();
            Assert.False(UIManager.Instance.AccountGUI.activeSelf);
            G.GoldCount = 300;
            Tap(Cover + "startButton");
            Player.Frame();
            Assert.Equal("300", Find(Ui + "Panel_Account/Gold/accountValue").GetComponent<UILabel>().text);
            Assert.Equal("0", Find(Ui + "Panel_Account/Diamond/accountValue").GetComponent<UILabel>().text);
            // A second gold bar on screen follows the count as well.
            GameObject gold = Find(Ui + "Panel_Account/Gold");
            // The cloned gold bar, parented beside the original, must update on the next frame
            // too. Gold goes 300 to 200 and diamonds 0 to 45.
            UIAccount second = ((GameObject)UnityEngine.Object.Instantiate(gold)).GetComponent<UIAccount>();
            second.transform.parent = gold.transform.parent;
            G.DiamondCount += 45;
            G.GoldCount -= 100;
            Player.Frame();
            Assert.Equal("200", Find(Ui + "Panel_Account/Gold/accountValue").GetComponent<UILabel>().text);
            Assert.Equal("200", second.accountValue.text);
            Assert.Equal("45", Find(Ui + "Panel_Account/Diamond/accountValue").GetComponent<UILabel>().text);
        }
    }
}

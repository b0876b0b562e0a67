// The Main scene's menu panels: title screen, level select, garage, prop screen, daily rewards, help, quit, account bars.
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Builds the menu panels of the Main scene and stores each one on UIManager. It runs before
    /// MainScene fills the manager, so the fields set here are already in place when that fill
    /// runs.
    /// </summary>
    public static class MenuPanels
    {
        public static void Build(UIManager ui)
        {
            // The background and input-blocking panels are plain objects with no script, and both
            // start hidden.
            GameObject bg = MainScene.Plain("Panel_Bg", false);
            ui.uiBgGUI = bg;
            // The scrolling notice lives on the background panel and is filled in place.
            NoticeRoll roll = SceneKit.Add<NoticeRoll>(MainScene.Root + "Panel_Bg/Notice");
            SceneKit.Fill(roll);
            ui.inputBan = MainScene.Plain("Panel_InputBan", false);

            UICover cover = MainScene.Panel<UICover>("Panel_Cover", false);
            ui.coverGUI = cover.gameObject;
            // All six cover items start hidden. The start button calls the cover itself, while
            // help goes to UIManager.
            foreach (GameObject item in new[] { cover.logo, cover.music, cover.help, cover.sound, cover.startButton, cover.startButtonBg })
                item.SetActive(false);
            MainScene.Wire(cover.startButton, cover, "OnCoverClickGameCallback");
            MainScene.Wire(cover.help, ui, "OnHelpButtonCallback");
            // Each MusicSet gets its kind before Fill, so the fill runs with the kind already set.
            MusicSet music = cover.music.AddComponent<MusicSet>();
            music.audioKind = MusicSet.AudioKind.Music;
            SceneKit.Fill(music);
            MusicSet sound = cover.sound.AddComponent<MusicSet>();
            sound.audioKind = MusicSet.AudioKind.Sound;
            SceneKit.Fill(sound);
            // The notice panel starts hidden, and its Chat Area carries both a UITextList and a
            // UILabel on one object.
            GameObject notice = SceneKit.Inactive(SceneKit.Child(cover.gameObject, "Panel_Notice"));
            SceneKit.Child(notice, "Chat Area").AddComponent<UITextList>();
            SceneKit.Child(notice, "Chat Area").AddComponent<UILabel>();
            cover.noticeGUI = notice.AddComponent<UINotice>();

            Loading loading = MainScene.Panel<Loading>("Panel_Loading", false);
            ui.loadGUI = loading.gameObject;

            GameObject account = MainScene.Plain("Panel_Account", false);
            ui.AccountGUI = account;
            // The Gold and Diamond bars share one helper, and both of their add buttons call
            // UIManager's OnAddCallback.
            AccountBar(ui, account, "Gold", EnumData.Account.Gold);
            AccountBar(ui, account, "Diamond", EnumData.Account.Diamond);

            // These three run before the panels below because later steps read what they store:
            // the attempts panel reads ui.levelSelectGUI and the paid-open panel reads ui.tankGUI.
            // If built later, those reads would find null.
            BuildLevelSelect(ui);
            BuildTank(ui);
            BuildProp(ui);

            // The login panel's three arrays are sized 7 each, and the free-diamond login list
            // below uses the same three sizes.
            UILogin login = MainScene.Panel<UILogin>("Panel_Login", false, "YiLingQus", 7, "backgrounds", 7, "LingQuPrompt", 7);
            ui.loginGUI = login.gameObject;
            login.coverGUI = ui.coverGUI;
            SceneKit.Child(login.buttonLingQu, "Label").AddComponent<UILabel>();

            UIFreeDiamond free = MainScene.Panel<UIFreeDiamond>("Panel_FreeDiamond", false);
            ui.freeDiamondGUI = free.gameObject;
            // Of the container's children, only the login list and the gift-code panel get scripts
            // here. The other buttons are created by name only.
            GameObject container = SceneKit.Child(free.gameObject, "Container");
            SceneKit.Child(container, "ButtonBack");
            SceneKit.Child(container, "ButtonLoginBounds");
            SceneKit.Child(container, "ButtonLIPin");
            Panel_Login_FreeDiamond loginFree = SceneKit.Child(container, "Panel_Login_FreeDiamond").AddComponent<Panel_Login_FreeDiamond>();
            SceneKit.Fill(loginFree, "YiLingQus", 7, "backgrounds", 7, "LingQuPrompt", 7);
            loginFree.coverGUI = ui.coverGUI;
            UILiPin liPin = SceneKit.Child(container, "Panel_LIPinMa").AddComponent<UILiPin>();
            SceneKit.Fill(liPin);
            MainScene.Button(liPin.gameObject, "ButtonYes", liPin, "OnYesCallback");

            // The activeness panel's three reward arrays are sized 5 each.
            UIActiveness activeness = MainScene.Panel<UIActiveness>("Panel_Activeness", false, "boundsInfo", 5, "boundsLingQuInfo", 5, "boundsTiShiInfo", 5);
            ui.activenessGUI = activeness.gameObject;
            MainScene.Button(activeness.gameObject, "ButtonBack", activeness, "OnBackCallback");
            MainScene.Wire(activeness.buttonLingQu, activeness, "OnLingQuCallback");
            UIActivenessBounds bounds = MainScene.Panel<UIActivenessBounds>("Panel_ActivenessBounds", false);
            ui.activenessBoundsGUI = bounds.gameObject;
            // The rewards panel keeps a reference to the login panel built above.
            bounds.login = login;
            MainScene.Button(bounds.gameObject, "ButtonYes", bounds, "YesCallback");

            UITiaoZhanCiShuBuZu attempts = MainScene.Panel<UITiaoZhanCiShuBuZu>("Panel_TiaoZhanCiShuBuZu", false);
            ui.tiaoZhanCiShuBuZuGUI = attempts.gameObject;
            attempts.levelGUI = ui.levelSelectGUI.GetComponent<UILevelSelect>();
            MainScene.Button(attempts.gameObject, "ButtonBuy", attempts, "BuyTiaoZhanCiShu");
            // CloseButton gives the panel a ButtonClose that switches it off when tapped.
            MainScene.CloseButton(attempts.gameObject);
            ui.zhanlibuzuGUI = MainScene.Plain("Panel_ZhanLiBuZu", false);
            MainScene.CloseButton(ui.zhanlibuzuGUI);
            // tanks is sized 6 and renamed from the models list in order. The list must not
            // outgrow that size, or the loop indexes past the array.
            UIOpenTank openTank = MainScene.Panel<UIOpenTank>("Panel_OpenTank", false, "tanks", 6);
            ui.openTankGUI = openTank.gameObject;
            string[] models = { "TK_M1", "TK_shanmao", "KT_T90", "TK_hejin", "TK_feiji", "TK_gangtiexia" };
            for (int i = 0; i < models.Length; i++)
                openTank.tanks[i].name = models[i];
            MainScene.CloseButton(openTank.gameObject);
            UIRMBOpen rmbOpen = MainScene.Panel<UIRMBOpen>("Panel_RMBOpen", false);
            rmbOpen.uiTank = ui.tankGUI.GetComponent<UITank>();
            // Button names come from the function names minus the leading "On": OnTianQiBuy is
            // wired to ButtonTianQiBuy.
            foreach (string fn in new[] { "OnTianQiBuy", "OnHuanYingBuy", "OnHeJinBuy" })
                MainScene.Button(rmbOpen.gameObject, "Button" + fn.Substring(2), rmbOpen, fn);
            UISuggestTank suggest = MainScene.Panel<UISuggestTank>("Panel_SuggestTank", false);
            // Here the whole function name is appended: BeBuy is wired to ButtonBeBuy.
            foreach (string fn in new[] { "BeBuy", "BuyCallback", "NoneBuy" })
                MainScene.Button(suggest.gameObject, "Button" + fn, suggest, fn);

            HelpUIMove help = MainScene.Panel<HelpUIMove>("Panel_Help", false);
            ui.helpGUI = help.gameObject;
            MainScene.Button(help.gameObject, "ButtonLeft", help, "OnLeft");
            MainScene.Button(help.gameObject, "ButtonRight", help, "OnRight");
            MainScene.CloseButton(help.gameObject);
            // The guide panel starts active, unlike the other panels, but its six arrows start
            // hidden.
            UIGuide guide = MainScene.Panel<UIGuide>("Panel_Guide", true);
            foreach (GameObject arrow in new[] { guide.jiantouForSelectStart, guide.jiantouForSelectUp, guide.jiantouForTankUp, guide.jiantouForRevive, guide.jiantouForCiBaoTa, guide.jiantouForCiBaoTaBuy })
                arrow.SetActive(false);

            UIQuit quit = MainScene.Panel<UIQuit>("Panel_Quit", false);
            ui.quitGUI = quit.gameObject;
            MainScene.Button(quit.gameObject, "ButtonYes", quit, "OnYes");
            MainScene.Button(quit.gameObject, "ButtonNo", quit, "OnNo");

            GameObject friendly = MainScene.Plain("Panel_FriendlyPrompt", false);
            ui.friendlyPrompt = friendly;
            // The prompt's yes button reports to UIManager rather than to a panel script.
            MainScene.Button(friendly, "ButtonYes", ui, "OnFriendlyPromptYesCallback");
            ui.lightShangXian = MainScene.Plain("Panel_LightShangXian", false);
            MainScene.CloseButton(ui.lightShangXian);
            ui.propShangXian = MainScene.Plain("Panel_PropShangXian", false);
            ui.accountGuideBg = MainScene.Plain("Panel_AccountGuideBg", false);
            ui.accountGuideBgForLight = MainScene.Plain("Panel_AccountGuideBgForLight", false);
            ui.userNameGUI = MainScene.Plain("Panel_UserName", false);
            MainScene.CloseButton(ui.userNameGUI);
        }

        static void AccountBar(UIManager ui, GameObject account, string name, EnumData.Account kind)
        {
            // AccountBar sets the account kind before Fill, and the bar's add button is created
            // under the bar itself.
            UIAccount bar = SceneKit.Child(account, name).AddComponent<UIAccount>();
            bar.account = kind;
            SceneKit.Fill(bar);
            MainScene.Button(bar.gameObject, "ButtonAdd", ui, "OnAddCallback");
        }

        static void BuildLevelSelect(UIManager ui)
        {
            // The level select is built by path rather than through Panel<T>, so it stays active
            // while being set up and is hidden only at the end.
            string panel = MainScene.Root + "Panel_LevelSelect";
            GameObject go = SceneKit.At(panel);
            UILevelSelect select = go.AddComponent<UILevelSelect>();
            select.up = SceneKit.At(panel + "/Container/Container_up");
            select.down = SceneKit.At(panel + "/Container/Container_down");
            select.left = SceneKit.At(panel + "/Container/Container_left");
            select.right = SceneKit.At(panel + "/Container/Container_right");
            // Down, left and right slide 400 or 600 units off screen when leaving, while the top
            // container gets no leave animation.
            Leave(select.down, new Vector3(0, -400, 0));
            Leave(select.left, new Vector3(-600, 0, 0));
            Leave(select.right, new Vector3(600, 0, 0));
            SceneKit.At(panel + "/Container/Container_down/ButtonFreeDiamond");
            SceneKit.At(panel + "/Container/Container_right/ButtonTank");
            // One sprite per level, found through a path that depends on the level's atlas page.
            select.levelButtons = new UISprite[Scenes.Levels];
            for (int i = 0; i < Scenes.Levels; i++)
            {
                // Pages hold 15 levels each: i = 0 gives LevelAtlas01/Level01, i = 14 gives
                // LevelAtlas01/Level15, and i = 15 gives LevelAtlas02/Level16.
                int atlas = i / 15 + 1;
                string number = (i + 1).ToString("00");
                GameObject button = SceneKit.At(panel + "/Container/Container_left/GameObject/Leve_Panel/LevelAtlas/LevelAtlas0" + atlas + "/LevelButtons/Level" + number);
                select.levelButtons[i] = button.AddComponent<UISprite>();
            }
            select.level = SceneKit.At(panel + "/Container/Container_left/GameObject/Leve_Panel").AddComponent<UIPanel>();
            // levelTag is sized to the level count, one tag per level button.
            SceneKit.Fill(select, "levelTag", Scenes.Levels);
            // The build buttons sit on the blue (parts complete) state; the scene starts grey.
            select.btHechengPengpengmiao.transform.parent = select.UIhechenglanse.transform;
            select.Bthechengliebao.transform.parent = select.UIhechenglanseLiebao.transform;
            select.UIhechenglanse.SetActive(false);
            select.UIhechenglanseLiebao.SetActive(false);
            // The first three buttons in the down container go to the level select, and the rank
            // list goes to UIManager.
            MainScene.Button(select.down, "ButtonBack", select, "OnLevelSelectBackCallback");
            MainScene.Button(select.down, "ButtonActiveness", select, "OnActivenessCallback");
            MainScene.Button(select.down, "ButtonLiPin", select, "OnLiPinCallback");
            MainScene.Button(select.down, "ButtonRankList", ui, "OnRankListCallback");
            UIMove pages = SceneKit.At(panel + "/Container/Container_left/GameObject").AddComponent<UIMove>();
            // The page area gets a BoxCollider so NGUI can deliver touches to it. Its arrow
            // buttons exist only after Fill, which is why they are wired after it.
            pages.gameObject.AddComponent<BoxCollider>();
            SceneKit.Fill(pages);
            MainScene.Wire(pages.buttonLeft, pages, "OnLeft");
            MainScene.Wire(pages.buttonRight, pages, "OnRight");
            // The panel is hidden and only then stored on the manager, so anything reading
            // ui.levelSelectGUI must run after this method.
            go.SetActive(false);
            ui.levelSelectGUI = go;
        }

        static void BuildTank(UIManager ui)
        {
            // tanks and points are sized 7, and upFlags and upValue 4.
            UITank tank = MainScene.Panel<UITank>("Panel_Tank", false, "tanks", 7, "points", 7, "upFlags", 4, "upValue", 4);
            ui.tankGUI = tank.gameObject;
            tank.gameObject.AddComponent<BoxCollider>();
            Leave(tank.down, new Vector3(0, -400, 0));
            Leave(tank.left, new Vector3(-600, 0, 0));
            Leave(tank.right, new Vector3(600, 0, 0));
            // Every tank model gets a ToolsMoveTo and starts hidden.
            foreach (GameObject model in tank.tanks)
            {
                model.AddComponent<ToolsMoveTo>();
                model.SetActive(false);
            }
            // The tank line: a card (pick) and a magnifier (big view) a tank, told apart by name.
            UISprite[] cards = { tank.bgSmall01, tank.bgSmall02, tank.bgSmall03, tank.bgSmall04, tank.bgSmall05, tank.bgSmall06 };
            GameObject[] magnifiers = { tank.ObjFangdajing01, tank.ObjFangdajing02, tank.ObjFangdajing03, tank.ObjFangdajing04, tank.ObjFangdajing05, tank.ObjFangdajing06 };
            // Six cards and magnifiers are moved under ObjUITankLine and renamed: i = 0 gives
            // bg_small01 and btton_fangfajing01.
            for (int i = 0; i < 6; i++)
            {
                Place(cards[i].gameObject, tank.ObjUITankLine, "bg_small0" + (i + 1));
                Place(magnifiers[i], tank.ObjUITankLine, "btton_fangfajing0" + (i + 1));
            }
            foreach (GameObject popup in new[] { tank.blackBgForGuide, tank.rmbTianQi, tank.rmbHuanYing, tank.rmbHeJin, tank.ObjUIBuyFeiji, tank.ObjUIBuyHejin, tank.UIFlagmengBuZu, tank.UIZhanlibuzuBuyFeiji })
                popup.SetActive(false);
            // The five buy parts move under the upgrade button and keep their own names.
            foreach (Component part in new Component[] { tank.buttonBuyYuan, tank.upGradeLabel, tank.buyIco, tank.buyPrice, tank.buyPriceString })
                Place(part.gameObject, tank.upgrade, part.name);
            MainScene.Wire(tank.upgrade, tank, "OnBuyCallback");
            // Place returns the start button, so it is renamed ButtonStart, moved into the down
            // container and wired in one statement.
            MainScene.Wire(Place(tank.startButton, tank.down, "ButtonStart"), tank, "OnStartGameCallback");
            MainScene.Button(tank.down, "ButtonBack", tank, "OnTankBackCallback");
            MainScene.Button(tank.gameObject, "ButtonGuide", tank, "OnTankGuideCallback");
            tank.ObjUITankShow.AddComponent<UITankShow>();
        }

        static void BuildProp(UIManager ui)
        {
            UIProp prop = MainScene.Panel<UIProp>("Panel_Prop", false);
            ui.propGUI = prop.gameObject;
            // The back button is created by path only and is not wired here.
            SceneKit.At(MainScene.Root + "Panel_Prop/Container_down/ButtonBack");
            Leave(prop.down, new Vector3(0, -400, 0));
            Leave(prop.left, new Vector3(-600, 0, 0));
            Leave(prop.right, new Vector3(600, 0, 0));
            UILighting lighting = SceneKit.Child(prop.gameObject, "Lighting").AddComponent<UILighting>();
            // The lighting's stars array is sized 5.
            SceneKit.Fill(lighting, "stars", 5);
            lighting.bigLighting.SetActive(false);
            prop.blackBgForGuide.SetActive(false);
            prop.blackBgForGuide01.SetActive(false);
            // The big lighting starts hidden, and its LightingMove gets the start button's
            // transform as targetPoint.
            LightingMove fly = lighting.bigLighting.AddComponent<LightingMove>();
            fly.targetPoint = prop.startButton.transform;
            SceneKit.Fill(fly);
            // Tapping start sends ExpendLighting to the lighting component, not to the prop panel.
            MainScene.Wire(prop.startButton.gameObject, lighting, "ExpendLighting");
        }

        static GameObject Place(GameObject go, GameObject parent, string name)
        {
            // Place renames and reparents in one step. Setting transform.parent keeps the object's
            // world position, and the object is returned for chaining.
            go.name = name;
            go.transform.parent = parent.transform;
            return go;
        }

        // The leave animation of a container before a screen swap.
        static void Leave(GameObject container, Vector3 offset)
        {
            // offset is the move the container makes when it leaves.
            container.AddComponent<ToolsUIDestoryAnimation>().offset = offset;
        }
    }
}

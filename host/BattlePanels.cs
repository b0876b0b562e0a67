// The Main scene's battle panels: the game panel with its controls, pause, revive, talk, task, guide, results and reward cards.
using UnityEngine;

namespace Host
{
    public static class BattlePanels
    {
        public static void Build(UIManager ui)
        {
            UIGame game = MainScene.Panel<UIGame>("Panel_GameMenu", false);
            ui.gameGUI = game.gameObject;
            SceneKit.Child(game.gameObject, "ButtonPause");
            game.hongkuang.AddComponent<UIHongKuang>();
            SceneKit.Fill(game.hongkuang.GetComponent<UIHongKuang>());
            BattlePrefabs.BuildGamePanelControls(game.gameObject);
            // The bomber guide (level index 4) and the tower guide's overlay (level index 3) show only when their guide starts.
            foreach (GameObject go in new[] { game.bomberGuide, game.bomberJiantou, game.blackCiBaoTa })
                go.SetActive(false);
            SceneKit.Fill(game.taskPrompt.AddComponent<UIBoundTaskShow>());
            foreach (GameObject prompt in new[] { game.promptHpBack, game.promptTimeStop, game.promptXunZhang, game.promptTieQiao, game.promptBaoHuZhao, game.promptBoundTask })
                prompt.AddComponent<PromptHide>();

            UIPause pause = MainScene.Panel<UIPause>("Panel_Pause", false);
            ui.pauseGUI = pause.gameObject;
            SceneKit.Child(pause.gameObject, "ButtonContinue");
            SceneKit.Child(pause.gameObject, "ButtonQuit");

            SceneKit.At(MainScene.Root + "Panel_Revive/uiBg").AddComponent<UIPanel>();
            UIRevive revive = MainScene.Panel<UIRevive>("Panel_Revive", false);
            ui.reviveGUI = revive.gameObject;
            revive.blackBgForGuide.SetActive(false);
            SceneKit.Child(revive.gameObject, "Buy");

            UISay say = MainScene.Panel<UISay>("Panel_Talk", false);
            ui.talkWindow = say.gameObject;
            // The task panel and the control tutorial are children of the game panel: UIManager's Awake wakes the task panel through it.
            MainScene.Panel<UIGameTask>("Panel_GameMenu/Panel_GameTask", true);
            UIGameControlGuide controlGuide = MainScene.Panel<UIGameControlGuide>("Panel_GameMenu/Panel_ControlGuide", false);
            game.guideForControl = controlGuide.gameObject;
            MainScene.Button(controlGuide.gameObject, "Button", controlGuide, "OnClickCallback");

            UICiBaoTa ciBaoTa = MainScene.Panel<UICiBaoTa>("Panel_CiBaoTa", false);
            ui.ciBaoTaGUI = ciBaoTa.gameObject;
            SceneKit.Child(ciBaoTa.gameObject, "ButtonBuild");
            MainScene.Button(ciBaoTa.gameObject, "ButtonCancel", ciBaoTa, "OnCancelCallback");

            // The reward cards: three on a row, 0.6 apart; the shuffle moves them right (direction1) and left (direction2)
            // between Card01-03Point. The prize popups, the drawn prizes and the cost marks start hidden.
            UITrueCard card = MainScene.Panel<UITrueCard>("Panel_TrueCard", false, "prizes", 15, "prizePools01", 9, "prizePools02", 9,
                "prizePools03", 9, "DiamondPrize", 3, "RMBPrize", 3, "GoldNum", 6, "GoldNum01", 4, "GoldNum02", 2, "GoldNum03", 3);
            card.direction1 = Vector3.right;
            card.direction2 = Vector3.left;
            Transform[,] row = { { card.Card01Point, card.FirstCardPoint, card.btCard01.transform },
                { card.Card02Point, card.SecondCardPoint, card.btCard02.transform }, { card.Card03Point, card.thirdCardPoint, card.btCard03.transform } };
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    row[i, j].localPosition = new Vector3((i - 1) * 0.6f, 0, 0);
            foreach (GameObject[] hidden in new[] { card.prizes, card.prizePools01, card.prizePools02, card.prizePools03, card.DiamondPrize, card.RMBPrize,
                new[] { card.UIGetPrize, card.UIRMBPrize } })
                foreach (GameObject go in hidden)
                    go.SetActive(false);
            UIOver over = MainScene.Panel<UIOver>("Panel_Over", false);
            ui.overGUI = over.gameObject;
            over.UITrueCard = card.gameObject;
            over.UIoverlayer = over.gameObject;
            card.UITrueCardLayer = card.gameObject;
            SceneKit.Fill(SceneKit.Child(over.gameObject, "JianTou").AddComponent<OverJianTou>(), "jiantou", 3);
            MainScene.Wire(over.continueButton, over, "OnOverContinueCallback");
        }
    }
}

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

            UIPause pause = MainScene.Panel<UIPause>("Panel_Pause", false);
            ui.pauseGUI = pause.gameObject;
            SceneKit.Child(pause.gameObject, "ButtonContinue");
            SceneKit.Child(pause.gameObject, "ButtonQuit");

            SceneKit.At(MainScene.Root + "Panel_Revive/uiBg").AddComponent<UIPanel>();
            UIRevive revive = MainScene.Panel<UIRevive>("Panel_Revive", false);
            ui.reviveGUI = revive.gameObject;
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

            UITrueCard card = MainScene.Panel<UITrueCard>("Panel_TrueCard", false, "prizes", 12);
            UIOver over = MainScene.Panel<UIOver>("Panel_Over", false);
            ui.overGUI = over.gameObject;
            over.UITrueCard = card.gameObject;
            MainScene.Wire(over.continueButton, over, "OnOverContinueCallback");
        }
    }
}

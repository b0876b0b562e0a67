// The "Main" scene: the UI root with every panel (UI Root/Camera/Panel_...), UIManager wired to them, and the
// game's persistent objects. Creation order is Awake order: UIManager wakes first and switches panels on
// before Global wakes, which the panels guard against.
using UnityEngine;

namespace Host
{
    public static class MainScene
    {
        public const string Root = "UI Root/Camera/";

        public static void Build()
        {
            UIManager ui = SceneKit.Add<UIManager>("UI Root");
            SceneKit.At("UI Root/Camera");
            MenuPanels.Build(ui);
            ShopPanels.Build(ui);
            NetPanels.Build(ui);
            BattlePanels.Build(ui);
            SceneKit.Fill(ui);

            GameObject persistent = SceneKit.At("UI Root/Game");
            persistent.AddComponent<Global>();
            persistent.AddComponent<TankData>();
            NetworkConnections net = SceneKit.Add<NetworkConnections>("UI Root/Network");
            net.promptGUI = ui.friendlyPrompt;
            net.loginGUI = ui.loginGUI;
            net.coverGUI = ui.coverGUI;
            net.bgGUI = ui.uiBgGUI;
            net.logoGUI = SceneKit.Inactive(SceneKit.At(Root + "Panel_Logo"));
            SceneKit.Fill(net);
            SceneKit.Add<UMMananger>("UMMananger");
            GameObject audio = SceneKit.At("AudioManager");
            AudioSource music = audio.AddComponent<AudioSource>();
            AudioManager am = audio.AddComponent<AudioManager>();
            am.clipBgMenu = new AudioClip("bg_menu", 60f);
            music.clip = am.clipBgMenu;
            am.clipGame = new AudioClip("bg_game", 60f);
            am.clipGameStart = new AudioClip("game_start", 2f);
            SceneKit.Add<Android>("Android");
            PrefabManager prefabs = SceneKit.Add<PrefabManager>("PrefabManager");
            BattlePrefabs.FillPrefabManager(prefabs);
            SceneKit.Fill(prefabs);
        }

        // A panel under the UI camera with its script; its empty fields get objects of their own.
        public static T Panel<T>(string name, bool active, params object[] arraySizes) where T : Component
        {
            GameObject go = SceneKit.At(Root + name);
            T c = go.AddComponent<T>();
            SceneKit.Fill(c, arraySizes);
            go.SetActive(active);
            return c;
        }

        public static GameObject Plain(string name, bool active)
        {
            GameObject go = SceneKit.At(Root + name);
            go.SetActive(active);
            return go;
        }

        // A button that the scene wires by name: a tap sends functionName to the target.
        public static GameObject Button(GameObject parent, string name, Component target, string functionName)
        {
            return Wire(SceneKit.Child(parent, name), target, functionName);
        }

        public static GameObject Wire(GameObject button, Component target, string functionName)
        {
            UIButtonMessage m = button.AddComponent<UIButtonMessage>();
            m.target = target.gameObject;
            m.functionName = functionName;
            return button;
        }

        // The close button that the scene gave a panel that no script closes: a tap switches the panel off.
        public static GameObject CloseButton(GameObject panel)
        {
            UIButtonActivate close = SceneKit.Child(panel, "ButtonClose").AddComponent<UIButtonActivate>();
            close.target = panel;
            close.state = false;
            return close.gameObject;
        }

        public static UILabel Label(GameObject parent, string name, string text)
        {
            GameObject go = SceneKit.Child(parent, name);
            UILabel label = go.GetComponent<UILabel>() ?? go.AddComponent<UILabel>();
            label.text = text;
            return label;
        }
    }
}

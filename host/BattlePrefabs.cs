// Prefabs that the battle creates from, as the project's prefab files held them: the ones the battle scene
// owns, those that "Main" keeps in PrefabManager for every battle, and the game panel's control buttons.
using UnityEngine;

namespace Host
{
    public static class BattlePrefabs
    {
        // Nothing in the code gives the super missile a number; one shot takes a good share off a boss.
        public const float CannonATK = 50000f;
        // Length of the self-destruct warning (NpcAI05/06 explode after it).
        public const float DididiLength = 1.5f;

        // PrefabManager's battle fields: fireEffect, guanglingTaEffect, boss02 (NpcBossAI, tag Boss), boss04 (the
        // small boss's skin), FeatureGameObject (FeatureTimer), tank_dididi, and the boss warning (an inactive child).
        // Its prefabs outlive the load of a battle. Call before SceneKit.Fill on it.
        public static void FillPrefabManager(PrefabManager pm)
        {
            pm.fireEffect = Keep(Prefab("FireEffect"));
            pm.guanglingTaEffect = Keep(Prefab("GuangLingTaEffect"));
            pm.boss04 = Keep(Skin("Boss04"));
            GameObject feature = Prefab("FeatureGameObject");
            feature.AddComponent<FeatureTimer>();
            pm.FeatureGameObject = Keep(feature);
            pm.boss02 = Keep(Boss02());
            pm.tank_dididi = new AudioClip("tank_dididi", DididiLength);
            if (pm.warning == null) pm.warning = SceneKit.Inactive(SceneKit.Child(pm.gameObject, "warning"));
        }

        // The control buttons under "UI Root/Camera/Panel_GameMenu", each a ControlKeys with its key. When the panel
        // carries UIGame, its bomber button widgets and the item counters/buy marks are these buttons' parts.
        // Call before SceneKit.Fill on UIGame.
        public static void BuildGamePanelControls(GameObject gamePanel)
        {
            Button(gamePanel, "ButtonForward", EnumData.ControlKeys.Forward);
            Button(gamePanel, "ButtonBack", EnumData.ControlKeys.Back);
            Button(gamePanel, "ButtonLeft", EnumData.ControlKeys.Left);
            Button(gamePanel, "ButtonRight", EnumData.ControlKeys.Right);
            Button(gamePanel, "ButtonFire", EnumData.ControlKeys.OpenFire);
            GameObject bomber = Button(gamePanel, "ButtonBomber", EnumData.ControlKeys.Bomber);
            GameObject cannon = Button(gamePanel, "ButtonCannon", EnumData.ControlKeys.Cannon);
            GameObject tieQiao = Button(gamePanel, "ButtonTieQiao", EnumData.ControlKeys.TieQiao);
            // The rage (XiongBao) button is the Null key.
            GameObject xiongBao = Button(gamePanel, "ButtonXiongBao", EnumData.ControlKeys.Null);

            UIGame ui = gamePanel.GetComponent<UIGame>();
            if (ui == null) return;
            if (ui.bomberButtonW == null) ui.bomberButtonW = bomber.GetComponent<UISprite>();
            if (ui.bomberButton01 == null) ui.bomberButton01 = Sprite(bomber, "Icon");
            if (ui.bomberButton02 == null) ui.bomberButton02 = Sprite(bomber, "Frame");
            if (ui.bomberButton03 == null) ui.bomberButton03 = Sprite(bomber, "CountBg");
            if (ui.bomber == null) ui.bomber = Label(bomber);
            if (ui.bomberBuy == null) ui.bomberBuy = SceneKit.Inactive(SceneKit.Child(bomber, "Buy"));
            if (ui.cannons == null) ui.cannons = Label(cannon);
            if (ui.cannonBuy == null) ui.cannonBuy = SceneKit.Inactive(SceneKit.Child(cannon, "Buy"));
            if (ui.tieQiaos == null) ui.tieQiaos = Label(tieQiao);
            if (ui.tieQiaoBuy == null) ui.tieQiaoBuy = SceneKit.Inactive(SceneKit.Child(tieQiao, "Buy"));
            if (ui.xiongBao == null) ui.xiongBao = Label(xiongBao);
            if (ui.xiongBaobuy == null) ui.xiongBaobuy = SceneKit.Inactive(SceneKit.Child(xiongBao, "Buy"));
        }

        static GameObject Button(GameObject panel, string name, EnumData.ControlKeys key)
        {
            GameObject go = SceneKit.Child(panel, name);
            go.AddComponent<UISprite>();
            go.AddComponent<ControlKeys>().key = key;
            return go;
        }

        static UISprite Sprite(GameObject parent, string name) { return SceneKit.Child(parent, name).AddComponent<UISprite>(); }

        static UILabel Label(GameObject parent) { return SceneKit.Child(parent, "Label").AddComponent<UILabel>(); }

        static GameObject Keep(GameObject prefab)
        {
            Object.DontDestroyOnLoad(prefab);
            return prefab;
        }

        // ---- shared prefabs

        public static GameObject Prefab(string name) { return Player.CreatePrefab(name); }

        // A tank's look (no collider: the tank's own box is the hull).
        public static GameObject Skin(string name)
        {
            GameObject go = Prefab(name);
            go.AddComponent<Renderer>();
            return go;
        }

        // An explosion; NpcAI05/06 mute its sound.
        public static GameObject Effect(string name)
        {
            GameObject go = Prefab(name);
            go.AddComponent<AudioSource>().clip = new AudioClip(name, 1f);
            return go;
        }

        // Dropped 2 units above a dead tank: tall enough to reach down to the tanks' height.
        public static GameObject Coin(string name)
        {
            GameObject go = Prefab(name);
            go.tag = TagData.tag_CoinPoint;
            BoxCollider box = go.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(0.6f, 5f, 0.6f);
            go.AddComponent<Renderer>();
            return go;
        }

        // A straight bullet with one child per look (bulletDisplay); StraightBulletManager shows the chosen one.
        public static GameObject Bullet(string name)
        {
            GameObject go = Prefab(name);
            BoxCollider box = go.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(0.2f, 0.2f, 0.4f);
            go.AddComponent<Straight_Bullet>();
            foreach (string look in System.Enum.GetNames(typeof(EnumData.bulletDisplay)))
                SceneKit.Child(go, look).AddComponent<Renderer>();
            return go;
        }

        // The bar over a tank or the enemy base.
        public static GameObject HpBar(string name)
        {
            GameObject go = Prefab(name);
            HpBar bar = go.AddComponent<HpBar>();
            bar.hpSprite = SceneKit.Child(go, "hpSprite").AddComponent<UISprite>();
            return go;
        }

        // The big boss of level indices 29 and 44: a 1.6-unit hull, rays from its front corners and centre.
        static GameObject Boss02()
        {
            GameObject go = Prefab("Boss02");
            go.tag = TagData.tag_Boss;
            BoxCollider box = go.AddComponent<BoxCollider>();
            box.size = new Vector3(1.6f, 1f, 1.6f);
            go.AddComponent<StraightBulletManager>();
            NpcBossAI ai = go.AddComponent<NpcBossAI>();
            ai.goldCoin = Coin("gold");
            ai.silverCoin = Coin("silver");
            ai.copperCoin = Coin("copper");
            ai.effect = Effect("Boss02Explosion");
            ai.bullet01 = Bullet("Boss02Bullet");
            ai.hpBar = HpBar("Boss02HpBar");
            SceneKit.Child(go, "Skin").AddComponent<Renderer>();
            ai.effectMiaoZhun = SceneKit.Inactive(SceneKit.Child(go, "effectMiaoZhun"));
            ai.effectKuangBao = SceneKit.Inactive(SceneKit.Child(go, "effectKuangBao"));
            SceneKit.Fill(ai);
            ai.rayPointLeft.localPosition = new Vector3(-0.7f, 0, 0.7f);
            ai.rayPointCenter.localPosition = new Vector3(0, 0, 0.7f);
            ai.rayPointRight.localPosition = new Vector3(0.7f, 0, 0.7f);
            ai.bulletPointCenter01.localPosition = new Vector3(0, 0, 0.9f);
            ai.bulletPointCenter02.localPosition = new Vector3(0, 0, 0.9f);
            ai.bulletPointLeft.localPosition = new Vector3(-0.5f, 0, 0.9f);
            ai.bulletPointRight.localPosition = new Vector3(0.5f, 0, 0.9f);
            ai.bulletPointShang.localPosition = new Vector3(0, 0, 0.9f);
            ai.bulletPointXia.localPosition = new Vector3(0, 0, -0.9f);
            ai.bulletPointZuo.localPosition = new Vector3(-0.9f, 0, 0);
            ai.bulletPointYou.localPosition = new Vector3(0.9f, 0, 0);
            foreach (Transform t in new[] { ai.bulletPointXia, ai.bulletPointZuo, ai.bulletPointYou })
                t.forward = t.localPosition;
            return go;
        }
    }
}

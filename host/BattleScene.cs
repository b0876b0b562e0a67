// The battle scene (build indices 1 to 45): the map, the base, the player's tank, the enemies and the battle managers.
// A 20 x 20 field (x and z from -10 to 10) inside the MapBorder walls, ground at the tanks' pivot height y = 0; tanks
// are 0.9-unit boxes, walls 1-unit blocks 2 high. The player's side is the bottom (z < 0), the enemies come from the top.
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Builds one battle level's world from the fixed tables below. Build is the only public step,
    /// and every other method is one stage it calls, creating objects through SceneKit and the
    /// shared prefab makers in BattlePrefabs.
    /// </summary>
    public static class BattleScene
    {
        /// <summary>
        /// The player's tank starts on the bottom row, 4 units left of Home and half a unit in from
        /// the bottom wall's inner face at z = -10.
        /// </summary>
        public static readonly Vector3 HeroStart = new Vector3(-4, 0, -9.5f);
        /// <summary>
        /// Home's 1-unit box at z -9.5 spans z -10 to -9, so its back rests against the bottom
        /// wall.
        /// </summary>
        public static readonly Vector3 HomePosition = new Vector3(0, 0, -9.5f);
        /// <summary>
        /// Top row, one spawn at each side and one in the middle. BuildNpcManager sizes
        /// NpcManager.initPoint from this array, so a point added here becomes one more spawn.
        /// </summary>
        public static readonly Vector3[] SpawnPoints = { new Vector3(-9, 0, 9), new Vector3(0, 0, 9), new Vector3(9, 0, 9) };

        // The base's walls: a U around Home, open to the top so that enemy fire down the middle lane reaches it.
        static readonly Vector3[] Ramparts = { new Vector3(-1, 0, -9.5f), new Vector3(-1, 0, -8.5f), new Vector3(1, 0, -8.5f), new Vector3(1, 0, -9.5f) };
        /// <summary>
        /// Solid steel blocks, mirrored about x = 0, on the rows z = 5 and z = 0.
        /// </summary>
        static readonly Vector3[] Steels = { new Vector3(-5, 0, 5), new Vector3(5, 0, 5), new Vector3(-5, 0, 0), new Vector3(5, 0, 0) };
        /// <summary>
        /// Crates (each gets a Box component), mirrored about x = 0, two in the upper half and two
        /// in the player's half.
        /// </summary>
        static readonly Vector3[] Crates = { new Vector3(-2, 0, 2), new Vector3(2, 0, 2), new Vector3(-3, 0, -5), new Vector3(3, 0, -5) };
        /// <summary>
        /// The water block is 2 units wide, so it covers x 6.5 to 8.5 on the row z = 3.
        /// </summary>
        static readonly Vector3 WaterPosition = new Vector3(7.5f, 0, 3);

        // Turn markers on the enemies' lanes: tag, place, turn.
        static readonly object[,] Crossings =
        {
            { TagData.tag_Crossing, new Vector3(-9, 0, -2), EnumData.ControlKeys.Right },
            { TagData.tag_Crossing, new Vector3(9, 0, -2), EnumData.ControlKeys.Left },
            { TagData.tag_Crossing, new Vector3(0, 0, 4), EnumData.ControlKeys.Left },
            { TagData.tag_Fireing, new Vector3(0, 0, -4), EnumData.ControlKeys.Back },
        };

        // One pickup of each kind, bottom right.
        static readonly object[,] Props =
        {
            { TagData.tag_PropTimeStop, new Vector3(4, 0, -9.5f) },
            { TagData.tag_PropBaoHu, new Vector3(6, 0, -9.5f) },
            { TagData.tag_PropHpPackage, new Vector3(8, 0, -9.5f) },
            { TagData.tag_PropXunZhang, new Vector3(4, 0, -7.5f) },
            { TagData.tag_PropTieQiao, new Vector3(6, 0, -7.5f) },
            { TagData.tag_PropShaQuanPing, new Vector3(8, 0, -7.5f) },
        };

        // Bonus kind 123: waypoints reached in turn; kind 127: the enemy base.
        public static readonly Vector3[] TargetPoints = { new Vector3(-4, 0, -6), new Vector3(-8, 0, 0), new Vector3(0, 0, 6) };
        /// <summary>
        /// Sits between the left spawn (x -9) and the middle one (x 0). Its 1.5-unit box spans x
        /// -5.25 to -3.75 and z 8.25 to 9.75. It is used only when the level's bonus kind is 127.
        /// </summary>
        public static readonly Vector3 NpcHomePosition = new Vector3(-4.5f, 0, 9);
        // The tower build spot (UICiBaoTa), left of the base.
        public static readonly Vector3 CiBaoTaPosition = new Vector3(-3, 0, -7.5f);

        /// <summary>
        /// level indexes LevelData.levelBounsObjectKind. A kind other than 123 or 127 adds nothing
        /// beyond the common world.
        /// </summary>
        public static void Build(int level)
        {
            // Scene is added and filled first because BuildMap and BuildHero read its materials.
            Scene scene = SceneKit.Add<Scene>("Scene");
            scene.snowWeater = BattlePrefabs.Prefab("SnowWeather");
            scene.rainWeater = BattlePrefabs.Prefab("RainWeather");
            SceneKit.Fill(scene);

            BuildMap(scene);
            BuildHero(scene);
            BuildNpcManager();
            SceneKit.Add<PropsManager>("PropsManager");
            SceneKit.Add<TiQiaoBoxManager>("TiQiaoBoxManager");
            BuildCamera();
            BuildBomber();
            BuildCiBaoTa();

            // Example: a level whose kind is 123 gets the waypoint chain, and one whose kind is
            // 127 gets the enemy base. A single kind value can never select both.
            int kind = LevelData.levelBounsObjectKind[level];
            if (kind == 123) BuildTargetPoints();
            if (kind == 127) BuildNpcHome();
        }

        static void BuildMap(Scene scene)
        {
            GameObject map = SceneKit.At("Map");
            GameObject ground = SceneKit.Child(map, "Ground");
            // Scale 20 x 20 makes the ground cover the field from -10 to 10 on both axes.
            ground.transform.localScale = new Vector3(20, 1, 20);
            ground.AddComponent<Renderer>().material = scene.materialA;

            GameObject border = SceneKit.Child(map, "MapBorder");
            // Each border wall is 1 thick and centred 10.5 out, so its inner face lies on the
            // field edge at 10. Its 23-unit length spans -11.5 to 11.5 and overlaps the side walls
            // at the corners, which closes them.
            Block(border, "Top", TagData.tag_MapBorder, new Vector3(0, 0, 10.5f), new Vector3(23, 2, 1), scene.materialC);
            Block(border, "Bottom", TagData.tag_MapBorder, new Vector3(0, 0, -10.5f), new Vector3(23, 2, 1), scene.materialC);
            Block(border, "Left", TagData.tag_MapBorder, new Vector3(-10.5f, 0, 0), new Vector3(1, 2, 23), scene.materialC);
            Block(border, "Right", TagData.tag_MapBorder, new Vector3(10.5f, 0, 0), new Vector3(1, 2, 23), scene.materialC);

            GameObject steel = SceneKit.Child(map, "Steel");
            // Steel uses material C like the border, while crates, Home and ramparts use B.
            for (int i = 0; i < Steels.Length; i++)
                Block(steel, "Steel" + i, TagData.tag_Steel, Steels[i], new Vector3(1, 2, 1), scene.materialC);

            GameObject crates = SceneKit.Child(map, "BO_box");
            for (int i = 0; i < Crates.Length; i++)
                Block(crates, "Box" + i, TagData.tag_BO_box, Crates[i], new Vector3(1, 2, 1), scene.materialB).AddComponent<Box>();

            // Water is a solid tagged block, not a trigger, so tanks collide with it.
            Block(SceneKit.Child(map, "Water"), "Water0", TagData.tag_Water, WaterPosition, new Vector3(2, 2, 1), scene.materialA);

            GameObject home = Block(map, "Home", TagData.tag_Home, HomePosition, new Vector3(1, 1, 1), scene.materialB);
            home.AddComponent<Home>();
            GameObject ramparts = SceneKit.Child(map, "Rampart");
            for (int i = 0; i < Ramparts.Length; i++)
            {
                // The four rampart positions put one wall on each side of Home at z -9.5 and one
                // above each of those at z -8.5. The cell (0, -8.5) straight above Home stays
                // open.
                GameObject wall = Block(ramparts, "Rampart" + i, TagData.tag_Rampart, Ramparts[i], new Vector3(1, 2, 1), scene.materialB);
                // The child starts inactive and carries material C, the steel look, and the wall's
                // PropTieQiao receives it as tieBox.
                GameObject tieBox = SceneKit.Inactive(SceneKit.Child(wall, "tieBox"));
                tieBox.AddComponent<Renderer>().material = scene.materialC;
                wall.AddComponent<PropTieQiao>().tieBox = tieBox;
            }

            GameObject crossings = SceneKit.Child(map, "Crossing");
            // The casts depend on the table's column types (string, Vector3, ControlKeys). A row
            // holding another type throws InvalidCastException while the map is being built.
            for (int i = 0; i < Crossings.GetLength(0); i++)
            {
                // Each marker is a 0.5 x 0.5 trigger, smaller than a tank's 0.9-unit box. Its
                // Crossing gets the turn key from the table's third column.
                GameObject marker = Trigger(crossings, "Crossing" + i, (string)Crossings[i, 0], (Vector3)Crossings[i, 1], new Vector3(0.5f, 2, 0.5f));
                marker.AddComponent<Crossing>().key = (EnumData.ControlKeys)Crossings[i, 2];
            }

            GameObject props = SceneKit.Child(map, "Props");
            // The tag doubles as the object's name, so each pickup is named after its kind. Its
            // 0.8-unit trigger gets a Renderer so it shows.
            for (int i = 0; i < Props.GetLength(0); i++)
                Trigger(props, (string)Props[i, 0], (string)Props[i, 0], (Vector3)Props[i, 1], new Vector3(0.8f, 2, 0.8f)).AddComponent<Renderer>();
        }

        static void BuildHero(Scene scene)
        {
            GameObject go = SceneKit.At("Hero");
            go.tag = TagData.tag_Hero;
            go.transform.position = HeroStart;
            // The hero's hull is 0.9 x 1 x 0.9, the same footprint as the enemy tank body.
            go.AddComponent<BoxCollider>().size = new Vector3(0.9f, 1, 0.9f);
            go.AddComponent<StraightBulletManager>();
            SceneKit.Child(go, "Skin").AddComponent<Renderer>().material = scene.materialTank;
            Hero hero = go.AddComponent<Hero>();
            hero.bullet = BattlePrefabs.Bullet("HeroBullet");
            // The super missile is its own prefab held by the hero: a 0.3 x 0.3 x 0.6 trigger
            // whose Cannon carries the fixed CannonATK.
            GameObject cannon = BattlePrefabs.Prefab("Cannon");
            cannon.tag = TagData.tag_Cannon;
            BoxCollider box = cannon.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(0.3f, 0.3f, 0.6f);
            cannon.AddComponent<Cannon>().ATK = BattlePrefabs.CannonATK;
            hero.cannon = cannon;
            hero.bulletPoint = SceneKit.Child(go, "bulletPoint").transform;
            // 0.6 ahead of the centre puts the muzzle beyond the hull's front face at 0.45, so
            // shots start outside the tank's own box.
            hero.bulletPoint.localPosition = new Vector3(0, 0, 0.6f);
            // Both effects are hidden children, so they move with the tank once switched on.
            hero.effectKuangBao = SceneKit.Inactive(SceneKit.Child(go, "effectKuangBao"));
            hero.effectBaoHuZhao = SceneKit.Inactive(SceneKit.Child(go, "effectBaoHuZhao"));
        }

        static void BuildNpcManager()
        {
            NpcManager manager = SceneKit.Add<NpcManager>("NpcManager");
            // initPoint is sized from SpawnPoints before the loop fills it, with one child per
            // spawn placed at its world position.
            manager.initPoint = new Transform[SpawnPoints.Length];
            for (int i = 0; i < SpawnPoints.Length; i++)
            {
                GameObject point = SceneKit.Child(manager.gameObject, "initPoint" + i);
                point.transform.position = SpawnPoints[i];
                point.AddComponent<Renderer>();
                manager.initPoint[i] = point.transform;
            }
            // Five enemy skins are kept on the manager as prefabs separate from the tank body it
            // receives as AI.
            manager.qingxing = BattlePrefabs.Skin("QingXing");
            manager.liequan = BattlePrefabs.Skin("LieQuan");
            manager.xiniu = BattlePrefabs.Skin("XiNiu");
            manager.zibao = BattlePrefabs.Skin("ZiBao");
            manager.xiaoBoss = BattlePrefabs.Skin("XiaoBoss");
            manager.AI = NpcTank();
        }

        // The enemy tank that NpcManager copies: its AI kind and skin are added when it is made.
        static GameObject NpcTank()
        {
            // Uses the same 0.9 x 1 x 0.9 hull and 0.6 muzzle offset as the hero.
            GameObject go = BattlePrefabs.Prefab("NpcAI");
            go.tag = TagData.tag_Npc;
            go.AddComponent<BoxCollider>().size = new Vector3(0.9f, 1, 0.9f);
            go.AddComponent<StraightBulletManager>();
            NpcAI ai = go.AddComponent<NpcAI>();
            ai.effect = BattlePrefabs.Effect("NpcExplosion");
            ai.goldCoin = BattlePrefabs.Coin("gold");
            ai.silverCoin = BattlePrefabs.Coin("silver");
            ai.copperCoin = BattlePrefabs.Coin("copper");
            ai.bornEffectPrefab = BattlePrefabs.Prefab("BornEffect");
            ai.bullet01 = BattlePrefabs.Bullet("NpcBullet");
            ai.hpBar = BattlePrefabs.HpBar("NpcHpBar");
            // The three status effects start hidden as children, so they follow the tank.
            ai.burnEffect = SceneKit.Inactive(SceneKit.Child(go, "burnEffect"));
            ai.timeStopEffect = SceneKit.Inactive(SceneKit.Child(go, "timeStopEffect"));
            ai.kuangBaoEffect = SceneKit.Inactive(SceneKit.Child(go, "kuangBaoEffect"));
            // The rays start inside the hull's front corners, so they never meet the tank's own box.
            ai.rayPointLeft = SceneKit.Child(go, "rayPointLeft").transform;
            ai.rayPointLeft.localPosition = new Vector3(-0.4f, 0, 0.4f);
            ai.rayPointRight = SceneKit.Child(go, "rayPointRight").transform;
            ai.rayPointRight.localPosition = new Vector3(0.4f, 0, 0.4f);
            ai.bulletPoint = SceneKit.Child(go, "bulletPoint").transform;
            ai.bulletPoint.localPosition = new Vector3(0, 0, 0.6f);
            return go;
        }

        static void BuildCamera()
        {
            CameraManager manager = SceneKit.Add<CameraManager>("CameraManager");
            GameObject cam = SceneKit.Child(manager.gameObject, "Main Camera");
            cam.tag = "MainCamera";
            // The camera sits 20 units above the field's centre, pitched 80 degrees down, so it
            // looks almost straight down with a slight tilt.
            cam.transform.localPosition = new Vector3(0, 20, 0);
            cam.transform.localRotation = Quaternion.Euler(80, 0, 0);
            cam.AddComponent<Camera>().ResetProjectionMatrix();
            manager.rotataTransform = cam.transform;
        }

        // The air strike: the plane waits at z -20 and flies up the map when the Bomber key is pressed.
        static void BuildBomber()
        {
            Bomber bomber = SceneKit.Add<Bomber>("Bomber");
            // Bombs come from the explosion maker, so each carries an AudioSource with a clip of
            // its own name.
            bomber.bullet = BattlePrefabs.Effect("Bomb");
            bomber.bombers = SceneKit.Child(bomber.gameObject, "Bombers");
            // z = -20 is 10 units beyond the bottom wall, outside the field, and height 5 lifts
            // the planes above the tanks.
            bomber.bombers.transform.position = new Vector3(0, 5, -20);
            bomber.bulletPoints = new Transform[3];
            for (int i = 0; i < 3; i++)
            {
                bomber.bulletPoints[i] = SceneKit.Child(bomber.bombers, "bulletPoint" + i).transform;
                // The three drop points are spaced 1 apart: i = 0, 1 and 2 give local x -1, 0 and
                // 1.
                bomber.bulletPoints[i].localPosition = new Vector3(i - 1, 0, 0);
            }
        }

        // The spot where a tower (tag cibaota) can be built: a tap opens the tower panel and hands it the tower.
        static void BuildCiBaoTa()
        {
            GameObject spot = SceneKit.At("CiBaoTa");
            spot.transform.position = CiBaoTaPosition;
            spot.AddComponent<Renderer>();
            // The tower exists from the start but inactive. Its solid 1 x 2 x 1 box matches a wall
            // block.
            GameObject tower = SceneKit.Inactive(SceneKit.Child(spot, "Tower"));
            tower.tag = TagData.tag_CiBaoTa;
            tower.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
            tower.AddComponent<Renderer>();
            // The handler reads UIManager.Instance at tap time, not at build time. It hands the
            // panel the tower before switching the panel on, so the panel already holds the tower
            // when it opens.
            UIEventListener.Get(spot).onClick = _ =>
            {
                GameObject panel = UIManager.Instance.ciBaoTaGUI;
                panel.GetComponent<UICiBaoTa>().SetCiBaoTa(tower);
                NGUITools.SetActive(panel, true);
            };
        }

        static void BuildTargetPoints()
        {
            // next holds the point built in the previous pass, which is the successor of the one
            // being built.
            GameObject next = null;
            // The loop walks backwards so each point can receive its successor: i = 2 gets null, i
            // = 1 gets point 2, and i = 0 gets point 1. Only point 0 stays active.
            for (int i = TargetPoints.Length - 1; i >= 0; i--)
            {
                // Waypoints are untagged 1 x 2 x 1 triggers with no Renderer.
                GameObject point = Trigger(SceneKit.At("TargetPoints"), "targetPoint" + i, "Untagged", TargetPoints[i], new Vector3(1, 2, 1));
                point.AddComponent<targetPoint>().next = next;
                if (i > 0) SceneKit.Inactive(point);
                next = point;
            }
        }

        static void BuildNpcHome()
        {
            GameObject go = SceneKit.At("NpcHome");
            go.tag = TagData.tag_EnemyHome;
            go.transform.position = NpcHomePosition;
            // The enemy base's 1.5-unit box is larger than a tank's 0.9.
            go.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1, 1.5f);
            go.AddComponent<Renderer>();
            NpcHome home = go.AddComponent<NpcHome>();
            home.effect = BattlePrefabs.Effect("NpcHomeExplosion");
            home.hpBar = BattlePrefabs.HpBar("NpcHomeHpBar");
        }

        // ---- table helpers

        static GameObject Block(GameObject parent, string name, string tag, Vector3 position, Vector3 size, Material material)
        {
            // Block makes a solid, visible piece: a collider of the given size plus a Renderer
            // with the given material.
            GameObject go = SceneKit.Child(parent, name);
            go.tag = tag;
            go.transform.position = position;
            go.AddComponent<BoxCollider>().size = size;
            go.AddComponent<Renderer>().material = material;
            return go;
        }

        static GameObject Trigger(GameObject parent, string name, string tag, Vector3 position, Vector3 size)
        {
            // Trigger makes an invisible trigger box with no Renderer. Callers add a Renderer
            // where the marker must show.
            GameObject go = SceneKit.Child(parent, name);
            go.tag = tag;
            go.transform.position = position;
            BoxCollider box = go.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = size;
            return go;
        }
    }
}

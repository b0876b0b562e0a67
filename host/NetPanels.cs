// The Main scene's panels that talk to the game's server: the gift-code results and the rank list.
using UnityEngine;

namespace Host
{
    public static class NetPanels
    {
        /// <summary>
        /// Each panel's GameObject is stored on a UIManager field. The rank list's rows are wired
        /// only after its Panel call, because the loop below walks the ranlList array that this
        /// call produces.
        /// </summary>
        public static void Build(UIManager ui)
        {
            // Level select's gift-code panel; the free-diamond panel holds one of its own.
            UILiPin liPin = MainScene.Panel<UILiPin>("Panel_LiPin", false);
            ui.liPinGUI = liPin.gameObject;
            MainScene.Button(liPin.gameObject, "ButtonYes", liPin, "OnYesCallback");
            MainScene.CloseButton(liPin.gameObject);
            ui.liPinOver = MainScene.Panel<UICDKeyOver>("Panel_LiPinOver", false).gameObject;
            MainScene.CloseButton(ui.liPinOver);
            // The trailing pairs give an array field's name and then its count, in the form
            // SceneKit.Fill's size table takes: three Icos and three nums.
            ui.liPinWin = MainScene.Panel<UILiPinWin>("Panel_LiPinWin", false, "Icos", 3, "nums", 3).gameObject;
            MainScene.CloseButton(ui.liPinWin);

            // Eleven entries for every per-rank array, and seven for tanks.
            UIList list = MainScene.Panel<UIList>("Panel_List", false,
                "ranlList", 11, "listRank", 11, "listScore", 11, "userName", 11, "tankIco", 11, "tankLevel", 11,
                "userChuangGuan", 11, "listBg", 11, "JinPai", 11, "tanks", 7);
            ui.listGUI = list.gameObject;
            ui.RankListContinueLabel = MainScene.Label(list.gameObject, "LabelContinue", "");
            // The bound comes from ranlList's length, so the row count follows the size given
            // above.
            for (int i = 0; i < list.ranlList.Length; i++)
            {
                GameObject row = list.ranlList[i];
                // SceneKit.Child reuses an existing "RowN" child, or makes one at local zero, so
                // row i always ends up under its own holder.
                GameObject holder = SceneKit.Child(list.gameObject, "Row" + i);
                row.transform.parent = holder.transform;
                row.AddComponent<Float>();
                // The callback number is one-based and two digits wide: i = 0 wires
                // "Tank01Callback", and i = 10 wires "Tank11Callback".
                MainScene.Wire(row, list, "Tank" + (i + 1).ToString("00") + "Callback");
            }
            MainScene.Button(list.gameObject, "ButtonBack", ui, "OnRankListBackCallback");
            MainScene.Button(list.gameObject, "ButtonTankFactory", ui, "OnRankListTankFactoryCallback");
        }
    }
}

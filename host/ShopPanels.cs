// The Main scene's shop and purchase panels: the shop, the shortage prompts, the packs and the confirmations.
using UnityEngine;

namespace Host
{
    public static class ShopPanels
    {
        public static void Build(UIManager ui)
        {
            string panel = MainScene.Root + "Panel_Shop";
            for (int i = 0; i < 9; i++)
                SceneKit.At(panel + "/Container/Scroll View/ item " + i + "/Buy");
            UIShop shop = MainScene.Panel<UIShop>("Panel_Shop", false, "ViewShop", 2);
            ui.shopGUI = shop.gameObject;
            MainScene.Button(shop.gameObject, "ButtonBack", shop, "ButtonBackCallback");

            ui.goldBuZu = MainScene.Panel<UIGoldBuZu>("Panel_GoldBuZu", false).gameObject;
            ui.dimondBuZu = MainScene.Panel<UIDimondBuZu>("Panel_DiamondBuZu", false).gameObject;
            UIPropBuZu propBuZu = MainScene.Panel<UIPropBuZu>("Panel_PropBuZu", false);
            ui.propBuZu = propBuZu.gameObject;
            MainScene.Button(propBuZu.gameObject, "ButtonNo", propBuZu, "NoCallback");
            ui.propLiBao = MainScene.Panel<UIPropLiBao>("Panel_PropLiBao", false).gameObject;
            ui.propLiBaoOver = MainScene.Panel<Panel_PropLiBaoOver>("Panel_PropLiBaoOver", false).gameObject;
            ui.liBaoLingQuOver = MainScene.Plain("Panel_LiBaoLingQuOver", false);
            ui.liBao_VIP = MainScene.Panel<UILiBao_VIP>("Panel_LiBao_VIP", false).gameObject;
            ui.buyOver = MainScene.Panel<UIBuyOver>("Panel_BuyOver", false).gameObject;
            ui.buyOverForFirst = MainScene.Panel<UIBuyOverForFirst>("Panel_BuyOverForFirst", false).gameObject;
        }
    }
}

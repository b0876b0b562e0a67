// The Main scene's shop and purchase panels: the shop, the shortage prompts, the packs and the confirmations.
using UnityEngine;

namespace Host
{
    public static class ShopPanels
    {
        public static void Build(UIManager ui)
        {
            string panel = MainScene.Root + "Panel_Shop";
            // Items 0 to 8 are made here, each with its Buy child. Only items 0 to 7 go into
            // ViewShop below, so item 8 exists but isn't listed there.
            for (int i = 0; i < 9; i++)
                SceneKit.At(panel + "/Container/Scroll View/ item " + i + "/Buy");
            UIShop shop = MainScene.Panel<UIShop>("Panel_Shop", false);
            ui.shopGUI = shop.gameObject;
            // The exchange view is items 0-1, the purchase view items 2-7; item 6 is the gift pack's entry.
            shop.ViewShop = new GameObject[8];
            for (int i = 0; i < 8; i++)
                shop.ViewShop[i] = SceneKit.At(panel + "/Container/Scroll View/ item " + i);
            // This is item 6's Buy object, the gift pack's buy button, from the same hierarchy.
            shop.btBuyPro = SceneKit.At(panel + "/Container/Scroll View/ item 6/Buy");
            MainScene.Button(shop.gameObject, "ButtonBack", shop, "ButtonBackCallback");

            // Each shortage prompt starts inactive, and its GameObject is stored on the matching
            // UIManager field.
            UIGoldBuZu goldBuZu = MainScene.Panel<UIGoldBuZu>("Panel_GoldBuZu", false);
            ui.goldBuZu = goldBuZu.gameObject;
            MainScene.Button(goldBuZu.gameObject, "ButtonBuy", goldBuZu, "OnBuyCallback");
            MainScene.CloseButton(goldBuZu.gameObject);
            // The diamond-shortage panel gets no button wiring here, unlike the gold and prop
            // prompts.
            ui.dimondBuZu = MainScene.Panel<UIDimondBuZu>("Panel_DiamondBuZu", false).gameObject;
            UIPropBuZu propBuZu = MainScene.Panel<UIPropBuZu>("Panel_PropBuZu", false);
            ui.propBuZu = propBuZu.gameObject;
            MainScene.Button(propBuZu.gameObject, "ButtonNo", propBuZu, "NoCallback");
            ui.propLiBao = MainScene.Panel<UIPropLiBao>("Panel_PropLiBao", false).gameObject;
            Panel_PropLiBaoOver propLiBaoOver = MainScene.Panel<Panel_PropLiBaoOver>("Panel_PropLiBaoOver", false);
            ui.propLiBaoOver = propLiBaoOver.gameObject;
            MainScene.Button(propLiBaoOver.gameObject, "ButtonYes", propLiBaoOver, "YesCallback");
            // Panel_LiBaoLingQuOver is built through Plain, which hands back the GameObject itself
            // rather than a panel script, so only a close button is attached.
            ui.liBaoLingQuOver = MainScene.Plain("Panel_LiBaoLingQuOver", false);
            MainScene.CloseButton(ui.liBaoLingQuOver);
            ui.liBao_VIP = MainScene.Panel<UILiBao_VIP>("Panel_LiBao_VIP", false).gameObject;
            ui.buyOver = MainScene.Panel<UIBuyOver>("Panel_BuyOver", false).gameObject;
            MainScene.CloseButton(ui.buyOver);
            // The first-purchase confirmation is a separate panel from the ordinary one, and each
            // gets its own close button.
            ui.buyOverForFirst = MainScene.Panel<UIBuyOverForFirst>("Panel_BuyOverForFirst", false).gameObject;
            MainScene.CloseButton(ui.buyOverForFirst);
        }
    }
}

/*
 * Checks that the paid routes in the shop, the prop screen and the garage grant goods only after
 * the billing answer turns paid, and that gold bought with diamonds never reaches billing. Most
 * tests tap a buy button with BillingSdk.AnswerPaid false, assert an unpaid log line and unchanged
 * counts, then set the flag and tap again. The flag is shared static state that the base class's
 * Dispose sets back to false. Counts are compared with values read before the first tap, or with
 * the zero balances that the unpaid step itself asserts.
 */
using Billing;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Purchases through the Android bridge, unpaid as the billing stand-in ships and paid by the test's own call.
    public class BillingTests : GameTest
    {
        /// <summary>
        /// Shop item path prefix: a test appends the item index and "/Buy", so item 3 gives
        /// "...Scroll View/ item 3/Buy".
        /// </summary>
        const string Item = Ui + "Panel_Shop/Container/Scroll View/ item ";

        /// <summary>
        /// Reaches the prop screen: level 1 is tapped from level select, then one second of frames
        /// runs before its buttons are tapped.
        /// </summary>
        void ToProps()
        {
            ToLevelSelect();
            Tap(Level(1));
            Wait(1);
        }

        /// <summary>
        /// The account panel's gold add button opens the shop, and the shop items are tapped
        /// straight after with no wait.
        /// </summary>
        void ToShop()
        {
            ToLevelSelect();
            Tap(Ui + "Panel_Account/Gold/ButtonAdd");
        }

        /// <summary>
        /// Each row gives the item index, the diamonds and lightning granted, the first-purchase
        /// badge that a paid buy removes (null when the item has none) and the confirmation panel.
        /// Item 5, for example: unpaid leaves 0 diamonds and first04 shown, while paid gives 1700
        /// diamonds, hides first04 and shows Panel_BuyOverForFirst.
        /// </summary>
        [Theory]
        [InlineData(2, 0, 70, "first02", "Panel_BuyOverForFirst")]
        [InlineData(3, 500, 0, "first03", "Panel_BuyOver")]
        [InlineData(4, 850, 0, null, "Panel_BuyOver")]
        [InlineData(5, 1700, 0, "first04", "Panel_BuyOverForFirst")]
        [InlineData(7, 0, 10, null, "Panel_BuyOver")]
        [InlineData(8, 5, 0, null, "Panel_BuyOver")]
        public void ShopItemIsGrantedOnlyWhenPaid(int item, int diamonds, int lightning, string badge, string panel)
        {
            ToShop();
            // Lightning is read before the first tap because the save may already hold some;
            // diamonds need no such read, since the unpaid check asserts they are 0.
            int light = G.LightingCount;
            Tap(Item + item + "/Buy");
            Assert.Contains(Log, l => l.StartsWith("Billing: ") && l.EndsWith(" unpaid"));
            Assert.True(G.DiamondCount == 0 && G.LightingCount == light && !Shown(Ui + panel));
            Assert.True(badge == null || Shown(Ui + "Panel_Shop/" + badge));

            // From here the billing answer is paid, so the same tap grants the goods.
            BillingSdk.AnswerPaid = true;
            Tap(Item + item + "/Buy");
            Assert.Equal(diamonds, G.DiamondCount);
            Assert.Equal(light + lightning, G.LightingCount);
            Assert.True(Shown(Ui + panel));
            Assert.False(badge != null && Shown(Ui + "Panel_Shop/" + badge));
            // The first 500-diamond purchase gives the HeJin tank.
            Assert.Equal(item == 3 ? 1 : 0, G.GetTankLevel(EnumData.HeroTank.HeJin));
        }

        /// <summary>
        /// Gold comes from diamonds alone. Item 0 trades 50 diamonds for 12000 gold and item 1
        /// trades 200 for 50000, so the test traces 250 → 200 → 0 diamonds and 0 → 12000 → 62000
        /// gold.
        /// </summary>
        [Fact]
        public void GoldForDiamondsNeedsNoBillingAndOffersTheVipPackWhenShort()
        {
            ToShop();
            // With 0 diamonds the gold buy opens the VIP pack instead and grants nothing.
            Tap(Item + "0/Buy");
            Assert.True(Shown(Ui + "Panel_LiBao_VIP") && G.GoldCount == 0);
            G.DiamondCount = 250;
            Tap(Item + "0/Buy");
            Assert.True(G.GoldCount == 12000 && G.DiamondCount == 200 && Shown(Ui + "Panel_BuyOverForFirst") && !Shown(Ui + "Panel_Shop/first01"));
            // The confirmation slows time until its close button takes it away.
            Assert.Equal(0.01f, Time.timeScale);
            Tap(Ui + "Panel_BuyOverForFirst/ButtonClose");
            Assert.Equal(1f, Time.timeScale);
            // A second gold purchase gets the plain confirmation, not the first-purchase one.
            Tap(Item + "1/Buy");
            Assert.True(G.GoldCount == 62000 && G.DiamondCount == 0 && Shown(Ui + "Panel_BuyOver"));
            Tap(Ui + "Panel_BuyOver/ButtonClose");
            Assert.True(Time.timeScale == 1f && !Shown(Ui + "Panel_BuyOver"));
            // No log line starts with "Billing:", so neither gold buy went through billing.
            Assert.DoesNotContain(Log, l => l.StartsWith("Billing:"));
        }

        [Fact]
        public void GoldPromptSendsThePlayerToTheGoldItem()
        {
            ToProps();
            G.DiamondCount = 50;
            Tap(Ui + "Panel_Prop/buttonWish");
            // A gold shortage at the wish button offers the VIP pack first; closing it leaves the
            // gold prompt, whose buy button runs the item 0 purchase and turns 50 diamonds into
            // 12000 gold.
            Tap(Ui + "Panel_LiBao_VIP/bt_close");
            Tap(Ui + "Panel_GoldBuZu/ButtonBuy");
            Assert.True(G.GoldCount == 12000 && G.DiamondCount == 0 && Shown(Ui + "Panel_BuyOverForFirst"));
        }

        // GangTieXia costs 2680 diamonds: short by less than 1000 the prompt buys 850, else 1200 (first time +500).
        [Theory]
        [InlineData(1700, "Diamond850", 2550)]
        [InlineData(0, "Diamond1200", 1700)]
        public void DiamondPromptStartsThe850Or1200Purchase(int diamonds, string item, int paid)
        {
            ToGarage();
            G.DiamondCount = diamonds;
            Tap(Ui + "Panel_Tank/UIgangtiexiaBuy");
            // Closing the VIP pack goes straight to billing for the diamond item chosen by the
            // shortfall, without showing Panel_DiamondBuZu or slowing time.
            Tap(Ui + "Panel_LiBao_VIP/bt_close");
            Assert.Contains("Billing: " + item + " unpaid", Log);
            Assert.True(G.DiamondCount == diamonds && !Shown(Ui + "Panel_DiamondBuZu") && Time.timeScale == 1);

            // The prompt is reopened, and the flag is set before the close, so the purchase that
            // the close starts answers paid.
            Tap(Ui + "Panel_Tank/UIgangtiexiaBuy");
            BillingSdk.AnswerPaid = true;
            Tap(Ui + "Panel_LiBao_VIP/bt_close");
            // The diamonds are only added and nothing spends them: 1700 + 850 = 2550 and 0 + 1700
            // = 1700 both stay below 2680.
            Assert.Equal(paid, G.DiamondCount);
        }

        [Fact]
        public void VipPackIsGrantedOnlyWhenPaid()
        {
            ToShop();
            Tap(Item + "0/Buy");
            // An unpaid claim keeps the pack open and grants nothing. A paid claim grants 60000
            // gold and 1500 diamonds, sets NewLiBao_VIP and replaces the pack with
            // Panel_LiBaoLingQuOver.
            Tap(Ui + "Panel_LiBao_VIP/bt_lingQu");
            Assert.True(G.GoldCount == 0 && G.DiamondCount == 0 && Shown(Ui + "Panel_LiBao_VIP"));
            BillingSdk.AnswerPaid = true;
            Tap(Ui + "Panel_LiBao_VIP/bt_lingQu");
            Assert.True(G.GoldCount == 60000 && G.DiamondCount == 1500 && G.NewLiBao_VIP);
            Assert.True(!Shown(Ui + "Panel_LiBao_VIP") && Shown(Ui + "Panel_LiBaoLingQuOver"));
        }

        [Fact]
        public void PropGiftPackIsGrantedOnlyWhenPaid()
        {
            ToShop();
            int bombers = G.Bombers, cannons = G.Cannons, tieQiao = G.BuyedTieQiao, xiongBaos = G.XiongBaos;
            Tap(Item + "6/Buy");
            Tap(Ui + "Panel_PropLiBao/buttonLingQu");
            Assert.True(G.Bombers == bombers && G.GoldCount == 0 && !Shown(Ui + "Panel_PropLiBao"));
            // Unlike the VIP pack, an unpaid claim closes Panel_PropLiBao, so item 6 is tapped
            // again to reopen it before the paid claim.
            Tap(Item + "6/Buy");
            BillingSdk.AnswerPaid = true;
            Tap(Ui + "Panel_PropLiBao/buttonLingQu");
            Assert.True(G.Bombers == bombers + 20 && G.Cannons == cannons + 50 && G.BuyedTieQiao == tieQiao + 40 && G.XiongBaos == xiongBaos + 40);
            Assert.Equal(5000, G.GoldCount);
            // Once the pack is bought, item 6's buy button is hidden.
            Assert.False(Shown(Item + "6/Buy"));
            Tap(Ui + "Panel_PropLiBaoOver/ButtonYes");
            Assert.True(!Shown(Ui + "Panel_PropLiBaoOver") && Time.timeScale == 1);
        }

        [Fact]
        public void DoubleGoldIsGrantedOnlyWhenPaid()
        {
            ToProps();
            Tap(Ui + "Panel_Prop/buttonDoubleGold");
            // The double-gold button stays until paid; a paid tap sets DoubleGold, hides the
            // button and shows Panel_BuyOver.
            Assert.True(!G.DoubleGold && Shown(Ui + "Panel_Prop/buttonDoubleGold"));
            BillingSdk.AnswerPaid = true;
            Tap(Ui + "Panel_Prop/buttonDoubleGold");
            Assert.True(G.DoubleGold && !Shown(Ui + "Panel_Prop/buttonDoubleGold") && Shown(Ui + "Panel_BuyOver"));
        }

        [Fact]
        public void HeJinAndFeiJiAreGrantedOnlyWhenPaid()
        {
            ToGarage();
            Tap(Ui + "Panel_Tank/btBuyHejin");
            Tap(Ui + "Panel_Tank/btBuyFeiji");
            Assert.True(G.GetTankLevel(EnumData.HeroTank.HeJin) == 0 && G.GetTankLevel(EnumData.HeroTank.FeiJi) == 0);
            BillingSdk.AnswerPaid = true;
            Tap(Ui + "Panel_Tank/btBuyHejin");
            // The HeJin purchase also brings 500 diamonds, starting from a 0 balance, and shows
            // the owned marker.
            Assert.True(G.GetTankLevel(EnumData.HeroTank.HeJin) == 1 && G.DiamondCount == 500 && Shown(Ui + "Panel_Tank/UIhejinyongyou"));
            Tap(Ui + "Panel_Tank/btBuyFeiji");
            // FeiJi is granted at level 50 with attack level 50.
            Assert.True(G.GetTankLevel(EnumData.HeroTank.FeiJi) == 50 && G.GetTankATKLevel(EnumData.HeroTank.FeiJi) == 50);
            Assert.True(Shown(Ui + "Panel_Tank/UIfeijiyongyou") && !Shown(Ui + "Panel_Tank/UIfeijiBuy"));
        }
    }
}

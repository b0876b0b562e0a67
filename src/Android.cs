using System;
using Billing;
using UnityEngine;

/// <summary>
/// The game's bridge to the phone's billing SDK. Each Buy asks the SDK to charge for its item and,
/// on a paid answer, grants it through the item's handler; an unpaid answer grants nothing.
/// </summary>
public class Android : MonoBehaviour
{
    private static Android instance;
    public static Android Instance
    {
        get { return instance; }
    }

    // Pay model that the server sends (NetworkConnections.GetPayModel).
    private int payModel;

    void Awake()
    {
        instance = this;
        // Purchases are made in the battle scenes too.
        DontDestroyOnLoad(gameObject);
    }

    public void SetPayModel(int _model)
    {
        payModel = _model;
    }

    public void ExitGame()
    {
        Application.Quit();
    }

    public void BuyLight50()
    {
        Buy("Light50", () => UIShop.Instance.Light50Over());
    }

    public void BuyDiamond300()
    {
        Buy("Diamond300", () => UIShop.Instance.Diamond300Over());
    }

    public void BuyDiamond850()
    {
        Buy("Diamond850", () => UIShop.Instance.Diamond850Over());
    }

    public void BuyDiamond1200()
    {
        Buy("Diamond1200", () => UIShop.Instance.Diamond1200Over());
    }

    public void BuyLight10()
    {
        Buy("Light10", () => UIShop.Instance.Light10BuyOver());
    }

    public void BuyDiamond5()
    {
        Buy("Diamond5", () => UIShop.Instance.Diamond5BuyOver());
    }

    public void BuyPropLiBao()
    {
        Buy("PropLiBao", () => UIShop.Instance.PropLiBaoOver());
    }

    public void BuyDoubleGold()
    {
        Buy("DoubleGold", () => UIProp.Instance.DoubleGoldOver());
    }

    public void BuyVIP()
    {
        Buy("VIP", () => UILiBao_VIP.Instance.LiQuFinish());
    }

    public void Buyhejin()
    {
        Buy("hejin", () => UITank.Instance.HejinBuyFinish());
    }

    public void Buyfeiji()
    {
        Buy("feiji", () => UITank.Instance.FeijiBuyFinish());
    }

    public void BuyRevive()
    {
        Buy("Revive", () => UIRevive.Instance.ReviveFinish());
    }

    /// <summary>
    /// The card screen reads IsCard right after this returns and, when it is 1, reveals and grants
    /// the tier-3 prize itself, as BuyCardFinsh does. The SDK answers at once, so a paid answer
    /// sets IsCard; calling BuyCardFinsh as well would grant the prize twice.
    /// </summary>
    public void BuyCard()
    {
        Buy("Card", () => UITrueCard.Instance.IsCard = 1);
    }

    void Buy(string _item, Action _paid)
    {
        BillingSdk.Pay(_item, paid =>
        {
            if (paid)
            {
                _paid();
            }
            else
            {
                // The callers slow time for the purchase and restore it only on success.
                Time.timeScale = 1;
            }
        });
    }
}

/*
 * Shows a suggested-tank panel that either offers a purchase or hides the offer. NoneBuy shifts
 * the continue button and the panel to x = -117.9 and shows the buy controls; BeBuy centres both
 * at 0 and hides the controls. buyTank spends diamonds to unlock a tank and resume play, while
 * BuyCallback starts an external purchase.
 */
using UnityEngine;

public class UISuggestTank : MonoBehaviour {

    public GameObject huixiongTank;

    public GameObject tianqiTank;

    public GameObject huanyingTank;

    public GameObject hejinTank;

    public GameObject feiJiTank;

    public GameObject gangTieTank;

    public GameObject buyButton;

    public GameObject buyLabel;

    public GameObject buttonContinue;

    public UILabel suggestLevel;

	// Use this for initialization
	void Awake () {
	    
	}

    void OnEnable()
    {
        if (Global.Instance == null)
        {
            return;
        }
        
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void NoneBuy()
    {
        // The continue button takes the buy button's y, so both stay on one row.
        buttonContinue.transform.localPosition = new Vector3(-117.9f, buyButton.transform.localPosition.y, 0f);
        this.transform.localPosition = new Vector3(-117.9f, this.transform.localPosition.y, this.transform.localPosition.z);
        buyLabel.SetActive(true);
        buyButton.SetActive(true);
    }
    void BeBuy()
    {
        buttonContinue.transform.localPosition = new Vector3(0f, buyButton.transform.localPosition.y, 0f);
        this.transform.localPosition = new Vector3(0f, this.transform.localPosition.y, this.transform.localPosition.z);
        buyLabel.SetActive(false);
        buyButton.SetActive(false);
    }

    public void BuyCallback()
    {
        Android.Instance.Buyhejin();
    }

    void buyTank(EnumData.HeroTank _tank)
    {
        // The price is looked up once to test and again to deduct. On success, the tank is
        // unlocked at level 1 and selected, 10000 gold is added, and the game GUI replaces the
        // over screen with the game paused and revive flagged.
        if (Global.Instance.DiamondCount >= UITank.Instance.TankPriceForOpen(_tank))
        {
            Global.Instance.DiamondCount -= UITank.Instance.TankPriceForOpen(_tank);
            Global.Instance.SetTankLevel(_tank, 1);
            Global.Instance.CurCheckedTank = _tank;
            Global.Instance.GoldCount += 10000;
            UIManager.Instance.overGUI.SetActive(false);
            UIManager.Instance.gameGUI.SetActive(true);
            Global.Instance.GamePause = true;
            Global.Instance.GameingA = true;
            Global.Instance.reviveHero = true;
            AudioManager.Instance.PlayBG(AudioManager.Instance.clipGame);
        }
        else
        {
            // With too few diamonds, only the shortage panel opens and nothing else changes.
            UIManager.Instance.dimondBuZu.SetActive(true);
        }
    }
}

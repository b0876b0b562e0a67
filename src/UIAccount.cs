/*
 * Shows the player's gold or diamond total in a label. Refreshes happen only when the matching
 * global refresh flag is raised, and enabling the label raises both flags. Each label refreshes
 * whenever either flag is set, but clears only its own kind's flag, so a diamond flag is cleared
 * only by a diamond label.
 */
using UnityEngine;
using EnumData;

/// <summary>
/// 玩家资产显示；
/// </summary>
public class UIAccount : MonoBehaviour
{
    public Account account;
    public UILabel accountValue;
    /// <summary>
    /// True after this label refreshed in the current frame; LateUpdate uses it to clear that
    /// kind's flag.
    /// </summary>
    private bool shown;

	// Use this for initialization
	void OnEnable () 
    {
        if (Global.Instance == null)
            return;

        Global.Instance.UpdateGoldShow = true;
        Global.Instance.UpdateDiamond = true;
	}
	void Start () 
    {
	}
	
	void Update () 
    {
        if (Global.Instance == null)
            return;

        if (Global.Instance.UpdateGoldShow)
        {
            // Either flag refreshes this label, whatever its kind.
            AccountShow();
        }
        if (Global.Instance.UpdateDiamond)
        {
            AccountShow();
        }
	}

    // Every label of a kind refreshes in Update; its flag is cleared after them all, in LateUpdate.
    void LateUpdate()
    {
        if (!shown)
            return;
        shown = false;
        switch (account)
        {
            case Account.Gold:
                Global.Instance.UpdateGoldShow = false;
                break;
            case Account.Diamond:
                Global.Instance.UpdateDiamond = false;
                break;
        }
    }

    void AccountShow()
    {
        shown = true;
        switch (account)
        {
            case Account.Gold:
                accountValue.text = Global.Instance.GoldCount.ToString();
                break;
            case Account.Diamond:
                accountValue.text = Global.Instance.DiamondCount.ToString();
                break;
        }
    }
}

/*
 * Sets up the daily login reward panel from the global login count each time it is enabled. Every
 * slot below the count is marked as claimed, and the slot at the count gets the highlighted
 * background. The backgrounds array must be at least as long as YiLingQus.
 */
using UnityEngine;

public class Panel_Login_FreeDiamond : MonoBehaviour
{
    /// <summary>
    /// 动态加载的签到界面；
    /// </summary>
    public GameObject aniObject;

    /// <summary>
    /// 今日栏初始位置；
    /// </summary>
    public Transform initPoint;

    /// <summary>
    /// 今日栏的目的地；
    /// </summary>
    public Transform endPoint;

    /// <summary>
    /// 星星效果，集成在lightingmove脚本中；
    /// </summary>
    public GameObject starEffect;

    public GameObject coverGUI;

    /// <summary>
    /// 已领取对象；
    /// </summary>
    public GameObject[] YiLingQus;

    public UISprite[] backgrounds;
    public GameObject[] LingQuPrompt;

    void OnEnable()
    {
        for (int i = 0; i < YiLingQus.Length; i++)
        {
            // For example, with LoginAmount 2, slots 0 and 1 show as claimed and slot 2 is
            // highlighted. A count at or past the last slot marks all slots claimed and highlights
            // none.
            if (i < Global.Instance.LoginAmount)
            {
                YiLingQus[i].SetActive(true);
            }
            else
            {
                YiLingQus[i].SetActive(false);
            }

            if (i == Global.Instance.LoginAmount)
            {
                backgrounds[i].spriteName = "ui_lxdl";
            }
            else
            {
                backgrounds[i].spriteName = "Tiao_square";
            }
        }
    }
}

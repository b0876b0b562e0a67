/*
 * Fills the pause panel each time it opens: the level in chapter-stage form with its name, the
 * icon of the level's bonus reward and that reward's count.
 */
using UnityEngine;
using LitJson;

public class UIPause : MonoBehaviour
{
    public UILabel levelAbout;
    public UISprite boundIco;
    public UILabel levelbounds;

    void OnEnable()
    {
        if (Global.Instance == null) { return; }

        // Levels run 15 per chapter. Index 16 is level 17, shown as 17/15+1 = 2 and 17%15 = 2, so
        // "2-2". A multiple of 15 takes the else branch, so index 14 shows "1-15" rather than
        // "2-0".
        if ((Global.Instance.CurCheckedLevel + 1) % 15 != 0)
        {
            levelAbout.text = "关卡" + ((Global.Instance.CurCheckedLevel + 1) / 15 + 1).ToString() + "-" + ((Global.Instance.CurCheckedLevel + 1) % 15).ToString() + "\n" + LevelData.levelName[Global.Instance.CurCheckedLevel];                                                         
        }
        else
        {
            levelAbout.text = "关卡" + (Global.Instance.CurCheckedLevel + 1) / 15 +"-15" +" " + LevelData.levelName[Global.Instance.CurCheckedLevel];            
        }


        // Maps the level's reward-kind string to its sprite; a kind not listed leaves the icon as
        // it was.
        if (Global.Instance.BoundKind(Global.Instance.CurCheckedLevel) == "金币")
        {
            boundIco.spriteName = "gold_small";
            boundIco.MakePixelPerfect();
        }
        else if (Global.Instance.BoundKind(Global.Instance.CurCheckedLevel) == "钻石")
        {
            boundIco.spriteName = "diamond_small"; 
            boundIco.MakePixelPerfect();
        }
        else if (Global.Instance.BoundKind(Global.Instance.CurCheckedLevel) == "铜墙铁壁")
        {
            boundIco.spriteName = "tq"; 
            boundIco.MakePixelPerfect();
        }
        else if (Global.Instance.BoundKind(Global.Instance.CurCheckedLevel) == "超级导弹")
        {
            boundIco.spriteName = "cjdd"; 
            boundIco.MakePixelPerfect();
        }
        else if (Global.Instance.BoundKind(Global.Instance.CurCheckedLevel) == "轰炸机群")
        {
            boundIco.spriteName = "hzj"; 
            boundIco.MakePixelPerfect();
        }


        levelbounds.text = "x" + Global.Instance.BoundCount(Global.Instance.CurCheckedLevel).ToString();

    }

    void Update()
    {
    }
}

// The "Logo" scene: the splash with the two logo halves and the points they bounce to.
using UnityEngine;

namespace Host
{
    public static class LogoScene
    {
        public static void Build()
        {
            LogoUI logo = SceneKit.Add<LogoUI>("UI Root/Camera/Panel_Logo");
            logo.logoImage = SceneKit.At("UI Root/Camera/Panel_Logo/LogoImage");
            logo.logoDorreLia = SceneKit.At("UI Root/Camera/Panel_Logo/LogoDorreLia");
            logo.logoPointLeft = SceneKit.At("UI Root/Camera/Panel_Logo/PointLeft").transform;
            logo.logoPointLeft.localPosition = new Vector3(-160, 0, 0);
            logo.logoPointRight = SceneKit.At("UI Root/Camera/Panel_Logo/PointRight").transform;
            logo.logoPointRight.localPosition = new Vector3(160, 0, 0);
        }
    }
}

// Stand-in for the Unity engine: Behaviour, a component that can be switched on and off.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                Player.Refresh(this);
            }
        }
    }
}

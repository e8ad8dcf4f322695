// Stand-in for the Unity engine, written for this build: components that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool awoken;
        internal bool started;
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (value == isEnabled)
                {
                    return;
                }
                isEnabled = value;
                if (awoken && gameObject.activeInHierarchy)
                {
                    Engine.Call(this, value ? "OnEnable" : "OnDisable");
                }
            }
        }
    }
}

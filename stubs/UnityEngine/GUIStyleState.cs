// Stand-in for the Unity engine, written for this build: how a GUI style looks in one state.
using System;

namespace UnityEngine
{
    [Serializable]
    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }
}

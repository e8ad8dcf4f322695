// Stand-in for the Unity engine, written for this build: hides a field in the editor; it is still serialized.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}

// Stand-in for the Unity engine, written for this build: marks a private field that the serializer keeps.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}

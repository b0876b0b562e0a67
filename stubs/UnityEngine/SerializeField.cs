// Stand-in for the Unity engine: SerializeField, a private field that a scene or a copy keeps.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}

// Stand-in for the Unity engine: HideInInspector, a public field kept out of the editor (still serialized).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}

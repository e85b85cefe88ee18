// Stand-in for UnityEngine.SerializeField: a private field the scene sets.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}

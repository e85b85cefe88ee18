// Stand-in for UnityEngine.HideInInspector: an inspector hint.
using System;

namespace UnityEngine
{
    public class HideInInspector : Attribute
    {
    }
}

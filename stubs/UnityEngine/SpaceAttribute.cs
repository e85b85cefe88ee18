// Stand-in for UnityEngine.SpaceAttribute: an inspector hint.
using System;

namespace UnityEngine
{
    public class SpaceAttribute : Attribute
    {
    }
}

// Stand-in for UnityEngine.HeaderAttribute: an inspector hint.
using System;

namespace UnityEngine
{
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}

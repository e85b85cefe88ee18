// Stand-in for UnityEngine.Material: keeps the properties it is given for its shader, which is
// not written.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        public void SetTexture(string name, Texture2D value) => _properties[name] = value;
        public void SetFloat(string name, float value) => _properties[name] = value;
        public void SetMatrix(string name, Matrix4x4 value) => _properties[name] = value;
        public Texture2D GetTexture(string name) => (Texture2D)_properties[name];
        public float GetFloat(string name) => (float)_properties[name];
        public Matrix4x4 GetMatrix(string name) => (Matrix4x4)_properties[name];
    }
}

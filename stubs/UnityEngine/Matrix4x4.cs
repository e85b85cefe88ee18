// Stand-in for UnityEngine.Matrix4x4, with the entries the scripts set (mRowColumn).
namespace UnityEngine
{
    public struct Matrix4x4
    {
        public float m00;
        public float m03;
        public float m12;
        public float m13;
        public float m33;
    }
}

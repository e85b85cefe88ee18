// Stand-in for UnityEngine.Gizmos: editor drawing, of which nothing is drawn here.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }

        public static void DrawCube(Vector3 center, Vector3 size)
        {
        }
    }
}

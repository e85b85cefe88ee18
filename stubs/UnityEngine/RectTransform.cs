// Stand-in for UnityEngine.RectTransform: a UI rectangle of sizeDelta centred on its position.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        /// <summary>
        /// Bottom left, top left, top right, bottom right, as Unity orders them.
        /// </summary>
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            var x = sizeDelta.x * localScale.x / 2;
            var y = sizeDelta.y * localScale.y / 2;
            fourCornersArray[0] = position + new Vector3(-x, -y, 0);
            fourCornersArray[1] = position + new Vector3(-x, y, 0);
            fourCornersArray[2] = position + new Vector3(x, y, 0);
            fourCornersArray[3] = position + new Vector3(x, -y, 0);
        }
    }
}

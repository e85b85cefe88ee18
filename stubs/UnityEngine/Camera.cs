// Stand-in for UnityEngine.Camera, as Unity's default camera: perspective, 60 degrees of vertical
// view, looking along +z from its position over the whole screen.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private const float FieldOfView = 60;

        /// <summary>
        /// Pixels from the screen's bottom left; z is the depth in front of the camera.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var p = position - transform.position;
            var focal = Screen.height / 2f / (float)Math.Tan(FieldOfView / 2 * Mathf.Deg2Rad);
            return new Vector3(Screen.width / 2f + p.x / p.z * focal, Screen.height / 2f + p.y / p.z * focal, p.z);
        }
    }
}

using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// Turns a 3D object's local Euler angles from one value to another.
    /// </summary>
    public class Tween3DRotation : UITweenerBase
    {
        public Vector3 from;
        public Vector3 to;

        protected override void Sample(float factor)
        {
            transform.localEulerAngles = Lerp(from, to, factor);
        }
    }
}

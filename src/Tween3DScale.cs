using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// Scales a 3D object from one size to another.
    /// </summary>
    public class Tween3DScale : UITweenerBase
    {
        public Vector3 from = Vector3.one;
        public Vector3 to = Vector3.one;

        protected override void Sample(float factor)
        {
            transform.localScale = Lerp(from, to, factor);
        }
    }
}

using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// Moves a UI object's local position from one point to another.
    /// </summary>
    public class UITweenPosition : UITweenerBase
    {
        public Vector3 from;
        public Vector3 to;

        protected override void Sample(float factor)
        {
            transform.localPosition = Lerp(from, to, factor);
        }
    }
}

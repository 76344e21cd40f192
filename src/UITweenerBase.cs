/*
 * Subclasses supply Sample, which maps a factor from 0 to 1 onto the object. Update steps that
 * factor by unscaled frame time over duration, in the direction set by PlayForward or PlayReverse.
 * When the tween reaches its end, it disables itself and then runs the finished callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// A tween over duration seconds of unscaled time, played forward or in reverse while enabled;
    /// the finished callbacks run when it reaches its end.
    /// </summary>
    public abstract class UITweenerBase : MonoBehaviour
    {
        public float duration = 1f;

        protected float mFactor;
        private float mDirection = 1f;
        private List<Action<UITweenerBase>> mOnFinished = new List<Action<UITweenerBase>>();

        public void AddOnFinished(Action<UITweenerBase> callback)
        {
            mOnFinished.Add(callback);
        }

        public void RemoveAllOnFinished()
        {
            mOnFinished.Clear();
        }

        public void ResetToBeginning()
        {
            // The start depends on the direction: forward starts at 0 and reverse at 1, and the
            // object is sampled there at once.
            mFactor = mDirection > 0f ? 0f : 1f;
            Sample(mFactor);
        }

        public void PlayForward()
        {
            mDirection = 1f;
            enabled = true;
        }

        public void PlayReverse()
        {
            mDirection = -1f;
            enabled = true;
        }

        void Update()
        {
            // A duration of zero or less jumps to the end in one frame; with duration 2 and 0.5 s
            // frames, each step is 0.25.
            mFactor += mDirection * (duration > 0f ? Time.unscaledDeltaTime / duration : 1f);
            mFactor = Math.Clamp(mFactor, 0f, 1f);
            Sample(mFactor);
            if ((mDirection > 0f && mFactor >= 1f) || (mDirection < 0f && mFactor <= 0f))
            {
                enabled = false;
                foreach (Action<UITweenerBase> callback in mOnFinished.ToArray())
                {
                    callback(this);
                }
            }
        }

        protected abstract void Sample(float factor);

        protected static Vector3 Lerp(Vector3 from, Vector3 to, float factor)
        {
            return from + (to - from) * factor;
        }
    }
}

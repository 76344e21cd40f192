using UnityEngine;
using UnityEngine.UI;

namespace UGUI
{
    /// <summary>
    /// Counts the number shown by an object's Text from its current value to a target.
    /// </summary>
    public class UITweenNumberCounter : UITweenerBase
    {
        public uint from;
        public uint to;

        protected override void Sample(float factor)
        {
            GetComponent<Text>().text = ((uint)(from + ((double)to - from) * factor + 0.5)).ToString();
        }

        /// <summary>
        /// Starts counting go's Text to the number to over seconds.
        /// </summary>
        public static UITweenNumberCounter Begin(GameObject go, float seconds, uint to)
        {
            UITweenNumberCounter counter = go.GetComponent<UITweenNumberCounter>();
            if (counter == null)
            {
                counter = go.AddComponent<UITweenNumberCounter>();
            }
            Text text = go.GetComponent<Text>();
            uint current;
            counter.from = uint.TryParse(text.text, out current) ? current : 0;
            counter.to = to;
            counter.duration = seconds;
            counter.PlayForward();
            counter.ResetToBeginning();
            return counter;
        }
    }
}

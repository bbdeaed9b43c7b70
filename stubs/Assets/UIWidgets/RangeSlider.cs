// Stands in for UIWidgets' range slider (UIWidgets.RangeSlider): keeps its low and high values; draws nothing.
using UnityEngine;

namespace UIWidgets
{
    public class RangeSlider : MonoBehaviour
    {
        public int ValueMin { get; set; }

        public int ValueMax { get; set; }

        public void SetValue(int min, int max)
        {
            ValueMin = min;
            ValueMax = max;
        }
    }
}

// Stands in for UIWidgets' number spinner (UIWidgets.Spinner): keeps its value; draws nothing.
using UnityEngine;

namespace UIWidgets
{
    public class Spinner : MonoBehaviour
    {
        public int Value { get; set; }
    }
}

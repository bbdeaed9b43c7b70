// Stands in for Vectrosity (Vectrosity.VectorLine, VectorObject2D): a line keeps its points; Draw draws nothing.
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
    public class VectorLine
    {
        public List<Vector2> points2;

        public VectorLine(string name, List<Vector2> points, float width)
        {
            points2 = points;
        }

        public void Draw()
        {
        }
    }

    public class VectorObject2D : MonoBehaviour
    {
        public VectorLine vectorLine;
    }
}

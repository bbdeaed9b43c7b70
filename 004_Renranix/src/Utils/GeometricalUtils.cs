using System.Collections.Generic;
using UnityEngine;

namespace Renranix.Utils
{
    internal static class GeometricalUtils
    {
        /// <summary>
        /// Projects the eight corners of the box through the camera and returns the area of their
        /// outline as a part of the viewport (1 is the whole frame, as a pixel count divided by the
        /// frame's pixels). isInCenter tells whether the centre of the frame lies inside the
        /// outline. A box with a corner behind the camera has no outline and gives 0.
        /// </summary>
        public static float CalcProjectionAreaForBox(Vector3 center, Quaternion rotation, Vector3 halfSize, Camera camera, out bool isInCenter)
        {
            isInCenter = false;

            var points = new List<Vector2>(8);
            for (var i = 0; i < 8; i++)
            {
                var corner = new Vector3(
                    (i & 1) == 0 ? -halfSize.x : halfSize.x,
                    (i & 2) == 0 ? -halfSize.y : halfSize.y,
                    (i & 4) == 0 ? -halfSize.z : halfSize.z);
                var viewportPoint = camera.WorldToViewportPoint(center + rotation * corner);
                if (viewportPoint.z <= 0)
                {
                    return 0;
                }

                points.Add(new Vector2(viewportPoint.x, viewportPoint.y));
            }

            var outline = ConvexHull(points);
            isInCenter = Contains(outline, new Vector2(0.5f, 0.5f));
            return Area(outline);
        }

        private static float Cross(Vector2 o, Vector2 a, Vector2 b)
        {
            return (a.x - o.x) * (b.y - o.y) - (a.y - o.y) * (b.x - o.x);
        }

        /// <summary>
        /// Monotone chain; the outline comes back counter-clockwise.
        /// </summary>
        private static List<Vector2> ConvexHull(List<Vector2> points)
        {
            points.Sort((a, b) => a.x != b.x ? a.x.CompareTo(b.x) : a.y.CompareTo(b.y));

            var hull = new List<Vector2>(points.Count * 2);
            for (var pass = 0; pass < 2; pass++)
            {
                var start = hull.Count;
                for (var i = 0; i < points.Count; i++)
                {
                    var p = points[pass == 0 ? i : points.Count - 1 - i];
                    while (hull.Count >= start + 2 && Cross(hull[hull.Count - 2], hull[hull.Count - 1], p) <= 0)
                    {
                        hull.RemoveAt(hull.Count - 1);
                    }

                    hull.Add(p);
                }

                hull.RemoveAt(hull.Count - 1);
            }

            return hull;
        }

        private static float Area(List<Vector2> polygon)
        {
            var area = 0f;
            for (var i = 0; i < polygon.Count; i++)
            {
                var a = polygon[i];
                var b = polygon[(i + 1) % polygon.Count];
                area += a.x * b.y - b.x * a.y;
            }

            return Mathf.Abs(area) * 0.5f;
        }

        private static bool Contains(List<Vector2> polygon, Vector2 point)
        {
            if (polygon.Count < 3)
            {
                return false;
            }

            for (var i = 0; i < polygon.Count; i++)
            {
                if (Cross(polygon[i], polygon[(i + 1) % polygon.Count], point) < 0)
                {
                    return false;
                }
            }

            return true;
        }
    }
}

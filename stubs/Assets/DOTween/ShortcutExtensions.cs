// Stands in for DOTween's shortcuts on Transform (DOMoveX/Y, DOLocalMoveX/Y, DORotate): each starts from the
// transform's value when it is called.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Move(target, false, 0, endValue, duration, snapping);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Move(target, false, 1, endValue, duration, snapping);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Move(target, true, 0, endValue, duration, snapping);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Move(target, true, 1, endValue, duration, snapping);
        }

        /// <summary>Moves one axis of the world or local position.</summary>
        private static Tweener Move(Transform target, bool local, int axis, float endValue, float duration, bool snapping)
        {
            // The start is read at this call. DOTween reads it when the tween first starts,
            // normally on a later update, so a move made in between is not picked up here.
            float start = (local ? target.localPosition : target.position)[axis];
            return DOTween.Add(new Tweener(target, duration, p =>
            {
                Vector3 v = local ? target.localPosition : target.position;
                v[axis] = Lerp(start, endValue, p, snapping);
                if (local)
                {
                    target.localPosition = v;
                }
                else
                {
                    target.position = v;
                }
            }));
        }

        /// <summary>
        /// Fast turns the world euler angles the shortest way to endValue; LocalAxisAdd adds endValue to the
        /// starting rotation about the local axes.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            // The rotation start values are likewise taken at this call, not at the tween's first
            // update.
            Quaternion startRotation = target.rotation;
            Vector3 start = target.eulerAngles;
            Vector3 change = endValue;
            if (mode == RotateMode.Fast)
            {
                change = new Vector3(Shortest(endValue.x, start.x), Shortest(endValue.y, start.y), Shortest(endValue.z, start.z));
            }
            return DOTween.Add(new Tweener(target, duration, p =>
            {
                if (mode == RotateMode.LocalAxisAdd)
                {
                    target.rotation = startRotation * Quaternion.Euler(change * p);
                }
                else
                {
                    target.rotation = Quaternion.Euler(start + change * p);
                }
            }));
        }

        private static float Shortest(float end, float start)
        {
            if (end > 360)
            {
                end = end % 360;
            }
            float change = end - start;
            float abs = change > 0 ? change : -change;
            if (abs > 180)
            {
                change = change > 0 ? -(360 - abs) : 360 - abs;
            }
            return change;
        }

        private static float Lerp(float start, float end, float p, bool snapping)
        {
            float v = start + (end - start) * p;
            return snapping ? Mathf.Round(v) : v;
        }
    }
}

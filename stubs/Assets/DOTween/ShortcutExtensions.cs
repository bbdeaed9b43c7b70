// Stands in for DOTween's shortcuts on Transform (DOMoveX/Y, DOLocalMoveX/Y, DORotate): each starts from the
// transform's value when it is called.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float start = target.position.x;
            return DOTween.Add(new Tweener(target, duration, p =>
            {
                Vector3 v = target.position;
                v.x = Lerp(start, endValue, p, snapping);
                target.position = v;
            }));
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float start = target.position.y;
            return DOTween.Add(new Tweener(target, duration, p =>
            {
                Vector3 v = target.position;
                v.y = Lerp(start, endValue, p, snapping);
                target.position = v;
            }));
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float start = target.localPosition.x;
            return DOTween.Add(new Tweener(target, duration, p =>
            {
                Vector3 v = target.localPosition;
                v.x = Lerp(start, endValue, p, snapping);
                target.localPosition = v;
            }));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float start = target.localPosition.y;
            return DOTween.Add(new Tweener(target, duration, p =>
            {
                Vector3 v = target.localPosition;
                v.y = Lerp(start, endValue, p, snapping);
                target.localPosition = v;
            }));
        }

        /// <summary>
        /// Fast turns the world euler angles the shortest way to endValue; LocalAxisAdd adds endValue to the
        /// starting rotation about the local axes.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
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

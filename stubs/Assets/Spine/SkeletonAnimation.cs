// Stands in for Spine's Unity component (Spine.Unity.SkeletonAnimation): owns a skeleton and its animation
// state and advances the state on the player loop by Time.deltaTime times timeScale. Draws nothing.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public float timeScale = 1f;

        private Skeleton skeletonValue;
        private AnimationState stateValue;

        public Skeleton skeleton
        {
            get
            {
                if (skeletonValue == null)
                {
                    skeletonValue = new Skeleton(new SkeletonData());
                }
                return skeletonValue;
            }
        }

        public AnimationState state
        {
            get
            {
                if (stateValue == null)
                {
                    stateValue = new AnimationState(skeleton.Data);
                }
                return stateValue;
            }
        }

        /// <summary>The name of the animation on track 0, or null.</summary>
        public string AnimationName
        {
            get
            {
                TrackEntry entry = state.GetCurrent(0);
                return entry == null ? null : entry.Animation.Name;
            }
        }

        private void Update()
        {
            state.Update(Time.deltaTime * timeScale);
        }
    }
}

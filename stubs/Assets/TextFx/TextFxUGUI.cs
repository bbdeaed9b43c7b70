// Stands in for TextFx's animated UI text (TextFx.TextFxUGUI, TextFxAnimationManager): a UI Text whose
// animations play nothing (nothing is drawn).
using UnityEngine.UI;

namespace TextFx
{
    public class TextFxUGUI : Text
    {
        private readonly TextFxAnimationManager animationManager = new TextFxAnimationManager();

        public TextFxAnimationManager AnimationManager
        {
            get { return animationManager; }
        }
    }

    public class TextFxAnimationManager
    {
        public void PlayAnimation(float delay, int animationIndex)
        {
        }
    }
}

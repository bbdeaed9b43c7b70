// Stands in for DOTween's rotation options (DG.Tweening.Plugins.Options), which hold the RotateMode of a
// DORotate tween.
namespace DG.Tweening.Plugins.Options
{
    public struct QuaternionOptions
    {
        public RotateMode rotateMode;
    }
}

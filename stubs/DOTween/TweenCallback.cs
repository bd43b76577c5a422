// Stands in for DG.Tweening.TweenCallback: the callback a tween fires when it completes.
namespace DG.Tweening
{
    public delegate void TweenCallback();
}

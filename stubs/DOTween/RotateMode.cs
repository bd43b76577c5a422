// Stands in for DG.Tweening.RotateMode: how a rotation tween reaches its end value.
namespace DG.Tweening
{
    public enum RotateMode
    {
        Fast,
        LocalAxisAdd
    }
}

// Stand-in for DOTween (DG.Tweening): a move tween puts the transform at its target.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOMove(this Transform target, Vector3 endValue, float duration)
        {
            target.position = endValue;
        }
    }
}

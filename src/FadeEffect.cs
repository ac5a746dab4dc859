using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A black screen cover, kept across scene loads.
/// </summary>
public static class FadeEffect
{
    private static Image cover;

    /// <summary>
    /// Fades the cover in over ftime, sends method to target once the screen is covered, holds it for
    /// keeptime, then fades it out over ftime.
    /// </summary>
    public static void DoFade(float ftime, GameObject target, string method, float keeptime)
    {
        if (!cover)
        {
            cover = new GameObject("FadeEffect").AddComponent<Image>();
            cover.color = new Color(0, 0, 0, 0);
            Object.DontDestroyOnLoad(cover);
        }
        cover.DOKill();
        cover.DOFade(1, ftime).OnComplete(() =>
        {
            if (target)
            {
                target.SendMessage(method);
            }
            DOVirtual.DelayedCall(keeptime, () => cover.DOFade(0, ftime), false);
        });
    }
}

// Stand-in for the DOTween tweening asset (DG.Tweening), written from what the scripts call. Tweens
// really advance with the engine stand-in's frames (scaled time, or unscaled where asked), driven by a
// hidden updater object kept across scene loads. Eases are linear.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening;

public delegate void TweenCallback();

public enum LoopType
{
    Restart,
    Yoyo
}

public class Tween
{
    internal static List<Tween> running = new List<Tween>();
    private static GameObject updater;

    internal object target;
    private float duration;
    private float elapsed;
    private bool ignoreTimeScale;
    private int loops = 1;
    private LoopType loopType;
    private Action<float> apply;
    private TweenCallback onComplete;

    internal Tween(object target, float duration, Action<float> apply, bool ignoreTimeScale = false)
    {
        this.target = target;
        this.duration = duration;
        this.apply = apply;
        this.ignoreTimeScale = ignoreTimeScale;
        running.Add(this);
        if (!updater)
        {
            updater = new GameObject("[DOTween]", typeof(TweenUpdater));
            UnityEngine.Object.DontDestroyOnLoad(updater);
        }
    }

    // -1 loops for ever.
    public Tween SetLoops(int loops, LoopType loopType)
    {
        this.loops = loops;
        this.loopType = loopType;
        return this;
    }

    public Tween OnComplete(TweenCallback action)
    {
        onComplete = action;
        return this;
    }

    public Tween SetTarget(object target)
    {
        this.target = target;
        return this;
    }

    // Killed once the object is destroyed, as a tween whose target is destroyed is.
    public Tween SetLink(GameObject gameObject) => SetTarget(gameObject);

    // A tween whose target is destroyed is killed.
    internal void Advance()
    {
        if (target is UnityEngine.Object targetObject && !targetObject)
        {
            running.Remove(this);
            return;
        }
        elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        float laps = duration > 0 ? elapsed / duration : Math.Max(loops, 1);
        bool over = loops >= 0 && laps >= loops;
        laps = over ? loops : laps;
        int lap = Math.Max(0, (int)Math.Ceiling(laps) - 1);
        apply?.Invoke(loopType == LoopType.Yoyo && lap % 2 == 1 ? 1 - laps + lap : laps - lap);
        if (over)
        {
            running.Remove(this);
            onComplete?.Invoke();
        }
    }
}

internal class TweenUpdater : MonoBehaviour
{
    void Update()
    {
        foreach (Tween tween in Tween.running.ToList().Where(Tween.running.Contains))
        {
            tween.Advance();
        }
    }
}

public static class DOVirtual
{
    public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
    {
        return new Tween(null, delay, null, ignoreTimeScale).OnComplete(callback);
    }
}

public static class TweenShortcuts
{
    public static Tween DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
    {
        Vector2 start = target.anchoredPosition;
        return new Tween(target, duration, t => target.anchoredPosition = Vector3.Lerp(start, endValue, t));
    }

    public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
    {
        Vector3 start = target.localScale;
        return new Tween(target, duration, t => target.localScale = Vector3.Lerp(start, endValue, t));
    }

    public static Tween DOFade(this Image target, float endValue, float duration)
    {
        float start = target.color.a;
        return new Tween(target, duration, t => target.color.a = Mathf.Lerp(start, endValue, t));
    }

    // Shakes the local position by up to strength, dying down, and puts it back at the end. Vibrato
    // and randomness are taken but not modelled; snapping rounds to whole units.
    public static Tween DOShakePosition(this Transform target, float duration, float strength, int vibrato, float randomness, bool snapping)
    {
        Vector3 start = target.localPosition;
        return new Tween(target, duration, t =>
        {
            Vector3 shake = new Vector3(Shake(), Shake(), Shake()) * strength * (1 - t);
            target.localPosition = start + (snapping ? new Vector3(MathF.Round(shake.x), MathF.Round(shake.y), MathF.Round(shake.z)) : shake);
        });
    }

    private static float Shake() => UnityEngine.Random.Range(-1f, 1f);

    public static int DOKill(this Component target) => Tween.running.RemoveAll(t => t.target == (object)target);
}

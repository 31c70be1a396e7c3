// Stands in for the LeanTween asset (tweening): the tweens this game starts, run over the host's
// frames on scaled time, so a time scale of 0 holds them. A tween ends when its object is destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LTDescr
{
    internal UnityEngine.Object target;
    internal Func<Action<float>> begin;
    internal float time;
    Action<float> apply;
    float delay, passed;
    bool bounce;

    public LTDescr setDelay(float delay)
    {
        this.delay = delay;
        return this;
    }

    public LTDescr setEaseOutBounce()
    {
        bounce = true;
        return this;
    }

    /// <summary>Moves the tween on; true once it is over.</summary>
    internal bool Update(float deltaTime)
    {
        if (target == null)
            return true;
        passed += deltaTime;
        if (passed < delay)
            return false;
        if (apply == null)
            apply = begin();
        float t = time > 0 ? Mathf.Clamp01((passed - delay) / time) : 1;
        apply(bounce ? EaseOutBounce(t) : t);
        return t >= 1;
    }

    static float EaseOutBounce(float t)
    {
        if (t < 1 / 2.75f)
            return 7.5625f * t * t;
        if (t < 2 / 2.75f)
            return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
        if (t < 2.5f / 2.75f)
            return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
        return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
    }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();

    static LeanTween()
    {
        Host.afterUpdate += () => tweens.RemoveAll(tween => tween.Update(Time.deltaTime));
    }

    /// <summary>begin runs when the delay is over: it reads the start value and returns what sets the eased value.</summary>
    static LTDescr Add(UnityEngine.Object target, float time, Func<Action<float>> begin)
    {
        LTDescr tween = new LTDescr { target = target, time = time, begin = begin };
        tweens.Add(tween);
        return tween;
    }

    /// <summary>Tweens the alpha of the Image on the RectTransform.</summary>
    public static LTDescr alpha(RectTransform rectTransform, float to, float time)
    {
        Image image = rectTransform.GetComponent<Image>();
        return Add(rectTransform, time, () =>
        {
            float from = image.color.a;
            return e => image.color = new Color(image.color.r, image.color.g, image.color.b, from + (to - from) * e);
        });
    }

    public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () =>
        {
            float from = t.localPosition.x;
            return e => t.localPosition = new Vector3(from + (to - from) * e, t.localPosition.y, t.localPosition.z);
        });
    }

    public static LTDescr scaleX(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () =>
        {
            float from = t.localScale.x;
            return e => t.localScale = new Vector3(from + (to - from) * e, t.localScale.y, t.localScale.z);
        });
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, time, () =>
        {
            Vector3 from = t.localScale;
            return e => t.localScale = from + (to - from) * e;
        });
    }
}

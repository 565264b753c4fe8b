// Replacement for LeanTween (an outside tweening library): scale and move tweens, advanced each frame by Time.deltaTime.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
    internal Action<Vector3> apply;
    internal Vector3 from;
    internal Vector3 to;
    internal float time;
    internal float passed;
    internal bool easeOutBack;
    internal Action onComplete;

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    public LTDescr setEaseOutBack()
    {
        easeOutBack = true;
        return this;
    }

    // Moves on by deltaTime; true once the tween is done.
    internal bool Advance(float deltaTime)
    {
        passed += deltaTime;
        float t = Math.Min(passed / time, 1f);
        if (easeOutBack)
        {
            const float overshoot = 1.70158f;
            t = 1 + (overshoot + 1) * (t - 1) * (t - 1) * (t - 1) + overshoot * (t - 1) * (t - 1);
        }
        apply(from + (to - from) * t);
        return passed >= time;
    }
}

public class LeanTween : MonoBehaviour
{
    static LeanTween runner;
    readonly List<LTDescr> tweens = new List<LTDescr>();

    public static LTDescr scale(RectTransform rectTransform, Vector3 to, float time)
    {
        return Add(new LTDescr { apply = v => rectTransform.localScale = v, from = rectTransform.localScale, to = to, time = time });
    }

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        return Add(new LTDescr { apply = v => gameObject.transform.position = v, from = gameObject.transform.position, to = to, time = time });
    }

    static LTDescr Add(LTDescr tween)
    {
        if (!runner)
        {
            runner = new GameObject("~LeanTween").AddComponent<LeanTween>();
        }
        runner.tweens.Add(tween);
        return tween;
    }

    void Update()
    {
        foreach (LTDescr tween in tweens.ToArray())
        {
            if (tween.Advance(Time.deltaTime))
            {
                tweens.Remove(tween);
                tween.onComplete?.Invoke();
            }
        }
    }
}

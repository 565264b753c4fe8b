using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Repeating actions on game time: Add runs an action count times, one every interval seconds.
/// Its runner lives in the current scene, so the actions end with it.
/// </summary>
public class KJTime : MonoBehaviour
{
    static KJTime runner;
    readonly List<Repeat> repeats = new List<Repeat>();

    class Repeat
    {
        public Action action;
        public float interval;
        public int count;
        public float elapsed;
    }

    public static void Add(Action action, float interval, int count)
    {
        if (!runner)
        {
            runner = new GameObject("KJTime").AddComponent<KJTime>();
        }
        runner.repeats.Add(new Repeat { action = action, interval = interval, count = count });
    }

    void Update()
    {
        foreach (Repeat repeat in repeats.ToArray())
        {
            repeat.elapsed += Time.deltaTime;
            while (repeat.count > 0 && repeat.elapsed >= repeat.interval)
            {
                repeat.elapsed -= repeat.interval;
                repeat.count--;
                repeat.action();
            }
            if (repeat.count == 0)
            {
                repeats.Remove(repeat);
            }
        }
    }
}

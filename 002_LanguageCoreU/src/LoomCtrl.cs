/*
 * Hands work between threads (the Loom pattern). RunAsync runs an action on a thread-pool thread;
 * QueueOnMainThread queues an action that the "Loom" object's Update runs on the player loop's
 * thread. The "Loom" object is made on first use; RunAsync makes it too, so a caller that starts
 * on the main thread has it before any worker thread queues work.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

public class LoomCtrl : MonoBehaviour
{
    private static LoomCtrl current;
    private static readonly List<Action> actions = new List<Action>();
    private readonly List<Action> currentActions = new List<Action>();

    private static void Initialize()
    {
        if (current == null)
        {
            GameObject go = new GameObject("Loom");
            current = go.AddComponent<LoomCtrl>();
        }
    }

    /// <summary>
    /// 在主线程执行
    /// </summary>
    public static void QueueOnMainThread(Action action)
    {
        if (current == null)
        {
            Initialize();
        }
        lock (actions)
        {
            actions.Add(action);
        }
    }

    /// <summary>
    /// 在线程池线程执行
    /// </summary>
    public static void RunAsync(Action action)
    {
        Initialize();
        ThreadPool.QueueUserWorkItem(RunAction, action);
    }

    private static void RunAction(object action)
    {
        try
        {
            ((Action)action)();
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    void Update()
    {
        lock (actions)
        {
            currentActions.Clear();
            currentActions.AddRange(actions);
            actions.Clear();
        }
        foreach (Action a in currentActions)
        {
            a();
        }
    }
}

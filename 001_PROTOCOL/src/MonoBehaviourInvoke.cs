using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Calls a delegate on a behaviour after a delay, like MonoBehaviour.Invoke but for any delegate
/// (lambdas included). The call runs as a coroutine of the behaviour, so it is dropped when the
/// behaviour's coroutines stop or its object is destroyed first. A delay of 0 calls on the next
/// frame.
/// </summary>
public static class MonoBehaviourInvoke
{
    public static Coroutine Invoke(MonoBehaviour behaviour, Action action, float delay = 0f)
    {
        if (behaviour == null || action == null)
            return null;
        return behaviour.StartCoroutine(InvokeAfter(action, delay));
    }

    static IEnumerator InvokeAfter(Action action, float delay)
    {
        if (delay > 0f)
            yield return new WaitForSeconds(delay);
        else
            yield return null;
        action();
    }
}

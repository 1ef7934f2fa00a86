using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared yield instructions for coroutines, so a wait of the same length is made once and
/// reused instead of allocated on every yield.
/// </summary>
public static class YieldInstructionCache
{
    public static readonly WaitForFixedUpdate WaitForFixedUpdate = new WaitForFixedUpdate();

    private static readonly Dictionary<float, WaitForSeconds> _waitForSeconds = new Dictionary<float, WaitForSeconds>();

    public static WaitForSeconds WaitForSeconds(float seconds)
    {
        WaitForSeconds wait;
        if (!_waitForSeconds.TryGetValue(seconds, out wait))
        {
            wait = new WaitForSeconds(seconds);
            _waitForSeconds.Add(seconds, wait);
        }
        return wait;
    }
}

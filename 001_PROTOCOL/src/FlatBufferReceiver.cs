using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Routes received FlatBuffers tables to callbacks keyed by the protocol type T.
/// </summary>
public static class FlatBufferReceiver  {
    /// <summary>
    /// Callbacks are multicast, so adding the same callback twice makes it run twice per buffer.
    /// </summary>
    public static void Add<T>(FlatbufferDeleagte callback) where T : FlatBuffers.Table {
        if (_callbacks.ContainsKey(typeof(T))) {
            _callbacks[typeof(T)] += callback;
        }
        else {
            _callbacks.Add(typeof(T), callback);
        }
    }

    public static void Remove<T>(FlatbufferDeleagte callback) {
        FlatbufferDeleagte deleagte = null;
        _callbacks.TryGetValue(typeof(T), out deleagte);

        if (deleagte != null) {
            // Removing a callback that was never added leaves the delegate unchanged.
            deleagte -= callback;

            // Drops the key once the last callback is gone, so IsExist<T> then reports false.
            if (deleagte == null) {
                _callbacks.Remove(typeof(T));
            }
            else {
                _callbacks[typeof(T)] = deleagte;
            }
        }
    }

    /// <summary>
    /// The lookup uses T, the type ack is passed as (the callers name it or leave it to their
    /// argument), not its runtime type. With no callback for T, the buffer is dropped silently.
    /// </summary>
    public static void OnReceivBuffer<T>(T ack) where T : FlatBuffers.Table {
        FlatbufferDeleagte deleagte = null;
        _callbacks.TryGetValue(typeof(T), out deleagte);

        if (deleagte != null) {
            // If one handler throws, the handlers after it in the chain do not run.
            deleagte(ack);
            return;
        }
    }

    public static bool IsExist<T>() {
        if (_callbacks.ContainsKey(typeof(T))) {
            return true;
        }

        return false;
    }


    public delegate void FlatbufferDeleagte(FlatBuffers.Table ack);
    //key는 callback을 등록한 protocol
    public static Dictionary<Type, FlatbufferDeleagte> _callbacks = new Dictionary<Type, FlatbufferDeleagte>();
}

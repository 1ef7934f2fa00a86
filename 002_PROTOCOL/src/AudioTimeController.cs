/*
 * Runs per-object countdown timers. AddTimeOut queues a delay, a callback and a name. Each frame,
 * Update subtracts the frame time and, once the delay reaches zero, calls the callback with that
 * name, then drops finished entries. Destroying the component fires every pending callback
 * immediately.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioTimeController : MonoBehaviour
{
    public delegate void OnTimeOut(string name);

    private List<AudioTimeOut> _TsTimeList = new List<AudioTimeOut>();

    public class AudioTimeOut
    {
        public OnTimeOut onTimeOut;
        public float timeOut;
        public string removeName;
    }

    public void AddTimeOut(float timeOut, OnTimeOut onTimeOut, string name)
    {
        AudioTimeOut _pTimeOut = new AudioTimeOut();
        if (_pTimeOut != null)
        {
            _pTimeOut.timeOut = timeOut;
            _pTimeOut.onTimeOut = onTimeOut;
            _pTimeOut.removeName = name;
            _TsTimeList.Add(_pTimeOut);
        }
    }

    void Update()
    {
        for (int i = 0; i < _TsTimeList.Count; i++)
        {
            AudioTimeOut t = _TsTimeList[i];

            if (t != null)
            {
                // Time.deltaTime is scaled time, so a zero timeScale pauses the countdowns.
                t.timeOut -= Time.deltaTime;

                if (t.timeOut <= 0f)
                {
                    t.onTimeOut(t.removeName);
                }
            }
        }

        // Removal waits until after the loop so that indexes stay valid while callbacks run.
        _TsTimeList.RemoveAll(delegate(AudioTimeOut s) { return s.timeOut <= 0f; });
    }

    

    void OnDestroy()
    {
        for (int i = 0; i < _TsTimeList.Count; ++i)
        {
            AudioTimeOut t = _TsTimeList[i];

            if (t != null)
            {
                t.onTimeOut(t.removeName);
            }
        }

        _TsTimeList.Clear();
    }

    
}

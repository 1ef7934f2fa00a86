/*
 * Scene singleton that tracks an intro coroutine; StartIntroStep and StopIntro both stop and clear
 * it.
 */
using System;

using UnityEngine;

public class IntroField : MonoBehaviour {
    private int m_IntroStep;
    private int m_CameraID;
    private Coroutine m_currentRoutine = default(Coroutine);

    private static IntroField _instance = null;
    public static IntroField Instance {
        get {
            // Found lazily with FindObjectOfType and cached. Returns null when the scene has no
            // IntroField, and the setter can replace the cached instance.
            if (_instance == null) {
                _instance = UnityEngine.Object.FindObjectOfType<IntroField>();
                if (_instance == null) {
                    return null;
                }
            }
            return _instance;
        }
        set { _instance = value; }
    }

    private IntroField() 
    {  }

    public void StartIntroStep() {
        if (m_currentRoutine != null) {
            StopCoroutine(m_currentRoutine);
            m_currentRoutine = null;
        }
    }

    public void StopIntro() {
        if (m_currentRoutine != null) {
            StopCoroutine(m_currentRoutine);
            m_currentRoutine = null;
        }
    }
}

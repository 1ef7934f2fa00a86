// Stand-in for the Unity engine (not Unity itself): MonoBehaviour, the base of the game's scripts.
// Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable and OnDestroy are found by name
// and called by the frame loop (FrameLoop.cs); coroutines, Invoke and InvokeRepeating run there too.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Started;
        internal bool m_EnabledState;   // OnEnable has been sent and OnDisable not yet
        internal bool m_StartPending;

        public bool useGUILayout { get; set; } = true;
        public bool runInEditMode { get; set; }

        public static void print(object message) { Debug.Log(message); }

        internal override void RefreshState()
        {
            if (m_Destroyed || (object)m_GameObject == null || m_GameObject.m_IsAsset) return;
            bool active = m_GameObject.activeInHierarchy;
            if (active && !m_Awoken)
            {
                m_Awoken = true;
                CallMessage("Awake");
                if (m_Destroyed) return;
                active = m_GameObject.activeInHierarchy;
            }
            bool shouldRun = active && enabled && m_Awoken;
            if (shouldRun && !m_EnabledState)
            {
                m_EnabledState = true;
                if (!m_Started) m_StartPending = true;
                CallMessage("OnEnable");
            }
            else if (!shouldRun && m_EnabledState)
            {
                m_EnabledState = false;
                CallMessage("OnDisable");
            }
            if (!active) FrameLoop.StopCoroutinesOf(this);
        }

        internal override void OnDestroying()
        {
            if (m_EnabledState)
            {
                m_EnabledState = false;
                CallMessage("OnDisable");
            }
            FrameLoop.StopCoroutinesOf(this);
            FrameLoop.CancelInvokesOf(this, null);
            if (m_Awoken) CallMessage("OnDestroy");
            FrameLoop.Unregister(this);
        }

        // Calls the script's own method of that name, if it has one; an IEnumerator result runs as a coroutine.
        internal void CallMessage(string name)
        {
            MethodInfo m = Messages.FindNoArg(GetType(), name);
            if (m == null) return;
            object r = Messages.Call(this, m, null);
            // An IEnumerator returned from Awake or OnEnable is also run as a coroutine here.
            // Unity runs only Start that way.
            if (r is IEnumerator e && (name == "Start" || name == "Awake" || name == "OnEnable")) StartCoroutine(e);
        }

        internal bool HasMessage(string name) { return Messages.FindNoArg(GetType(), name) != null; }

        // ---- coroutines ----

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (m_Destroyed || (object)m_GameObject == null || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return FrameLoop.StartCoroutine(this, routine, null);
        }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Messages.Find(GetType(), methodName, value);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            var e = (IEnumerator)Messages.Call(this, m, value);
            if (e == null) return null;
            if (m_Destroyed || !m_GameObject.activeInHierarchy) return null;
            return FrameLoop.StartCoroutine(this, e, methodName);
        }
        [Obsolete("use StartCoroutine")]
        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

        public void StopCoroutine(IEnumerator routine) { if (routine != null) FrameLoop.StopCoroutine(this, routine, null, null); }
        public void StopCoroutine(Coroutine routine) { if (routine != null) FrameLoop.StopCoroutine(this, null, routine, null); }
        public void StopCoroutine(string methodName) { FrameLoop.StopCoroutine(this, null, null, methodName); }
        public void StopAllCoroutines() { FrameLoop.StopCoroutinesOf(this); }

        // ---- invoke by name ----

        public void Invoke(string methodName, float time) { FrameLoop.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            if (repeatRate <= 0.00001f && repeatRate != 0f) throw new UnityException("Invoke repeat rate has to be larger than 0.00001F");
            FrameLoop.AddInvoke(this, methodName, time, repeatRate);
        }
        public void CancelInvoke() { FrameLoop.CancelInvokesOf(this, null); }
        public void CancelInvoke(string methodName) { FrameLoop.CancelInvokesOf(this, methodName); }
        public bool IsInvoking() { return FrameLoop.IsInvoking(this, null); }
        public bool IsInvoking(string methodName) { return FrameLoop.IsInvoking(this, methodName); }
    }

    public class UnityException : Exception
    {
        public UnityException() { }
        public UnityException(string message) : base(message) { }
        public UnityException(string message, Exception inner) : base(message, inner) { }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException() { }
        public MissingReferenceException(string message) : base(message) { }
    }

    public class MissingComponentException : Exception
    {
        public MissingComponentException() { }
        public MissingComponentException(string message) : base(message) { }
    }
}

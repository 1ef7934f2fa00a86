// Stand-in for the Unity engine (not Unity itself): what a coroutine may yield (null, WaitForSeconds,
// WaitForEndOfFrame, WaitUntil, WaitWhile, a nested IEnumerator, a Coroutine, an AsyncOperation) and the
// Coroutine handle; the frame loop (FrameLoop.cs) resumes them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    // A wait that asks keepWaiting each frame; it is also an enumerator, as callers may step it themselves.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return !m_Predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return m_Predicate(); } }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private float m_WaitUntil = -1f;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                if (m_WaitUntil < 0f) m_WaitUntil = Time.realtimeSinceStartup + waitTime;
                bool wait = Time.realtimeSinceStartup < m_WaitUntil;
                if (!wait) m_WaitUntil = -1f;
                return wait;
            }
        }
        public override void Reset() { m_WaitUntil = -1f; }
    }

    // A running coroutine: a stack of enumerators (a yielded IEnumerator runs on top of the one that yielded it).
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal IEnumerator m_Routine;
        internal string m_MethodName;
        internal bool m_Done;
        internal object m_Wait;          // what it waits for
        internal float m_WakeTime;       // for WaitForSeconds
        internal int m_ReadyFrame;       // the first frame it may resume in
        internal bool m_EndOfFrame;      // waits for the end of the frame

        internal Coroutine() { }
    }

    // Something that finishes over frames: scene and resource loads, web requests.
    public class AsyncOperation : YieldInstruction
    {
        private volatile bool m_IsDone;
        internal float m_Progress;
        private Action<AsyncOperation> m_Completed;

        public bool isDone { get { return m_IsDone; } }
        public float progress { get { return m_IsDone ? 1f : m_Progress; } }
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;

        public event Action<AsyncOperation> completed
        {
            add
            {
                if (m_IsDone) value(this);
                else m_Completed += value;
            }
            remove { m_Completed -= value; }
        }

        // Done, seen at once from any thread; its completed handlers run on the frame loop's thread.
        internal void FinishFromThread()
        {
            m_Progress = 1f;
            m_IsDone = true;
            FrameLoop.Post(RunCompleted);
        }

        internal void Finish()
        {
            if (m_IsDone) return;
            m_IsDone = true;
            m_Progress = 1f;
            RunCompleted();
        }

        private void RunCompleted()
        {
            Action<AsyncOperation> c = m_Completed;
            m_Completed = null;
            if (c != null)
            {
                try { c(this); }
                catch (Exception e) { FrameLoop.ReportException(e); }
            }
        }
    }
}

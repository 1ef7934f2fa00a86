// Stand-in for the Unity engine (not Unity itself): the frame loop. The player (Player/) and the tests
// drive the game through it, one frame a call to FrameLoop.RunFrame. Each frame, in order: Time advances;
// frame tasks (scene loads, web requests) move on; Start goes to new scripts; FixedUpdate per fixed step
// (then trigger and collision messages for overlapping colliders);
// Update; Invoke / InvokeRepeating calls that are due; coroutines that may resume; animation events;
// LateUpdate; coroutines waiting for the end of the frame; Destroy calls that are due.
// A script's exception is logged (Debug.LogException) and the frame goes on, as in the engine;
// FrameLoop.Exceptions keeps them, and ThrowExceptions makes RunFrame throw them at the frame's end.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class FrameLoop
    {
        private sealed class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Time;
            public float Repeat;
        }

        private sealed class PendingDestroy
        {
            public Object Target;
            public float Time;
        }

        private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        private static readonly List<PendingDestroy> s_Destroys = new List<PendingDestroy>();
        private static readonly List<Func<bool>> s_Tasks = new List<Func<bool>>();
        private static readonly object s_MainLock = new object();
        private static readonly Queue<Action> s_MainThreadQueue = new Queue<Action>();

        /// <summary>The frame time RunFrame() uses when given none (seconds).</summary>
        public static float DefaultDeltaTime = 1f / 30f;

        /// <summary>Script exceptions caught since the last ClearExceptions (the engine logs and goes on).</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// <summary>When set, RunFrame throws at the end of a frame in which a script threw.</summary>
        public static bool ThrowExceptions;

        public static bool InFrame { get; private set; }

        public static void ClearExceptions() { Exceptions.Clear(); }

        /// <summary>Runs one frame of DefaultDeltaTime seconds.</summary>
        public static void RunFrame() { RunFrame(DefaultDeltaTime); }

        /// <summary>Runs one frame of deltaTime seconds (before Time.timeScale).</summary>
        public static void RunFrame(float deltaTime)
        {
            int errorsBefore = Exceptions.Count;
            InFrame = true;
            try
            {
                Time.BeginFrame(deltaTime);
                RunMainThreadQueue();
                RunTasks();
                RunStarts();
                int steps = Time.TakeFixedSteps();
                for (int i = 0; i < steps; i++)
                {
                    Time.BeginFixedStep();
                    SendToRunning("FixedUpdate");
                    Physics.StepContacts();
                    Time.EndFixedStep();
                }
                SendToRunning("Update");
                RunInvokes();
                RunCoroutines(false);
                Animation.Step();
                SendToRunning("LateUpdate");
                RunCoroutines(true);
                RunDestroys(false);
                Input.EndFrame();
            }
            finally
            {
                InFrame = false;
            }
            if (ThrowExceptions && Exceptions.Count > errorsBefore)
                throw new AggregateException("script exceptions in frame " + Time.frameCount, Exceptions.GetRange(errorsBefore, Exceptions.Count - errorsBefore));
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) RunFrame();
        }

        public static void RunFrames(int count, float deltaTime)
        {
            for (int i = 0; i < count; i++) RunFrame(deltaTime);
        }

        /// <summary>Runs frames until the condition holds (checked before each frame); false if maxFrames ran out first.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                RunFrame();
            }
            return condition();
        }

        /// <summary>
        /// The player's loop: runs frames in real time, at Application.targetFrameRate (30 when unset),
        /// each with the time really passed, until Application.Quit is called or stop says so; then Quit().
        /// </summary>
        public static void RunRealTime(Func<bool> stop)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            double last = 0;
            while (!Application.QuitRequested && (stop == null || !stop()))
            {
                double now = clock.Elapsed.TotalSeconds;
                RunFrame((float)(now - last));
                last = now;
                int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 30;
                double wait = 1.0 / fps - (clock.Elapsed.TotalSeconds - now);
                if (wait > 0) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(wait));
            }
            Quit();
        }

        /// <summary>Runs an action on the frame loop's thread at the start of the next frame (for work that finishes on another thread).</summary>
        public static void Post(Action action)
        {
            lock (s_MainLock) s_MainThreadQueue.Enqueue(action);
        }

        private static void RunMainThreadQueue()
        {
            while (true)
            {
                Action a;
                lock (s_MainLock)
                {
                    if (s_MainThreadQueue.Count == 0) return;
                    a = s_MainThreadQueue.Dequeue();
                }
                try { a(); }
                catch (Exception e) { ReportException(e); }
            }
        }

        /// <summary>Sends OnApplicationPause(paused) to every live script.</summary>
        public static void SendApplicationPause(bool paused) { SendToAll("OnApplicationPause", paused); }

        /// <summary>Sends OnApplicationFocus(focused) to every live script.</summary>
        public static void SendApplicationFocus(bool focused) { SendToAll("OnApplicationFocus", focused); }

        /// <summary>Ends the run: OnApplicationQuit to every live script, then every object is destroyed.</summary>
        public static void Quit()
        {
            Application.RaiseQuitting();
            SendToAll("OnApplicationQuit", null);
            PlayerPrefs.Save();
            DestroyAll();
        }

        /// <summary>
        /// Destroys every object and forgets all scheduled work, input, loaded assets and unsaved player
        /// prefs; time and scenes start again (for tests).
        /// </summary>
        public static void Reset()
        {
            DestroyAll();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Destroys.Clear();
            s_Tasks.Clear();
            lock (s_MainLock) s_MainThreadQueue.Clear();
            Exceptions.Clear();
            Time.Reset();
            SceneManagement.SceneManager.ResetScenes();
            Input.ResetAll();
            Resources.Forget();
            PlayerPrefs.Forget();
            Application.ResetQuit();
        }

        private static void DestroyAll()
        {
            foreach (GameObject go in GameObject.AllLive())
                if ((object)go.transform.parent == null) go.DestroyNow();
        }

        // ---- scripts ----

        internal static void Register(Behaviour b)
        {
            if (b is MonoBehaviour mb) s_Behaviours.Add(mb);
        }

        internal static void Unregister(MonoBehaviour b) { s_Behaviours.Remove(b); }

        private static void RunStarts()
        {
            for (int round = 0; round < 100; round++)
            {
                bool any = false;
                foreach (MonoBehaviour b in s_Behaviours.ToArray())
                {
                    if (b.m_Destroyed || !b.m_StartPending || !b.m_EnabledState) continue;
                    b.m_StartPending = false;
                    b.m_Started = true;
                    any = true;
                    b.CallMessage("Start");
                }
                if (!any) return;
            }
        }

        private static void SendToRunning(string message)
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
                if (!b.m_Destroyed && b.m_EnabledState && b.m_Started) b.CallMessage(message);
        }

        private static void SendToAll(string message, object value)
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
            {
                if (b.m_Destroyed) continue;
                var m = Messages.Find(b.GetType(), message, value);
                if (m != null) Messages.Call(b, m, value);
            }
        }

        internal static void ReportException(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogException(e);
        }

        // ---- frame tasks: a step that runs each frame until it says it is done ----

        internal static void AddTask(Func<bool> step) { s_Tasks.Add(step); }

        private static void RunTasks()
        {
            foreach (Func<bool> t in s_Tasks.ToArray())
            {
                bool done;
                try { done = t(); }
                catch (Exception e) { ReportException(e); done = true; }
                if (done) s_Tasks.Remove(t);
            }
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            // A repeat rate of 0 calls once, as Invoke does.
            s_Invokes.Add(new InvokeEntry { Owner = owner, Method = method, Time = Time.time + Math.Max(0f, delay), Repeat = repeat == 0f ? -1f : repeat });
        }

        internal static void CancelInvokesOf(MonoBehaviour owner, string method)
        {
            s_Invokes.RemoveAll(i => (object)i.Owner == owner && (method == null || i.Method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return s_Invokes.Exists(i => (object)i.Owner == owner && (method == null || i.Method == method));
        }

        private static void RunInvokes()
        {
            foreach (InvokeEntry i in s_Invokes.ToArray())
            {
                if (!s_Invokes.Contains(i)) continue;
                MonoBehaviour b = i.Owner;
                if (b.m_Destroyed) { s_Invokes.Remove(i); continue; }
                if (i.Time > Time.time) continue;
                if (!b.gameObject.activeInHierarchy && i.Repeat < 0f) { s_Invokes.Remove(i); continue; }
                if (i.Repeat > 0f) i.Time += i.Repeat;
                else s_Invokes.Remove(i);
                if (!b.gameObject.activeInHierarchy) continue;
                var m = Messages.FindNoArg(b.GetType(), i.Method);
                if (m == null)
                {
                    Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + i.Method + " couldn't be called.");
                    s_Invokes.Remove(i);
                    continue;
                }
                Messages.Call(b, m, null);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var c = new Coroutine { m_Owner = owner, m_Routine = routine, m_MethodName = methodName };
            c.m_Stack.Push(routine);
            s_Coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine, Coroutine handle, string methodName)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if ((object)c.m_Owner != owner) continue;
                if ((routine != null && c.m_Routine == routine) || (object)c == handle || (methodName != null && c.m_MethodName == methodName))
                    Finish(c);
            }
        }

        internal static void StopCoroutinesOf(MonoBehaviour owner)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
                if ((object)c.m_Owner == owner) Finish(c);
        }

        private static void Finish(Coroutine c)
        {
            if (c.m_Done) return;
            c.m_Done = true;
            c.m_Stack.Clear();
            s_Coroutines.Remove(c);
            // Whoever waits for this one goes on at once.
            foreach (Coroutine w in s_Coroutines.ToArray())
                if ((object)w.m_Wait == c && !w.m_Done)
                {
                    w.m_Wait = null;
                    Step(w);
                }
        }

        private static bool Ready(Coroutine c, bool endOfFrame)
        {
            if (c.m_Done || c.m_EndOfFrame != endOfFrame) return false;
            if (c.m_ReadyFrame > Time.frameCount) return false;
            if (c.m_Wait is Coroutine other) return other.m_Done;
            if (c.m_Wait is AsyncOperation op) return op.isDone;
            return Time.time >= c.m_WakeTime;
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Done) continue;
                if (c.m_Owner.m_Destroyed) { Finish(c); continue; }
                if (!Ready(c, endOfFrame)) continue;
                c.m_Wait = null;
                c.m_EndOfFrame = false;
                Step(c);
            }
        }

        // Runs the coroutine until it yields something to wait for, or ends.
        private static void Step(Coroutine c)
        {
            while (!c.m_Done)
            {
                if (c.m_Stack.Count == 0) { Finish(c); return; }
                IEnumerator top = c.m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    ReportException(e);
                    Finish(c);
                    return;
                }
                if (c.m_Done) return;
                if (!more) { c.m_Stack.Pop(); continue; }
                object y = top.Current;
                c.m_Wait = null;
                c.m_WakeTime = 0f;
                c.m_EndOfFrame = false;
                c.m_ReadyFrame = Time.frameCount + 1;
                switch (y)
                {
                    case null:
                        return;
                    case WaitForSeconds w:
                        c.m_WakeTime = Time.time + w.m_Seconds;
                        return;
                    case WaitForEndOfFrame _:
                        c.m_EndOfFrame = true;
                        c.m_ReadyFrame = InFrame ? Time.frameCount : Time.frameCount + 1;
                        return;
                    case Coroutine other:
                        if (other.m_Done) continue;
                        c.m_Wait = other;
                        c.m_ReadyFrame = 0;
                        return;
                    case AsyncOperation op:
                        if (op.isDone) continue;
                        c.m_Wait = op;
                        return;
                    case IEnumerator nested:
                        c.m_Stack.Push(nested);
                        continue;
                    default:
                        return;
                }
            }
        }

        // ---- Destroy ----

        internal static void ScheduleDestroy(Object target, float delay)
        {
            s_Destroys.Add(new PendingDestroy { Target = target, Time = Time.time + Math.Max(0f, delay) });
        }

        private static void RunDestroys(bool all)
        {
            foreach (PendingDestroy d in s_Destroys.ToArray())
            {
                if (!all && d.Time > Time.time) continue;
                s_Destroys.Remove(d);
                if (d.Target.m_Destroyed) continue;
                try { d.Target.DestroyNow(); }
                catch (Exception e) { ReportException(e); }
            }
        }
    }
}

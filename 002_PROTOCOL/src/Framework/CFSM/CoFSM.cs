using System;
using System.Collections;
using System.Collections.Generic;

namespace Framework.CFSM
{
    /// <summary>
    /// Runs one main CoState at a time. Changing the main state clears the old one and starts the
    /// new one; each UpdateCoState steps the state's updater by one frame, entering any enumerator
    /// it yields (as CFSM.WaitForSec) until that one ends. A next state set by the running state
    /// takes over on the following update.
    /// </summary>
    public class CoFSM
    {
        public bool enable;

        CoState mainState = null;
        readonly Stack<IEnumerator> runningUpdaters = new Stack<IEnumerator>();

        public CoFSM(bool enable)
        {
            this.enable = enable;
        }

        public CoState curMainState
        {
            get { return mainState; }
        }

        public string mainStateName
        {
            get { return mainState != null ? mainState.stateName : null; }
        }

        /// <summary>
        /// Returns false, changing nothing, for a null state.
        /// </summary>
        public bool ChangeMainState(CoState state)
        {
            if (state == null)
                return false;

            if (mainState != null)
            {
                mainState.OnChangeMainstate();
                ClearMainState();
            }

            mainState = state;
            state.ClearData();
            state.myFsm = this;
            state.OnStart();
            if (state.coUpdater != null)
                runningUpdaters.Push(state.coUpdater);
            return true;
        }

        public void UpdateCoState()
        {
            if (!enable || mainState == null)
                return;

            if (mainState.nextState != null)
            {
                ChangeMainState(mainState.nextState);
                return;
            }

            // A new updater set since the last step replaces the running one.
            if (mainState.coUpdater != null && !ContainsBottom(mainState.coUpdater))
            {
                runningUpdaters.Clear();
                runningUpdaters.Push(mainState.coUpdater);
            }

            while (runningUpdaters.Count > 0)
            {
                IEnumerator top = runningUpdaters.Peek();
                CoState stepping = mainState;
                bool running = top.MoveNext();
                // The step changed the main state: the new state's updater starts next frame.
                if (stepping != mainState)
                    return;
                if (!running)
                {
                    // An ended inner enumerator hands back to its caller within the same frame.
                    runningUpdaters.Pop();
                    continue;
                }
                IEnumerator inner = top.Current as IEnumerator;
                if (inner != null)
                {
                    runningUpdaters.Push(inner);
                    continue;
                }
                return;
            }
        }

        /// <summary>
        /// Clears the main state and leaves the machine without one.
        /// </summary>
        public void CleanUpCoState()
        {
            if (mainState != null)
                ClearMainState();
        }

        /// <summary>
        /// The main state when it is of that type; null otherwise.
        /// </summary>
        public CoState FindeState(Type type)
        {
            return IsExist(type) ? mainState : null;
        }

        public bool IsExist(Type type)
        {
            return type != null && mainState != null && mainState.GetType() == type;
        }

        void ClearMainState()
        {
            CoState old = mainState;
            mainState = null;
            runningUpdaters.Clear();
            old.OnClear();
            old.ClearData();
        }

        bool ContainsBottom(IEnumerator updater)
        {
            if (runningUpdaters.Count == 0)
                return false;
            IEnumerator bottom = null;
            foreach (IEnumerator e in runningUpdaters)
                bottom = e;
            return bottom == updater;
        }
    }

    /// <summary>
    /// Waits that a state's updater yields.
    /// </summary>
    public static class CFSM
    {
        public static IEnumerator WaitForSec(float sec)
        {
            float end = UnityEngine.Time.time + sec;
            while (UnityEngine.Time.time < end)
                yield return null;
        }
    }
}

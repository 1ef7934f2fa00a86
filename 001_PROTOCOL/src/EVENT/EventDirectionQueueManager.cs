/*
 * Runs queued EventDirection presentations one at a time through a shared singleton manager.
 * Register enqueues a direction and starts it at once when none is current. Each direction later
 * reports completion by calling Remove with itself, which clears the current slot and starts the
 * next queued one. Two wait lists hold territory tutorial directions back until
 * Start_Territory_WaitEvent or Start_Field_Territory_WaitEvent moves them into the queue, and
 * those calls do nothing while a guide or a BattleReplayDlg02 form is up. When the queue runs dry
 * and both wait lists are empty, the _AllEventEndNotification callback fires.
 */
using System.Collections.Generic;
using ValtaNix;

namespace EVENT
{
    /// <summary>
    /// Base for one presentation step run by the manager. Start is called when the step becomes
    /// current. Each subclass must finish by passing itself to EventDirectionQueueManager.Remove;
    /// otherwise it stays current and no later direction starts.
    /// </summary>
    public abstract class EventDirection
    {
        public abstract void Start();
        public abstract void End();

        public bool isLordLevelUp = false;
        /// <summary>
        /// When true, Remove and PopAndRunNextEvent call End before dropping this direction. A
        /// subclass whose End calls Remove must leave it false, because Remove would call End again
        /// before clearing the current slot.
        /// </summary>
        public bool AutoEnd = false;
    }

    public class EventDirectionQueueManager : NrTSingleton<EventDirectionQueueManager>
    {
        public delegate void CallbackFunction();

        private EventDirectionQueueManager() { }

        /// <summary>
        /// The direction now showing. Null means idle, and Register starts the next direction only
        /// in that state.
        /// </summary>
        public EventDirection _currentEvent = null;
        private Queue<EventDirection> _eventQueue = new Queue<EventDirection>();

        /// <summary>
        /// Directions parked in these lists are not queued until the matching Start_*_WaitEvent
        /// call moves them. While either list is non-empty, the all-ended notification is held
        /// back.
        /// </summary>
        private List<EventDirection> _Wait_TerritoryTutoEvent = new List<EventDirection>();
        private List<EventDirection> _Wait_Field_TerritoryTutoEvent = new List<EventDirection>();

        public CallbackFunction _AllEventEndNotification;

        public void Update()
        {
        }

        /// <summary>
        /// The direction is always queued first, so one registered during another's run waits its
        /// turn in first-in, first-out order.
        /// </summary>
        public void Register(EventDirection ed)
        {
            _eventQueue.Enqueue(ed);
            if (_currentEvent == null)
            {
                PopAndRunNextEvent();
            }
        }

        /// <summary>
        /// Anything other than the current direction is ignored, including one still waiting in the
        /// queue, which stays queued.
        /// </summary>
        public void Remove(EventDirection ed)
        {
            if (_currentEvent == ed)
            {
                if (_currentEvent.AutoEnd)
                {
                    _currentEvent.End();
                }

                // Cleared before popping, so IsRunningEvent reports false until the next direction
                // is dequeued.
                _currentEvent = null;

                PopAndRunNextEvent();
            }
        }

        public bool IsRunningEvent()
        {
            return _currentEvent == null ? false : true;
        }

        /// <summary>
        /// Starts the next queued direction. If none is left and both wait lists are empty, it
        /// invokes the all-ended callback.
        /// </summary>
        void PopAndRunNextEvent()
        {
            if (false == IsEmptyQueue())
            {
                if (null != _currentEvent)
                {
                    if (_currentEvent.AutoEnd)
                    {
                        _currentEvent.End();
                    }
                }

                _currentEvent = _eventQueue.Dequeue();
                _currentEvent.Start();
            }
            else
            {
                if (_Wait_TerritoryTutoEvent.Count == 0 && _Wait_Field_TerritoryTutoEvent.Count == 0)
                {
                    if (null != _AllEventEndNotification)
                    {
                        _AllEventEndNotification();
                    }
                }
            }
        }

        public bool IsEmptyQueue() { return _eventQueue.Count == 0 ? true : false; }

        /// <summary>
        /// Drops the queued and current directions without calling End on any of them and without
        /// firing the all-ended callback. The wait lists are kept.
        /// </summary>
        public void Clear()
        {
            _eventQueue.Clear();
            _currentEvent = null;
        }

        public void Add_Field_Territory_WaitEvent(EventDirection tutoEvent)
        {
            if (tutoEvent == null) return;
            _Wait_Field_TerritoryTutoEvent.Add(tutoEvent);
        }

        public void Add_Territory_WaitEvent(EventDirection tutoEvent)
        {
            if (tutoEvent == null) return;
            _Wait_TerritoryTutoEvent.Add(tutoEvent);
        }

        public void ClearCarrierUnlockNoticeWaitEvent()
        {
            // The index advances only when the item at it is kept, so consecutive matches are all
            // removed.
            for (int i = 0; i < _Wait_TerritoryTutoEvent.Count; )
            {
                if (_Wait_TerritoryTutoEvent[i] is CarrierUnLockNoticeDirection)
                {
                    _Wait_TerritoryTutoEvent.RemoveAt(i);
                }
                else ++i;
            }
        }

        public void Start_Field_Territory_WaitEvent()
        {
            if (NrTSingleton<TutorialManager>.Instance.IsRunningGuide())
            {
                return;
            }

            if (null != UIFormManager.Instance.FindUIForm<BattleReplayDlg02>(string.Empty))
            {
                return;
            }

            int nCount = _Wait_Field_TerritoryTutoEvent.Count;

            int i = 0;
            // Register starts the first moved direction, so IsRunningEvent usually turns true
            // after one move and the rest of the loop only advances i. For example, with three
            // waiting and none running, one is registered and started, nCount drops to 2, and two
            // stay in the list for a later call. If a direction is already running when this is
            // called, nothing moves.
            while (i < nCount && nCount != 0)
            {
                if (IsRunningEvent())
                {
                    ++i;
                    continue;
                }

                // The item is registered from index i first and then taken out of the list by
                // value.
                Register(_Wait_Field_TerritoryTutoEvent[i]);
                _Wait_Field_TerritoryTutoEvent.Remove(_Wait_Field_TerritoryTutoEvent[i]);

                --nCount;
            }
        }

        public void Start_Territory_WaitEvent()
        {
            if (NrTSingleton<TutorialManager>.Instance.IsRunningGuide())
            {
                return;
            }

            if (null != UIFormManager.Instance.FindUIForm<BattleReplayDlg02>(string.Empty))
            {
                return;
            }

            // Lets newly unlocked buildings add their pending tutorial directions before the list
            // is counted, so they can move in this same call.
            CheckTerritoryEvent();
            int nCount = _Wait_TerritoryTutoEvent.Count;

            int i = 0;
            while (i < nCount && nCount != 0)
            {
                if (IsRunningEvent())
                {
                    ++i;
                    continue;
                }

                Register(_Wait_TerritoryTutoEvent[i]);
                _Wait_TerritoryTutoEvent.Remove(_Wait_TerritoryTutoEvent[i]);

                --nCount;
            }
        }

        public int GetWait_Field_Territory_EventSize()
        {
            return _Wait_Field_TerritoryTutoEvent.Count;
        }

        public int GetWait_Territory_EventSize()
        {
            return _Wait_TerritoryTutoEvent.Count;
        }

        /// <summary>
        /// Returns the live list, so changes the caller makes alter the manager's waiting set.
        /// </summary>
        public List<EventDirection> GetWait_Field_TerritoryTutoEventList()
        {
            return _Wait_Field_TerritoryTutoEvent;
        }

        /// <summary>
        /// Each MariTutorial slot is handed over once: after it is added, its field is set to null,
        /// so later checks skip it. The workshop direction needs the CAR_FACTORY building unlocked.
        /// The forest one needs both MINE and DANS unlocked. Nothing is added while a needed
        /// building controller is missing.
        /// </summary>
        void CheckTerritoryEvent()
        {
            if (null != NrTSingleton<MariTutorial>.Instance._WorkShop)
            {
                TerritoryBuildingController workshop = TerritoryController.Instance.GetBuildingController_ByKind(PublicConst.TERRITORY_BUILDING_KIND.CAR_FACTORY);

                if (null != workshop)
                {
                    if (false == workshop.IsBuildingLock())
                    {
                        Add_Territory_WaitEvent(NrTSingleton<MariTutorial>.Instance._WorkShop);
                        NrTSingleton<MariTutorial>.Instance._WorkShop = null;
                    }
                }
            }

            if (null != NrTSingleton<MariTutorial>.Instance._ForestOpen)
            {
                TerritoryBuildingController mine = TerritoryController.Instance.GetBuildingController_ByKind(PublicConst.TERRITORY_BUILDING_KIND.MINE);
                TerritoryBuildingController dans = TerritoryController.Instance.GetBuildingController_ByKind(PublicConst.TERRITORY_BUILDING_KIND.DANS);
                if (null != mine && null != dans)
                {
                    if (!mine.IsBuildingLock() && !dans.IsBuildingLock())
                    {
                        Add_Territory_WaitEvent(NrTSingleton<MariTutorial>.Instance._ForestOpen);
                        NrTSingleton<MariTutorial>.Instance._ForestOpen = null;
                    }
                }
            }
        }
    }
}

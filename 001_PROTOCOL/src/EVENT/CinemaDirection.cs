/*
 * Queued direction that loads and plays one of a fixed set of cinematic prefabs chosen by index.
 * Run reserves a single pending direction and queues it; the reservation clears when StartAction
 * begins, so Run returns false only while one is queued but not started. StartAction hides
 * dialogs, loads the prefab asynchronously, instantiates it, connects the CinemaActor's
 * EndCallback to OnEnd, calls the static OnStart hook and then waits until OnEnd clears isStart.
 * OnEnd shows dialogs again when the queue is empty and removes the direction. isStart, Reserved
 * and OnStart are static and shared by all instances.
 */
using System.Collections;
using UnityEngine;

namespace EVENT
{
    public class CinemaDirection : EventDirection
    {
        private int index;

        public delegate void StartEvent(GameObject obj);

        /// <summary>
        /// Set true only while a prefab path exists and playback is under way; Running exposes it
        /// to other code.
        /// </summary>
        static bool isStart = false;
        public static bool Running
        {
            get
            {
                return isStart;
            }
        }

        /// <summary>
        /// Example: Run(1) returns true and sets this; a following Run(2) returns false until the
        /// first direction starts and clears it.
        /// </summary>
        static bool Reserved { get; set; }

        public static StartEvent OnStart = null;    // 시작 직후 호출

        public CinemaDirection(int index)
        {
            this.index = index;
        }

        public override void Start()
        {
            UIFormManager.Instance.HideShowingDlg(false);
            GameMain.Instance.UpdateCoroutine(StartAction());
        }

        public override void End()
        {
        }

        /// <summary>
        /// 종료 시점 콜백
        /// </summary>
        void OnEnd()
        {
            isStart = false;
            if(EventDirectionQueueManager.Instance.IsEmptyQueue())
            {
                UIFormManager.Instance.ShowHidingDlg(false);
            }
            EventDirectionQueueManager.Instance.Remove(this);
        }

        IEnumerator StartAction()
        {
            Reserved = false;

            string path = GetPath(index);
            // An index with no path leaves isStart false and ends the direction without loading.
            isStart = (path != null);
            if (isStart)
            {
                Assets.Bundles.Request rr = Assets.Bundles.LoadAsync<GameObject>(path);
                // A request without an operation is logged and ended through OnEnd, so the queue
                // still moves on.
                if (rr.operation == null)
                {
                    Debug.LogError(string.Format("FAIL! load {0}", path));
                    OnEnd();
                    yield break;
                }

                while (!rr.operation.isDone)
                    yield return null;

                GameObject cinemaObject = GameObject.Instantiate(rr.asset as GameObject) as GameObject;
                if (cinemaObject != null)
                {
                    // The prefab must carry a CinemaActor; its EndAction calls OnEnd through this
                    // callback.
                    CinemaActor actor = cinemaObject.GetComponent<CinemaActor>();
                    actor.EndCallback = OnEnd;
                    actor.StartAction();

                    if (OnStart != null)
                    {
                        OnStart(cinemaObject);
                    }

                    // Keeps the coroutine alive until OnEnd, triggered by the actor, sets isStart
                    // to false.
                    while (isStart)
                        yield return null;
                }
            }
            else
            {
                OnEnd();
            }
        }

        /// <summary>
        /// Six indexes have paths: 1, 2 and 11 to 14; any other index gives null, and the direction
        /// then ends without loading.
        /// </summary>
        string GetPath(int index)
        {
            if (index == 1)
            {
                return "Assets/Bundles/Background/Territory/Territory_Ground/Prefabs/TerritoryCameraIntroRoot.prefab";
            }
            else if(index == 2)
            {
                return "Assets/Bundles/Background/Replay/FisrtCarrierDeployment/FisrtCarrierDeployment_Anim.prefab";
            }
            else if (index == 11)
            {
                return "Assets/Bundles/Effects/Prefabs/Cutscene/FirstGetUnit/GetFirstUnit_Ship.prefab";
            }
            else if(index == 12)
            {
                return "Assets/Bundles/Effects/Prefabs/Cutscene/FirstGetUnit/GetFirstUnit_Aircraft.prefab";
            }
            else if (index == 13)
            {
                return "Assets/Bundles/Effects/Prefabs/Cutscene/FirstGetUnit/GetFirstUnit_Vehicle.prefab";
            }
            else if (index == 14)
            {
                return "Assets/Bundles/Effects/Prefabs/Cutscene/FirstGetUnit/GetFirstUnit_Carrier.prefab";
            }

            return null;
        }

        // 디렉션 실행 함수
        public static bool Run(int index)
        {
            // Refuses a second request while one is reserved and not yet started.
            if (Reserved)
            {
                return false;
            }
            Reserved = true;

            EventDirectionQueueManager.Instance.Add_Field_Territory_WaitEvent(new CinemaDirection(index));
            return true;
        }
    }
}

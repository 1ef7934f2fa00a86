/*
 * Queued event direction that shows the short-term attendance dialog. In the territory stage,
 * Start opens the dialog from a coroutine and End runs when the dialog closes; in any other stage
 * the direction removes itself from the queue at once without showing anything.
 */
using System.Collections;

namespace EVENT
{
    /// <summary>
    /// 단기 출석 연출
    /// </summary>
    public class AttendanceShortTermDirection : EventDirection
    {
        public AttendanceShortTermDirection() { }

        public override void Start()
        {
            if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
            {
                GameMain.Instance.UpdateCoroutine(StartAction());
            }
            else
            {
                EventDirectionQueueManager.Instance.Remove(this);
            }
        }

        public override void End()
        {
            if(EventDirectionQueueManager.Instance.IsEmptyQueue()) { }
            EventDirectionQueueManager.Instance.Remove(this);
        }

        /// <summary>
        /// Shows the dialog on the first step, then yields one frame and finishes.
        /// </summary>
        IEnumerator StartAction()
        {
            ShowDlg();
            yield return null;
        }

        void ShowDlg()
        {
            var attendanceDlg = UIFormManager.Instance.GetUIForm<AttendanceShortTermDlg>("AttendanceShortTermDlg", "UI Root");
            attendanceDlg.Open();
            // The close event is set after Open; End then removes this direction from the queue.
            attendanceDlg.SetCloseEvent(End);
        }
    }
}

/*
 * Queued event direction that shows the first-kill dialog for a quest kind. Start hides the UI,
 * blocks input when the quest's ConditionValue is 1, and runs FirstKillDlg.DelayShow with
 * EndCallback, which restores the UI and removes the direction. End itself is empty.
 */
namespace EVENT
{
    /// <summary>
    /// 초토화 연출
    /// </summary>
    public class FirstKillDirection : EventDirection
    {
        private int QuestKind;

        public FirstKillDirection(int _kind)
        {
            QuestKind = _kind;
        }

        public override void Start()
        {
            // A kind of zero or below returns before anything is hidden or shown.
            if (QuestKind <= 0)
                return;

            UIFormManager.Instance.HideDrawingByRenderLayer();

            // 입력 막기 처리
            var info = Datas.QuestInfo.Find(QuestKind);
            // Input is blocked only when quest data is found and its ConditionValue equals 1.
            if (info != null && info.ConditionValue == 1)
            {
                PublicUIMethod.BlockInput(true);
            }

            GameMain.Instance.StartCoroutine(FirstKillDlg.DelayShow(QuestKind, EndCallback));
        }

        public override void End()
        { }

        private void EndCallback()
        {
            UIFormManager.Instance.ShowDrawingByRenderLayer();
            EventDirectionQueueManager.Instance.Remove(this);
        }
    }
}

/// <summary>
/// Queued direction that opens one of two event dialogs and leaves the queue when that dialog
/// closes. Start reuses an open instance when found, otherwise opens a new one, and sets the
/// dialog's _closeFunc to RemoveThisDirection. If no dialog can be obtained, the direction removes
/// itself at once. End is empty, so removal happens only through RemoveThisDirection.
/// </summary>
public class EventDlgPopupDirection : EVENT.EventDirection
{
    public enum DirectionableDlg
    {
        RankEventPopupDlg,
        AttendanceShortTermDlg,
    }

    private DirectionableDlg dlgState;

    public EventDlgPopupDirection(DirectionableDlg dlgState)
    {
        this.dlgState = dlgState;
        this.AutoEnd = true;
    }

    public override void Start()
    {
        switch (this.dlgState)
        {
            case DirectionableDlg.RankEventPopupDlg:
            {
                // The rank popup is searched with an empty name, while the attendance dialog below
                // is searched by its form name.
                var dlg = UIFormManager.Instance.FindUIForm<RankEventPopupDlg>(string.Empty);
                if (dlg == null)
                {
                    dlg = UIFormManager.Instance.OpenUIForm<RankEventPopupDlg>("RankEventPopupDlg", "UI Root", true);
                }
                if (dlg != null)
                {
                    dlg._closeFunc = RemoveThisDirection;
                    dlg.Open();
                }
                else
                {
                    RemoveThisDirection();
                }
            }
            break;
            case DirectionableDlg.AttendanceShortTermDlg:
            {
                var dlg = UIFormManager.Instance.FindUIForm<AttendanceShortTermDlg>("AttendanceShortTermDlg");
                if (dlg == null)
                {
                    dlg = UIFormManager.Instance.OpenUIForm<AttendanceShortTermDlg>("AttendanceShortTermDlg", "UI Root", true);
                }
                if (dlg != null)
                {
                    dlg._closeFunc = RemoveThisDirection;
                    // An attendance dialog that is already visible is refreshed instead of opened
                    // again.
                    if (dlg.Visible == true)
                        dlg.RefreshDlg();
                    else
                        dlg.Open();
                }
                else
                {
                    RemoveThisDirection();
                }
            }
            break;
        }
    }

    private void RemoveThisDirection()
    {
        EVENT.EventDirectionQueueManager.Instance.Remove(this);
    }

    public override void End()
    {
    }
}

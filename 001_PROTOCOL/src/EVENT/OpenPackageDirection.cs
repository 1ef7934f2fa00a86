/*
 * Queued direction that opens OpenPackageDlg with the stored price and frees its queue slot when
 * the dialog calls back.
 */
using ValtaNix;

namespace EVENT
{
    public class OpenPackageDirection : EventDirection
    {
        public OpenPackageDirection(int packagePrice)
        {
            _packagePrice = packagePrice;
        }

        public override void Start()
        {
            OpenPackageDlg dlg = UIFormManager.Instance.GetUIForm<OpenPackageDlg>("OpenPackageDlg", "UI Root");
            // If the dialog can't be obtained, nothing opens and this direction remains the
            // current one.
            if (null != dlg)
            {
                dlg.SetPrice(_packagePrice);
                dlg.SetCallback(EndCallback);
                dlg.Open();
            }
		}

        public override void End()
        {
            
        }

        void EndCallback()
        {
            NrTSingleton<EventDirectionQueueManager>.Instance.Remove(this);
        }

        int _packagePrice = 0;
    }
}

/*
 * Shows a queued item-reward popup that lists each item kind with its count, and releases its
 * queue slot when the popup calls back.
 */
using ValtaNix;
using System.Collections.Generic;

namespace EVENT
{
    public class GetItemPackageDirection : EventDirection
    {
        private List<int> _AddItemKindList = new List<int>();
        private List<int> _AdditemCountList = new List<int>();
        /// <summary>
        /// The caller's lists are kept by reference, not copied, so edits made before Start appear
        /// in the popup.
        /// </summary>
        public GetItemPackageDirection(List<int> addItemKindList, List<int> additemCountList)
        {
            _AddItemKindList = addItemKindList;
            _AdditemCountList = additemCountList;
        }

        public override void Start()
        {
            if (_AddItemKindList == null)
            {
                return;
            }

            if (_AdditemCountList == null)
            {
                return;
            }

            // The lists are paired by index, so a null list or a length mismatch makes Start
            // return without opening a dialog.
            if (_AdditemCountList.Count != _AddItemKindList.Count)
            {
                return;
            }
            
            GetItemPackageDlg dlg = UIFormManager.Instance.FindUIForm<GetItemPackageDlg>("GetItemPackageDlg");

            if (null == dlg)
            {
                dlg = UIFormManager.Instance.GetUIForm<GetItemPackageDlg>("GetItemPopupDlg", "UI Root");
            }

            if (null != dlg)
            {
                for (int i = 0; i < _AddItemKindList.Count; ++i )
                {
                    dlg.AddItem(_AddItemKindList[i], _AdditemCountList[i], true);
                }
                dlg.SetFX(true);
                // This callback is what calls Remove and lets the queue start its next direction.
                dlg.SetCallback(EndCallback);
                dlg.Open();

                dlg.SetTitle(NTextManager.Instance.GetText("UI_INVENTORY_ITEM_OBTAIN_POPUP_TITLE"));
            }
        }

        public override void End()
        {
        }

        void EndCallback()
        {
            NrTSingleton<EventDirectionQueueManager>.Instance.Remove( this);
        }
       
    }
}

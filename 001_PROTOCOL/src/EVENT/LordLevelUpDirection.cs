/*
 * Queued direction for a lord level-up. It hides the UI layer and opens LordLevelUpDlg with the
 * reward items. On the dialog's callback, it restores the UI if the queue is empty and releases
 * its queue slot.
 */
using System.Collections.Generic;

namespace EVENT
{
    public class LordLevelUpDirection : EventDirection
    {
        private List<int> _AddItemKindList = new List<int>();
        private List<int> _AdditemCountList = new List<int>();

        public LordLevelUpDirection(List<int> addItemKindList, List<int> additemCountList)
        {
            _AddItemKindList = addItemKindList;
            _AdditemCountList = additemCountList;

            // Sets the base-class flag that marks level-up directions.
            isLordLevelUp = true;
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

            if (_AdditemCountList.Count != _AddItemKindList.Count)
            {
                return;
            }

            UIFormManager.Instance.HideDrawingByRenderLayer();

            LordLevelUpDlg dlg = UIFormManager.Instance.OpenUIForm<LordLevelUpDlg>("LordLevelUpDlg", "UI Root", true);

            if (null == dlg)
            {
                return;
            }

            // The callback is set before the items are fed in, and each kind/count pair is passed
            // in list order.
            dlg.SetCallback(EndCallback);

            for ( int i = 0 ; i < _AddItemKindList.Count ; ++i )
            {
                dlg.SetData(_AddItemKindList[i], _AdditemCountList[i]);
            }
        }

        public override void End()
        {
        }

        /// <summary>
        /// Merges a reward into the pending lists by kind. With kinds [5] and counts [2],
        /// SetData(5, 3) gives counts [5]; SetData(7, 1) then gives kinds [5, 7] and counts [5, 1].
        /// The lists are the caller's own, so the caller's lists change too. Start copies the
        /// values into the dialog once, so calls made after Start don't reach it.
        /// </summary>
        public void SetData(int additemKind, int addItemCount)
        {
            if (_AdditemCountList == null )
            {
                return;
            }

            if (_AddItemKindList == null )
            {
                return;
            }

            bool find = false;

            for ( int i = 0 ; i < _AddItemKindList.Count ; ++i )
            {
                if ( _AddItemKindList[i] == additemKind )
                {
                    _AdditemCountList[i] += addItemCount;
                    find = true;
                    break;
                }
            }

            if (!find)
            {
                _AddItemKindList.Add(additemKind);
                _AdditemCountList.Add(addItemCount);
            }

        }

        void EndCallback()
        {
            // Checked before Remove, which would start the next direction, so the UI comes back
            // only after the last queued one.
            if (NrTSingleton<EventDirectionQueueManager>.Instance.IsEmptyQueue())
            {

                UIFormManager.Instance.ShowDrawingByRenderLayer();
            }
            NrTSingleton<EventDirectionQueueManager>.Instance.Remove(this);
        }
    }
}


/*
 * Wraps a MariTutorialBehavior as a queued direction. Start plays the tutorial and routes both its
 * end and dequeue callbacks to End. End unblocks input when nothing else is queued, ends the
 * tutorial, and releases the queue slot.
 */
namespace EVENT
{
    class MaritutorialEventDirection : EventDirection
    {
        public MariTutorialBehavior _mariTutorial;
        
        public MaritutorialEventDirection(MariTutorialBehavior mariTutorial)
        {
            _mariTutorial = mariTutorial;
        }

        public override void Start()
        {
            UIFormManager.Instance.CloseUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");

            _mariTutorial._productionEndCallback = End;
            _mariTutorial._dequeueCallBack = dequeue;
            _mariTutorial.Play();
            
        }

        public override void End()
        {
            if (NrTSingleton<EventDirectionQueueManager>.Instance.IsEmptyQueue())
            {
                PublicUIMethod.BlockInput(false);
            }

            _mariTutorial.End();

            NrTSingleton<EventDirectionQueueManager>.Instance.Remove(this);
        }

        public void dequeue()
        {
            End();
        }        
    }
}

using ValtaNix;

namespace EVENT
{
    /// <summary>
    /// Holds a package price; EndCallback frees the queue for the next event.
    /// </summary>
    public class OpenPackageDirection : EventDirection
    {
        public OpenPackageDirection(int packagePrice)
        {
            _packagePrice = packagePrice;
        }

        public override void Start()
        {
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

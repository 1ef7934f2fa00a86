/*
 * Tracks when an event is waiting, running or expired, from the start and end times on its
 * scheduler record. IEvent builds its period from that record with no result window. Subclasses
 * can widen the window through SetResultTime.
 */
using PROTOCOL.FLATBUFFERS;

namespace EVENT
{
    public class EventPeriod
    {
        private long _startTime;
        private long resultTime;

        public EventPeriod(long startTime, long endTime, long _resultTime = 0)
        {
            _startTime = startTime;
            EndTime = endTime;
            resultTime = _resultTime;
        }

        public long EndTime { get; private set; }

        internal void SetResultTime(long resultTime)
        {
            this.resultTime = resultTime;
        }

        /// <summary>
        /// With start 100, end 200 and a result time of 50, the result is PROCESSING at 100 through
        /// 250 and EXPIRED from 251.
        /// </summary>
        public PeriodResult ValidationCheck(long currentTime)
        {
            if (_startTime > currentTime)
            {
                return PeriodResult.WAITING;
            }

            if (currentTime > EndTime + resultTime)
            {
                return PeriodResult.EXPIRED;
            }

            return PeriodResult.PROCESSING;
        }

        /// <summary>
        /// Unlike ValidationCheck, this ignores resultTime, so a period can be ended yet still
        /// PROCESSING.
        /// </summary>
        internal bool IsEnd(long currentTime)
        {
            if (currentTime > EndTime)
            {
                return true;
            }

            return false;
        }
    }

    public class IEvent
    {
        public EVENT_SCHEDULER runningEvent { get; private set; }
        public EventPeriod Period { get; private set; }

        public IEvent(EVENT_SCHEDULER runningEvent)
        {
            this.runningEvent = runningEvent;
            this.Period = new EventPeriod(runningEvent.StartTime, runningEvent.EndTime, 0);
        }
    }
}

/*
 * Payback event whose GoldPoint starts at 0 and is only set internally.
 */
using PROTOCOL.FLATBUFFERS;
using UnityEngine;

public class EventPayback : EVENT.IEvent
{
    public EventPayback(EVENT_SCHEDULER runningEvent) : base(runningEvent)
    {
        GoldPoint = 0;
    }

    public long GoldPoint { get; private set; }
}

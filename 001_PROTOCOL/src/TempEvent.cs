/*
 * Keeps the latest flag and time for each temporary event kind received from the server.
 * UpdateEvent inserts or overwrites by Kind. IsRewardEvent reports a positive flag only for events
 * that also exist in the EventInfo table.
 */
using System.Collections.Generic;
using Datas;


public class TempEventItem
{
    public int Kind;
    public byte Flag;
    public long EventTime;
    public TempEventItem(int kind, byte flag, long eventTime)
    {
        Kind = kind;
        Flag = flag;
        EventTime = eventTime;
    }
    public TempEventItem(PROTOCOL.FLATBUFFERS.TEMP_EVENT_ITEM item)
    {
        Kind = item.Kind;
        Flag = item.Flag;
        EventTime = item.EventTime;
    }

}
public class TempEvent
{
    List<TempEventItem> tempEventList = new List<TempEventItem>();
    public TempEvent()
    {
    }

    public void Clear()
    {
        tempEventList.Clear();
    }
    /// <summary>
    /// An existing entry is updated in place, while a new kind stores the passed object itself.
    /// </summary>
    internal void UpdateEvent(TempEventItem tempEventItem)
    {
        TempEventItem item = tempEventList.Find(x => x.Kind == tempEventItem.Kind);
        if (item != null)
        {
            item.EventTime = tempEventItem.EventTime;
            item.Flag = tempEventItem.Flag;
        }
        else
        {
            tempEventList.Add(tempEventItem);
        }
    }

    /// <summary>
    /// Returns false when the event is not in the table or no item was received for it; otherwise
    /// it returns true for any flag above 0.
    /// </summary>
    internal bool IsRewardEvent(int eventIndex)
    {
        EventInfoData eventData = EventInfo.Find(eventIndex);
        if (eventData == null)
            return false;

        TempEventItem item = tempEventList.Find(x => x.Kind == eventIndex);
        if (item != null)
        {
            return item.Flag > 0 ? true : false;
        }
        return false;
    }
}

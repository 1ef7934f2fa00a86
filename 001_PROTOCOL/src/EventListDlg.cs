/*
 * A Unity dialog that lists events read from the EventManager singleton in a scrolling
 * InfinityGrid. BindUIControls must run before Init, because Init uses the grid reference that
 * BindUIControls sets. Update_EventList rebuilds the list: it clears the grid and _listEventInfo,
 * collects rows with Put_EventGrid, closes the dialog if nothing was collected, and orders the
 * rows with Sort_EventGrid. Update_EventGrid then copies _listEventInfo into the grid. The
 * reward-step methods edit entries already in _listEventInfo and push them back to the grid the
 * same way.
 */
using DEFINE;
using EVENT;
using ScrollGrid;
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventListDlg : UIForm
{
  public enum Components
  {
    Grid_Event,
    Label_Title,
    Button_Return,
    ScrollView_Event
  }

  private InfinityGrid _gridEvent;

  /// <summary>
  /// Backing list handed to the grid in Init; rows are added and removed only through the grid's
  /// InsertRange and RemoveRange.
  /// </summary>
  private List<object> _listEventGridItem = new List<object>();

  /// <summary>
  /// Ordered event rows shown in the grid, shared by the sort, the grid refresh and both
  /// reward-step updates.
  /// </summary>
  private List<GridItem_EventListInfo> _listEventInfo = new List<GridItem_EventListInfo>();

  public override void BindUIControls()
  {
    base.BindUIControls();
    this.BindControl<Components>();
    this._gridEvent = base.GetControl<InfinityGrid>(Components.Grid_Event);
  }

  public override void BindUIEvents()
  {
    base.BindUIEvents();
    base.BindEvent<UIButton>(Components.Button_Return, new EventDelegate.Callback(this.Click_Close));
  }

  public override void Init()
  {
    base.Init();
    // The serialized template item is renamed, given a GridItem_Event component and hidden before
    // the grid uses it as the prototype for each row.
    this._gridEvent._serializeInfo.item.name = "GridItem_Event";
    this._gridEvent._serializeInfo.item.AddComponent<GridItem_Event>();
    this._gridEvent._serializeInfo.item.SetActive(false);
    this._gridEvent.Init(this._listEventGridItem, this._gridEvent._serializeInfo.item);
  }

  public override void Open()
  {
    base.Open();
    // Logs the opening with a fixed code and the value from GetDueDay_UTC(0L); the remaining
    // arguments are zero.
    PublicMethod.SendClientLog(50323, PublicMethod.GetDueDay_UTC(0L), 0L, 0L, 0L, 0L, 0L, 0L, 0L);
  }

  public override void Close()
  {
    base.Close();
  }

  private void Click_Close()
  {
    PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
    this.Close();
  }

  public void Update_EventList()
  {
    // Removing from index 0 for the full data count empties the grid before it is rebuilt.
    this._gridEvent.RemoveRange(0, this._gridEvent._dataManager._TotalDataCount);
    this._listEventInfo.Clear();
    List<GridItem_EventListInfo> nowList = new List<GridItem_EventListInfo>();
    List<GridItem_EventListInfo> soonList = new List<GridItem_EventListInfo>();
    this.Put_EventGrid(ref nowList, ref soonList);
    // With no qualifying events there is nothing to show, so the dialog closes itself rather than
    // showing an empty list.
    if (soonList.Count == 0 && nowList.Count == 0)
    {
      this.Close();
      return;
    }
    this.Sort_EventGrid(ref nowList, ref soonList);
    this.Update_EventGrid();
  }

  private void Update_EventGrid()
  {
    // The grid is emptied before reinserting, so repeated calls replace the rows instead of
    // appending duplicates.
    this._gridEvent.RemoveRange(0, this._gridEvent._dataManager._TotalDataCount);
    List<object> objectList = new List<object>();
    for (int index = 0; index < this._listEventInfo.Count; ++index)
      objectList.Add((object) this._listEventInfo[index]);
    this._gridEvent.InsertRange(0, objectList);
    UIPanel control1 = this.GetControl<UIPanel>(Components.ScrollView_Event);
    // The panel is refreshed before ResetPosition so the scroll view measures the new rows when it
    // returns to its start.
    control1.Update();
    UIScrollViewEx control2 = this.GetControl<UIScrollViewEx>(Components.ScrollView_Event);
    control2.ResetPosition();
  }

  /// <summary>
  /// Only note, everyday, hell and power-ranking events become rows; null entries and any other
  /// type are skipped.
  /// </summary>
  private void Put_EventGrid(ref List<GridItem_EventListInfo> nowList, ref List<GridItem_EventListInfo> soonList)
  {
    foreach (KeyValuePair<long, EventData> keyValuePair in NrTSingleton<EventManager>.Instance._eventData)
    {
      EventData eventData = keyValuePair.Value;
      if (eventData != null)
      {
        switch (eventData.type)
        {
          case Datas.EVENT_TYPE.EVENT_TYPE_NOTE:
            nowList.Add(new GridItem_EventListInfo(eventData.index, eventData.kind, eventData.type, eventData.name, eventData.desc, eventData.image, eventData.controllType, eventData.cycle, eventData.waitingTime, eventData.resultTime, eventData.startTime, eventData.completeTime, eventData.value1, eventData.value2, eventData.value3, eventData.value4, eventData.value5));
            continue;
          case Datas.EVENT_TYPE.EVENT_TYPE_EVERYDAY:
            nowList.Add(new GridItem_EventListInfo(eventData.index, eventData.kind, eventData.type, eventData.name, eventData.desc, eventData.image, eventData.controllType, eventData.cycle, eventData.waitingTime, eventData.resultTime, eventData.startTime, eventData.completeTime, eventData.value1, eventData.value2, eventData.value3, eventData.value4, eventData.value5));
            continue;
          case Datas.EVENT_TYPE.EVENT_TYPE_HELL:
            nowList.Add(new GridItem_EventListInfo(eventData.index, eventData.kind, eventData.type, eventData.name, eventData.desc, eventData.image, eventData.controllType, eventData.cycle, eventData.waitingTime, eventData.resultTime, eventData.startTime, eventData.completeTime, eventData.value1, eventData.value2, eventData.value3, eventData.value4, eventData.value5));
            continue;
          case Datas.EVENT_TYPE.EVENT_TYPE_RANKING_POWER:
            GridItem_EventListInfo eventListInfo = new GridItem_EventListInfo(eventData.index, eventData.kind, eventData.type, eventData.name, eventData.desc, eventData.image, eventData.controllType, eventData.cycle, eventData.waitingTime, eventData.resultTime, eventData.startTime, eventData.completeTime, eventData.value1, eventData.value2, eventData.value3, eventData.value4, eventData.value5);
            // Power-ranking rows are the only ones created with the gauge hidden.
            eventListInfo.ShowGauge = false;
            nowList.Add(eventListInfo);
            continue;
          default:
            continue;
        }
      }
    }
  }

  private void Sort_EventGrid(ref List<GridItem_EventListInfo> nowList, ref List<GridItem_EventListInfo> soonList)
  {
    // A null _eventListData on either side counts as equal, so such rows keep no defined order;
    // List.Sort is also unstable for equal keys.
    soonList.Sort((Comparison<GridItem_EventListInfo>) ((first, second) =>
    {
      if (first._eventListData == null || second._eventListData == null)
        return 0;
      return first._eventListData.startTime.CompareTo(second._eventListData.startTime);
    }));
    // Rows are ordered by ascending completeTime; for example, completeTimes 300, 100 and 200 come
    // out as 100, 200, 300.
    nowList.Sort((Comparison<GridItem_EventListInfo>) ((first, second) =>
    {
      if (first._eventListData == null || second._eventListData == null)
        return 0;
      return first._eventListData.completeTime.CompareTo(second._eventListData.completeTime);
    }));
    // Rows from nowList come first, then rows from soonList.
    this._listEventInfo.AddRange((IEnumerable<GridItem_EventListInfo>) nowList);
    this._listEventInfo.AddRange((IEnumerable<GridItem_EventListInfo>) soonList);
  }

  public void HellEventRewardStepUpdate(int _kind, int step)
  {
    for (int index = 0; index < this._listEventInfo.Count; ++index)
    {
      // Only hell rows whose kind matches _kind are changed; each change stores the step in value5
      // and rebuilds the grid right away.
      if (this._listEventInfo[index]._eventListData.type == Datas.EVENT_TYPE.EVENT_TYPE_HELL && this._listEventInfo[index]._eventListData.kind == _kind)
      {
        this._listEventInfo[index]._eventListData.value5 = step;
        this.Update_EventGrid();
      }
    }
  }

  public void DailyEventRewardStepUpdate(int step)
  {
    for (int index = 0; index < this._listEventInfo.Count; ++index)
    {
      // Every everyday row gets the step in value3, and the grid is rebuilt after each one.
      if (this._listEventInfo[index]._eventListData.type == Datas.EVENT_TYPE.EVENT_TYPE_EVERYDAY)
      {
        this._listEventInfo[index]._eventListData.value3 = step;
        this.Update_EventGrid();
      }
    }
  }
}

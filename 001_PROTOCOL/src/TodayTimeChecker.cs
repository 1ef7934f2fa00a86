/*
 * Records, under a per-instance PlayerPrefs key, which ids were marked within the last day, stored
 * as JSON. The constructor loads the list and drops entries older than one day. AddTodayTime adds
 * or refreshes an id, Contains checks for one, and Save writes the list back. Entries pruned on
 * load stay in PlayerPrefs until Save runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TodayTimeChecker
{
    /// <summary>
    /// Tick holds DateTime.Now.Ticks from when the id was marked.
    /// </summary>
    [System.Serializable]
    private class _TodayEventData
    {
        public long Idx;
        public long Tick;
    }

    [System.Serializable]
    private class TodayEvents
    {
        public List<_TodayEventData> TodayEventDatas;
    }
    private TodayEvents TodayEventInfos;
    private String ClassName;

    public TodayTimeChecker(string className)
    {
        ClassName = className;

        // A missing key yields an empty string, which leaves TodayEventInfos null until
        // AddTodayTime creates it.
        string jsonData = PlayerPrefs.GetString(className);
        if (!string.IsNullOrEmpty(jsonData))
        {
            TodayEventInfos = JsonUtility.FromJson<TodayEvents>(jsonData);

            if (TodayEventInfos != null && TodayEventInfos.TodayEventDatas != null)
            {
                // Expired entries are collected first and removed afterwards, so the index loop is
                // not disturbed. For example, an entry marked at 10:00 expires once the clock
                // passes 10:00 the next day.
                List<_TodayEventData> checkDeleteList = new List<_TodayEventData>();
                for (int i = 0; i < TodayEventInfos.TodayEventDatas.Count; i++)
                {
                    _TodayEventData data = TodayEventInfos.TodayEventDatas[i];
                    DateTime durationDate = new DateTime(data.Tick);
                    durationDate = durationDate.AddDays(1);

                    if (durationDate.Ticks < DateTime.Now.Ticks)
                    {
                        checkDeleteList.Add(data);
                    }
                }

                for (int i = 0; i < checkDeleteList.Count; i++)
                {
                    TodayEventInfos.TodayEventDatas.Remove(checkDeleteList[i]);
                }
                checkDeleteList.Clear();
            }
        }
    }

    public void AddTodayTime(long idx)
    {
        if (TodayEventInfos == null)
        {
            TodayEventInfos = new TodayEvents();
        }
        if (TodayEventInfos.TodayEventDatas == null)
        {
            TodayEventInfos.TodayEventDatas = new List<_TodayEventData>();
        }

        // An existing id keeps a single entry; only its Tick moves to now, which restarts its
        // one-day window.
        if (Contains(idx) == false)
        {
            _TodayEventData temp = new _TodayEventData();
            temp.Idx = idx;
            temp.Tick = DateTime.Now.Ticks;
            TodayEventInfos.TodayEventDatas.Add(temp);
        }
        else
        {
            for (int i = 0; i < TodayEventInfos.TodayEventDatas.Count; i++)
            {
                if (TodayEventInfos.TodayEventDatas[i].Idx == idx)
                {
                    TodayEventInfos.TodayEventDatas[i].Tick = DateTime.Now.Ticks;
                }
            }
        }
    }

    public bool Contains(long idx)
    {
        if (TodayEventInfos != null && TodayEventInfos.TodayEventDatas != null)
        {
            for (int i = 0; i < TodayEventInfos.TodayEventDatas.Count; ++i)
            {
                if (TodayEventInfos.TodayEventDatas[i].Idx == idx)
                    return true;
            }
        }

        return false;
    }

    public void Save()
    {
        // Does nothing if no data was loaded or added.
        if (TodayEventInfos != null)
        {
            string json = JsonUtility.ToJson(TodayEventInfos);
            PlayerPrefs.SetString(ClassName, json);
            PlayerPrefs.Save();
        }
    }
}

/*
 * Holds one state notice's start time, text, label and object; the constructor and
 * InitStateNoticeInfo both reset every field through Clear to zero, empty or null.
 */
using ValtaNix;
using UnityEngine;

public class StateNoticeInfo
{
    public long startStartTime = 0;
    public string alarmText = string.Empty;

    public UILabel alarmLabel = null;
    public GameObject alarmObject = null;

    public StateNoticeInfo()
    {
        InitStateNoticeInfo();
    }

    public void InitStateNoticeInfo()
    {
        Clear();
    }

    private void Clear()
    {
        startStartTime = 0;
        alarmText = string.Empty;
        alarmLabel = null;
        alarmObject = null;
    }
}

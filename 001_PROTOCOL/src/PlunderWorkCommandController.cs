/*
 * Tracks plunder equipment work entries for one worker button and shows the shortest remaining
 * time on its label. Update looks up each id in the Territory singleton and drops ids that have no
 * info. It computes the remaining time as COMPLETETIME minus the current UTC value. Mode 0 also
 * removes finished entries from the Territory data, while mode 1 keeps them and attaches a pooled
 * effect to the button while any entry is finished.
 */
using System.Collections.Generic;
using PROTOCOL.COMMON;
using UnityEngine;

public class PlunderWorkCommandController
{
    public PlunderWorkCommandController()
    {
    }

    public void Release()
    {
        this.Clear();
    }

    /// <summary>
    /// Nulls every UI reference and resets _index to -1, so the fields must be assigned again
    /// before Update runs; ReleaseEffect needs only the stored effect, not the button.
    /// </summary>
    public void Clear()
    {
        this._index = -1;
        this._ButtonWorker = null;
        this._labelTime = null;
        this._workslot = null;
        this._sprWorker = null;
        this._sprLabelTimeBack = null;
        this.PlunderEquipIds.Clear();
        this.ReleaseEffect();
    }

    /// <summary>
    /// Returns false only when the id list is empty and the button object is itself active,
    /// otherwise true; _ButtonWorker must be set when the list is empty, _labelTime when it is not.
    /// </summary>
    public bool Update()
    {
        if (this.PlunderEquipIds.Count > 0)
        {
            // -1 means no remaining time has been found yet; for an _index other than 0 or 1 it
            // stays -1 and the label is cleared.
            long shortestRemainTime = -1L;
            if (this._index == 0)
            {
                for (int i = 0; i < this.PlunderEquipIds.Count; i++)
                {
                    long plunderEquipId = this.PlunderEquipIds[i];
                    PLUNDER_EQUIP_INFO workPlunderEquipInfo = NrTSingleton<Territory>.Instance.GetWorkPlunderEquipInfo(plunderEquipId);
                    if (workPlunderEquipInfo == null)
                    {
                        this.PlunderEquipIds.RemoveAt(i);
                    }
                    else
                    {
                        // Example: COMPLETETIME 1300 at current time 1000 gives 300; with another
                        // entry at 120 the label shows TimeToString(120).
                        long remainTime = workPlunderEquipInfo.COMPLETETIME - PublicMethod.GetUTCDueDay(0L);
                        if (remainTime <= 0L)
                        {
                            // A finished entry leaves the Territory data as well as this list, so
                            // it is not looked up again.
                            NrTSingleton<Territory>.Instance.RemoveWorkPlunderEquipData(plunderEquipId);
                            this.PlunderEquipIds.RemoveAt(i);
                        }
                        else if (shortestRemainTime < 0L || remainTime < shortestRemainTime)
                        {
                            shortestRemainTime = remainTime;
                        }
                    }
                }
            }
            else if (this._index == 1)
            {
                for (int j = 0; j < this.PlunderEquipIds.Count; j++)
                {
                    long plunderEquipId2 = this.PlunderEquipIds[j];
                    PLUNDER_EQUIP_INFO workPlunderEquipInfo2 = NrTSingleton<Territory>.Instance.GetWorkPlunderEquipInfo(plunderEquipId2);
                    if (workPlunderEquipInfo2 == null)
                    {
                        this.PlunderEquipIds.RemoveAt(j);
                    }
                    else
                    {
                        long entryRemainTime = workPlunderEquipInfo2.COMPLETETIME - PublicMethod.GetUTCDueDay(0L);
                        if (entryRemainTime <= 0L)
                        {
                            // One finished entry is enough for the ready state, so the search
                            // stops and the label ends up empty.
                            shortestRemainTime = 0L;
                            break;
                        }
                        if (shortestRemainTime < 0L || entryRemainTime < shortestRemainTime)
                        {
                            shortestRemainTime = entryRemainTime;
                        }
                    }
                }
                if (shortestRemainTime <= 0L)
                {
                    if (this._uiEffectPlunder == null)
                    {
                        // Acquired only once and parented to the button's object, with its
                        // rotation reset to identity.
                        this._uiEffectPlunder = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_WorkingBuilding4, this._ButtonWorker.gameObject, default(Vector3), null, null, 0, true, 0f, -1, true);
                        this._uiEffectPlunder.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                    }
                    shortestRemainTime = 0L;
                }
                else if (null != this._uiEffectPlunder)
                {
                    // Once every entry has time left again, the ready effect goes back to the
                    // pool.
                    FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_WorkingBuilding4, this._uiEffectPlunder);
                    this._uiEffectPlunder = null;
                }
            }
            if (shortestRemainTime <= 0L)
            {
                this._labelTime.text = string.Empty;
            }
            else
            {
                this._labelTime.text = PublicMethod.TimeToString(shortestRemainTime);
            }
            this.UpdateTimeBackSprite();
        }
        else if (this._ButtonWorker.gameObject.activeSelf)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Does nothing when no effect is held, so repeated calls return the instance at most once.
    /// </summary>
    public void ReleaseEffect()
    {
        if (null != this._uiEffectPlunder)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_WorkingBuilding4, this._uiEffectPlunder);
            this._uiEffectPlunder = null;
        }
    }

    private void UpdateTimeBackSprite()
    {
        if (null != this._sprLabelTimeBack)
        {
            if (string.IsNullOrEmpty(this._labelTime.text))
            {
                this._sprLabelTimeBack.gameObject.SetActive(false);
            }
            else
            {
                this._sprLabelTimeBack.gameObject.SetActive(true);
            }
        }
    }

    public UIButton _ButtonWorker;

    public UILabel _labelTime;

    public UILabel _labelLastTime;

    public UISprite _sprLabelTimeBack;

    public int _index = -1;

    /// <summary>
    /// Ids looked up in the Territory singleton; Update removes them as they finish or lose their
    /// info.
    /// </summary>
    public List<long> PlunderEquipIds = new List<long>();

    public WorkSlot _workslot;

    public UISprite _sprWorker;

    private GameObject _uiEffectPlunder;
}

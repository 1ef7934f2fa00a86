/*
 * Drives one worker button from the Territory work slot at _index, refreshing its countdown label,
 * sprites, animation and pooled effects on each Update. UpdateCommon re-fetches the slot, lets it
 * update its own state, and picks the label text and sleep effect from that state; for index 1,
 * UpdateGoldSlot then works on the same slot. Each pooled FXManager effect is stored together with
 * the kind it was acquired as, so it can be returned under that kind.
 */
using System;
using ValtaNix;
using PROTOCOL;
using UnityEngine;

public class WorkCommandController
{
    public bool bActive;

    public WorkCommandController()
    {
    }

    public void Release()
    {
        this.Clear();
    }

    /// <summary>
    /// WorkComplete runs first because it needs _sprWorker, _sprFree and _freeani, which are nulled
    /// afterwards; effects are released last, since that needs only the stored instances and kinds.
    /// </summary>
    public void Clear()
    {
        this.WorkComplete();
        this._index = -1;
        this._ButtonWorker = null;
        this._labelTime = null;
        this._labelLastTime = null;
        this._sprLabelTimeBack = null;
        this.ProgressCompleateTime = 0L;
        this.ProgressStartTime = 0L;
        this.totalSecond = 0f;
        this.bActive = false;
        this._workslot = null;
        this._freeani = null;
        this._sprWorker = null;
        this._sprFree = null;
        this.ReleaseEffect();
    }

    /// <summary>
    /// UpdateCommon must come first: it loads _workslot, which UpdateGoldSlot reads, and releases
    /// any sleep effect that is not the kind the gold slot may acquire.
    /// </summary>
    public void Update()
    {
        this.UpdateCommon();
        if (this._index == 1)
        {
            this.UpdateGoldSlot();
        }
    }

    private void UpdateCommon()
    {
        // The slot is fetched again on every call; when none exists, the label and sprites keep
        // their previous content.
        this._workslot = NrTSingleton<Territory>.Instance.GetWorkSlot(this._index);
        if (this._workslot == null)
        {
            return;
        }
        // Cleared up front, so in the waiting and sleeping states the label stays empty and its
        // backing sprite is hidden.
        this._labelTime.text = string.Empty;
        this._workslot.UpdateState();
        if (this._workslot.State == WorkSlot.WORKSLOT_STATE.WAITING)
        {
            if (this._sprWorker && !this._sprWorker.gameObject.activeInHierarchy)
            {
                this._sprWorker.gameObject.SetActive(true);
            }
            if (this._sprFree && this._sprFree.gameObject.activeInHierarchy)
            {
                this._sprFree.gameObject.SetActive(false);
            }
            // Replaces a sleep effect of any other kind with the waiting one; when the kind
            // already matches nothing is reacquired.
            if (this._sleepEffectKind != Recycler.KIND_OBJ.FX_WorkingBuilding1)
            {
                if (this._sleepEffectKind != Recycler.KIND_OBJ.FX_WorkingBuilding1)
                {
                    this.ReleaseSleepEffect();
                }
                this.AcquireSleepEffect(Recycler.KIND_OBJ.FX_WorkingBuilding1);
            }
        }
        else
        {
            // Sleeping only shows the worker here; for index 1 its effect is set in
            // UpdateGoldSlot.
            if (this._workslot.State == WorkSlot.WORKSLOT_STATE.SLEEPING)
            {
                if (this._sprWorker && !this._sprWorker.gameObject.activeInHierarchy)
                {
                    this._sprWorker.gameObject.SetActive(true);
                }
                if (this._sprFree && this._sprFree.gameObject.activeInHierarchy)
                {
                    this._sprFree.gameObject.SetActive(false);
                }
            }
            else
            {
                // In the remaining states a sleep effect of the working kind is kept and any other
                // kind is returned to the pool.
                if (this._sleepEffectKind != Recycler.KIND_OBJ.FX_WorkingBuilding3)
                {
                    this.ReleaseSleepEffect();
                }
                long freeBuildTime = User.GetFreeBuildTime();
                long remainTime = this._workslot.Work.COMPLETETIME - PublicMethod.GetUTCDueDay(0L);
                // Example: with a free build time of 300, a remaining 500 shows a countdown, while
                // 200 plays the free animation and shows the UI_COMMON_FREE text.
                if (remainTime > freeBuildTime)
                {
                    this._labelTime.text = PublicMethod.TimeToString(remainTime);
                    if (this._sprWorker && !this._sprWorker.gameObject.activeInHierarchy)
                    {
                        this._sprWorker.gameObject.SetActive(true);
                    }
                    if (this._sprFree && this._sprFree.gameObject.activeInHierarchy)
                    {
                        this._sprFree.gameObject.SetActive(false);
                    }
                }
                else
                {
                    this.PlayWorkerAni();
                    this._labelTime.text = NTextManager.Instance.GetText("UI_COMMON_FREE");
                    if (this._sprWorker && !this._sprWorker.gameObject.activeInHierarchy)
                    {
                        this._sprWorker.gameObject.SetActive(true);
                    }
                    if (this._sprFree && this._sprFree.gameObject.activeInHierarchy)
                    {
                        this._sprFree.gameObject.SetActive(false);
                    }
                }
            }
        }
        this.UpdateTimeBackSprite();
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

    private void UpdateGoldSlot()
    {
        // Runs only for index 1 and needs _workslot and _labelLastTime set; the second label shows
        // the slot's own RemainTime.
        this._labelLastTime.text = PublicMethod.TimeToString(this._workslot.RemainTime());
        switch (this._workslot.State)
        {
            case WorkSlot.WORKSLOT_STATE.WAITING:
                break;
            case WorkSlot.WORKSLOT_STATE.WORKING:
                // Acquiring does nothing while a sleep effect is held, so the working effect
                // appears only after UpdateCommon has released another kind.
                this.AcquireSleepEffect(Recycler.KIND_OBJ.FX_WorkingBuilding3);
                break;
            case WorkSlot.WORKSLOT_STATE.SLEEPING:
                // Sleeping swaps the sleep effect to its own kind and drops any shine effect.
                if (this._sleepEffectKind != Recycler.KIND_OBJ.FX_WorkingBuilding2)
                {
                    this.ReleaseSleepEffect();
                    this.AcquireSleepEffect(Recycler.KIND_OBJ.FX_WorkingBuilding2);
                }
                this.ReleaseShineEffect();
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// Returns the button to its idle look: worker shown, free sprite hidden, animation reset.
    /// </summary>
    public void WorkComplete()
    {
        if (null != this._sprWorker)
        {
            this._sprWorker.gameObject.SetActive(true);
        }
        if (null != this._sprFree)
        {
            this._sprFree.gameObject.SetActive(false);
        }
        this.StopWorkerAni();
    }

    public void PlayWorkerAni()
    {
        if (this._freeani != null)
        {
            this._freeani.Play("Button_Worker_Free");
        }
    }

    public void StopWorkerAni()
    {
        // Rebind resets the Animator to its default state; it is done only while the current
        // layer-0 state loops.
        if (this._freeani != null && this._freeani.GetCurrentAnimatorStateInfo(0).loop)
        {
            this._freeani.Rebind();
        }
    }

    private void AcquireShineEffect(Recycler.KIND_OBJ kind)
    {
        if (this._workerButtonShineEffect == null)
        {
            this._workerButtonShineEffect = FXManager.Instance.AcquireInstance(kind, this._ButtonWorker.gameObject, false, -1);
            this._shineEffectKind = kind;
        }
    }

    /// <summary>
    /// Holds at most one sleep effect: a call while one exists keeps the old instance and kind, so
    /// a kind change needs a release first.
    /// </summary>
    private void AcquireSleepEffect(Recycler.KIND_OBJ kind)
    {
        if (this._workerButtonsleepEffect == null)
        {
            this._workerButtonsleepEffect = FXManager.Instance.AcquireInstance(kind, this._ButtonWorker.gameObject, false, -1);
            this._sleepEffectKind = kind;
        }
    }

    private void ReleaseEffect()
    {
        this.ReleaseShineEffect();
        this.ReleaseSleepEffect();
    }

    private void ReleaseShineEffect()
    {
        if (this._workerButtonShineEffect != null)
        {
            FXManager.Instance.ReleaseInstance(this._shineEffectKind, this._workerButtonShineEffect);
            this._workerButtonShineEffect = null;
            this._shineEffectKind = 0;
        }
    }

    /// <summary>
    /// The instance is returned under the kind it was acquired with, then both fields are reset.
    /// </summary>
    private void ReleaseSleepEffect()
    {
        if (this._workerButtonsleepEffect != null)
        {
            FXManager.Instance.ReleaseInstance(this._sleepEffectKind, this._workerButtonsleepEffect);
            this._workerButtonsleepEffect = null;
            this._sleepEffectKind = 0;
        }
    }

    public UIButton _ButtonWorker;

    public UILabel _labelTime;

    public UILabel _labelLastTime;

    public UISprite _sprLabelTimeBack;

    public long workID;

    public long ProgressCompleateTime;

    public long ProgressStartTime;

    public float totalSecond;

    public TimeSpan timeSpan;

    private GameObject _workerButtonsleepEffect;

    private GameObject _workerButtonShineEffect;

    public Animator _freeani;

    /// <summary>
    /// Slot number passed to Territory; -1 after Clear, and 1 turns on the gold slot handling.
    /// </summary>
    public int _index = -1;

    public Recycler.KIND_OBJ _sleepEffectKind;

    public Recycler.KIND_OBJ _shineEffectKind;

    public WorkSlot _workslot;

    public UISprite _sprWorker;

    public UISprite _sprFree;
}

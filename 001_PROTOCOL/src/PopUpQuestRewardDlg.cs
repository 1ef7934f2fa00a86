/*
 * Shows queued reward entries one after another in a rolling stack of four notification slots that
 * scrolls upward. Callers queue entries through AddRewardList or AddRewardListByItemKind, which
 * also open the form. On each interval of CREATE_TIME / speed, UIUpdate shows the head of the
 * queue in the next slot, placed one row below the previous slot, and moves curIndex round-robin.
 * The container rises by SCALE in every interval, so the rows stay evenly spaced. When the queue
 * is empty it schedules Close, and Close refuses to run while entries remain. More than two
 * experience entries switch to double speed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PopUpQuestRewardDlg : UIForm
{
    /// <summary>
    /// Seconds per entry at normal speed; the real interval is CREATE_TIME / speed, for example 0.5
    /// / 1.3 ≈ 0.385 s, or 0.5 / 2.6 ≈ 0.192 s at double speed.
    /// </summary>
    private const float CREATE_TIME = 0.5f;
    /// <summary>
    /// Vertical gap between stacked rows, and also the distance the container rises in one
    /// interval.
    /// </summary>
    private const float SCALE = 60f;
    private const float NORMAL_SPEED = 1.3f;
    private const float DOUBLE_SPEED = 2.6f;
    /// <summary>
    /// curIndex and preIndex wrap modulo this value, so it must equal the number of slots Init adds
    /// to _activeNotify.
    /// </summary>
    private const int NUM_REWARD = 4;

    /// <summary>
    /// An entry leaves this queue only once a slot accepts it in UIUpdate.
    /// </summary>
    private Queue<UICom_QuestRewardInfo> _reserveQueue = new Queue<UICom_QuestRewardInfo>();
    /// <summary>
    /// Slots in child order 01 to 04; an entry's index is its slot number.
    /// </summary>
    private List<UICom_QuestReward> _activeNotify = new List<UICom_QuestReward>();

    private Transform _questReward;

    private int curIndex;
    private int preIndex;
    /// <summary>
    /// Counts experience entries queued since the queue last emptied; a value above 2 selects
    /// DOUBLE_SPEED.
    /// </summary>
    private int isExpCount;

    private float _tempPosY = SCALE;
    /// <summary>
    /// Time collected toward the next entry; one interval is subtracted for each entry shown.
    /// </summary>
    private float time;
    private float speed;

    private float prePosY;
    private float parentPosY;
    private float posY;

    private LordLevelUpDlg lordLevelUpDlg;

    public enum Components
    {
        QuestReward,
    }

    public PopUpQuestRewardDlg()
    {

    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
        _questReward = GetControl<Transform>(Components.QuestReward);
    }

    public override void Init()
    {
        base.Init();

        IsStatic = true;
        curIndex = 0;
        preIndex = 0;
        speed = NORMAL_SPEED;
        isExpCount = 0;

        // Each slot is found by name, and a UICom_QuestReward is added if it has none; the order
        // of these lookups fixes the slot indices.
        Transform t1 = transform.FindChildRecursive("Com_QuestReward_01");
        if (t1 != null)
        {
            _activeNotify.Add(CheckComponents<UICom_QuestReward>(t1.gameObject));
        }

        Transform t2 = transform.FindChildRecursive("Com_QuestReward_02");
        if (t2 != null)
        {
            _activeNotify.Add(CheckComponents<UICom_QuestReward>(t2.gameObject));
        }

        Transform t3 = transform.FindChildRecursive("Com_QuestReward_03");
        if (t3 != null)
        {
            _activeNotify.Add(CheckComponents<UICom_QuestReward>(t3.gameObject));
        }

        Transform t4 = transform.FindChildRecursive("Com_QuestReward_04");
        if (t4 != null)
        {
            _activeNotify.Add(CheckComponents<UICom_QuestReward>(t4.gameObject));
        }

        // Held only to mute the reward sound while the level-up dialog is visible.
        lordLevelUpDlg = UIFormManager.Instance.GetUIForm<LordLevelUpDlg>("LordLevelUpDlg", "UI Root");
    }

    /// <summary>
    /// Opens the form if it is hidden so that UIUpdate starts draining the queue.
    /// </summary>
    public void AddRewardList(string name, string count, string icon, bool isExp = false)
    {
        if (!Visible)
            Open();

        UICom_QuestRewardInfo info = new UICom_QuestRewardInfo(name, count, icon);
        _reserveQueue.Enqueue(info);

        if (isExp)
            isExpCount += 1;
    }

    public void AddRewardListByItemKind(int kind, int count, bool isExp = false)
    {
        if (!Visible)
            Open();

        // An unknown item kind is dropped silently, but the form has already been opened.
        Datas.ItemInfoData data = Datas.ItemInfo.Find(kind);
        if (data == null)
            return;

        UICom_QuestRewardInfo info = new UICom_QuestRewardInfo(data.Name, count.ToString(), data.Icon);
        _reserveQueue.Enqueue(info);

        if (isExp)
            isExpCount += 1;
    }

    /// <summary>
    /// Hides only the current slot; the other slots keep what they show.
    /// </summary>
    public void ClearRewardList()
    {
        _reserveQueue.Clear();         
        _activeNotify[curIndex].Hide();
    }

    public int getCount()
    {
        return _reserveQueue.Count;
    }

    public override void UIUpdate()
    {
        base.UIUpdate();

        // Time is added before the activity check, and each tick uses up only one interval, so a
        // backlog is shown one entry per tick until it catches up.
        time += Time.deltaTime;


        // Speed is recomputed every tick, so it drops back to normal once isExpCount resets.
        if (isExpCount > 2)
            speed = DOUBLE_SPEED;
        else
            speed = NORMAL_SPEED;

        if (!gameObject.activeInHierarchy)
            return;

        // 시간이 지나면 보상 표시
        if (time >= CREATE_TIME / speed)
        {
            // Subtracting keeps the leftover time rather than discarding it.
            time -= CREATE_TIME / speed;

            if (getCount() > 0)
            {
                // Previous slot, wrapping backward: curIndex 0 gives (0 + 4 - 1) % 4 = 3.
                preIndex = (curIndex + NUM_REWARD - 1) % NUM_REWARD;

                prePosY = _activeNotify[preIndex].transform.localPosition.y;
                parentPosY = _questReward.localPosition.y;

                // If the previous row's screen y (parent + local) lies outside ±70, the new row
                // restarts just below the container origin. Otherwise it goes one row lower. For
                // example, parent 120 and prev -60 give a sum of 60, which is inside the range, so
                // posY = -120.
                if (parentPosY + prePosY > SCALE + 10f || parentPosY + prePosY < -SCALE - 10f)
                    posY = -parentPosY - 5f;
                else
                    posY = prePosY - SCALE;

                UICom_QuestRewardInfo info = _reserveQueue.Peek();
                // A null head is dequeued without being shown. If Show returns false, the entry
                // stays queued but curIndex still advances, so the next slot tries it again on the
                // next interval.
                if (info == null || _activeNotify[curIndex].Show(info, posY, CREATE_TIME, speed))
                {
                    if (lordLevelUpDlg != null && !lordLevelUpDlg.Visible)
                        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_questitem", AudioManager.ePlayType.FORCE);
                    
                    _reserveQueue.Dequeue();
                }

                // Advances the slot whether or not the entry was accepted.
                curIndex = (curIndex + 1) % NUM_REWARD;
            }
            else
            {
                // Resets the counter, then schedules Close after four intervals (0.5 / 1.3 × 4 ≈
                // 1.54 s) so the last rows can scroll away. This branch runs again on every
                // interval while the queue stays empty.
                isExpCount = 0;
                time = 0f;
                Invoke("Close", CREATE_TIME / speed * NUM_REWARD);
            }
        }

        // Rises SCALE × speed / CREATE_TIME per second, which is exactly SCALE per interval: 60 ×
        // 1.3 / 0.5 = 156 units/s.
        _questReward.localPosition += Vector3.up * SCALE * (speed / CREATE_TIME) * Time.deltaTime;
        _tempPosY = _questReward.localPosition.y;
    }

    public override void Close()
    {
        // Skips the close when entries were added after the delayed Close was scheduled.
        if (getCount() > 0)
            return;

        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();
        _reserveQueue.Clear();         
        // Drops whatever is still queued once closing finishes, and hides the current slot.
        _activeNotify[curIndex].Hide();
    }

    /// <summary>
    /// Returns the existing component on the object, adding one only when it is missing.
    /// </summary>
    private T CheckComponents<T>(GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        if (component == null)
            component = go.AddComponent<T>();
        return component;
    }
}

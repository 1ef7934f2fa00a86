/*
 * Queues battle power, experience or honor notices and shows them one by one through a
 * UICom_BattlePower component, closing when the queue empties. Set replaces pending entries, and
 * Add appends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ValtaNix;
using Datas;

public class PopUpBattlePowerDlg : UIForm
{
	public enum BattlePowerType
	{
		eBattlePower = 0,
		eExp,
		eHonorPoint,
	}

    private UICom_BattlePower _activeNotify = null;
    Queue<UICom_BattlePowerInfo> _reserveQueue = new Queue<UICom_BattlePowerInfo>();

    public override void Init()
    {
        base.Init();//!< 이 문장은 가장 상단에 기술합니다.
        this.IsStatic = true;

        Transform tf = this.transform.FindChildRecursive("Com_BattlePower");
        if (tf != null)
        {
            this._activeNotify = CheckComponents<UICom_BattlePower>(tf.gameObject);
        }

    }

    public void Set(string contents, PopUpBattlePowerDlg.BattlePowerType eType)
    {
        if (!Visible)
            Open();

        UICom_BattlePowerInfo info = new UICom_BattlePowerInfo(contents, eType);
        // Clearing and hiding first puts this entry on screen at the next update.
        _reserveQueue.Clear();
        _activeNotify.Hide();
        _reserveQueue.Enqueue(info);
    }

    public void Add(string contents, PopUpBattlePowerDlg.BattlePowerType eType)
    {
        if (!Visible)
            Open();

        UICom_BattlePowerInfo info = new UICom_BattlePowerInfo(contents, eType);

        _reserveQueue.Enqueue(info);
    }

    /// <summary>
    /// Counts only queued entries, not the one currently shown.
    /// </summary>
    public int getCount()
    {
        return _reserveQueue.Count;
    }



    public override void UIUpdate()
    {
        base.UIUpdate();

        if (!gameObject.activeInHierarchy)
            return;


            if (!_activeNotify.IsShow())
            {
                if (_reserveQueue.Count > 0)
                {
                    // The entry is peeked and removed only when Show returns true or the entry is
                    // null, so a refused entry is retried on the next frame.
                    UICom_BattlePowerInfo info = _reserveQueue.Peek();
                    if (info == null || _activeNotify.Show(info))
                    {
                        _reserveQueue.Dequeue();
                    }
                }
                else
                {
                    Close();
                }
            }
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();
        // Emptying the queue after closing keeps stale notices from showing on the next open.
        _reserveQueue.Clear();
        _activeNotify.Hide();
    }
	
	T CheckComponents<T>(GameObject go) where T : Component
	{
		T comp = go.GetComponent<T>();
		if(comp == null)
		{
			comp = go.AddComponent<T>();
		}
		return comp;
	}
}

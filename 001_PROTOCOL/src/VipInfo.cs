/*
 * Holds a player's VIP level, points, and the time window in which VIP is active. Buffs are pushed
 * into two tables of the User's buff stat manager: VIP for level buffs and VIP_ACTIVE for
 * active-state buffs. SetActiveBuff reads Level, so Level must be set before calling it.
 */
using UnityEngine;
using Datas;
using GameLogic.BuffEx;

public class VipInfo  {
    public int Level;
    private long point;
    /// <summary>
    /// The getter caps the value at the last VIP tier's point total, while the stored value stays
    /// uncapped.
    /// </summary>
    public long Point
    {
        get
        {
            if (Datas.VipInfo.GetVIPLastPoint() < point)
                return Datas.VipInfo.GetVIPLastPoint();
            return point;
        }
        set { point = value; }
    }
    public long StartGameTime;
    public long CompleteGameTime;
    
    private BuffTable Buffs
    {
        get { return User.Instance.GetBuffStatManager()[(int)BuffFieldType.VIP]; }
    }
    private BuffTable ActiveBuffs
    {
        get { return User.Instance.GetBuffStatManager()[(int)BuffFieldType.VIP_ACTIVE]; }
    }
    /// <summary>
    /// Only adds buffs for the given level and removes none. Buff uids missing from BuffInfo are
    /// logged and skipped.
    /// </summary>
    public void SetBuff(int i_level)
    {
        VipInfoData data = Datas.VipInfo.Find(i_level);
        if (null == data)
            return;

        for (int i = 0; i < data.BuffUidLength; ++i)
        {
            int buffUid = data.GetBuffUid(i);
            BuffInfoData buffInfo = Datas.BuffInfo.Find(buffUid);
            if (null == buffInfo)
            {
                Debug.LogErrorFormat("Buff uid ({0}) not found in BuffInfo table.", data.GetBuffUid(i));
                continue;
            }

            Buffs.AddBuff(buffUid, data.Level);
        }
    }

    public void SetActiveBuff(bool isActive)
    {
        VipActiveInfoData data = Datas.VipActiveInfo.Find(Level);
        if (null == data)
            return;

        for (int i = 0; i < data.BuffUidLength; ++i)
        {
            int buffUid = data.GetBuffUid(i);
            BuffInfoData buffInfo = Datas.BuffInfo.Find(buffUid);
            if (null == buffInfo)
            {
                Debug.LogErrorFormat("Buff uid ({0}) not found in BuffInfo table.", data.GetBuffUid(i));
                continue;
            }

            // Deleting before re-adding makes repeated calls safe: active ends with one copy of
            // each buff and inactive ends with none.
            ActiveBuffs.DeleteBuff(buffUid);
            if(isActive)
                ActiveBuffs.AddBuff(buffUid, data.Level);
        }

        // Refreshes the top bar, and the lord skill dialog if it is open, so they show the changed
        // buffs.
        MainTopDlg.UpdateDataStatic();
        LordSkillStatusDlg lordSkillStatusDlg = UIFormManager.Instance.FindUIForm<LordSkillStatusDlg>(string.Empty);
        if (null != lordSkillStatusDlg)
        {
            lordSkillStatusDlg.UpdateGridItem();
        }
    }


    public bool IsVIPActive()
    {
        
        // VIP counts as active only while CompleteGameTime has seconds left in UTC.
        if (PublicMethod.leftUTCSeconds(CompleteGameTime) > 0)
            return true;
        
        return false;
    }

    /// <summary>
    /// Clears level and points only; the start and complete times are kept.
    /// </summary>
    public void ResetInfo()
    {
        this.Level = 0;
        this.Point = 0;
    }
}

using DEFINE;
using PROTOCOL.COMMON;

/// <summary>
/// States of the home isle and the carrier that follow from the works in progress.
/// </summary>
public partial class Territory
{
    // The work of that type that has not ended yet; null when there is none.
    WORK_INFO RunningWork(GameDefine.eCOMMAND_TYPE commandType)
    {
        foreach (WORK_INFO work in WorkDic.Values)
        {
            if (work.COMMANDTYPE == (int)commandType && PublicMethod.leftUTCDueDay(work.COMPLETETIME) > 0)
                return work;
        }
        return null;
    }

    /// <summary>
    /// True while a shield, bought or the beginner's, protects the isle.
    /// </summary>
    public bool IsleStateShield()
    {
        return RunningWork(GameDefine.eCOMMAND_TYPE.ISLE_SHIELD_TYPE) != null
            || RunningWork(GameDefine.eCOMMAND_TYPE.ISLE_BEGINNER_SHIELD_TYPE) != null;
    }

    public bool IsleStateFire()
    {
        return _territoryFire || RunningWork(GameDefine.eCOMMAND_TYPE.ISLE_FIRE_TYPE) != null;
    }

    /// <summary>
    /// Seconds until a shield may be raised again; 0 when it may now.
    /// </summary>
    public long GetShieldRestrictionRemainTime()
    {
        WORK_INFO work = RunningWork(GameDefine.eCOMMAND_TYPE.SHIELD_RESTRICTION_TYPE);
        return work != null ? PublicMethod.leftUTCDueDay(work.COMPLETETIME) : 0;
    }

    public bool IsCarrierUpgradeWork()
    {
        return RunningWork(GameDefine.eCOMMAND_TYPE.CARRIER_UPGRADE_TYPE) != null;
    }

    public bool IsCarrierArmyRepairing()
    {
        return RunningWork(GameDefine.eCOMMAND_TYPE.CARRIER_ARMY_REPAIR) != null;
    }

    /// <summary>
    /// The carrier's upgrade has ended and waits for its reward.
    /// </summary>
    public bool IsCarrierUpgradeCompleted()
    {
        return ContainsWorkRewardStandby(GameDefine.eCOMMAND_TYPE.CARRIER_UPGRADE_TYPE);
    }

    /// <summary>
    /// The tier of a carrier kind, which picks its model; 0 for a kind the table lacks.
    /// </summary>
    public int GetCarrierTier(int carrierKind)
    {
        Datas.CarrierInfoData info = Datas.CarrierInfo.Find(carrierKind);
        return info != null ? info.Grade : 0;
    }

    public int GetCarrierLevelFromKind(int carrierKind)
    {
        Datas.CarrierInfoData info = Datas.CarrierInfo.Find(carrierKind);
        return info != null ? info.Level : 0;
    }

    public int GetMyCarrierTier()
    {
        Carrier carrier = NrTSingleton<User>.Instance.GetCarrierInfo(NrTSingleton<User>.Instance.CARRIERID);
        return carrier != null ? GetCarrierTier(carrier.m_iCarrierKind) : 0;
    }

    /// <summary>
    /// The looping sounds of the territory's ground (its cliffs and shore), which the territory
    /// map carries: they play while effect sounds are on, and stop on request.
    /// </summary>
    public void PlaySound_GroundCliff(bool is_play)
    {
        UnityEngine.GameObject root = GameMain.Instance != null ? GameMain.Instance.GetMapData(typeof(TerritoryStage)) : null;
        if (root == null)
            return;
        foreach (UnityEngine.AudioSource source in root.GetComponentsInChildren<UnityEngine.AudioSource>(true))
        {
            if (!source.loop)
                continue;
            if (is_play && AudioManager.Instance.GetPlaySFXOption())
            {
                if (!source.isPlaying)
                    source.Play();
            }
            else
            {
                source.Stop();
            }
        }
    }
}

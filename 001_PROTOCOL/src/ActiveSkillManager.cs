/*
 * Keeps one ActiveSkill per skill kind, creating or overwriting entries from ACTIVE_SKILL_BASE
 * messages, and refreshes every entry's state in an endless coroutine started when the singleton
 * is built. It also applies and removes the buffs tied to a skill kind in the user's buff table,
 * refreshing the top dialog afterwards. For some skills it plays territory camera and effect
 * sequences, which switch to the territory stage first when another stage is showing and then wait
 * before focusing and attaching effects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameLogic.BuffEx;
using PROTOCOL.FLATBUFFERS;
using Datas;
using DEFINE;

public class ActiveSkillManager : NrTSingleton<ActiveSkillManager>
{
    /// <summary>
    /// Skills keyed by their Kind; SkillUpdate adds an entry only when none exists, so each kind
    /// has one entry.
    /// </summary>
    private Dictionary<int, ActiveSkill> _skills = new Dictionary<int, ActiveSkill>();

    /// <summary>
    /// Buff table at index 40 of the user's buff stat manager, looked up again on each access
    /// rather than kept.
    /// </summary>
    private BuffTable Buffs
    {
        get
        {
            return NrTSingleton<User>.Instance.GetBuffStatManager()[40];
        }
    }

    /// <summary>
    /// Private, so instances come only through NrTSingleton; starting CoUpdate through GameMain
    /// here means state refreshing begins as soon as the singleton exists.
    /// </summary>
    private ActiveSkillManager()
    {
        this.RefreshTag();

        GameMain.Instance.UpdateCoroutine(CoUpdate());
    }
    public void OnRelease()
    {
        this.RefreshTag();
    }

    public void RefreshTag()
    {

    }
    /// <summary>
    /// Returns null when no skill of that kind has been received.
    /// </summary>
    public ActiveSkill Get(int kind)
    {
        ActiveSkill data = null;

        _skills.TryGetValue(kind, out data);

        return data;
    }
    /// <summary>
    /// Calls each skill's Update(), shifting its CurState into PrevState and recomputing CurState.
    /// </summary>
    public void Update()
    {
        Dictionary<int, ActiveSkill>.Enumerator iter = _skills.GetEnumerator();
        {
            while (iter.MoveNext())
            {
                iter.Current.Value.Update();
            }
        }
    }
    /// <summary>
    /// Never ends; yields null after each pass, so one refresh happens per resume.
    /// </summary>
    IEnumerator CoUpdate()
    {
        while (true)
        {
            this.Update();
            yield return null;
        }
    }
    /// <summary>
    /// Upsert by Kind: a null message is ignored, a new kind is added, and a known kind has its
    /// data overwritten in place, keeping the same ActiveSkill object and its states.
    /// </summary>
    public void SkillUpdate(PROTOCOL.FLATBUFFERS.ACTIVE_SKILL_BASE skillBase)
    {
        if (skillBase == null)
            return;

        ActiveSkill skill = this.Get(skillBase.Kind);

        if (skill == null)
        {
            this.CreateAndAddSkill(skillBase.Kind, skillBase.Level, skillBase.StartTime, skillBase.ExpireTime, skillBase.CooldownTime, skillBase.Count, skillBase.CountExp);
        }
        else
        {
            skill.Update(skillBase.Kind, skillBase.Level, skillBase.StartTime, skillBase.ExpireTime, skillBase.CooldownTime, skillBase.Count, skillBase.CountExp);
        }
    }
    /// <summary>
    /// Only COUNT_HARVEST plays anything; the other listed kinds and unknown kinds do nothing.
    /// </summary>
    public void ShowEffect(int kind, int level)
    {
        switch ((GameDefine.eTREASURE_SKILL_TYPE)kind)
        {
            case GameDefine.eTREASURE_SKILL_TYPE.COUNT_HARVEST:
                this.ShowAllHarvestEffect(kind, level);
                break;

            case GameDefine.eTREASURE_SKILL_TYPE.PLUS_TIME_HARVEST:
                break;

            case GameDefine.eTREASURE_SKILL_TYPE.CLEAN_MAGIC_DEBRIS:
                break;
            case GameDefine.eTREASURE_SKILL_TYPE.CLEAN_MAGIC_SHOAL:
                break;
            case GameDefine.eTREASURE_SKILL_TYPE.POINT_ATK:
                break;
            case GameDefine.eTREASURE_SKILL_TYPE.POINT_CRI_DAMAGE:
                break;
            case GameDefine.eTREASURE_SKILL_TYPE.POINT_SP:
                break;
        }
    }

    public void ShowAllHarvestEffect(int skillKind, int level)
    {
        GameMain.Instance.UpdateCoroutine(CoShowAllHarvestEffect(skillKind, level));
    }

    /// <summary>
    /// Stops without changing stage when no resource building controller exists. Otherwise it
    /// changes to TerritoryStage and waits one second if needed, focuses on the building, waits
    /// half a second, then plays the harvest effect.
    /// </summary>
    IEnumerator CoShowAllHarvestEffect(int skillKind, int level)
    {
        TerritoryBuildingController resourcebuilding = TerritoryController.Instance.GetAnyResourceController();
        if (resourcebuilding == null)
            yield break;

        if (!GameMain.Instance.mainStage.Equals("TerritoryStage"))
        {
            GameMain.Instance.ChangeStage(typeof(TerritoryStage));
            yield return YieldInstructionCache.WaitForSeconds(1);
        }

        resourcebuilding.Focus(0.0f, false, false, true);

        yield return YieldInstructionCache.WaitForSeconds(0.5f);

        TerritoryController.Instance.ShowSkillEffectHarvest(skillKind, level);
    }

    public void PlayCommandOfYearEffect(long workid)
    {
        GameMain.Instance.UpdateCoroutine(CoPlayCommandOfYearEffect(workid));
    }

    /// <summary>
    /// A workid of 0, an unknown work, or a building without a controller or data ends the sequence
    /// before any stage change. Otherwise the building the work targets, found by its kind and
    /// index, is focused, and the effect is attached half a second later.
    /// </summary>
    IEnumerator CoPlayCommandOfYearEffect(long workid)
    {
        if (workid == 0)
            yield break;

        PROTOCOL.COMMON.WORK_INFO workinfo = NrTSingleton<Territory>.Instance.GetWorkInfo(workid);
        if(workinfo == null)
            yield break;

        TerritoryBuildingController buildingcontroller = TerritoryController.Instance.GetBuildingController_ByKindAndIndex(workinfo.KIND, workinfo.TARGET_IDX);

        if(buildingcontroller == null || buildingcontroller.BuildingData == null)
            yield break;

        if (!GameMain.Instance.mainStage.Equals("TerritoryStage"))
        {
            GameMain.Instance.ChangeStage(typeof(TerritoryStage));
            yield return YieldInstructionCache.WaitForSeconds(1);
        }

        buildingcontroller.Focus(0.5f, true, false, true);
        yield return YieldInstructionCache.WaitForSeconds(0.5f);
        buildingcontroller.AttachEffect(Recycler.KIND_OBJ.COMMAND_OF_THE_YEAR, false, false);
    }

    public void ShowShipAccelEffect()
    {
        TerritoryController.Instance.ShowAttackUpEffect(false);
    }

    public void ShowAttackUpEffect()
    {
        TerritoryController.Instance.ShowAttackUpEffect(true);
    }

    /// <summary>
    /// Does not need the skill to be registered here. Each uid of the treasure data whose buff info
    /// exists is added at the skill level; uids are narrowed from long to int.
    /// </summary>
    public void AddBuff(int skillkind, int skilllevel)
    { 
        TreasureCollectionInfoData data = TreasureCollectionInfo.FindBySkillKind(skillkind);
        if (data == null)
            return;

        BuffInfoData buffData = null;

        List<long> uids = data.GetUIDs();
        for (int i = 0; i < uids.Count; ++i)
        {
            int buffuid = (int)uids[i];
            buffData = BuffInfo.Find(buffuid);
            if (buffData == null)
                continue;

            Buffs.AddBuff(buffuid, skilllevel);
        }

        MainTopDlg.UpdateDataStatic();
    }

    /// <summary>
    /// Unlike AddBuff, does nothing unless the skill kind is registered in this manager; it deletes
    /// each known buff uid of the treasure data, then refreshes the top dialog.
    /// </summary>
    public void RemoveBuff(int skillkind)
    {
        ActiveSkill activeskill = Get(skillkind);
        if (activeskill == null)
            return;

        TreasureCollectionInfoData data = TreasureCollectionInfo.FindBySkillKind(skillkind);
        if (data == null)
            return;
 
        BuffInfoData buffData = null;
        int buffuid = 0;
        List<long> uids = data.GetUIDs();
        for (int i = 0; i < uids.Count; ++i)
        {
            buffuid = (int)uids[i];
            buffData = BuffInfo.Find(buffuid);
            if (buffData == null)
                continue;

            Buffs.DeleteBuff(buffuid);
        }
        MainTopDlg.UpdateDataStatic();
    }

    private ActiveSkill CreateAndAddSkill(int kind, short level, long starttime, long expiretime, long cooldowntime, int count, long countexp)
    {
        ActiveSkill skill = this.CreateSkill(kind, level, starttime, expiretime, cooldowntime, count, countexp);

        // Dictionary.Add throws on an existing key; SkillUpdate calls this only after Get returned
        // null.
        _skills.Add(kind, skill);

        return skill;
    }
    private ActiveSkill CreateSkill(int kind, short level, long starttime, long expiretime, long cooldowntime, int count, long countexp)
    {

        ActiveSkill skill = new ActiveSkill(kind, level, starttime, expiretime, cooldowntime, count, countexp);
        

        return skill;
    }
}

/// <summary>
/// Row data of GridItem_FirstKillList: one first-kill quest of the monster or empire tab. The
/// target is the quest's monster (ConditionValue): its name, level and portrait
/// (Monster_pic_NN by its recycler kind, in Atlas_Portraits_New). A quest not yet finished is
/// still a first kill (_IsFirst); the monster can be searched for (_IsEnable) while its level is
/// within the find cap (ConstInfo.MonsterNaviBlockLevelMax) that the find request carries.
/// </summary>
public class GridItem_FirstKillListInfo : InfinityGridItemInfo
{
    public DEFINE.GameDefine.eMONSTER_FIND_TYPE _targetType;
    public int _idx;
    public int _questKind;

    public string _targetName = string.Empty;
    public string _atlasName = "Atlas_Portraits_New";
    public string _imageName = string.Empty;
    public int _level;

    public bool _IsFirst;
    public bool _IsEnable;

    public GridItem_FirstKillListInfo(DEFINE.GameDefine.eMONSTER_FIND_TYPE targetType, int idx, int questKind, bool finishQuest)
    {
        _targetType = targetType;
        _idx = idx;
        _questKind = questKind;
        _IsFirst = !finishQuest;

        Datas.QuestInfoData questInfo = Datas.QuestInfo.Find(questKind);
        Datas.MonsterInfoData monsterInfo = questInfo != null ? Datas.MonsterInfo.Find(questInfo.ConditionValue) : null;
        if (monsterInfo == null)
            return;

        _level = monsterInfo.Level;
        _targetName = string.Format("{0}{1} {2}", PublicUIMethod.GetLevelString(), monsterInfo.Level, ValtaNix.NTextManager.Instance.GetText(monsterInfo.Name));
        _imageName = string.Format("Monster_pic_{0:D2}", monsterInfo.RecyclerKind);
        _IsEnable = monsterInfo.Level <= Datas.ConstInfo.MonsterNaviBlockLevelMax;
    }
}

/*
 * Builds one guild skill tier row from an info object holding kind, level, description text key,
 * duration and buff list. SetGridData takes the info from obj[1], derives one display value from
 * the first buff entry only, and formats it into the localized description, with the duration
 * divided by 60 placed first when it is nonzero. The tier label is set last from the level.
 */
#region

using Datas;
using UnityEngine;

#endregion

public class GridItem_GuildSkillDetailInfo : InfinityGridItemInfo
{
    public int _kind;

    public string _desc = string.Empty;
    public int _level;
    public readonly System.Collections.Generic.List<BuffInfoData> _listbuffelem;
    public long _durationTime;

    public GridItem_GuildSkillDetailInfo(int kind, int level, long durationTime, string desc, System.Collections.Generic.List<BuffInfoData> listbuffelem)
    {
        _kind = kind;
        _level = level;
        _desc = desc;
        _listbuffelem = listbuffelem;
        _durationTime = durationTime;
    }
}

public class GridItem_GuildSkillDetail : InfinityGridItem
{
    public enum Components
    {
        Label_Tier,
        Label_Explanation_info_1,
    }

    private GridItem_GuildSkillDetailInfo _info;

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();
    }

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        // If obj[1] is missing or of another type, or the buff list is null, the method returns
        // without setting any label.
        _info = obj[1] as GridItem_GuildSkillDetailInfo;

        if (_info == null)
            return;

        if (_info._listbuffelem == null)
            return;

        string strValue = string.Empty;

        for (int i = 0; i < _info._listbuffelem.Count; ++i)
        {
            BuffInfoData lData = _info._listbuffelem[i];

            if (lData == null)
                continue;

            // Only index 0 is ever used. If that entry is null, the loop continues to index 1 and
            // stops there, so strValue stays empty.
            if (i != 0)
                break;

            double tValueTemp = 0;

            // A level that is absent from the buff data leaves the value at 0.
            if (lData.IsExistLevel(_info._level))
                tValueTemp = lData.GetLevelData(_info._level).quantity;

            int kindData = 0;

            if (0 < lData.StatKindLength)
                kindData = lData.GetStatKind(0);

            Datas.StatDefineData tempdefinedata = Datas.StatDefine.Find(kindData);

            if (tempdefinedata == null)
                continue;

            double tPrintValue = tempdefinedata.GetPrintedValue(tValueTemp, lData.TargetType);
            double tPrintRateValue = (tempdefinedata.GetPrintedValue(tValueTemp, lData.TargetType) * 0.01);

            // For kinds 300 and 310 the printed value is divided by 60 and truncated, so 150
            // becomes 2.
            if (_info._kind == 310 || _info._kind == 300)
                tPrintValue = (int)(tPrintValue / 60);

            // Percentage buffs show the printed value scaled by 0.01, so 2500 becomes 25. The
            // other two branches show the unscaled value.
            if (lData.IsPercentage())
                strValue = tPrintRateValue.ToString();
            else if (lData.IsBPValue())
                strValue = tPrintValue.ToString();
            else
                strValue = tPrintValue.ToString();
        }

        // With a zero duration the value fills {0}. Otherwise the duration divided by 60 fills
        // {0}, using integer division so 90 becomes 1, and the value fills {1}.
        if (_info._durationTime == 0)
            SetText(Components.Label_Explanation_info_1, string.Format(ValtaNix.NTextManager.Instance.GetText(_info._desc), strValue));
        else
        {
            long tempDuracation = _info._durationTime / 60;

            SetText(Components.Label_Explanation_info_1, string.Format(ValtaNix.NTextManager.Instance.GetText(_info._desc), tempDuracation, strValue));
        }

        SetText(Components.Label_Tier, PublicUIMethod.GetLevelString(_info._level));
    }
}

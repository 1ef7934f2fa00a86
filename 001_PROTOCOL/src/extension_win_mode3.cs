/*
 * Shows one row of a past ranking. The Info class pairs a zero-based position with a PrevRankInfo
 * record, and the item class fills the name, score and rank widgets from it. BindControls blanks
 * every label and hides the medal sprite, so SetInfo only fills what applies. Positions one to
 * three show a sprite instead of a rank number, and a row whose rank equals the stored own rank is
 * tinted.
 */
using System;
using PROTOCOL.COMMON;
using UnityEngine;
using Datas;
using ValtaNix;
using PROTOCOL.GAME;
using Vector3 = UnityEngine.Vector3;


public class ExtWindowItem_DailyEventRankHistoryInfo : ExtensionWindowItemInfo
{
    private GridItem_DailyEventRankingHistroyInfo.PrevRankInfo info = null;
    /// <summary>
    /// Zero-based; SetInfo adds one before display.
    /// </summary>
    public int rankNum = 0;

    public ExtWindowItem_DailyEventRankHistoryInfo(int i, GridItem_DailyEventRankingHistroyInfo.PrevRankInfo _info)
    {
        rankNum = i;
        info = _info;
    }

    public GridItem_DailyEventRankingHistroyInfo.PrevRankInfo GetInfo() { return info; }
}


public class ExtWindowItem_DailyEventRankHistory : ExtensionWindowItem
{
    public enum Components
    {
        Sprite_Rank_LastWeek,
        Label_RankNum_LastWeek,
        Label_UserName_LastWeek,
        Label_MyNum_LastWeek
    }

    private ExtWindowItem_DailyEventRankHistoryInfo _info = null;

    public ExtWindowItem_DailyEventRankHistory()
    {
        return;
    }


    #region Public properties

    public ExtWindowItem_DailyEventRankHistoryInfo info
    {
        get { return _info; }
    }

    #endregion

    #region Extension methods

    public override void BindControls()
    {
        base.BindControls();
        BindControl<Components>();


        SetText(Components.Label_UserName_LastWeek, string.Empty);
        SetText(Components.Label_MyNum_LastWeek, string.Empty);
        SetText(Components.Label_RankNum_LastWeek, string.Empty);
        // Hidden by default; SetInfo turns it on only for ranks one to three.
        SetActive(Components.Sprite_Rank_LastWeek, false);


        Vector3 vtemp = transform.position;
        vtemp.x = 0f;

        transform.position = vtemp;
        return;
    }

    protected override void BindEvents()
    {
        base.BindEvents();
        return;
    }

    public override void SetInfo(ExtensionWindowItemInfo pInfo)
    {
        base.SetInfo(pInfo);
        // A null pInfo returns here with _info cleared, and an info of another type makes the cast
        // throw.
        _info = (ExtWindowItem_DailyEventRankHistoryInfo)pInfo;
        if (_info == null)
            return;

        // Converts to one-based, so rankNum 0 shows as rank 1 and rankNum 3 as rank 4.
        int rank = _info.rankNum + 1;

        GridItem_DailyEventRankingHistroyInfo.PrevRankInfo prevRankInfo = _info.GetInfo();
        if (prevRankInfo == null)
            return;

        string rankText = EventRankDlg.GetText_Rank(rank);

        SetText(Components.Label_MyNum_LastWeek, PublicUIMethod.ThousandSeparateString(prevRankInfo._point));
        // When _rank equals _myrank the row keeps the same layout, but the name and rank text are
        // wrapped in the [ffcd00] colour tag that [-] closes.
        if (prevRankInfo._rank == prevRankInfo._myrank)
        {
            SetText(Components.Label_UserName_LastWeek,
                string.Format("[ffcd00]{0}[-]", PublicUIMethod.MergeGuildAndLordName(prevRankInfo._guildNickName, prevRankInfo._NickName))
            );

            // Ranks above three use the text label. Rank 5, for example, shows rankText, while
            // rank 2 leaves the label empty and shows Icon_ListRank2.
            if (3 < rank)
                SetText(Components.Label_RankNum_LastWeek, string.Format("[ffcd00]{0}[-]", rankText));
            else
            {
                SetActive(Components.Sprite_Rank_LastWeek, true);

                if (1 == rank) SetSprite(Components.Sprite_Rank_LastWeek, "Icon_ListRank1");
                if (2 == rank) SetSprite(Components.Sprite_Rank_LastWeek, "Icon_ListRank2");
                if (3 == rank) SetSprite(Components.Sprite_Rank_LastWeek, "Icon_ListRank3");
            }
        }
        else
        {
            SetText(Components.Label_UserName_LastWeek,
                PublicUIMethod.MergeGuildAndLordName(prevRankInfo._guildNickName, prevRankInfo._NickName)
            );

            if (3 < rank)
                SetText(Components.Label_RankNum_LastWeek, rankText);
            else
            {
                SetActive(Components.Sprite_Rank_LastWeek, true);

                if (1 == rank) SetSprite(Components.Sprite_Rank_LastWeek, "Icon_ListRank1");
                if (2 == rank) SetSprite(Components.Sprite_Rank_LastWeek, "Icon_ListRank2");
                if (3 == rank) SetSprite(Components.Sprite_Rank_LastWeek, "Icon_ListRank3");
            }
        }

        return;
    }

    #endregion
}

/*
 * Shows the per-level details of one guild active skill in a scrolling grid. BindUIControls
 * fetches the grid, and Init turns its template into a hidden GridItem_GuildSkillDetail row and
 * starts the grid empty. AddItem then looks up the skill by kind, builds one row per nonzero
 * research level, sorts the rows by level and swaps them into the grid. The backdrop and the X
 * button both close the dialog, but only the X plays a click sound.
 */
using ScrollGrid;
using System;
using System.Collections.Generic;
using UnityEngine;
using IComparable = System.IComparable;

public class GuildSkillDetailInfoDlg : UIForm
{
    public enum Components
    {
        Label_Tittle,
        Back_Collider,
        Button_X,
        Grid_Detail_List,
    }

    private ScrollGrid.InfinityGrid _gridSkill;
    private List<object> _listGridSkill = new List<object>();

    public GuildSkillDetailInfoDlg()
    {
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        this.BindControl<Components>();

        _gridSkill = this.GetControl<InfinityGrid>(Components.Grid_Detail_List);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        this.BindEvent<UIButton>(Components.Back_Collider, Click_Back);
        this.BindEvent<UIButton>(Components.Button_X, Click_Close);
    }

    public override void Init()
    {
        base.Init();

        // Init must run after BindUIControls, since it prepares the template fetched there; the
        // template is hidden so only the grid's copies appear.
        _gridSkill._serializeInfo.item.name = "GridItem_GuildSkillDetail";
        _gridSkill._serializeInfo.item.AddComponent<GridItem_GuildSkillDetail>();
        _gridSkill._serializeInfo.item.SetActive(false);
        _gridSkill.Init(_listGridSkill, _gridSkill._serializeInfo.item);
    }

    public void AddItem(int iKind)
    {
        List<object> _listGridSkill = new List<object>();
        // Both lookups are needed: the active-skill row gives the title, duration and description
        // shared by every level, and the research map gives each level's buff. If either is
        // missing, the dialog is left unchanged.
        Datas.GuildActiveskillInfoData skillInfo = Datas.GuildActiveskillInfo.Find(iKind);
        Dictionary<int, Datas.GuildResearchInfoData> skillTotalInfo = Datas.GuildResearchInfo.Find(iKind);
        
        if (skillTotalInfo == null || skillInfo == null)
            return;

        SetText(Components.Label_Tittle, ValtaNix.NTextManager.Instance.GetText(skillInfo.Name));

        // Entries are read by keys 0 to Count-1, and entries whose Level is 0 get no row.
        for (int i = 0; i < skillTotalInfo.Count; ++i)
        {
            if (skillTotalInfo[i] == null || skillInfo == null)
                continue;
            
            if (skillTotalInfo[i].Level == 0)
                continue;

            List<Datas.BuffInfoData> lisBuffData = new List<Datas.BuffInfoData>();
            
            lisBuffData.Add(Datas.BuffInfo.Find(skillTotalInfo[i].BuffUid));

            _listGridSkill.Add(new GridItem_GuildSkillDetailInfo(skillTotalInfo[i].Kind, skillTotalInfo[i].Level, skillInfo.Duration, skillInfo.Description, lisBuffData));
        }

        // Rows are sorted ascending by level, so the lowest level is at the top; objects that are
        // not detail rows compare equal.
        _listGridSkill.Sort(delegate (object left, object right)
        {
            var leftInfo = left as GridItem_GuildSkillDetailInfo;
            var rightInfo = right as GridItem_GuildSkillDetailInfo;
            if (leftInfo == null || rightInfo == null) return 0;
            return leftInfo._level.CompareTo(rightInfo._level);
        });

        // All current rows are removed before inserting, so repeated calls replace the list rather
        // than append to it.
        _gridSkill.RemoveRange(0, _gridSkill._dataManager._TotalDataCount);
        _gridSkill.InsertRange(0, _listGridSkill);
    }

    private void Click_Back()
    {
        Close();
    }

    private void Click_Close()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

}

/*
 * A heading row for one lord buff group, whose extension window lists that group's buffs with
 * their current values. SetGridData builds the localized title key from a prefix plus the group's
 * integer value, then turns the extension window on. UpdateExtWindowItem walks the whole
 * LordBuffListInfo table and keeps the entries of this group. For each entry it asks the user's
 * buff stat manager for totals and turns them into display values. The collected items are handed
 * to the extension window, with a flag that alternates row by row.
 */
using System.Collections.Generic;
using UnityEngine;
using GameLogic;
using GameLogic.BuffEx;
using Datas;
using ValtaNix;

public class GridItem_LordSkillStatusInfo : InfinityGridItemInfo
{
	public Datas.LordBuffGroup group;
	public GridItem_LordSkillStatusInfo(Datas.LordBuffGroup group)
	{
		this.group = group;
	}
}

public class GridItem_LordSkillStatusList : InfinityGridItem 
{
	public enum Components
	{
		Label_LordSkillStatusSubTitle = 0,
	}
	
	private const string LOCALKEYS_PREFIX_GROUP_TITLE = "UI_LORD_TALENT_LIST_GROUP_";  

	GridItem_LordSkillStatusInfo m_info;
	/// <summary>
	/// This builder is shared by every row and reset to length zero before each key is built.
	/// </summary>
	static System.Text.StringBuilder localstr = new System.Text.StringBuilder(32);

	UILabel txt_subTitle;

	public GridItem_LordSkillStatusList ()
	{
	}

	public override void BindControls ()
	{
		base.BindControls ();
		BindControl<Components>();

		txt_subTitle = GetControl<UILabel>(Components.Label_LordSkillStatusSubTitle);
	}

	public override void SetGridData (object[] obj)
	{
		base.SetGridData (obj);

		m_info = obj[1] as GridItem_LordSkillStatusInfo;

		string title = string.Empty;
		{
			// Only groups from WAR up to, but not including, MAX get a title. For example, a group
			// whose integer value is 3 gives the key UI_LORD_TALENT_LIST_GROUP_3.
			if (Datas.LordBuffGroup.WAR <= m_info.group && m_info.group < Datas.LordBuffGroup.MAX && txt_subTitle)
			{
				localstr.Length = 0;
				string key = localstr.Append(LOCALKEYS_PREFIX_GROUP_TITLE).Append((int)m_info.group).ToString();
				txt_subTitle.text = NTextManager.Instance.GetText(key);
			}

			// The extension window is enabled whenever the label exists, even if the title was
			// skipped.
			if(txt_subTitle)
			{
				SetExtensionWindow(true);
			}
		}
	}

	protected override void UpdateExtWindowItem ()
	{
		base.UpdateExtWindowItem ();

		// 데이터 구성
		List<object> dataList = new List<object>();
		string text = string.Empty;
		Datas.LordBuffListInfoData info;
		System.Text.StringBuilder builder = new System.Text.StringBuilder();

		int count = Datas.LordBuffListInfo.Length;
		BuffStatManager bsm = NrTSingleton<User>.Instance.GetBuffStatManager();
		long uid = NrTSingleton<User>.Instance.UID;
		long guildUniqueId = NrTSingleton<User>.Instance.GUILDID;
		int colorChangeIndex = 0;
		for(int i = 0; i < count; ++i)
		{
			info = Datas.LordBuffListInfo.Get(i);

			if (info == null)
				continue;
			if (info.BuffGroup != m_info.group)
				continue;

			double value = 0;
			double BPValue = 0;
			bool isPercent = true;
			bool isBPValue = false;
			// A stat kind of -1 marks an entry with no stat. Such an entry keeps value 0, BPValue
			// 0 and the percent flag set.
			if(info.BuffStatKind != -1)
			{
				Datas.StatDefineData statDefline = Datas.StatDefine.Find(info.BuffStatKind);
				double shopBonus, adminBonus;

				BuffCondition condition = BuffCondition.Default;
				condition.situation = info.SituationType;
				
				// 여기서 부터는 상황에 맞게 확인해야 한다. (상황을 세분화)
				if(info.TargetType == 1) //디버프 타입
				{
					// TargetType 1 asks for debuff totals; every other type asks for buff totals.
					// Both calls fill the two bonus outputs.
					NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalDebuffValue(info.BuffStatKind,	out shopBonus, out adminBonus, condition);
				}
				else //나머지 타입
				{
					NrTSingleton<User>.Instance.GetBuffStatManager().GetTotalBuffValue(info.BuffStatKind,	out shopBonus, out adminBonus, condition);
				}

				// The admin bonus becomes the main value. The shop bonus is scaled by 0.01 before
				// conversion, so a shop bonus of 250 is passed in as 2.5.
				value = statDefline.GetPrintedValue(adminBonus, info.TargetType);
				BPValue = statDefline.GetPrintedValue(shopBonus * 0.01, info.TargetType);

				isPercent = Datas.BuffInfo.IsPercent(info.BuffStatKind);
				isBPValue = Datas.BuffInfo.IsBPValue(info.BuffStatKind);
			}

			// Stat kind 0 restarts the alternation, so the next added row gets false again.
			if(info.BuffStatKind == 0)
			{
				colorChangeIndex = 0;
			}

			// When DisplayType is false the entry is always listed. When it is true, the entry is
			// listed only if either value is non-zero.
			if(!info.DisplayType)
			{
				// The counter is incremented after it is read: 0 gives false, 1 gives true, 2
				// gives false. It advances only for rows that are actually added.
				dataList.Add(new ExtWindowItem_LordSkillStatusInfo(info, value, ((colorChangeIndex++ % 2) > 0 ? true : false), BPValue, isPercent, isBPValue));
			}
			else
			{
				if(System.Math.Abs(value) > 0 || System.Math.Abs(BPValue) > 0)
					dataList.Add(new ExtWindowItem_LordSkillStatusInfo(info, value, ((colorChangeIndex++ % 2) > 0 ? true : false), BPValue, isPercent, isBPValue));
			}
		}

		// The window is sized to the item count before the items are assigned to it.
		InitExtensionWindow<ExtWindowItem_LordSkillStatus>(dataList.Count);

		SetExtesionWindowItemInfo(dataList);
	}
}

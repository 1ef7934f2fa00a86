/*
 * Shows which guild ranks hold each authority, read from the GuildRankAuthorityInfo table, in a
 * scrolling grid. Init sets up the template row once. Each Open rebuilds the rows from the table,
 * skipping null rows and rows whose ListArray is 0. It copies each row's rank bytes, sorts the
 * rows by _iOrder and replaces the grid's contents.
 */
using System;
using System.Collections.Generic;
using ValtaNix;
using UnityEngine;

public class GuildAuthorityDlg : UIForm
{
	public enum Components
	{
		Grid_Authority_List,
		Button_Close,
	}

	private ScrollGrid.InfinityGrid _gridAuthority;
	private List<object> _listAuthority = new List<object>();

	public override void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<Components>();
		_gridAuthority = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Authority_List);
	}

	public override void BindUIEvents()							// 이벤트 바인딩
	{
		base.BindUIEvents();
		
		this.BindEvent<UIButton>(Components.Button_Close, OnClick_Close);   // 나가기 버튼
	}

	/// <summary>
	/// Returns early when the grid control was not bound. SetGridItem makes the same check.
	/// </summary>
	public override void Init()
	{
		base.Init();

		if (null == _gridAuthority)
		{
			return; 
		}

		_gridAuthority._serializeInfo.item.name 		= "GridItem_Authority";
		_gridAuthority._serializeInfo.item.AddComponent<GridItem_Authority>();
		_gridAuthority._serializeInfo.item.SetActive(false);

		_gridAuthority.Init(_listAuthority, _gridAuthority._serializeInfo.item, new Type[0]);
	}

	public override void Open()
	{
		base.Open();

		SetGridItem();

	}

	public override void Close()
	{
		base.Close();
	}
	public override void Close_End()
	{
		base.Close_End();
	}
	
	private void OnClick_Close()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}


	private void SetGridItem()
	{
		if (null == _gridAuthority)
		{
			return; 
		}

		List<object> items = new List<object>();

		for (int i = 0; i < Datas.GuildRankAuthorityInfo.Length; i++)
		{
			Datas.GuildRankAuthorityInfoData data = Datas.GuildRankAuthorityInfo.Get(i);
			if (null == data)
			{
				continue;
			}
			// A ListArray of 0 keeps the row out of the grid.
			if (0 == data.ListArray)
			{
				continue;
			}
			// Copies the table's rank list into a byte array for the row info.
			byte[] guildRanks = new byte[data.GuildRankLength];
			for (int j = 0; j < data.GuildRankLength; j++)
			{
				guildRanks[j] = data.GetGuildRank(j);
			}
			items.Add(new AuthorityItemInfo(data.AuthorityDesc, guildRanks, data.ListArray));
		}
		// Ascending by _iOrder. The comparer returns 0 when either cast fails.
		items.Sort(
			delegate (object left, object right)
			{
				AuthorityItemInfo leftItem = left as AuthorityItemInfo;
				AuthorityItemInfo rightItem = right as AuthorityItemInfo;
				if (null == leftItem || null == rightItem) return 0;

				if (leftItem._iOrder < rightItem._iOrder)
					return -1;
				else
					return 1;
			});


		// Clears every existing row before inserting, so reopening does not duplicate entries.
		_gridAuthority.RemoveRange(0, _gridAuthority._dataManager._TotalDataCount);
		_gridAuthority.InsertRange(0, items);
	}

}

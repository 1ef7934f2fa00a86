/*
 * Holds the client's guild presents as a list of GuildPresentItem records inside a singleton.
 * SetItem appends items, and the other calls find them by Idx with a linear scan to change the
 * open state, fill the three reward slots, remove, fetch or count them by state. TotalCount is
 * stored on its own, and adding, deleting or clearing items does not change it.
 */
using System.Collections.Generic;
using PROTOCOL;

public class GuildPresentItem
{
	public long Idx;
	public long UserID;
	public long SendUserID;
	public int ItemKind;
	public int ItemCount;
	public GUILDPRESENT_OPEN_STATE OpenStatus;
	public long ReceiveTime;

	// 선택형 아이템 관련
	public int OpenItemKind1;		// 오픈 시 지급되는 아이템 종류 1
	public int OpenItemCount1;		// 오픈 시 지급되는 아이템 갯수 1
	public int OpenItemKind2;		// 오픈 시 지급되는 아이템 종류 2
	public int OpenItemCount2;		// 오픈 시 지급되는 아이템 갯수 2
	public int OpenItemKind3;		// 오픈 시 지급되는 아이템 종류 3
	public int OpenItemCount3;		// 오픈 시 지급되는 아이템 갯수 3

	public GuildPresentItem()
	{
		Idx = 0;
		UserID = 0;
		SendUserID = 0;
		ItemKind = 0;
		ItemCount = 0;
		OpenStatus = GUILDPRESENT_OPEN_STATE.RECEIVE;
		ReceiveTime = 0;
		OpenItemKind1 = 0;
		OpenItemCount1 = 0;
		OpenItemKind2= 0;
		OpenItemCount2 = 0;
		OpenItemKind3 = 0;
		OpenItemCount3 = 0;
	}

	/// <summary>
	/// Field-by-field copy of another item.
	/// </summary>
	public GuildPresentItem(GuildPresentItem _info)
	{
		this.Idx	= _info.Idx;
		this.UserID = _info.UserID;
		this.SendUserID		= _info.SendUserID;
		this.ItemKind = _info.ItemKind;
		this.ItemCount = _info.ItemCount;
		this.OpenStatus = _info.OpenStatus;
		this.ReceiveTime = _info.ReceiveTime;
		this.OpenItemKind1 = _info.OpenItemKind1;
		this.OpenItemCount1 = _info.OpenItemCount1;
		this.OpenItemKind2 = _info.OpenItemKind2;
		this.OpenItemCount2 = _info.OpenItemCount2;
		this.OpenItemKind3 = _info.OpenItemKind3;
		this.OpenItemCount3 = _info.OpenItemCount3;
	}

	public GuildPresentItem(long idx, long userid, long senduserid, int kind, int itemCount, GUILDPRESENT_OPEN_STATE openstate, long receivetime, 
							int openitemkind1, int openitemcount1, int openitemkind2, int openitemcount2, int openitemkind3, int openitemcount3)
	{
		this.Idx		= idx;
		this.UserID		= userid;
		this.SendUserID = senduserid;
		this.ItemKind	= kind;
		this.ItemCount	= itemCount;
		this.OpenStatus = openstate;
		this.ReceiveTime = receivetime;
		this.OpenItemKind1 = openitemkind1;
		this.OpenItemCount1 = openitemcount1;
		this.OpenItemKind2 = openitemkind2;
		this.OpenItemCount2 = openitemcount2;
		this.OpenItemKind3 = openitemkind3;
		this.OpenItemCount3 = openitemcount3;
	}

	/// <summary>
	/// Counts slots by a non-zero kind only, ignoring counts: kinds 5, 0, 7 give 2.
	/// </summary>
	public int GetOpenReceiveItemCount()
	{
		int count = 0;
		if(this.OpenItemKind1 != 0)
			++count;
		if(this.OpenItemKind2 != 0)
			++count;
		if(this.OpenItemKind3 != 0)
			++count;

		return count;
	}
}

public class GuildPresent : NrTSingleton<GuildPresent>
{
	private GuildPresent()
	{

	}

	public bool Initialize()
	{
		return true;
	}

	/// <summary>
	/// Set from outside; separate from GetItemCount, which counts the list itself.
	/// </summary>
	public int TotalCount
	{
		get { return m_Total_count; }
		set { m_Total_count = value; }
	}


	/// <summary>
	/// Empties the list but leaves TotalCount unchanged.
	/// </summary>
	public void Clear()
	{
		m_PresentItems.Clear();
	}

	/// <summary>
	/// Returns the live list, not a copy, so a caller that changes it changes the stored items.
	/// </summary>
	public List<GuildPresentItem> GetGuildPresents()
	{
		return	m_PresentItems;
	}

	public void SetItem(long idx, long userid, long senduserid, int kind, int itemCount, GUILDPRESENT_OPEN_STATE openstate, long receivetime,
						int openitemkind1, int openitemcount1, int openitemkind2, int openitemcount2, int openitemkind3, int openitemcount3)
	{
		GuildPresentItem info	= new GuildPresentItem(idx,userid,senduserid,kind,itemCount,openstate,receivetime, openitemkind1, openitemcount1, openitemkind2, openitemcount2, openitemkind3, openitemcount3);
		// Idx is not checked for duplicates. Adding the same idx twice keeps two entries, and the
		// lookups below then act only on the first.
		m_PresentItems.Add(info);
	}

	/// <summary>
	/// Returns false when no item has that Idx.
	/// </summary>
	public bool SetIsOpen(long idx, GUILDPRESENT_OPEN_STATE openstate)
	{
		for ( int i = 0 ; i < m_PresentItems.Count ; i++ )
		{
			if (m_PresentItems[i].Idx == idx)
			{
				m_PresentItems[i].OpenStatus = openstate;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Does nothing when idx is not found. Otherwise all three slots are overwritten with the
	/// arguments, including zeros.
	/// </summary>
	public void SetGiveItem(long idx, int openitemkind1, int openitemcount1, int openitemkind2, int openitemcount2, int openitemkind3, int openitemcount3)
	{
		for ( int i = 0 ; i < m_PresentItems.Count ; i++ )
		{
			if (m_PresentItems[i].Idx == idx)
			{
				m_PresentItems[i].OpenItemKind1 = openitemkind1;
				m_PresentItems[i].OpenItemCount1 = openitemcount1;
				m_PresentItems[i].OpenItemKind2 = openitemkind2;
				m_PresentItems[i].OpenItemCount2 = openitemcount2;
				m_PresentItems[i].OpenItemKind3 = openitemkind3;
				m_PresentItems[i].OpenItemCount3 = openitemcount3;
				return ;
			}
		}
	}

	/// <summary>
	/// Removes only the first item with a matching Idx.
	/// </summary>
	public void Delete(long idx)
	{
		for ( int i = 0 ; i < m_PresentItems.Count ; i++ )
		{
			if (idx == m_PresentItems[i].Idx)
			{
				m_PresentItems.RemoveAt (i);
				break;
			}
		}
	}

	/// <summary>
	/// This overload takes a list position and throws ArgumentOutOfRangeException when it is out of
	/// range. An int argument picks this overload over the long Idx search below unless it is cast
	/// to long.
	/// </summary>
	public GuildPresentItem GetItem(int index)
	{
		return m_PresentItems[index];
	}

	/// <summary>
	/// Returns null when no item matches.
	/// </summary>
	public GuildPresentItem GetItem(long idx)
	{
		for ( int i = 0 ; i < m_PresentItems.Count ; i++ )
		{
			if (m_PresentItems[i].Idx == idx)
				return m_PresentItems[i];
		}
		return null;
	}

	public int GetItemCount()
	{
		return m_PresentItems.Count;
	}

	public int GetStateItemCount(GUILDPRESENT_OPEN_STATE openstate)
	{
		int Count = 0;
		for ( int i = 0 ; i < m_PresentItems.Count ; i++ )
		{
			if (m_PresentItems[i].OpenStatus == openstate)
				Count++;
		}
		return Count;
	}


	int m_Total_count;
	List< GuildPresentItem > m_PresentItems = new List<GuildPresentItem>();

}

using UnityEngine;

/// <summary>
/// Shared row data for bunker slots. It is extended by the ship and squadron variants.
/// </summary>
[System.Serializable]
public class GridItem_BunkerUnitInfo : InfinityGridItemInfo
{
	/// <summary>
	/// The four slot states run in order: locked, empty, occupied, and full.
	/// </summary>
	public enum GridItem_Type
	{
		eTypeLock = 0,	// 잠겨져있다.
		eTypeEmpty,		// 잠금해제 되었지만 비어있다.
		eTypeOpen,		// 잠금해제 되었고 주둔장교/직원이 존재한다.
		eTypeMax,		// 잠금해제 되었고 주둔장교/직원이 여유가 없다.
	};

	public int m_ItemIndex;
	public int m_UnlockLev;
	public bool m_usingSlot;
	public bool m_bMaxLevel = false;
	public GridItem_Type m_Type;
}

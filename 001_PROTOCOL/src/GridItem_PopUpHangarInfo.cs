/*
 * Carries the data for one hangar grid row: a 1-based item index, a display type, and either
 * numeric values or preformatted strings, depending on which constructor built it.
 */
using UnityEngine;
using DEFINE;
using ValtaNix;
using Welmeza;

public class GridItem_PopUpHangarInfo : InfinityGridItemInfo
{
	public enum GridItem_PopUpHangarType
	{
		eTypeNoneAdd = 0,
		eTypeNoneAddShip,
		eTypeAdd,
		eTypeAddShip,
		eTypeUpgrade,
		eTypeMax,
		/// <summary>
		/// eTypeMax takes 5 implicitly; this member is fixed at 6.
		/// </summary>
		eTypeCommon = 6,
	}
	public int				m_iValue = 0;
	public int				m_iAddValue = 0;
	public int				m_iItemIndex = 1;
	public GridItem_PopUpHangarType m_eType = GridItem_PopUpHangarType.eTypeMax;
	public string			m_KindString = string.Empty;
	public string			m_ValueString = string.Empty;

	/// <summary>
	/// For numeric rows. iAfterValue is stored as m_iAddValue, and m_ValueString stays empty.
	/// </summary>
	public GridItem_PopUpHangarInfo(int iItemIndex, GridItem_PopUpHangarType eType, int iValue, int iAfterValue, string descString)
	{
		m_iItemIndex = iItemIndex;
		m_eType = eType;
		m_iValue = iValue;
		m_iAddValue = iAfterValue;
		m_KindString =  descString;
	}

	/// <summary>
	/// For string-valued rows. Both numeric fields are zeroed.
	/// </summary>
	public GridItem_PopUpHangarInfo(int iItemIndex, GridItem_PopUpHangarType eType, string kindString, string valueString)
	{
		m_iItemIndex = iItemIndex;
		m_eType = eType;
		m_iValue = 0;
		m_iAddValue = 0;
		m_KindString = kindString;
		m_ValueString = valueString;
	}
}

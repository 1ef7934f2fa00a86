using UnityEngine;

/// <summary>
/// Mail battle detail grid item base 에서 사용하는 UI 리스트
/// </summary>
public abstract class GridItem_MailBattleDetailBase : JCGridItem
{
	/// <summary>
	/// Identifies the row by the uid in its GridData. Implementations read mData, so call this only
	/// after OnData.
	/// </summary>
	public abstract long UID();
}

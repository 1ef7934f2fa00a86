using UnityEngine;

/// <summary>
/// Takes all behaviour from GridItem_MailBattleDetailBase but the row's id, which every row names:
/// the group's id, from the GridData the dialog hands it (0 before it has any).
/// </summary>
public class GridItem_MailBattleDetailGroup : GridItem_MailBattleDetailBase
{
	/// <summary>
	/// The row's data: the id of the group it heads.
	/// </summary>
	internal class GridData : GridItemData
	{
		public long uid;

		public GridData(long uid)
		{
			this.uid = uid;
		}
	}

	private GridData mData;

	protected override void OnData(GridItemData data)
	{
		mData = data as GridData;
	}

	public override long UID()
	{
		return this.mData != null ? this.mData.uid : 0;
	}
}

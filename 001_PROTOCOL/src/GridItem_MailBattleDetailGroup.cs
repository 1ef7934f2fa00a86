using UnityEngine;

/// <summary>
/// Takes all behaviour from GridItem_MailBattleDetailBase but the row's id, which every row names.
/// </summary>
public class GridItem_MailBattleDetailGroup : GridItem_MailBattleDetailBase
{
	public override long UID()
	{
		return this.mData.uid;
	}
}

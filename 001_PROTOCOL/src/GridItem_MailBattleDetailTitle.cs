/*
 * Header row that shows either the own-forces label or the enemy-troops label, chosen by the
 * friend flag in its Data.
 */
using UnityEngine;

public class GridItem_MailBattleDetailTitle : GridItem_MailBattleDetailBase
{
	public class Data : GridItemData
	{
		public bool friend;

		public Data(bool friend)
		{
			this.friend = friend;
		}
	}

	Data mData;

	UILabel mLabelFriends;
	UILabel mLabelEnemys;


	private enum Components
	{
		Label_Our_Forces,
		Label_Enemy_Troops,
	}

	public override void BindControls ()
	{
		base.BindControls ();

		BindControl<Components> ();

		GridHeight = 70.0f;

		mLabelFriends = GetControl<UILabel>(Components.Label_Our_Forces);
		mLabelEnemys = GetControl<UILabel>(Components.Label_Enemy_Troops);
	}

	protected override void OnData (GridItemData data)
	{
		base.OnData (data);

		mData = data as Data;

		// Exactly one label is visible: friend true shows our forces, false shows enemy troops.
		if (mData.friend)
		{
			mLabelFriends.gameObject.SetActive(true);
			mLabelEnemys.gameObject.SetActive(false);
		}
		else
		{
			mLabelFriends.gameObject.SetActive(false);
			mLabelEnemys.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Every title row reports 0 as its UID.
	/// </summary>
	public override long UID()
	{
		return 0;
	}
}

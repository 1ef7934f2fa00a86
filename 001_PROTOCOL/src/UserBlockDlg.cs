/*
 * Lists the users on the block list and sends a request to unblock the ones the player selected.
 * Open and Refresh both rebuild every row from the BlockList singleton. The cancel-block button
 * gathers the IDs of selected rows and sends GS_BLOCKUSER_REMOVE_REQ, paired with
 * GS_BLOCKUSER_REMOVE_ACK. Init prepares the row template on the grid fetched in BindUIControls.
 */
using UnityEngine;
using System.Collections.Generic;
using DEFINE;

public class UserBlockDlg : UIForm
{
	public enum Components
	{ 
		Button_Return,
		Button_Blue_001,
		Infinity_Grid_Script,
	}
	ScrollGrid.InfinityGrid _gridBlockUser;
	/// <summary>
	/// Initial backing list given to the grid; later changes go through the grid's RemoveRange and
	/// InsertRange.
	/// </summary>
	List<object> _listBlockUser = new System.Collections.Generic.List<object>();
	
	public UserBlockDlg()
	{
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		
		this.BindControl<Components>();

        _gridBlockUser = GetControl<ScrollGrid.InfinityGrid>(Components.Infinity_Grid_Script);
    }
	
	public override void BindUIEvents()
	{
		base.BindUIEvents();
		
		this.BindEvent<UIButton>(Components.Button_Blue_001, OnClick_CancelBlock);
		this.BindEvent<UIButton>(Components.Button_Return, OnClick_Close);
	}

	public override void Init()
	{
		base.Init();
		if ( null == _gridBlockUser)
			return;
		// The template is named, given the row component and hidden before Init hands it to the
		// grid.
		_gridBlockUser._serializeInfo.item.name = "GridItem_BlockUser";
		_gridBlockUser._serializeInfo.item.AddComponent<GridItem_BlockUser>();
		_gridBlockUser._serializeInfo.item.SetActive(false);
		
		_gridBlockUser.Init(_listBlockUser, _gridBlockUser._serializeInfo.item, new System.Type[0] {});
	}
	

	public override void Refresh()
	{
		base.Refresh();
		AddItems();
	}

	public override void Open()
	{
		base.Open();

		AddItems();
	}

	void OnClick_Close()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	void OnClick_CancelBlock()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		if ( null == _gridBlockUser)
			return;

		List<long> listBlockuserIDs = new List<long>();
		// Visits every data entry and skips nulls and non-block-user entries, so only rows with
		// _bSelect set add their _userID.
		for ( int i = 0; i < _gridBlockUser._dataManager._TotalDataCount; ++i )
		{
			if ( null == _gridBlockUser._dataManager._TotalDataList[i])
				continue;

			GridItem_BlockUserInfo blockuserInfo = _gridBlockUser._dataManager._TotalDataList[i] as GridItem_BlockUserInfo;
			if ( null == blockuserInfo )
				continue;

			if ( blockuserInfo._bSelect )
				listBlockuserIDs.Add( blockuserInfo._userID );
		}

		// The ID vector and the request table are built inside the delegate on the shared builder.
		// With no selection, the vector is empty.
		FlatBuffers.FlatBufferBuilder fbb = FlatBuffers.NFlatBufferBuilder.FBB;
		System.Func<object> func = delegate () {
			var blockuserIDs = PROTOCOL.FLATBUFFERS.GS_BLOCKUSER_REMOVE_REQ.CreateBlockUserIDVector(fbb, listBlockuserIDs.ToArray());
			return PROTOCOL.FLATBUFFERS.GS_BLOCKUSER_REMOVE_REQ.CreateGS_BLOCKUSER_REMOVE_REQ(fbb, blockuserIDs);
		};
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_BLOCKUSER_REMOVE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_BLOCKUSER_REMOVE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_BLOCKUSER_REMOVE_ACK, func, false);
	}

	/// <summary>
	/// Builds one row per BlockList member, then clears the whole grid before inserting, so members
	/// removed from the list do not remain as rows.
	/// </summary>
	void AddItems()
	{
		System.Collections.Generic.List<object> datas = new System.Collections.Generic.List<object>();

		System.Collections.Generic.Dictionary<long, BlockList.BlockMember>.Enumerator iter = NrTSingleton<BlockList>.Instance.GetEnumberator();
		while ( iter.MoveNext() )
		{
			datas.Add(new GridItem_BlockUserInfo(iter.Current.Value));
		}

		_gridBlockUser.RemoveRange(0, _gridBlockUser._dataManager._TotalDataCount);
		_gridBlockUser.InsertRange(0, datas);
	}
}

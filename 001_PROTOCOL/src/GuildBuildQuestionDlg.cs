/*
 * Scrolls a guild building help panel so that a chosen entry row lines up with the top row, by
 * shifting the clipped NGUI panel. BindUIControls must run before SetScrollPos so that the panel
 * and the row transforms can be fetched; the close button and the background both just close the
 * form.
 */
using UnityEngine;
using PROTOCOL;
using DEFINE;
using ScrollGrid;
using ValtaNix;
using PROTOCOL.GAME.ID;

public class GuildBuildQuestionDlg : UIForm
{
	private UIPanel _scrollPanel;

	public GuildBuildQuestionDlg()
	{
	}
	public enum Components
	{
		// [UI]
		Back_Collider = 0,
		Button_Close,
		Build_1,
		Build_2,
		Build_3,
		Build_4,
		Build_5,
		Build_6,
		Build_7,
		Build_8,
		ScrollView,
		ScrollDrag,
	}
	/// <summary>
	/// Each value equals a Components member, so SetScrollPos can cast it straight back to a row;
	/// GuildMine and GuildRadar share the Build_8 row, and Build_1 is only the reference row.
	/// </summary>
	public enum ScrollPos {
		GuildBuild					= Components.Build_2,
		GuildFortress				= Components.Build_3,
		GuildResource				= Components.Build_4,
		GuildCannon					= Components.Build_5,
		GuildBuoy					= Components.Build_6,
		GuildFence					= Components.Build_7,
		GuildMine					= Components.Build_8,
		GuildRadar					= Components.Build_8,
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();

		_scrollPanel = GetControl<UIPanel>(Components.ScrollView);
	}
	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Back_Collider, OnClick_BackCollider);
		BindEvent<UIButton>(Components.Button_Close, OnClick_Close);
	}

	void OnClick_Close() {
		PublicSoundMethod.PlayClickCommon();
		Close();
	}
	void OnClick_BackCollider() {
		Close();
	}

	/// <summary>
	/// Returns without moving anything when either row transform or the panel is missing.
	/// </summary>
	public void SetScrollPos( ScrollPos eScrollPos = ScrollPos.GuildBuild ) {
		Components eChild = (Components)eScrollPos;
		Transform tChild = GetControl<Transform>( eChild );
		Transform tTopChild = GetControl<Transform>( Components.Build_1 );
		if( null == tChild || null == tTopChild )
			return;

		if( null == _scrollPanel )
			return;

		// Rows lower on screen have smaller y, so with Build_1 at y 0 and Build_3 at y -200 the
		// offset is -200, the panel moves up to y 200 and the clip offset becomes (0, -200),
		// shifting the content while the visible window stays put.
		float localOffSetY = tChild.localPosition.y - tTopChild.localPosition.y;

		_scrollPanel.clipOffset = Vector3.zero;
		_scrollPanel.transform.localPosition = new Vector3( 0f, -localOffSetY, 0f );

		_scrollPanel.clipOffset = new Vector2( 0f, localOffSetY );
	}
}

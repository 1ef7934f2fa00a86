/*
 * World map dialog that marks itself static in Init and whose return button switches to the field
 * map stage and then closes.
 */
using UnityEngine;

public class WorldMapDlg : UIForm
{
	public enum Components
	{
		Button_Return,
	}

	public WorldMapDlg()
	{
	}

	override public void BindUIControls()
	{
		base.BindUIControls();
		this.BindControl<Components>();
	}

	override public void BindUIEvents()
	{
		base.BindUIEvents();
		this.BindEvent<UIButton>( Components.Button_Return, this.OnClick_Return );
	}

    public override void Init()
	{
		base.Init();

        IsStatic = true;
    }

	#region UIEvent
	private void OnClick_Return()
	{
		GameMain.Instance.ChangeStage(typeof(FieldMapStage));
        Close();
    }
	#endregion

}

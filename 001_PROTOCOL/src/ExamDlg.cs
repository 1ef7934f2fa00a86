/*
 * Sample form with a coin label and one wired button: Init writes a fixed count into
 * CoinCountLabel and clicking Button_0 sets it to zero. Buttons 1 to 4 are bound as controls but
 * get no click handler, and SetControl only forwards to the base class.
 */
using ValtaNix;

using UnityEngine;

public class ExamDlg : UIForm
{
	//. ..........................................................................
	public enum Components
	{
		Button_0,
		Button_1,
		Button_2,
		Button_3,
		Button_4,
		CoinCountLabel,
	}

	//. ..........................................................................
	public override void BindUIControls()
	{
		// Do Nothing.
		base.BindUIControls();

		// UI 컨트롤 바인드.
		BindControl<Components>();
	}

	//. ..........................................................................
	public override void BindUIEvents()
	{
		// Do Nothing.
		base.BindUIEvents();

		// UI 이벤트 바인드.
		BindEvent<UIButton>( Components.Button_0, OnClickButton_0 );
	}

	//. ..........................................................................
	public override void Init()
	{
		// The label is looked up after base.Init, relying on BindUIControls having already bound
		// the Components members.
		base.Init();

		// 재화 설정.
		GetControl<UILabel>( Components.CoinCountLabel ).text = "1789";
	}

	//. ..........................................................................
	public override void SetControl()
	{
		// Do Nothing.
		base.SetControl();
	}

	//. ..........................................................................
	private void OnClickButton_0()
	{
		// 재화 설정.
		GetControl<UILabel>( Components.CoinCountLabel ).text = "0";
	}
} // public class ExamDlg : UIForm

/*
 * Collects a coupon code in a text input. Open shows a localized hint in the empty field. Every
 * Close, whether from the close button or any other caller, runs the delegate set through
 * SetCloseDelegate.
 */
using DG.Tweening;
using Datas;
using GameLogic;
using ValtaNix;
using PROTOCOL;
using UnityEngine;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;

public class CouponInputDlg : UIForm
{
	public enum Components
	{
		UI_Input,
		Button_Close,
		Button_Confirm
	}

	public delegate void VoidDelegate();

	private CouponInputDlg.VoidDelegate _onClose;

	public override void BindUIControls()
	{
		base.BindUIControls();
		base.BindControl<CouponInputDlg.Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		base.BindEvent<UIButton>(CouponInputDlg.Components.Button_Confirm, new EventDelegate.Callback(this.OnClick_Confirm), 0);
		base.BindEvent<UIButton>(CouponInputDlg.Components.Button_Close, new EventDelegate.Callback(this.OnClick_Close), 0);
	}

	public override void Init()
	{
		base.Init();
	}

	public override void Open()
	{
		base.Open();
		base.GetControl<UIInput>(CouponInputDlg.Components.UI_Input).defaultText = NTextManager.Instance.GetText("UI_COUPON_MESSAGE_ENTER_CODE");
	}

	public override void Close()
	{
		base.Close();
		if (this._onClose != null)
		{
			this._onClose();
		}
	}

	/// <summary>
	/// Replaces any delegate set earlier; passing null means Close calls nothing.
	/// </summary>
	public void SetCloseDelegate(CouponInputDlg.VoidDelegate onClose)
	{
		this._onClose = onClose;
	}

	private void OnClick_Close()
	{
		// The click sound is forced before closing, so Close's delegate runs after the sound
		// starts.
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		this.Close();
	}

	private void OnClick_Confirm()
	{
		string value = base.GetControl<UIInput>(CouponInputDlg.Components.UI_Input).value;
		if (!string.IsNullOrEmpty(value))
		{
		}
	}
}

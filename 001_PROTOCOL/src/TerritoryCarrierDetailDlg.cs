/*
 * Shows the player's current carrier. Open looks the carrier up by the user's CARRIERID and closes
 * at once if there is none. Otherwise it hides the head UI and main UI, fills the labels from the
 * carrier kind's data-table row, and subscribes to the carrier's durability value, whose changes
 * then redraw only the durability text and slider. Close_End restores the head UI and main UI and
 * drops the subscription, so the two must stay paired.
 */
using ValtaNix;

/// <summary>
/// The territory's detail screen of the player's carrier (opened from the carrier HQ's building
/// menu): its name, level, grade and durability, kept up to date while the screen is open. Closing
/// it (also when the carrier placement changes) brings the main UI and the headups back.
/// </summary>
public class TerritoryCarrierDetailDlg : UIForm
{
	public enum Components
	{
		Button_Return,
		Label_Title,
		F_Label_CarrierLevel,
		F_Label_DetailInfo,
		F_Label_Grade,
		Label_Durability,
		Slider_Durability,
		Texture_Unit,
	}

	/// <summary>
	/// Set in Open and cleared in Close_End; while it is null, the dialog holds no durability
	/// subscription.
	/// </summary>
	private Carrier _carrier = null;

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Return, OnClick_Return);
	}

	public override void Open()
	{
		base.Open();

		_carrier = NrTSingleton<User>.Instance.GetCarrierInfo(NrTSingleton<User>.Instance.CARRIERID);
		if (_carrier == null)
		{
			Close();
			return;
		}

		PublicUIMethod.CloseAllHeadUI();
		PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);

		SetCarrierInfo();
		// Subscribed only after SetCarrierInfo has drawn the current value; the RemoveObserver in
		// Close_End detaches it again.
		_carrier.m_iCarrierDuability.AddObserver(OnCarrierDurabilityChanged);
	}

	public override void Close_End()
	{
		base.Close_End();

		PublicUIMethod.OpenAllHeadUI();
		PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);

		// Still null here when Open closed early because there was no carrier.
		if (_carrier != null)
			_carrier.m_iCarrierDuability.RemoveObserver(OnCarrierDurabilityChanged);
		_carrier = null;
	}

	private void SetCarrierInfo()
	{
		Datas.CarrierInfoData findInfo = Datas.CarrierInfo.Find(_carrier.m_iCarrierKind);
		// With no table row for the carrier's kind, nothing is filled in, durability included.
		if (findInfo == null)
			return;

		SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_CARRIER_INFO"));
		SetText(Components.F_Label_CarrierLevel, PublicUIMethod.GetLevelString(findInfo.Level));
		SetText(Components.F_Label_DetailInfo, NTextManager.Instance.GetText(findInfo.Name));
		SetText(Components.F_Label_Grade, PublicUIMethod.GetSquadronGradeStringKey(findInfo.Grade));
		GetControl<UITexture>(Components.Texture_Unit).material = PublicUIMethod.GetCarrierMaterialPath(findInfo);

		SetDurability(_carrier.m_iCarrierDuability.Value, findInfo.SpecDurability);
	}

	private void SetDurability(int durability, int maxDurability)
	{
		SetText(Components.Label_Durability, string.Format("{0}/{1}", PublicUIMethod.ThousandSeparateString(durability), PublicUIMethod.ThousandSeparateString(maxDurability)));
		// Fill ratio: for example, 1500 of 3000 gives 0.5. A maximum of 0 shows an empty bar
		// instead of dividing by zero.
		SetSlider(Components.Slider_Durability, maxDurability > 0 ? (float)durability / maxDurability : 0f);
	}

	private void OnCarrierDurabilityChanged(int value)
	{
		if (_carrier == null)
			return;

		Datas.CarrierInfoData findInfo = Datas.CarrierInfo.Find(_carrier.m_iCarrierKind);
		if (findInfo != null)
			SetDurability(value, findInfo.SpecDurability);
	}

	private void OnClick_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}
}

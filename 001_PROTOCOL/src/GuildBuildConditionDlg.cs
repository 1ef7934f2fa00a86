/*
 * Popup showing the conditions for a guild building: member count, guild power and a required
 * building level. Set looks up the condition row and fills two progress sliders with their labels,
 * plus the building requirement text. The close button and the background collider both close it.
 */
using ValtaNix;
using UnityEngine;

public class GuildBuildConditionDlg : UIForm
{
	public enum Components
	{
		Back_Collider,
		Button_X,

		Slider_Member,
		Label_MemberNum,

		Slider_Power,
		Label_PowerNum,

		Label_ReserchCondition1,
	}

	/// <summary>
	/// Kept from the last Set call.
	/// </summary>
	int _index, _kind;

	public GuildBuildConditionDlg() { }

	public override void Init()
	{
		base.Init();
	}

	public override void BindUIControls()
	{
		base.BindUIControls();

		this.BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		this.BindEvent<UIButton>(Components.Button_X, Click_X);
		this.BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
	}

	public override void Open()
	{
		base.Open();
	}

	public override void Close()
	{
		base.Close();
	}

	/// <summary>
	/// Looks up the condition at level index + 1, so index 0 reads level 1. If nothing is found it
	/// returns and leaves the controls as they were.
	/// </summary>
	public void Set(int index, int kind, int level)
	{
		_index = index;
		_kind = kind;

		var conditionInfo = Datas.GuildBuildingConditionInfo.Find(_kind, (index + 1));

		if (null == conditionInfo)
		{
			return;
		}

		// 길드원 수
		if (conditionInfo.ConditionPopulation <= GuildManager.Instance.GetMemberCount())
		{
			GetControl<UISlider>(Components.Slider_Member).value = 1.0f;
		}
		else
		{
			int percent = (int)((GuildManager.Instance.GetMemberCount() / (float)conditionInfo.ConditionPopulation) * 100);
			GetControl<UISlider>(Components.Slider_Member).value = percent / 100.0f;
		}
		GetControl<UILabel>(Components.Label_MemberNum).text = string.Format("{0}/{1}", GuildManager.Instance.GetMemberCount(), conditionInfo.ConditionPopulation);

		// 길드 보유력
		int power = 100;
		// Compared against a local power value of 100. Example: needing 250 gives 40 percent, so
		// the slider shows 0.4.
		if (conditionInfo.ConditionPower <= power)
		{
			GetControl<UISlider>(Components.Slider_Power).value = 1.0f;
		}
		else
		{
			int percent = (int)((power / (float)conditionInfo.ConditionPower) * 100);
			GetControl<UISlider>(Components.Slider_Power).value = percent / 100.0f;
		}
		// The custom "#,###" format groups thousands and renders 0 as an empty string.
		GetControl<UILabel>(Components.Label_PowerNum).text = string.Format("{0:#,###}/{1:#,###}", power, conditionInfo.ConditionPower);

		// 길드 건물 연구소 조건

		var conditionBuilding = Datas.GuildBuildingInfo.Find(conditionInfo.ConditionBuilding.Key, 1);

		// The required building is looked up at level 1 only to get its name; the required level
		// is shown from ConditionBuilding.Value.
		if (null != conditionBuilding)
		{
			GetControl<UILabel>(Components.Label_ReserchCondition1).text = string.Format(NTextManager.Instance.GetText("UI_GUILD_BUILDING_LEVEL"),
																						NTextManager.Instance.GetText(conditionBuilding.Name),
																						conditionInfo.ConditionBuilding.Value);
		}

	}

	public override void UIUpdate()
	{
		base.UIUpdate();
	}



	private void Click_X()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	/// <summary>
	/// Tapping the background closes the popup without the click sound.
	/// </summary>
	private void OnClick_EmptySpace()
	{
		Close();
	}
}

/*
 * Draws one row of an invasion report list and keeps its countdown running. SetGridData takes the
 * report from the second slot of the data array, and UpdateGrid fills the row from its
 * battleReportInfo: a caption chosen by fleet type, the left-side profile (the local lord, or a
 * table entry for resource, trade-city and guild-building targets), the attacker, both coordinates
 * and the check state. UpdateGrid then starts UpdateProgressbar. Every second it rewrites the
 * remaining-time label and slider until completeTime passes, then asks info.reportdlg to refresh.
 * The coordinate buttons call ForceMoveFieldStage with the end or start point and close
 * InvasionReportDlg.
 */
using UnityEngine;
using System.Collections;
using ValtaNix;

public class GridItem_InvasionReport : InfinityGridItem
{
	/// <summary>
	/// Names of the child controls; BindControl&lt;Components&gt;() binds them, and the members are
	/// passed to GetControl, SetText, SetActive and SetSprite to address each one.
	/// </summary>
	public enum Components
	{
		Foreground
		, Label_Conditon
		, Sprite_MyLord
		, Sprite_Enemy
		, Label_MyLv
		, Label_MyName
		, Label_MyCoordinate
		, Label_Coordinate2
		, Label_EnemyLv
		, Label_EnemyName		
		, Slider_Time
		, Label_LastTime
		, Btn_Checkbg
		, Btn_Check
		, Gather_01
		, Gather_02
		, Button_Coordinate1
		, Button_Coordinate2
		, Label_ShipCount
		, Label_Troops
		, ExtensionWindow0
		, Label_LordNum
		, Label_LordNum2
	}

	/// <summary>
	/// Handle of the countdown coroutine started at the end of UpdateGrid.
	/// </summary>
	Coroutine timeCorutine;

	UISlider sliderTimeLeft;

	UILabel timeLabel;

	GridItem_InvasionReportInfo info;

	/// <summary>
	/// One cached one-second wait, yielded on every countdown tick so the loop does not allocate a
	/// new WaitForSeconds each time.
	/// </summary>
	private WaitForSeconds updateTime = new WaitForSeconds(1f);

	public GridItem_InvasionReport() : base()
	{

	}

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
		// Kept in fields because the countdown coroutine writes to this label and slider on every
		// tick.
		timeLabel = GetControl<UILabel>(Components.Label_LastTime);
		sliderTimeLeft = GetControl<UISlider>(Components.Slider_Time);
	}

	protected override void BindEvents()
	{
		base.BindEvents();

		BindEvent<UIButton>(Components.Button_Coordinate1, Click_Coordinate1);
		BindEvent<UIButton>(Components.Button_Coordinate2, Click_Coordinate2);

		BindEvent<UIButton>(Components.Btn_Checkbg, Click_CheckBox);
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		// The report is expected at index 1 of the array; anything that is not a
		// GridItem_InvasionReportInfo leaves info null, and the row is not redrawn.
		info = obj[1] as GridItem_InvasionReportInfo;
		if (info == null)
			return;

		UpdateGrid();
	}

	void UpdateGrid()
	{
		// Every branch hides Gather_02 and ExtensionWindow0, and only the caption differs; rally
		// also shows how many entries fleetInfoList has. Fleet types not listed here fall back to
		// the attack caption.
		switch (info.battleReportInfo.fleetType)
		{
			case PROTOCOL.FLATBUFFERS.FLEET_TYPE.TYPE_ATTACK_UNION:
			case PROTOCOL.FLATBUFFERS.FLEET_TYPE.TYPE_ATTACK:
				{
					SetActive(Components.Gather_02, false);
					SetActive(Components.ExtensionWindow0, false);
					SetText(Components.Label_Conditon, NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"));
				}
				break;
			case PROTOCOL.FLATBUFFERS.FLEET_TYPE.TYPE_RALLY:
				{
					SetActive(Components.Gather_02, false);
					SetActive(Components.ExtensionWindow0, false);

					SetText(Components.Label_LordNum2, info.battleReportInfo.fleetInfoList.Count.ToString());
					
					SetText(Components.Label_Conditon, NTextManager.Instance.GetText("UI_WATCHTOWER_ATTACK_RALLY"));
				}
				break;
			case PROTOCOL.FLATBUFFERS.FLEET_TYPE.TYPE_DETECT_UNION:
			case PROTOCOL.FLATBUFFERS.FLEET_TYPE.TYPE_DETECT_OCCUPY:
				{
					SetActive(Components.Gather_02, false);
					SetActive(Components.ExtensionWindow0, false);
					SetText(Components.Label_Conditon, NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT"));
				}
				break;
			case PROTOCOL.FLATBUFFERS.FLEET_TYPE.TYPE_STRATEGYPOINT_UNION:
			case PROTOCOL.FLATBUFFERS.FLEET_TYPE.TYPE_FLAG:
				{
					SetActive(Components.Gather_02, false);
					SetActive(Components.ExtensionWindow0, false);
					SetText(Components.Label_Conditon, NTextManager.Instance.GetText("UI_FIELD_MENU_STRIKE"));
				}
				break;
			default:
				{
					SetActive(Components.Gather_02, false);
					SetActive(Components.ExtensionWindow0, false);
					SetText(Components.Label_Conditon, NTextManager.Instance.GetText("UI_FIELD_MENU_ATTACK"));
				}
				break;
		}

		// The left side starts as the local player's lord: portrait, level and guild-tagged name.
		// The second switch below may overwrite these for targets that are not lords.
		SetSprite(Components.Sprite_MyLord, UserProfile.Common.GetSmallImageName2(NrTSingleton<User>.Instance.LORD.GetImage()));
		SetText(Components.Label_ShipCount, info.battleReportInfo.GetShipCount().ToString());
		SetText(Components.Label_Troops, info.battleReportInfo.GetArmyCount().ToString());

		GetControl<UISprite>(Components.Foreground).color = Datas.CommonUiColorInfo.Find(Datas.COLOR_INDEX.MY);
		GetControl<UILabel>(Components.Label_MyLv).color = new Color32(255, 209, 22, 255);
		GetControl<UILabel>(Components.Label_MyName).color = new Color32(255, 209, 22, 255);

		SetText(Components.Label_MyLv, string.Format(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), NrTSingleton<User>.Instance.LORD.GetLevel()));
		Guild userGuild = NrTSingleton<GuildManager>.Instance.GetGuild();
		// A guild with ID 0 counts as no guild, so the name is shown without the bracketed tag;
		// otherwise nick ABC and name Lord give [ABC]Lord.
		if (userGuild != null && userGuild.GuildID != 0)
			SetText(Components.Label_MyName, string.Format("[{0}]{1}", userGuild.GetGuildNickName(), NrTSingleton<User>.Instance.LORD.GetName()));
		else
			SetText(Components.Label_MyName, string.Format("{0}", NrTSingleton<User>.Instance.LORD.GetName()));

		SetText(Components.Label_EnemyLv, string.Format(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), info.battleReportInfo.startLord.level));

		// Attackers whose guild ID marks them as empire NPCs get a fixed portrait and a name run
		// through AiNameInfo.Parse; players keep their own lord image and nickname. Either way, an
		// empty guild nickname drops the bracket prefix.
		if (PublicMethod.IsEmpireNPC(info.battleReportInfo.startLord.guildID))
		{
			string imageName = "Monster_pic_00";
			SetSprite(Components.Sprite_Enemy, imageName);
			var Nickname = Datas.AiNameInfo.Parse(info.battleReportInfo.startLord.userNickName);
			SetText(Components.Label_EnemyName, string.IsNullOrEmpty(info.battleReportInfo.startLord.guildNickName) ? Nickname : string.Format("[{0}]{1}", info.battleReportInfo.startLord.guildNickName, Nickname));
		}
		else
		{
			SetSprite(Components.Sprite_Enemy, UserProfile.Common.GetSmallImageName2(info.battleReportInfo.startLord.lordImage));
			SetText(Components.Label_EnemyName, string.IsNullOrEmpty(info.battleReportInfo.startLord.guildNickName) ? info.battleReportInfo.startLord.userNickName : string.Format("[{0}]{1}", info.battleReportInfo.startLord.guildNickName, info.battleReportInfo.startLord.userNickName));
		}

		// The left coordinate is the fleet's end point and the right one its start point, matching
		// the targets of Click_Coordinate1 and Click_Coordinate2.
		SetText(Components.Label_MyCoordinate, string.Format("{0}:{1}", info.battleReportInfo.endX, info.battleReportInfo.endY));
		SetText(Components.Label_Coordinate2, string.Format("{0}:{1}", info.battleReportInfo.startX, info.battleReportInfo.startY));

		// Btn_Check is visible only while showInvasion is false; Click_CheckBox flips the flag and
		// keeps this in step.
		SetActive(Components.Btn_Check, !info.battleReportInfo.showInvasion);

		// Runs after the lord fields are filled so that a target found by tableKind in the
		// resource-fleet, trade-city or guild-building table replaces the name, level and sprite;
		// a failed lookup or any other fleet type leaves the lord's values.
		switch (info.battleReportInfo.fleetType)
		{
			case PROTOCOL.FLATBUFFERS.FLEET_TYPE.TYPE_STRATEGYPOINT_UNION:
			case PROTOCOL.FLATBUFFERS.FLEET_TYPE.TYPE_RALLY:
			case PROTOCOL.FLATBUFFERS.FLEET_TYPE.TYPE_DETECT_UNION:
				{
					Datas.ResourceFleetInfoData rFleetInfo = Datas.ResourceFleetInfo.Find(info.battleReportInfo.tableKind);
					if (rFleetInfo != null)
					{
						SetText(Components.Label_MyName, PublicUIMethod.GetText(rFleetInfo.Name));
						SetText(Components.Label_MyLv, string.Format("{0}{1}", PublicUIMethod.GetLevelString(), rFleetInfo.Level));
						SetSprite(Components.Sprite_MyLord, ((DEFINE.GameDefine.eRESOURCE_TYPE)rFleetInfo.ResourceType).GetFieldSpriteName());
					}
				}
				break;

			case PROTOCOL.FLATBUFFERS.FLEET_TYPE.TYPE_DETECT_OCCUPY:
			case PROTOCOL.FLATBUFFERS.FLEET_TYPE.TYPE_RALLY_TRADESHIP_ESCAPE_ATTACK:
				{
					Datas.TradecityInfoData tradecityInfo = Datas.TradecityInfo.Find(info.battleReportInfo.tableKind);
					if (tradecityInfo != null)
					{
						SetText(Components.Label_MyName, PublicUIMethod.GetText(tradecityInfo.Name));
						SetText(Components.Label_MyLv, string.Format(""));
						SetSprite(Components.Sprite_MyLord, "F_TradingIsland1");
					}
				}
				break;

			case PROTOCOL.FLATBUFFERS.FLEET_TYPE.TYPE_FLAG:
			case PROTOCOL.FLATBUFFERS.FLEET_TYPE.TYPE_STRATEGYPOINT_UNION_ATT:
			case PROTOCOL.FLATBUFFERS.FLEET_TYPE.TYPE_GUILD_TRAINING_TEST:
				{
					Datas.GuildBuildingInfoData guilidBuildingInfo = Datas.GuildBuildingInfo.Find(info.battleReportInfo.tableKind);
					if (null != guilidBuildingInfo)
					{
						SetText(Components.Label_MyName, PublicUIMethod.GetText(guilidBuildingInfo.Name));
						SetText(Components.Label_MyLv, string.Format(""));
						SetSprite(Components.Sprite_MyLord, guilidBuildingInfo.Icon);
					}
				}
				break;

			default:
				break;
		}

		timeCorutine = StartCoroutine(UpdateProgressbar());
	}

	private void Click_CheckBox()
	{
		// Toggles the flag on the shared report object itself, so the choice survives when the row
		// is redrawn from the same info.
		info.battleReportInfo.showInvasion = !info.battleReportInfo.showInvasion;
		SetActive(Components.Btn_Check, !info.battleReportInfo.showInvasion);
	}

	private void Click_Coordinate1()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click" , AudioManager.ePlayType.FORCE);
		Debug.Log("Click_Coordinate");

		// The end coordinates become X and Z of the target position with Y fixed at 0, then the
		// report dialog is closed.
		NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(info.battleReportInfo.endX, 0, info.battleReportInfo.endY));

		UIFormManager.Instance.CloseUIForm<InvasionReportDlg>("InvasionReportDlg");
	}

	private void Click_Coordinate2()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click" , AudioManager.ePlayType.FORCE);
		Debug.Log("Click_Coordinate");

		// Same as Click_Coordinate1 but for the start coordinates.
		NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(info.battleReportInfo.startX, 0, info.battleReportInfo.startY));

		UIFormManager.Instance.CloseUIForm<InvasionReportDlg>("InvasionReportDlg");

	}

	IEnumerator UpdateProgressbar()
	{
		Debug.Log("Start Corutine");

		// Read once before the loop, so a report already past completeTime skips straight to the
		// dialog refresh.
		long cooltime = PublicMethod.leftUTCDueDay(info.battleReportInfo.completeTime);

		while (cooltime > 0)
		{
			if (info == null)
				yield break;

			// Recomputed at the top of each tick, so the label and slider show the latest
			// remaining time; the tick that reaches 0 or below is still displayed, and the loop
			// ends after its wait.
			cooltime = PublicMethod.leftUTCDueDay(info.battleReportInfo.completeTime);

			// The label prefix follows the fleet type; any type other than rally, detect-occupy
			// and flag uses the generic attack text.
			switch (info.battleReportInfo.fleetType)
			{
				case PROTOCOL.FLATBUFFERS.FLEET_TYPE.TYPE_RALLY:
					{
						timeLabel.text = string.Format("{0} : {1}", NTextManager.Instance.GetText("UI_WATCHTOWER_NOW_RALLYING"), PublicMethod.TimeToString(cooltime));
						break;
					}
				case PROTOCOL.FLATBUFFERS.FLEET_TYPE.TYPE_DETECT_OCCUPY:
					{
						timeLabel.text = string.Format("{0} : {1}", NTextManager.Instance.GetText("UI_GUILD_COMBAT_RECON"), PublicMethod.TimeToString(cooltime));
						break;
					}
				case PROTOCOL.FLATBUFFERS.FLEET_TYPE.TYPE_FLAG:
					{
						timeLabel.text = string.Format("{0} : {1}", NTextManager.Instance.GetText("UI_GUILD_COMBAT_AIRSTRIKE"), PublicMethod.TimeToString(cooltime));
						break;
					}
				default:
					timeLabel.text = string.Format("{0} : {1}", NTextManager.Instance.GetText("UI_GUILD_COMBAT_ATTACK"), PublicMethod.TimeToString(cooltime));
					break;
			}


			// The slider fills as time elapses: with startTime 100, completeTime 200 and 25 left,
			// totalTime is 100 and the value is 1 - 25/100 = 0.75. Because totalTime is a float,
			// the division is not integer division.
			float totalTime = info.battleReportInfo.completeTime - info.battleReportInfo.startTime;

			sliderTimeLeft.value = 1 - cooltime / totalTime;

			Debug.Log("play Corutine");

			yield return updateTime;
		}

		// Once time runs out, the owning dialog is asked to refresh its grid items.
		info.reportdlg.UpdateGridItem();

		Debug.Log("End Corutine");

		yield return null;
	}
}

/*
 * Static helpers that play UI, ambience and looping 3D sounds through AudioManager, with UI sounds
 * anchored on the UI camera's GameObject. Some methods build clip names by appending a numeric
 * kind, and others map a command type, selector or item kind to a fixed clip or to silence.
 */
using System;
using System.Text;
using DEFINE;
using UnityEngine;

public class PublicSoundMethod
{
	public static void PlayUI(string fileName, AudioManager.ePlayType playType = AudioManager.ePlayType.FORCE)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, fileName, playType, 0f, 0f, 1f);
	}

	public static void PlayT_BuildSelect(int buildKind = 0)
	{
		// buildKind 3 gives "select_T_build_3".
		StringBuilder stringBuilder = new StringBuilder("select_T_build_");
		stringBuilder.Append(string.Format("{0}", buildKind));
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, stringBuilder.ToString(), AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
	}

	public static void PlayProduction(int buildKind = 0)
	{
		// No separator before the number: buildKind 3 gives "Button_Production3".
		string text = "Button_Production" + string.Format("{0}", buildKind);
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, text, AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
	}

	public static void PlayClickCommon(AudioManager.ePlayType playType = AudioManager.ePlayType.FORCE)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", playType, 0f, 0f, 1f);
	}

	public static void Play_CommonN3DIcon(AudioManager.ePlayType playType = AudioManager.ePlayType.FORCE)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", playType, 0f, 0f, 1f);
	}

	public static void Play_SelectIcon(AudioManager.ePlayType playType = AudioManager.ePlayType.FORCE)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", playType, 0f, 0f, 1f);
	}

	public static void PlaySliderMoveing(AudioManager.ePlayType playType = AudioManager.ePlayType.NONE)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_slider", playType, 0f, 0f, 1f);
	}

	public static void PlayBuyGold()
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_usegold", AudioManager.ePlayType.OVERLAP, 0f, 0f, 1f);
	}

	public static void PlayAMB_InsideBuilding(int buildKind)
	{
		StringBuilder stringBuilder = new StringBuilder("amb_T_InsideBuilding");
		stringBuilder.Append(string.Format("{0}", buildKind));
		AudioManager.Instance.PlayAMB(stringBuilder.ToString(), 1f);
	}

	public static void StopAMB_InsideBuilding(int buildKind)
	{
		StringBuilder stringBuilder = new StringBuilder("amb_T_InsideBuilding");
		stringBuilder.Append(string.Format("{0}", buildKind));
		AudioManager.Instance.StopAMB(stringBuilder.ToString());
	}

	public static void PlayWorkCompleteSound(GameDefine.eCOMMAND_TYPE type, int armytier = 0)
	{
		string text = string.Empty;
		// Each command group shares one clip; unit and ship creation reuse build-select clips 18
		// and 19. Unlisted types leave the name empty and play nothing.
		switch (type)
		{
		case GameDefine.eCOMMAND_TYPE.COMMAND_AREA_CONQUEST:
		case GameDefine.eCOMMAND_TYPE.COMMAND_ESPIONAGE:
		case GameDefine.eCOMMAND_TYPE.COMMAND_REINFORCEMENT:
		case GameDefine.eCOMMAND_TYPE.COMMAND_RECONNAISSANCE:
		case GameDefine.eCOMMAND_TYPE.COMMAND_ACCELERATION:
		case GameDefine.eCOMMAND_TYPE.COMMAND_FREE:
			text = "TWork_Complete_common";
			break;
		case GameDefine.eCOMMAND_TYPE.COMMAND_BUILD_LVUP:
		case GameDefine.eCOMMAND_TYPE.COMMAND_UPGRADE_TROOPS:
		case GameDefine.eCOMMAND_TYPE.COMMAND_RESEACH_ARMY:
			text = "selectIcon_T_upgrade";
			break;
		case GameDefine.eCOMMAND_TYPE.COMMAND_BUILD_CREATE:
		case GameDefine.eCOMMAND_TYPE.COMMAND_BUILD_AA:
		case GameDefine.eCOMMAND_TYPE.COMMAND_BUILD_ROBOT:
			text = "TWork_Complete_forgeProduce";
			break;
		case GameDefine.eCOMMAND_TYPE.COMMAND_CREATE_UNIT:
			text = "select_T_build_18";
			break;
		case GameDefine.eCOMMAND_TYPE.COMMAND_CREATE_SHIP:
			text = "select_T_build_19";
			break;
		case GameDefine.eCOMMAND_TYPE.COMMAND_MUSEUM:
			text = "TWork_complete_skill";
			break;
		default:
			text = string.Empty;
			break;
		}
		if (!string.IsNullOrEmpty(text))
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, text, AudioManager.ePlayType.OVERLAP, 0f, 0f, 1f);
		}
	}

	public static void PlayFieldObject_Select(int _selector)
	{
		string text = string.Empty;
		// Selectors 0 and 3 to 11 set a name, while 1, 2 and any other value leave it empty and
		// stay silent. The clip played is always the castle one.
		switch (_selector)
		{
		case 0:
			text = "select_F_Castle";
			break;
		case 1:
			break;
		case 2:
			break;
		case 3:
		case 4:
		case 5:
		case 6:
		case 7:
		case 8:
		case 9:
		case 10:
		case 11:
			text = "select_F_Castle";
			break;
		default:
			break;
		}
		if (!string.IsNullOrEmpty(text))
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_F_Castle", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		}
	}

	public static void PlayBarrackTrainSound(int armyTier)
	{
		string text = string.Empty;
		// The clip is the same for every armyTier.
		text = "select_T_build_6";
		if (!string.IsNullOrEmpty(text))
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, text, AudioManager.ePlayType.OVERLAP, 0f, 0f, 1f);
		}
	}

	public static void PlayItemSound(int itemkind)
	{
		// Range filters silence many kinds. What still plays is 1000–1999, 3002–3699, 3705–4007,
		// 6701–9999 and 40000–50000, e.g. 1500 plays the use-item clip, 3000 and 5000 return, and
		// 3100–3105 play the shield clip.
		string fileName = "ui_button_useItem";
		if (itemkind < 1000)
		{
			return;
		}
		if (itemkind >= 2000 && itemkind < 3002)
		{
			return;
		}
		if (itemkind > 50000)
		{
			return;
		}
		if (itemkind >= 4008 && itemkind <= 6700)
		{
			return;
		}
		if (itemkind >= 100000 && itemkind <= 220000)
		{
			return;
		}
		if (itemkind >= 3700 && itemkind < 3705)
		{
			return;
		}
		if (itemkind >= 10000 && itemkind < 40000)
		{
			return;
		}
		switch (itemkind)
		{
		case 3100:
		case 3101:
		case 3102:
		case 3103:
		case 3104:
		case 3105:
			fileName = "select_F_Shield";
			break;
		}
		if (!string.IsNullOrEmpty(fileName))
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, fileName, AudioManager.ePlayType.OVERLAP, 0f, 0f, 1f);
		}
	}

	/// <summary>
	/// Sets the UIPlaySound volume to full or mute from the SFX option; a null component is
	/// ignored.
	/// </summary>
	public static void Component_UIPlaySoundVolumeControl(UIPlaySound playSound)
	{
		if (null == playSound)
		{
			return;
		}
		if (!AudioManager.Instance.GetPlaySFXOption())
		{
			playSound.volume = 0f;
		}
		else
		{
			playSound.volume = 1f;
		}
	}

	/// <summary>
	/// Filters differ from PlayItemSound: here only below 1000, 2000–2999, 6100–6700 and
	/// 100000–220000 are silent, so 3000, 5000 or 20000 do play the use-item clip.
	/// </summary>
	public static void PlayUseItemSoundByItemKind(int itemkind)
	{
		if (itemkind >= 2000 && itemkind < 3000)
		{
			return;
		}
		if (itemkind < 1000)
		{
			return;
		}
		if (itemkind >= 6100 && itemkind <= 6700)
		{
			return;
		}
		if (itemkind >= 100000 && itemkind <= 220000)
		{
			return;
		}
		string fileName = "ui_button_useItem";
		switch (itemkind)
		{
		case 3100:
		case 3101:
		case 3102:
		case 3103:
		case 3104:
		case 3105:
			fileName = "select_F_Shield";
			break;
		}
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, fileName, AudioManager.ePlayType.OVERLAP, 0f, 0f, 1f);
	}

	/// <summary>
	/// No filtering at all; every item kind plays, with 3100–3105 using the shield clip.
	/// </summary>
	public static void PlayItemGridItemUseing(int itemkind)
	{
		string fileName = "ui_button_useItem";
		switch (itemkind)
		{
		case 3100:
		case 3101:
		case 3102:
		case 3103:
		case 3104:
		case 3105:
			fileName = "select_F_Shield";
			break;
		}
		if (!string.IsNullOrEmpty(fileName))
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, fileName, AudioManager.ePlayType.OVERLAP, 0f, 0f, 1f);
		}
	}

	public static void PlayTradeCity_BGM(int imageID)
	{
	}

	public static void PlayAlramQuest()
	{
		if (!GameMain.Instance.mainStage.Equals("TerritoryStatg"))
		{
			return;
		}
	}

	/// <summary>
	/// Starting registers the object and loops the burn clip on it with distances 2 to 20 at volume
	/// 1. Stopping acts only on an object AudioManager still has registered. Either way
	/// UpdateCaslteBurn runs after the registry changes.
	/// </summary>
	public static void loopPlay3DSound_CastleBurn(bool play, GameObject _obj = null)
	{
		if (play)
		{
			AudioManager.Instance.addCastleBurnObj(_obj);
			AudioManager.Instance.Play3DSound(_obj, "select_F_Castle_burn", true, 2, 20, 1f, 0f);
			AudioManager.Instance.UpdateCaslteBurn();
		}
		else
		{
			GameObject casltBurnObj = AudioManager.Instance.GetCasltBurnObj(_obj);
			if (casltBurnObj != null)
			{
				AudioManager.Instance.StopLoop3DSound(casltBurnObj, "select_F_Castle_burn");
				AudioManager.Instance.removeCastleBurnObj(casltBurnObj);
				AudioManager.Instance.UpdateCaslteBurn();
			}
		}
	}

	public static void Play_ManualBattleDrag(AudioManager.ePlayType playType = AudioManager.ePlayType.FORCE)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ship_drag", playType, 0f, 0f, 1f);
	}

	public static void Play_ManualBattleSnap(AudioManager.ePlayType playType = AudioManager.ePlayType.FORCE)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ship_snap", playType, 0f, 0f, 1f);
	}

	public static void Play_CarrierLevelUp(AudioManager.ePlayType playType = AudioManager.ePlayType.FORCE)
	{
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "T_Event_get", playType, 0f, 0f, 1f);
	}
}

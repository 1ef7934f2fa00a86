/*
 * Shows one row of a watch list that pairs the local player's party with another party moving
 * toward or away from it, using the GridItem_BattleReportItemInfo held in reportInfo. SetGridData
 * and Refresh both go through Set. Set writes the title, both sides' portraits, names and levels,
 * the coordinates, the rally counts and the arrow direction. While remainTime is positive it also
 * starts a coroutine that refreshes the countdown and progress bar once a second. goType decides
 * which side shows the local user's own data and which shows report or table data. BindControls
 * must run before Set, because Set reads the cached controls it assigns.
 */
using Datas;
using DEFINE;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

public class GridItem_Watchlist : InfinityGridItem
{
	/// <summary>
	/// Keys for the child controls. BindControl&lt;Components&gt;() registers them, and GetControl,
	/// GetGameObject, SetActive and SetSprite find each widget by these values.
	/// </summary>
	public enum Components
	{
		Sprite_Lord,
		Texture_Lord,
		Label_Lv,
		Label_Name,
		Button_Coordinate,
		Label_Coordinate,
		Sprite_Shield_01,
		Sprite_Sword_01,
		Sprite_Enemy,
		Texture_Enemy,
		Label_EnemyLv,
		Label_EnemyName,
		Button_Coordinate2,
		Label_Coordinate2,
		Sprite_Shield_02,
		Sprite_Sword_02,
		Slider_Time,
		Label_LastTime,
		Foreground,
		Label_Conditon,
		Side_MultiBlack,
		Assemble,
		Gather_01,
		Gather_02,
		Label_LordNum,
		Label_LordNum2,
		EnemyExt,
		Label_ShipCount,
		Label_Troops,
		MyExt,
		Label_Assemble,
		ButtonExt,
		Window,
		FX_UI_BattleArrow_toL,
		FX_UI_BattleArrow_toR
	}

	private UISprite _sprMyImg;

	private UILabel _lblMyLevel;

	private UILabel _lblMyName;

	private UILabel _lblMyCoordinate;

	private UISprite _sprOtherImg;

	private UILabel _lblOtherLevel;

	private UILabel _lblOtherName;

	private UILabel _lblOtherCoordinate;

	private UISlider _sliderTime;

	private UILabel _lblLastTime;

	/// <summary>
	/// The progress bar's Foreground sprite. SetFxArrow tints it yellow for outgoing rows and red
	/// for incoming ones.
	/// </summary>
	private UISprite _sliderBar;

	private UILabel _lblCondition;

	private UISprite _sprTitleColor;

	private GameObject _objMyAssemble;

	private GameObject _objOtherAssemble;

	private UILabel _lblMyAssembleNum;

	private UILabel _lblOtherAssembleNum;

	/// <summary>
	/// The report row being shown, read by nearly every method here. The constructor wraps a
	/// BattleReportInfo into it, and SetGridData replaces it with whatever the grid passes in.
	/// </summary>
	public GridItem_BattleReportItemInfo reportInfo;

	/// <summary>
	/// Handle to the running Timer coroutine. Set stops it and clears it before deciding whether to
	/// start a new one.
	/// </summary>
	private Coroutine timeUpdateCoroutine;

	private GameObject _objEnemyExt;

	private GameObject _objMyExt;

	private UILabel _lblShipCount;

	private UILabel _lblMyExtButton;

	/// <summary>
	/// Pooled arrow effect taken from FXManager. SetArrowEffect hands it back to the pool before it
	/// takes a replacement.
	/// </summary>
	public GameObject _objEffectArrow;

	/// <summary>
	/// Parent object for the pooled arrow effect, bound to the Window component.
	/// </summary>
	public GameObject _objFxAnchor;

	public GridItem_Watchlist(BattleReportInfo info)
	{
		reportInfo = new GridItem_BattleReportItemInfo(info);
	}

	/// <summary>
	/// Caches the widgets that later methods use often. The texture widgets are not cached here;
	/// the profile callbacks fetch them with GetControl each time.
	/// </summary>
	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
		_sprMyImg = GetControl<UISprite>(Components.Sprite_Lord);
		_lblMyLevel = GetControl<UILabel>(Components.Label_Lv);
		_lblMyName = GetControl<UILabel>(Components.Label_Name);
		_lblMyCoordinate = GetControl<UILabel>(Components.Label_Coordinate);
		_sprOtherImg = GetControl<UISprite>(Components.Sprite_Enemy);
		_lblOtherLevel = GetControl<UILabel>(Components.Label_EnemyLv);
		_lblOtherName = GetControl<UILabel>(Components.Label_EnemyName);
		_lblOtherCoordinate = GetControl<UILabel>(Components.Label_Coordinate2);
		_sliderTime = GetControl<UISlider>(Components.Slider_Time);
		_lblLastTime = GetControl<UILabel>(Components.Label_LastTime);
		_sliderBar = GetControl<UISprite>(Components.Foreground);
		_lblCondition = GetControl<UILabel>(Components.Label_Conditon);
		_sprTitleColor = GetControl<UISprite>(Components.Side_MultiBlack);
		_objMyAssemble = GetGameObject(GridItem_Watchlist.Components.Gather_01);
		_objOtherAssemble = GetGameObject(GridItem_Watchlist.Components.Gather_02);
		_lblMyAssembleNum = GetControl<UILabel>(Components.Label_LordNum);
		_lblOtherAssembleNum = GetControl<UILabel>(Components.Label_LordNum2);
		_objEnemyExt = GetGameObject(GridItem_Watchlist.Components.EnemyExt);
		_objMyExt = GetGameObject(GridItem_Watchlist.Components.MyExt);
		_lblShipCount = GetControl<UILabel>(Components.Label_ShipCount);
		_lblMyExtButton = GetControl<UILabel>(Components.Label_Assemble);
		_objFxAnchor = GetGameObject(GridItem_Watchlist.Components.Window);
	}

	/// <summary>
	/// Wires the two coordinate buttons to the field-jump handlers and ButtonExt to the
	/// rally-detail handler.
	/// </summary>
	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(Components.Button_Coordinate, new EventDelegate.Callback(OnClick_Coordinate));
		BindEvent<UIButton>(Components.Button_Coordinate2, new EventDelegate.Callback(OnClick_Coordinate2));
		BindEvent<UIButton>(Components.ButtonExt, new EventDelegate.Callback(OnClick_ExtBtn));
	}

	public void SetMineAttack(BattleReportUI.UserInfo mine)
	{
	}

	public void SetOtherAttack(BattleReportUI.UserInfo enemy)
	{
	}

	/// <summary>
	/// Fills the "my" side from the live local user rather than from the report. The level comes
	/// from the castle level, and the name gets a "[nick]" guild prefix only when a guild nickname
	/// exists.
	/// </summary>
	private void SetMyOriProfile()
	{
		// Both portrait widgets are hidden first, so only the one the callback picks becomes
		// visible.
		SetActive(Components.Texture_Lord, false);
		SetActive(Components.Sprite_Lord, false);
		UserProfile.ProfileImageManager profileImageManager = new UserProfile.ProfileImageManager();
		profileImageManager.GetMyProfileImage(delegate(UserProfile.ProfileImage profile)
		{
			// When imageID is nonzero, a downloaded texture is preferred and the sprite is only a
			// fallback. When imageID is zero, the sprite is built from that zero id.
			if (profile.imageID != 0)
			{
				if (profile.profileTexutre != null)
				{
					((UIWidget)GetControl<UITexture>(GridItem_Watchlist.Components.Texture_Lord)).mainTexture = profile.profileTexutre;
					SetActive(Components.Texture_Lord, true);
				}
				else
				{
					SetSprite(Components.Sprite_Lord, UserProfile.Common.GetSmallImageName2(profile.imageID));
					SetActive(Components.Sprite_Lord, true);
				}
			}
			else
			{
				SetSprite(Components.Sprite_Lord, UserProfile.Common.GetSmallImageName2(profile.imageID));
				SetActive(Components.Sprite_Lord, true);
			}
		});
		// These labels do not wait for the image callback, so they are filled however late the
		// picture arrives.
		_lblMyLevel.text = string.Format("{0}{1}", PublicUIMethod.GetLevelString(), NrTSingleton<Territory>.Instance.GetCastleLevel());
		_lblMyName.text = ((!string.IsNullOrEmpty(NrTSingleton<GuildManager>.Instance.GetGuildNickName())) ? string.Format("[{0}]{1}", NrTSingleton<GuildManager>.Instance.GetGuildNickName(), NrTSingleton<User>.Instance.LORD.GetName()) : NrTSingleton<User>.Instance.LORD.GetName());
	}

	/// <summary>
	/// Fills the "my" side from the report's mineParty. The labels start with the party's level and
	/// name, and each branch below may overwrite them.
	/// </summary>
	private void SetMyIsleProfile()
	{
		string spriteName = string.Empty;
		SetActive(Components.Texture_Lord, false);
		SetActive(Components.Sprite_Lord, false);
		_lblMyLevel.text = string.Format("{0}{1}", PublicUIMethod.GetLevelString(), reportInfo.battleReportUI.mineParty.level);
		_lblMyName.text = ((!string.IsNullOrEmpty(reportInfo.battleReportUI.mineParty.guildNickName)) ? string.Format("[{0}]{1}", reportInfo.battleReportUI.mineParty.guildNickName, reportInfo.battleReportUI.mineParty.name) : reportInfo.battleReportUI.mineParty.name);
		// An empire NPC gets the fixed monster sprite, and its name is passed through
		// AiNameInfo.Parse before the guild prefix is applied.
		if (PublicMethod.IsEmpireNPC(reportInfo.battleReportUI.mineParty.guildID))
		{
			spriteName = "Monster_pic_00";
			SetSprite(Components.Sprite_Lord, spriteName);
			SetActive(Components.Sprite_Lord, true);
			string npcName = AiNameInfo.Parse(reportInfo.battleReportUI.mineParty.name);
			_lblMyName.text = ((!string.IsNullOrEmpty(reportInfo.battleReportUI.mineParty.guildNickName)) ? string.Format("[{0}]{1}", reportInfo.battleReportUI.mineParty.guildNickName, npcName) : npcName);
		}
		else
		{
			// Non-NPC parties are shown by fleet type. Resource, trade-city and guild-building
			// types take their icon, name and level from a data table looked up by tableKind, and
			// any other type loads a player profile image.
			switch (reportInfo.battleReportInfo.fleetType)
			{
			case FLEET_TYPE.SHIP_TYPE_RESOURCE_COLLECT:
			case FLEET_TYPE.SHIP_TYPE_RESOURCE_FIELD:
			case FLEET_TYPE.SHIP_TYPE_ABANDONED_OBELISK:
			{
				ResourceFleetInfoData resourceFleetInfoData = ResourceFleetInfo.Find(reportInfo.battleReportInfo.tableKind);
				// When the table has no row for tableKind, the sprite stays hidden and the labels
				// keep the party's own level and name.
				if (resourceFleetInfoData != null)
				{
					spriteName = ((GameDefine.eRESOURCE_TYPE)resourceFleetInfoData.ResourceType).GetFieldSpriteName();
					_lblMyName.text = PublicUIMethod.GetText(resourceFleetInfoData.Name);
					_lblMyLevel.text = string.Format("{0}{1}", PublicUIMethod.GetLevelString(), resourceFleetInfoData.Level);
					SetSprite(Components.Sprite_Lord, spriteName);
					SetActive(Components.Sprite_Lord, true);
				}
				break;
			}
			case FLEET_TYPE.SHIP_TYPE_OPERATING_RESOURCE_REPATRIATE:
			case FLEET_TYPE.SHIP_TYPE_CASH_DELIVER:
			{
				TradecityInfoData tradecityInfoData = TradecityInfo.Find(reportInfo.battleReportInfo.tableKind);
				if (tradecityInfoData != null)
				{
					spriteName = "F_TradingIsland1";
					_lblMyName.text = PublicUIMethod.GetText(tradecityInfoData.Name);
					// Trade-city and guild-building rows show no level, so the level text is
					// cleared instead of left at the party level.
					_lblMyLevel.text = string.Empty;
					SetSprite(Components.Sprite_Lord, spriteName);
					SetActive(Components.Sprite_Lord, true);
				}
				break;
			}
			case FLEET_TYPE.SHIP_TYPE_NPCGUILD_ATTACK_BUILDING:
			case FLEET_TYPE.SHIP_TYPE_NPCGUILD_REINFORCED_BUILDING:
			case FLEET_TYPE.SHIP_TYPE_OBSERVE_TOWER:
			{
				GuildBuildingInfoData guildBuildingInfoData = GuildBuildingInfo.Find(reportInfo.battleReportInfo.tableKind);
				if (guildBuildingInfoData != null)
				{
					spriteName = guildBuildingInfoData.Icon;
					_lblMyName.text = PublicUIMethod.GetText(guildBuildingInfoData.Name);
					_lblMyLevel.text = string.Empty;
					SetSprite(Components.Sprite_Lord, spriteName);
					SetActive(Components.Sprite_Lord, true);
				}
				break;
			}
			default:
			{
				UserProfile.ProfileImageManager profileImageManager = new UserProfile.ProfileImageManager();
				// The profile is built from the party's stored path and image index, and
				// GetOtherProfileImage reports the result through the callback.
				UserProfile.ProfileImage profileImageData = new UserProfile.ProfileImage(reportInfo.battleReportUI.mineParty.profilePath, reportInfo.battleReportUI.mineParty.imageIndex, null);
				profileImageManager.GetOtherProfileImage(profileImageData, delegate(UserProfile.ProfileImage profile)
				{
					if (profile.imageID != 0)
					{
						if (profile.profileTexutre != null)
						{
							((UIWidget)GetControl<UITexture>(GridItem_Watchlist.Components.Texture_Lord)).mainTexture = profile.profileTexutre;
							SetActive(Components.Texture_Lord, true);
						}
						else
						{
							SetSprite(Components.Sprite_Lord, UserProfile.Common.GetSmallImageName2(profile.imageID));
							SetActive(Components.Sprite_Lord, true);
						}
					}
					else
					{
						// With imageID zero, the fallback sprite uses the party's imageIndex
						// instead of the callback's id.
						SetSprite(Components.Sprite_Lord, UserProfile.Common.GetSmallImageName2(reportInfo.battleReportUI.mineParty.imageIndex));
						SetActive(Components.Sprite_Lord, true);
					}
				});
				break;
			}
			}
		}
	}

	/// <summary>
	/// Fills the "other" side as a player. The portrait comes from otherParty's profile path and
	/// image index, and the name is always run through AiNameInfo.Parse before the optional
	/// "[nick]" prefix.
	/// </summary>
	private void SetOtherOriProfile()
	{
		SetActive(Components.Texture_Enemy, false);
		SetActive(Components.Sprite_Enemy, false);
		UserProfile.ProfileImageManager profileImageManager = new UserProfile.ProfileImageManager();
		UserProfile.ProfileImage profileImageData = new UserProfile.ProfileImage(reportInfo.battleReportUI.otherParty.profilePath, reportInfo.battleReportUI.otherParty.imageIndex, null);
		profileImageManager.GetOtherProfileImage(profileImageData, delegate(UserProfile.ProfileImage profile)
		{
			if (profile.imageID != 0)
			{
				if (profile.profileTexutre != null)
				{
					((UIWidget)GetControl<UITexture>(GridItem_Watchlist.Components.Texture_Enemy)).mainTexture = profile.profileTexutre;
					SetActive(Components.Texture_Enemy, true);
				}
				else
				{
					SetSprite(Components.Sprite_Enemy, UserProfile.Common.GetSmallImageName2(profile.imageID));
					SetActive(Components.Sprite_Enemy, true);
				}
			}
			else
			{
				SetSprite(Components.Sprite_Enemy, UserProfile.Common.GetSmallImageName2(reportInfo.battleReportUI.otherParty.imageIndex));
				SetActive(Components.Sprite_Enemy, true);
			}
		});
		_lblOtherLevel.text = string.Format("{0}{1}", PublicUIMethod.GetLevelString(), reportInfo.battleReportUI.otherParty.level);
		string otherName = AiNameInfo.Parse(reportInfo.battleReportUI.otherParty.name);
		_lblOtherName.text = ((!string.IsNullOrEmpty(reportInfo.battleReportUI.otherParty.guildNickName)) ? string.Format("[{0}]{1}", reportInfo.battleReportUI.otherParty.guildNickName, otherName) : otherName);
	}

	/// <summary>
	/// Mirror of SetMyIsleProfile for the other side. It uses otherParty with the same NPC check,
	/// the same fleet-type table lookups and the same profile fallback, and writes to the enemy
	/// widgets.
	/// </summary>
	private void SetOtherIsleProfile()
	{
		string spriteName = string.Empty;
		SetActive(Components.Texture_Enemy, false);
		SetActive(Components.Sprite_Enemy, false);
		// Default labels from otherParty. The NPC and table branches below replace them when they
		// apply.
		_lblOtherLevel.text = string.Format("{0}{1}", PublicUIMethod.GetLevelString(), reportInfo.battleReportUI.otherParty.level);
		_lblOtherName.text = ((!string.IsNullOrEmpty(reportInfo.battleReportUI.otherParty.guildNickName)) ? string.Format("[{0}]{1}", reportInfo.battleReportUI.otherParty.guildNickName, reportInfo.battleReportUI.otherParty.name) : reportInfo.battleReportUI.otherParty.name);
		if (PublicMethod.IsEmpireNPC(reportInfo.battleReportUI.otherParty.guildID))
		{
			spriteName = "Monster_pic_00";
			SetSprite(Components.Sprite_Enemy, spriteName);
			SetActive(Components.Sprite_Enemy, true);
			string npcName = AiNameInfo.Parse(reportInfo.battleReportUI.otherParty.name);
			_lblOtherName.text = ((!string.IsNullOrEmpty(reportInfo.battleReportUI.otherParty.guildNickName)) ? string.Format("[{0}]{1}", reportInfo.battleReportUI.otherParty.guildNickName, npcName) : npcName);
		}
		else
		{
			switch (reportInfo.battleReportInfo.fleetType)
			{
			case FLEET_TYPE.SHIP_TYPE_RESOURCE_COLLECT:
			case FLEET_TYPE.SHIP_TYPE_RESOURCE_FIELD:
			case FLEET_TYPE.SHIP_TYPE_ABANDONED_OBELISK:
			{
				ResourceFleetInfoData resourceFleetInfoData = ResourceFleetInfo.Find(reportInfo.battleReportInfo.tableKind);
				if (resourceFleetInfoData != null)
				{
					spriteName = ((GameDefine.eRESOURCE_TYPE)resourceFleetInfoData.ResourceType).GetFieldSpriteName();
					_lblOtherName.text = PublicUIMethod.GetText(resourceFleetInfoData.Name);
					_lblOtherLevel.text = string.Format("{0}{1}", PublicUIMethod.GetLevelString(), resourceFleetInfoData.Level);
					SetSprite(Components.Sprite_Enemy, spriteName);
					SetActive(Components.Sprite_Enemy, true);
				}
				break;
			}
			case FLEET_TYPE.SHIP_TYPE_OPERATING_RESOURCE_REPATRIATE:
			case FLEET_TYPE.SHIP_TYPE_CASH_DELIVER:
			{
				TradecityInfoData tradecityInfoData = TradecityInfo.Find(reportInfo.battleReportInfo.tableKind);
				if (tradecityInfoData != null)
				{
					spriteName = "F_TradingIsland1";
					_lblOtherName.text = PublicUIMethod.GetText(tradecityInfoData.Name);
					_lblOtherLevel.text = string.Empty;
					SetSprite(Components.Sprite_Enemy, spriteName);
					SetActive(Components.Sprite_Enemy, true);
				}
				break;
			}
			case FLEET_TYPE.SHIP_TYPE_NPCGUILD_ATTACK_BUILDING:
			case FLEET_TYPE.SHIP_TYPE_NPCGUILD_REINFORCED_BUILDING:
			case FLEET_TYPE.SHIP_TYPE_OBSERVE_TOWER:
			{
				GuildBuildingInfoData guildBuildingInfoData = GuildBuildingInfo.Find(reportInfo.battleReportInfo.tableKind);
				if (guildBuildingInfoData != null)
				{
					spriteName = guildBuildingInfoData.Icon;
					_lblOtherName.text = PublicUIMethod.GetText(guildBuildingInfoData.Name);
					_lblOtherLevel.text = string.Empty;
					SetSprite(Components.Sprite_Enemy, spriteName);
					SetActive(Components.Sprite_Enemy, true);
				}
				break;
			}
			default:
			{
				UserProfile.ProfileImageManager profileImageManager = new UserProfile.ProfileImageManager();
				UserProfile.ProfileImage profileImageData = new UserProfile.ProfileImage(reportInfo.battleReportUI.otherParty.profilePath, reportInfo.battleReportUI.otherParty.imageIndex, null);
				profileImageManager.GetOtherProfileImage(profileImageData, delegate(UserProfile.ProfileImage profile)
				{
					if (profile.imageID != 0)
					{
						if (profile.profileTexutre != null)
						{
							((UIWidget)GetControl<UITexture>(GridItem_Watchlist.Components.Texture_Enemy)).mainTexture = profile.profileTexutre;
							SetActive(Components.Texture_Enemy, true);
						}
						else
						{
							SetSprite(Components.Sprite_Enemy, UserProfile.Common.GetSmallImageName2(profile.imageID));
							SetActive(Components.Sprite_Enemy, true);
						}
					}
					else
					{
						SetSprite(Components.Sprite_Enemy, UserProfile.Common.GetSmallImageName2(reportInfo.battleReportUI.otherParty.imageIndex));
						SetActive(Components.Sprite_Enemy, true);
					}
				});
				break;
			}
			}
		}
	}

	/// <summary>
	/// Same steps as SetMyOriProfile: the portrait from the local user's profile, the castle level,
	/// and the lord name with an optional guild-nickname prefix.
	/// </summary>
	private void SetMyLordProfile()
	{
		SetActive(Components.Texture_Lord, false);
		SetActive(Components.Sprite_Lord, false);
		UserProfile.ProfileImageManager profileImageManager = new UserProfile.ProfileImageManager();
		profileImageManager.GetMyProfileImage(delegate(UserProfile.ProfileImage profile)
		{
			if (profile.imageID != 0)
			{
				if (profile.profileTexutre != null)
				{
					((UIWidget)GetControl<UITexture>(GridItem_Watchlist.Components.Texture_Lord)).mainTexture = profile.profileTexutre;
					SetActive(Components.Texture_Lord, true);
				}
				else
				{
					SetSprite(Components.Sprite_Lord, UserProfile.Common.GetSmallImageName2(profile.imageID));
					SetActive(Components.Sprite_Lord, true);
				}
			}
			else
			{
				SetSprite(Components.Sprite_Lord, UserProfile.Common.GetSmallImageName2(profile.imageID));
				SetActive(Components.Sprite_Lord, true);
			}
		});
		_lblMyLevel.text = string.Format("{0}{1}", PublicUIMethod.GetLevelString(), NrTSingleton<Territory>.Instance.GetCastleLevel());
		_lblMyName.text = ((!string.IsNullOrEmpty(NrTSingleton<GuildManager>.Instance.GetGuildNickName())) ? string.Format("[{0}]{1}", NrTSingleton<GuildManager>.Instance.GetGuildNickName(), NrTSingleton<User>.Instance.LORD.GetName()) : NrTSingleton<User>.Instance.LORD.GetName());
	}

	/// <summary>
	/// Variant of SetOtherIsleProfile that takes the NPC test, the table key and the profile inputs
	/// as arguments. The fleet-type switch and the level and name labels still read reportInfo.
	/// </summary>
	private void SetOtherLordProfile(long guildID, int imageid, string profilePath, int tableKind, FLEET_TYPE type)
	{
		string spriteName = string.Empty;
		SetActive(Components.Texture_Enemy, false);
		SetActive(Components.Sprite_Enemy, false);
		_lblOtherLevel.text = string.Format("{0}{1}", PublicUIMethod.GetLevelString(), reportInfo.battleReportUI.otherParty.level);
		_lblOtherName.text = ((!string.IsNullOrEmpty(reportInfo.battleReportUI.otherParty.guildNickName)) ? string.Format("[{0}]{1}", reportInfo.battleReportUI.otherParty.guildNickName, reportInfo.battleReportUI.otherParty.name) : reportInfo.battleReportUI.otherParty.name);
		// guildID here is the argument, not otherParty.guildID.
		if (PublicMethod.IsEmpireNPC(guildID))
		{
			spriteName = "Monster_pic_00";
			SetSprite(Components.Sprite_Enemy, spriteName);
			SetActive(Components.Sprite_Enemy, true);
			string npcName = AiNameInfo.Parse(reportInfo.battleReportUI.otherParty.name);
			_lblOtherName.text = ((!string.IsNullOrEmpty(reportInfo.battleReportUI.otherParty.guildNickName)) ? string.Format("[{0}]{1}", reportInfo.battleReportUI.otherParty.guildNickName, npcName) : npcName);
		}
		else
		{
			switch (reportInfo.battleReportInfo.fleetType)
			{
			case FLEET_TYPE.SHIP_TYPE_RESOURCE_COLLECT:
			case FLEET_TYPE.SHIP_TYPE_RESOURCE_FIELD:
			case FLEET_TYPE.SHIP_TYPE_ABANDONED_OBELISK:
			{
				ResourceFleetInfoData resourceFleetInfoData = ResourceFleetInfo.Find(tableKind);
				if (resourceFleetInfoData != null)
				{
					spriteName = ((GameDefine.eRESOURCE_TYPE)resourceFleetInfoData.ResourceType).GetFieldSpriteName();
					_lblOtherName.text = PublicUIMethod.GetText(resourceFleetInfoData.Name);
					_lblOtherLevel.text = string.Format("{0}{1}", PublicUIMethod.GetLevelString(), resourceFleetInfoData.Level);
					SetSprite(Components.Sprite_Enemy, spriteName);
					SetActive(Components.Sprite_Enemy, true);
				}
				break;
			}
			case FLEET_TYPE.SHIP_TYPE_OPERATING_RESOURCE_REPATRIATE:
			case FLEET_TYPE.SHIP_TYPE_CASH_DELIVER:
			{
				TradecityInfoData tradecityInfoData = TradecityInfo.Find(tableKind);
				if (tradecityInfoData != null)
				{
					spriteName = "F_TradingIsland1";
					_lblOtherName.text = PublicUIMethod.GetText(tradecityInfoData.Name);
					_lblOtherLevel.text = string.Empty;
					SetSprite(Components.Sprite_Enemy, spriteName);
					SetActive(Components.Sprite_Enemy, true);
				}
				break;
			}
			case FLEET_TYPE.SHIP_TYPE_NPCGUILD_ATTACK_BUILDING:
			case FLEET_TYPE.SHIP_TYPE_NPCGUILD_REINFORCED_BUILDING:
			case FLEET_TYPE.SHIP_TYPE_OBSERVE_TOWER:
			{
				GuildBuildingInfoData guildBuildingInfoData = GuildBuildingInfo.Find(tableKind);
				if (guildBuildingInfoData != null)
				{
					spriteName = guildBuildingInfoData.Icon;
					_lblOtherName.text = PublicUIMethod.GetText(guildBuildingInfoData.Name);
					_lblOtherLevel.text = string.Empty;
					SetSprite(Components.Sprite_Enemy, spriteName);
					SetActive(Components.Sprite_Enemy, true);
				}
				break;
			}
			default:
			{
				UserProfile.ProfileImageManager profileImageManager = new UserProfile.ProfileImageManager();
				// The fallback profile uses the profilePath and imageid arguments instead of the
				// party's stored values.
				UserProfile.ProfileImage profileImageData = new UserProfile.ProfileImage(profilePath, imageid, null);
				profileImageManager.GetOtherProfileImage(profileImageData, delegate(UserProfile.ProfileImage profile)
				{
					if (profile.imageID != 0)
					{
						if (profile.profileTexutre != null)
						{
							((UIWidget)GetControl<UITexture>(GridItem_Watchlist.Components.Texture_Enemy)).mainTexture = profile.profileTexutre;
							SetActive(Components.Texture_Enemy, true);
						}
						else
						{
							SetSprite(Components.Sprite_Enemy, UserProfile.Common.GetSmallImageName2(profile.imageID));
							SetActive(Components.Sprite_Enemy, true);
						}
					}
					else
					{
						SetSprite(Components.Sprite_Enemy, UserProfile.Common.GetSmallImageName2(imageid));
						SetActive(Components.Sprite_Enemy, true);
					}
				});
				break;
			}
			}
		}
	}

	/// <summary>
	/// Loops for as long as the coroutine runs. While remainTime is positive it ticks once a second
	/// through SetTime, which recomputes remainTime from completeTime.
	/// </summary>
	private IEnumerator Timer()
	{
		while (true)
		{
			if (reportInfo.battleReportUI.remainTime > 0L)
			{
				SetTime();
				yield return new WaitForSeconds(1f);
			}
			else if (null != UIFormManager.Instance.FindUIForm<StatusDlg>("StatusDlg"))
			{
				StatusDlg dlg = UIFormManager.Instance.GetUIForm<StatusDlg>("StatusDlg", "UI Root");
				if (null != dlg && dlg.Visible)
				{
					dlg.UpdateGridItem();
				}
				yield return null;
			}
			else
			{
				yield return null;
			}
		}
	}

	/// <summary>
	/// Returns the local lord's name, with the optional guild prefix, only when this row is one the
	/// player started; otherwise it returns an empty string.
	/// </summary>
	private string GetMyName()
	{
		string result = string.Empty;
		if (CheckAttacker())
		{
			result = ((!string.IsNullOrEmpty(NrTSingleton<GuildManager>.Instance.GetGuildNickName())) ? string.Format("[{0}]{1}", NrTSingleton<GuildManager>.Instance.GetGuildNickName(), NrTSingleton<User>.Instance.LORD.GetName()) : NrTSingleton<User>.Instance.LORD.GetName());
		}
		return result;
	}

	/// <summary>
	/// True only when a battleReportUI exists and its goType is MinePartyStart. A null
	/// battleReportUI counts as not the attacker.
	/// </summary>
	private bool CheckAttacker()
	{
		if (reportInfo.battleReportUI == null)
		{
			return false;
		}
		if (reportInfo.battleReportUI.goType == BattleReportUI.GoType.MinePartyStart)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Chooses the profile source for each side from goType. For a party the player started, the
	/// "my" side uses live user data and the other side is shown by fleet type. Otherwise the roles
	/// swap: "my" is shown from the report and the other as a player.
	/// </summary>
	private void SetUserInfo()
	{
		if (reportInfo == null)
		{
			return;
		}
		if (reportInfo.battleReportUI.goType == BattleReportUI.GoType.MinePartyStart)
		{
			SetMyOriProfile();
			SetOtherIsleProfile();
		}
		else
		{
			SetMyIsleProfile();
			SetOtherOriProfile();
		}
		// Fixed colors: gold (255, 209, 22) for the player's own level and name, light grey (200)
		// for the other side.
		_lblMyLevel.color = new Color32(byte.MaxValue, 209, 22, byte.MaxValue);
		_lblMyName.color = new Color32(byte.MaxValue, 209, 22, byte.MaxValue);
		_lblOtherLevel.color = new Color32(200, 200, 200, byte.MaxValue);
		_lblOtherName.color = new Color32(200, 200, 200, byte.MaxValue);
		SetGather();
		// Recomputes the anchors of the other side's level label after its text changed above.
		_lblOtherLevel.UpdateAnchors();
	}

	/// <summary>
	/// Shows at most one rally counter. If mineCount &gt; 1 the player's counter shows the count
	/// and the other's is hidden. Otherwise, if otherCount &gt; 1, the other's shows and the
	/// player's is hidden.
	/// </summary>
	private void SetGather()
	{
		if (reportInfo.battleReportUI.mineCount > 1)
		{
			_lblMyAssembleNum.text = reportInfo.battleReportUI.mineCount.ToString();
			if (!_objMyAssemble.activeSelf)
			{
				_objMyAssemble.SetActive(true);
			}
			if (_objOtherAssemble.activeSelf)
			{
				_objOtherAssemble.SetActive(false);
			}
		}
		else if (reportInfo.battleReportUI.otherCount > 1)
		{
			_lblOtherAssembleNum.text = reportInfo.battleReportUI.otherCount.ToString();
			if (!_objOtherAssemble.activeSelf)
			{
				_objOtherAssemble.SetActive(true);
			}
			if (_objMyAssemble.activeSelf)
			{
				_objMyAssemble.SetActive(false);
			}
		}
		// Clears any counter whose count is 1 or less. With mineCount 3 and otherCount 2 only the
		// player's counter shows, because mine wins the first test and the other was hidden there.
		// With 1 and 1 both end up hidden.
		if (reportInfo.battleReportUI.mineCount <= 1 && _objMyAssemble.activeSelf)
		{
			_objMyAssemble.SetActive(false);
		}
		if (reportInfo.battleReportUI.otherCount <= 1 && _objOtherAssemble.activeSelf)
		{
			_objOtherAssemble.SetActive(false);
		}
	}

	/// <summary>
	/// Formats each side's position as "X:Y", for example 120 and 45 become "120:45".
	/// </summary>
	private void SetCoordinate()
	{
		_lblMyCoordinate.text = $"{reportInfo.battleReportUI.mineParty.positionX}:{reportInfo.battleReportUI.mineParty.positionY}";
		_lblOtherCoordinate.text = $"{reportInfo.battleReportUI.otherParty.positionX}:{reportInfo.battleReportUI.otherParty.positionY}";
	}

	/// <summary>
	/// Redraws the whole row from reportInfo. A null reportInfo leaves the row untouched.
	/// </summary>
	private void Set()
	{
		if (reportInfo == null)
		{
			return;
		}
		_lblCondition.text = reportInfo.battleReportUI.title;
		SetUserInfo();
		SetCoordinate();
		SetFxArrow();
		// Stops any running timer first, so a row redrawn by Refresh or by new grid data never
		// runs two Timer loops at once.
		if (timeUpdateCoroutine != null)
		{
			StopCoroutine(timeUpdateCoroutine);
			timeUpdateCoroutine = null;
		}
		// A new timer starts only when time remains. Otherwise the countdown stays as it was last
		// drawn.
		if (reportInfo.battleReportUI.remainTime > 0 && timeUpdateCoroutine == null)
		{
			timeUpdateCoroutine = StartCoroutine(Timer());
		}
	}

	/// <summary>
	/// Replaces the pooled arrow effect under _objFxAnchor. SORTIE_READY and RALLY_READY rows keep
	/// the default facing, and every other activity turns the arrow 180 degrees about Y to mirror
	/// it.
	/// </summary>
	public void SetArrowEffect()
	{
		if (_objEffectArrow != null)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.OBJ_FX_ARROW, _objEffectArrow);
			_objEffectArrow = null;
		}
		if (_objEffectArrow == null)
		{
			_objEffectArrow = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.OBJ_FX_ARROW, _objFxAnchor, true);
		}
		if (reportInfo.battleReportInfo.fleetActivityType == FLEET_ACTIVITY_TYPE.SORTIE_READY || reportInfo.battleReportInfo.fleetActivityType == FLEET_ACTIVITY_TYPE.RALLY_READY)
		{
			_objEffectArrow.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		}
		else
		{
			_objEffectArrow.transform.eulerAngles = new Vector3(0f, 180f, 0f);
		}
	}

	/// <summary>
	/// Expects the row data at index 1 of obj. If that element is not a
	/// GridItem_BattleReportItemInfo, the cast leaves reportInfo null and Set returns without
	/// drawing.
	/// </summary>
	public override void SetGridData(params object[] obj)
	{
		base.SetGridData(obj);
		reportInfo = obj[1] as GridItem_BattleReportItemInfo;
		Set();
	}

	/// <summary>
	/// Refreshes the countdown label and progress bar from reportInfo.
	/// </summary>
	private void SetTime()
	{
		if (reportInfo != null)
		{
			string timeText = "00:00:00";
			// remainTime is only recomputed while it is still positive. Once it reaches zero or
			// less, the text stays "00:00:00".
			if (reportInfo.battleReportUI.remainTime > 0)
			{
				reportInfo.battleReportUI.remainTime = PublicMethod.leftUTCDueDay(reportInfo.battleReportInfo.completeTime);
				timeText = PublicMethod.leftGameTimeToUTCString(reportInfo.battleReportInfo.completeTime);
			}
			((UIProgressBar)_sliderTime).value = 1f - (float)reportInfo.battleReportUI.remainTime / (float)reportInfo.battleReportUI.totalSec;
			// Rally rows label the time as rallying, and all other activities label it as sailing.
			// Both use localized text keys.
			if (reportInfo.battleReportInfo.fleetActivityType == FLEET_ACTIVITY_TYPE.RALLY_READY)
			{
				_lblLastTime.text = $"{ValtaNix.NTextManager.Instance.GetText("UI_WATCHTOWER_NOW_RALLYING")} : {timeText}";
			}
			else
			{
				_lblLastTime.text = $"{ValtaNix.NTextManager.Instance.GetText("UI_FIELD_MENU_FLEET_SAIL")} : {timeText}";
			}
		}
	}

	/// <summary>
	/// Closes the status dialog, then moves the field to the player's party position. Grid X
	/// becomes world X and grid Y becomes world Z, with height 0.
	/// </summary>
	private void OnClick_Coordinate()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		int positionX = reportInfo.battleReportUI.mineParty.positionX;
		int positionY = reportInfo.battleReportUI.mineParty.positionY;
		UIFormManager.Instance.CloseUIForm<StatusDlg>("StatusDlg");
		NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(positionX, 0f, positionY));
	}

	/// <summary>
	/// Same as OnClick_Coordinate, but for the other party's position.
	/// </summary>
	private void OnClick_Coordinate2()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		int positionX = reportInfo.battleReportUI.otherParty.positionX;
		int positionY = reportInfo.battleReportUI.otherParty.positionY;
		UIFormManager.Instance.CloseUIForm<StatusDlg>("StatusDlg");
		NrTSingleton<User>.Instance.ForceMoveFieldStage(new Vector3(positionX, 0f, positionY));
	}

	/// <summary>
	/// Closes the status dialog. The field stage is only entered when CheckCanMoveToField allows
	/// it; otherwise nothing more happens.
	/// </summary>
	private void OnClick_ExtBtn()
	{
		UIFormManager.Instance.CloseUIForm<StatusDlg>("StatusDlg");
		if (NrTSingleton<User>.Instance.CheckCanMoveToField(true))
		{
			GameMain.Instance.ChangeStage(typeof(FieldStage));
			// The rally dialog cannot open until the field stage is running. The callback is
			// therefore reserved for the eFieldOnUpdate event, and only then is the detail dialog
			// opened with this row's shipGroupIDX as the rally ID.
			NrTSingleton<Territory>.Instance.ReserveFieldChangeEvent(delegate(int value)
			{
				AssembleDetailDlg_new assembleDetailDlg_new = UIFormManager.Instance.OpenUIForm<AssembleDetailDlg_new>("AssembleDetailDlg_new", "UI Root", true);
				assembleDetailDlg_new.SetRallyID(reportInfo.battleReportInfo.shipGroupIDX);
			}, FieldEventType.eFieldOnUpdate);
		}
	}

	/// <summary>
	/// Public entry point that redraws the row from the current reportInfo without new grid data.
	/// </summary>
	public void Refresh()
	{
		Set();
	}

	/// <summary>
	/// Rows the player started count as outgoing: they show the right-pointing arrow and a yellow
	/// bar. All others show the left-pointing arrow and a red bar.
	/// </summary>
	private void SetFxArrow()
	{
		bool isOutgoing = false;
		if (reportInfo.battleReportUI.goType == BattleReportUI.GoType.MinePartyStart)
		{
			isOutgoing = true;
		}
		SetActive(Components.FX_UI_BattleArrow_toR, isOutgoing);
		SetActive(Components.FX_UI_BattleArrow_toL, !isOutgoing);
		if (isOutgoing)
		{
			_sliderBar.color = CommonUiColorInfo.Find(COLOR_INDEX.Yellow);
		}
		else
		{
			_sliderBar.color = CommonUiColorInfo.Find(COLOR_INDEX.Red);
		}
	}
}

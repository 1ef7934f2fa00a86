/*
 * Keeps the signed-in player's army-side state on the shared User singleton: ships, carriers,
 * squadrons, freight, map position, resources and shop handles. The Set overloads copy server
 * packets into this state, and Initialize and AllClear wipe it between sessions. Query methods
 * read the ship and squadron dictionaries to answer slot, count and placement questions for the
 * UI. Some setters also reach into open UI forms and the Territory singleton, so they depend on
 * those already existing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DEFINE;

public partial class User : NrTSingleton<User>
{
	public long BACPoint
	{
		get { return _bac; }
		// Only a real change notifies listeners. Each callback gets the resource type, the signed
		// delta and the new total. For example, going from 100 to 130 passes delta 30 and value
		// 130. Setting the same value again notifies no one.
		set
		{
			Int64 delta = value - _bac;
			_bac = value;

			if (delta != 0)
			{
				int count = this.onChangeResource.Count;
				if (count > 0)
				{
					for (int i = 0; i < count; i++)
					{
						this.onChangeResource[i](GameDefine.eRESOURCE_TYPE.eRESOURCE_TYPE_BAC_POINT, delta, value);
					}
				}
			}
		}
	}

	/// <summary>
	/// Shows the honor gain as a popup, measured against the current HonorPoint. It does not store
	/// newPoint, so the caller must update HonorPoint afterwards or the next call measures against
	/// the old value.
	/// </summary>
	public void ShowHonorPoint(long newPoint)
	{
		Int64 point = newPoint - HonorPoint;
		// Zero or negative changes show nothing. Because only positive values reach the format,
		// the "+##" section is the one used, so 25 displays as "+25".
		if(point > 0)
		{
			PopUpBattlePowerDlg popUpDlg = UIFormManager.Instance.GetUIForm<PopUpBattlePowerDlg>("PopUpBattlePowerDlg"
																								,"UI Root");
			if(null == popUpDlg)
			{
				popUpDlg = UIFormManager.Instance.OpenUIForm<PopUpBattlePowerDlg>("PopUpBattlePowerDlg"
																										,"UI Root"
																										,true
																										);
				
				popUpDlg.Set("[99ff00]" + string.Format("{0:+##;-##;0}", point), PopUpBattlePowerDlg.BattlePowerType.eHonorPoint);
			}
			else
			{
				// A popup that is already open is reused and pushed above the top-most form, so it
				// is not hidden behind later windows.
				popUpDlg.Set("[99ff00]" + string.Format("{0:+##;-##;0}", point), PopUpBattlePowerDlg.BattlePowerType.eHonorPoint);
				popUpDlg.SetPanelDepth(UIFormManager.Instance.LastDepth + 10);
			}
		}
	}

	public void ShowBattlePower(long newPoint)
	{
		// No gain is shown unless the main top bar exists and is active.
		MainTopDlg dlg = UIFormManager.Instance.FindUIForm<MainTopDlg>("MainTopDlg");
		if(null == dlg)
			return;
		
		if(false == dlg.isActiveAndEnabled)
			return;
		
		// Example: newPoint 1200, stored power 1000, and the carrier still locked with a base
		// carrier power of 150. The shown gain is then 1200 - 1000 - 150 = 50, so a locked
		// carrier's built-in power never counts as a gain.
		Int64 point = newPoint - User.Instance.LORD.GetBattlePower();
        if ( false == Territory.Instance.IsCarrierUnlock())
            point -= User.Instance.LORD.GetBaseCarrierBattlePower();
		
		if(point > 0)
		{
			PopUpBattlePowerDlg popUpDlg = UIFormManager.Instance.GetUIForm<PopUpBattlePowerDlg>("PopUpBattlePowerDlg"
																								, "UI Root");
			
			if(null == popUpDlg)
			{
				popUpDlg = UIFormManager.Instance.OpenUIForm<PopUpBattlePowerDlg>("PopUpBattlePowerDlg"
																										,"UI Root"
																										,true
																										);
				
				popUpDlg.Set("[99ff00]" + string.Format("{0:+##;-##;0}", point), PopUpBattlePowerDlg.BattlePowerType.eBattlePower);
			}
			else
			{
				popUpDlg.Set("[99ff00]" + string.Format("{0:+##;-##;0}", point), PopUpBattlePowerDlg.BattlePowerType.eBattlePower);
			}
		}
	}
	//------------------------------------------------------------
	private long _guardTime = 0;
	public long GuardTime
	{

		get
		{
			return _guardTime;
		}
		set
		{
			_guardTime = value;
		}
	}
	//------------------------------------------------------------
	private int _fame = 0;
	public int Fame
	{ 
		
		get
		{
			return _fame;
		}
		set
		{
			_fame = value;
		}
	}

	private Int16 _killMonsterLevel = 0;
	public Int16 KillMonsterLevel
	{
		set
		{
			this._killMonsterLevel = value;
		}
		get
		{
			return this._killMonsterLevel;
		}
	}

	private int _killEmperorKind = 0;
	public int KillEmperorKind
	{
		set
		{
			this._killEmperorKind = value;
		}
		get
		{
			return this._killEmperorKind;
		}
	}

	public GameLogic.Field.FieldType Field_Type
	{
		get
		{
			// The field type is chosen only from the current main stage name. Any stage other than
			// the two special ones counts as a normal field.
			if( GameMain.Instance.mainStage.Equals( "StoryStage" ) )
				return GameLogic.Field.FieldType.IS_STORY;
			if( GameMain.Instance.mainStage.Equals( "IntroStage" ) )
				return GameLogic.Field.FieldType.IS_INTRO;
			return GameLogic.Field.FieldType.IS_NORMAL;
		}
	}

	public short GetHomeBaseFieldPosX
	{
		get
		{
			return this._field_Pos_X;
		}
	}

	public short GetHomeBaseFieldPosY
	{
		get
		{
			return this._field_Pos_Y;
		}
	}

	/// <summary>
	/// Story and intro fields always sit at 0. On normal fields, HOME gives the home base cell, and
	/// FORWARD_DEPLOY gives the forward cell only while a forward deployment is active, otherwise
	/// home. Any other departure side falls through the switch and returns 0.
	/// </summary>
	public short Field_Pos_X(GameLogic.Field.FieldType ftype, GameDefine.eDEPARTURE_SIDE eDepartureSide)
	{
		if( ftype != GameLogic.Field.FieldType.IS_STORY && ftype != GameLogic.Field.FieldType.IS_INTRO )
		{
			short posX = 0;

			switch(eDepartureSide)
			{
				case GameDefine.eDEPARTURE_SIDE.HOME: posX = GetHomeBaseFieldPosX; break;
				case GameDefine.eDEPARTURE_SIDE.FORWARD_DEPLOY:
					if(Territory.Instance.IsForwardDeploying())
					{
						posX = Territory.Instance.GetForwardDeployFieldPosX();
					}else
					{
						posX = GetHomeBaseFieldPosX;
					}
					break;
			}
			
			return posX;
		}
		else
			return 0;
	}
	
	/// <summary>
	/// Shorthand that always measures from the home base.
	/// </summary>
	public short Field_Pos_X(GameLogic.Field.FieldType ftype)
	{
		return Field_Pos_X(ftype, GameDefine.eDEPARTURE_SIDE.HOME);
	}
	
	/// <summary>
	/// Mirrors Field_Pos_X for the Y axis, with the same story/intro, home and forward-deploy
	/// rules.
	/// </summary>
	public short Field_Pos_Y(GameLogic.Field.FieldType ftype, GameDefine.eDEPARTURE_SIDE eDepartureSide)
	{
		if( ftype != GameLogic.Field.FieldType.IS_STORY && ftype != GameLogic.Field.FieldType.IS_INTRO )
		{
			short posY = 0;
			
			switch(eDepartureSide)
			{
				case GameDefine.eDEPARTURE_SIDE.HOME: posY = GetHomeBaseFieldPosY; break;
				case GameDefine.eDEPARTURE_SIDE.FORWARD_DEPLOY:
					if(Territory.Instance.IsForwardDeploying())
					{
						posY = Territory.Instance.GetForwardDeployFieldPosY();
					}else
					{
						posY = GetHomeBaseFieldPosY;
					}
					break;
			}

			return posY;
		}
		
		return 0;
	}

	public short Field_Pos_Y(GameLogic.Field.FieldType ftype)
	{
		return Field_Pos_Y(ftype, GameDefine.eDEPARTURE_SIDE.HOME);
	}
	
	/// <summary>
	/// In story and intro fields, only the origin cell belongs to the player. On normal fields, the
	/// home cell matches, and so does the assault cell, but only while an assault is under way.
	/// </summary>
	public bool IsMyIsle(GameLogic.Field.FieldType ftype, short posX, short posY)
	{
		switch( ftype )
		{
		case GameLogic.Field.FieldType.IS_STORY: return (posX == 0 && 0 == posY);
		case GameLogic.Field.FieldType.IS_INTRO: return (posX == 0 && 0 == posY);
		default:
			{
				if(this._field_Pos_X == posX && this._field_Pos_Y == posY)
					return true;

				if(Territory.Instance.IsAssaulting())
				{
					if(Territory.Instance.GetAssaultFieldPosX() == posX && Territory.Instance.GetAssaultFieldPosY() == posY)
						return true;
				}
				
				return false;
			}
		}
	}

	public bool IsMyCarrier(short posX, short posY)
	{
		// Compares against the forward-deploy cell without checking whether a deployment is
		// currently active.
		if (Territory.Instance.GetForwardDeployFieldPosX() == posX && Territory.Instance.GetForwardDeployFieldPosY() == posY)
			return true;
		return false;
	}

	public bool IsForceField_Pos { get { return this._isForceField_Pos; } private set { this._isForceField_Pos = value; } }
	public short ForceField_Pos_X { get { return this._ForceField_Pos_X; } private set { this._ForceField_Pos_X = value; } }
	public short ForceField_Pos_Y { get { return this._ForceField_Pos_Y; } private set { this._ForceField_Pos_Y = value; } }
	
	public BuffStatManager GetBuffStatManager()
	{
		return BuffStatManager.Get(this.UID, GameLogic.BuffEx.eBUFF_HOLDER.HOLDER_USER);
	}

	public Subscriber subscriber { get { return this.m_subscriber; } }

	public GameLogic.BuffEx.BuffTable gmBuffTable { get { return GetBuffStatManager()[ 63 ]; } }

	public GoldShop GoldShop
	{
		get
		{ 
			return this.goldShop;
		}
	}

	public PackageShop PackageShop
	{
		get
		{ 
			return this.packageShop;
		}
	}

	public PopupShop PopupShop
	{
		get
		{ 
			return this.popupShop;
		}
	}

	public PeriodPackageShop PeriodPackageShop
	{
		get
		{
			return this.periodPackageShop;
		}
	}

	public bool IsPossibleFirstPurchaseReward
	{
		get
		{
			return this._isPossibleFirstPurchaseReward;
		}
		set
		{
			if(this._isPossibleFirstPurchaseReward != value)
			{
				this._isPossibleFirstPurchaseReward = value;
				MainBmButtonDlg dlg = UIFormManager.Instance.FindUIForm<MainBmButtonDlg>( "MainBmButtonDlg");
				if (null != dlg)
				{
					dlg.UpdateFirstPurchaseEvent();
				}
			}
		}
	}

	public void SetShipLaunching(bool shipLaunching)
	{
		this.ShipLaunching = shipLaunching;
	}

	public bool IsShipLaunching()
	{
		return this.ShipLaunching;
	}

	public MonthRewardShop MonthRewardShop
	{
		get
		{ 
			return this.monthRewardShop;
		}
	}

	public ShipDecommissionManager ShipDecommissionManager
	{
		get
		{
			return this.shipDecommissionManager;
		}
	}

	public LorrorixShop LorrorixShop
	{
		get
		{ 
			return this.lorrorixShop;
		}
	}

	public GuildActiveSkillBuffTableContainer GuildActiveSkillBuffTable
	{
		get
		{
			return this._GuildActiveSkillBuffTable;
		}
	}

	/// <summary>
	/// Resets per-session state across many managers when the session ends. Several flags are set
	/// back to true rather than false so the first-purchase notices and territory monster search
	/// run again in the next session.
	/// </summary>
	public void AllClear()
	{
		NrTSingleton<GuildManager>.Instance.Clear();

		this._lordSkillTree.Clear();
		this._rsSkillTree.Clear();

        TerritoryUnit_TrainingUnit.DestroyAll ();
		this._dicUserLimitCount.Clear();

		this.stopGoldBuySound = false;

		// Re-allows the crew reward request so a new session can send it again.
		this.enableGS_SHIP_CREW_REWARD_GET_REQ = true;

		this.mailBox.Clear();

		CHAT.ChatManager.Instance.ClearAll ();

		DPoint.Release();

		this._masterContainer.Clear();
		this._supportedMasters.Clear();
		this._targetMasters.Clear();
		this._targetSupportedMasters.Clear();

		this._accumPaymentInfo.Clear();
		this.m_ProtectionLogList.Clear();

		this._killEmperorKind = 0;

		ChallengeGateInfo.OnStop();

		// Aircraft
		m_DicSquadron.Clear();

		this.FindMonsterFromTerritory = true;
		this.IsNoticeGoldFirstPurchase = true;
		this.IsNoticeFirstPurchase = true;
		this._shopNextOpenUrlTime = 0;

		this.ShipDecommissionManager.Clear();
	}

	public void ClearPlatformInfo()
	{
		this.FacebookStatus = 0;
		this.FriendSupportRewardCount = 0;
		this.FriendActivityRewardCount = 0;

		this.lorrorixShop.Clear();
	}
	
	public void ClearWatchInfos()
	{
		// The war grid is refreshed only if the status dialog exists, is visible and is not
		// showing its work tab. Otherwise nothing happens.
		if (null != UIFormManager.Instance.FindUIForm<StatusDlg>("StatusDlg"))
		{
			StatusDlg return_dlg = UIFormManager.Instance.GetUIForm<StatusDlg>("StatusDlg", "UI Root");
			if (null != return_dlg && return_dlg.Visible)
			{
				if (!return_dlg._isWorkTab)
				{
					return_dlg.RefreshWarGrid(true);
				}
			}
		}
	}
	
	/// <summary>
	/// True when any real ship (kind above 0) is placed in a slot (position index 0 or more) and is
	/// not assigned to a ship group. Null entries and kind 0 or less are ignored.
	/// </summary>
	public bool HasShipInTerritory()
	{
		foreach (KeyValuePair<long, Ship> cur in _dicShipInfo)
		{
			if (cur.Value == null)
				continue;
			
			if(cur.Value.ShipKind <= 0)
				continue;
			
			if(cur.Value.m_posIndex >= 0)
			{
				if(cur.Value.ShipGroupID <= 0)
				{
					return true;
				}
			}
		}

		return false;
	}
	
	/// <summary>
	/// Same filter as HasShipInTerritory, with one more condition: the ship's current durability
	/// must be below zero.
	/// </summary>
	public bool HasBrokenShipInTerritory()
	{
		foreach (KeyValuePair<long, Ship> cur in _dicShipInfo)
		{
			if (cur.Value == null)
				continue;
			
			if(cur.Value.ShipKind <= 0)
				continue;
			
			if(cur.Value.m_posIndex >= 0)
			{
				if(cur.Value.ShipGroupID <= 0)
				{
					if(cur.Value.GetCurDuability() < 0)
						return true;
				}
			}
		}
		
		return false;
	}

	/// <summary>
	/// A real ship with a negative position index has no slot yet. The first such ship makes this
	/// true.
	/// </summary>
	public bool HaveLaunchingShip()
	{
		foreach(KeyValuePair<long, Ship> cur in this._dicShipInfo)
		{
			if (cur.Value == null)
				continue;

			if( cur.Value.ShipKind <= 0 )
				continue;

			if(cur.Value.m_posIndex < 0)
				return true;
		}

		return false;
	}

	/// <summary>
	/// Resets identity, resources, position and the ship, shop and squadron containers before login
	/// data arrives. It then fires OnLoginEvent and always returns true.
	/// </summary>
	public bool Initialize()
	{
		this._uid = 0;
		this._carrierID = 0;
		
		this._charname	= string.Empty;
		
		this.Level		= 0;
		this.Exp		= 0;
		this.Gold		= 0;

		this._vipExp	= 0;
		
		this._field_Pos_X		= 0;
		this._field_Pos_Y		= 0;

		this._dicShipInfo.Clear();
		this._dicShipBunkerInfo.Clear();
		this._ListShipInfo.Clear();

		this._dicShopInfo.Clear();
		this._dicPriceInfo.Clear();

		this.m_DicSquadron.Clear();
		this.m_DicSquadronBunkerInfo.Clear();

		// Clears both the guild's buffs and the player's own buffs. This assumes GuildManager
		// already has a guild object.
		ClearBuffStatTable();

		// Installs the inventory warning logger. It reuses the shared localstr builder, so setting
		// Length to 0 first stops earlier text leaking into the message. The current _uid is read
		// when the warning fires, not when the logger is installed.
		NrTSingleton<Inventory>.Instance.logCallback = (v) =>
			{
				localstr.Length = 0;
				
				string strTemp = localstr.Append("[!!! Hit Native Item In Inven !!!] ").AppendFormat("UID: {0} | {1}", this._uid, v).ToString();
				NDream.WDebug.FLogWarning(strTemp);
			};
		
		this.m_UserPreDeparture.Init();
			

		QuestManager.Instance.Clear();

		if(null != OnLoginEvent)
		{
			OnLoginEvent();
		}
		
		return true; 
	}

	/// <summary>
	/// Applies the full object list sent after login. BACPoint is assigned through its setter, so
	/// change listeners fire with the difference from the previous value. _level is written
	/// directly, skipping whatever the Level setter does.
	/// </summary>
	public void Set(PROTOCOL.FLATBUFFERS.GS_ALL_OBJLIST_NFY allInfo)
	{
		this._uid		= allInfo.I64Uid;
        _userSN = allInfo.UserSN;
		this.GUILDID	= allInfo.GuildID;
		this.GuildMemberRank	= allInfo.GuildMemberRank;

		// NickName
		this._charname	= 0 < allInfo.SzNickNameLength ? TKString.BytesString(allInfo.GetSzNickNameBytes()) : string.Empty;
		
		this._level		= allInfo.I16Level;
		this.Exp		= allInfo.I32Exp;
		this.Gold		= allInfo.I32Gold;
		
		this.MasterLevel = allInfo.MAsterLevel;
		this.HonorPoint	= allInfo.HonorPoint;
		this.BACPoint	= allInfo.Bac;

		this.Fame = allInfo.Fame;
		this.KillMonsterLevel = allInfo.KillMonsterLevel;
		this.KillEmperorKind = allInfo.KillEmperorKind;

		this.TutorialStatus = allInfo.TutorialSTatus;
		this.SeasonEventFreeItemRewardedTime = allInfo.SeasonEventFreeItemRewardedTime;
		
		this.GuildLeavedTime = allInfo.GuildLeavedTime;

		attendanceShortTerm.Init(this._uid);

		// Hands the inventory the buff tables it reads item-active and equipment buffs from. This
		// needs UID to be set first, because the buff manager is looked up by UID.
		NrTSingleton<Inventory>.Instance.ItemActiveBuffTable = GetBuffStatManager()[33];
		NrTSingleton<Inventory>.Instance.EquipmentBuffTable = GetBuffStatManager()[4];

		guideData.DataLoad();

		// Gamble counters are only overwritten when the packet carries them. Otherwise the earlier
		// values stay.
		if (null != allInfo.GambleData)
		{
			this._gambleData.DiceLastPlayTime = allInfo.GambleData.DiceLastPlayTime;
			this._gambleData.DiceLastFreeGetTime = allInfo.GambleData.DiceFreeGetTime;
			
			this._gambleData.DiceFreeCount = allInfo.GambleData.DiceFreeCount;
			this._gambleData.DicePlayCount = allInfo.GambleData.DicePlayCount;
			
			this._gambleData.DiceGoldPlayCount_Food = allInfo.GambleData.DiceGoldPlayCountFood;
			this._gambleData.DiceGoldPlayCount_Oil = allInfo.GambleData.DiceGoldPlayCountOil;
			this._gambleData.DiceGoldPlayCount_Iron = allInfo.GambleData.DiceGoldPlayCountIron;
			this._gambleData.DiceGoldPlayCount_Silver = allInfo.GambleData.DiceGoldPlayCountSilver;
		}

		// The territory is re-initialised before its work-slot expiry is set, so the expiry is not
		// wiped by Init.
		NrTSingleton<Territory>.Instance.Init();
		NrTSingleton<Territory>.Instance.SetWorkSlotExpireTime(allInfo.SlotWorkExpireTime);

		isReadTuto_Intro = allInfo.IsReadTutoIntro > 0;
		battleRewardStart = allInfo.BattleReward;

		// The skip-tutorial option can only turn the intro flag on, never off.
		isReadTuto_Intro |= GameFramework.Instance.skipTutorialIntro;

		m_i32NumberOfWeeks = allInfo.NumOfweek;
		m_i32NumberOfDays = allInfo.NumOfday;
		m_bDailyActive = (allInfo.DailyActive > 0) ? true : false;
		long tempTime = 0;
		this.m_i64DailyStartDate = tempTime;

		// Daily bonus rows are looked up by week number plus one, then by day. The result is the
		// delay in seconds before the daily reward starts, stored in m_i64DailyStartDate.
		Datas.DailybonusInfoData info = Datas.DailybonusInfo.Find(m_i32NumberOfWeeks + 1);
		if(null != info)
		{
			Datas.DailybonusInfo.DailyInfo Reward_Day = info.GetDailyInfo(m_i32NumberOfDays);
			if(null != Reward_Day)
			{
				// With a fixed reward time, the delay is date plus reward time minus server time.
				// It can come out zero or negative, and the check below handles that.
				if(Reward_Day.Time > 0)
				{
					tempTime = allInfo.NumOfDate + Reward_Day.Time;
					this.m_i64DailyStartDate = tempTime - allInfo.NumOfServerDate;
				}
				else if(allInfo.NumOfDate > 0)
				{
					// With no fixed time, the delay runs to the next UTC midnight. For example, a
					// server time of 22:30 UTC gives 1.5 hours, which is 5400 seconds.
					m_i64DailyServerDate = allInfo.NumOfServerDate;
					DateTime temUTC = PublicMethod.GetDueDate_Utc(m_i64DailyServerDate);
					DateTime nowSplit = new DateTime(temUTC.Year, temUTC.Month, temUTC.Day);
					nowSplit = nowSplit.AddDays(1);
					TimeSpan _times = nowSplit - temUTC;
					m_i64DailyStartDate = (int)_times.TotalSeconds;
				}
			}
		}
		
		// A delay of zero or less means the daily reward is already available. Otherwise the top
		// bar starts its countdown, if that bar is open.
		if(m_i64DailyStartDate <= 0)
		{
			m_i64DailyStartDate = 0;
			m_bDailyActive = true;
		}
		else
		{
			MainTopDlg mtdlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
			if ( null != mtdlg)
			{
				mtdlg.dailyTimer();
			}
		}
	}
	
	/// <summary>
	/// Stores the login reply: identity, block status, region and the monster-search counters. It
	/// does not touch resources or position.
	/// </summary>
	public void Set(PROTOCOL.FLATBUFFERS.GS_LOGIN_ACK loginInfo)
	{
		this._uid		= loginInfo.I64Uid;
		this.GUILDID	= loginInfo.GuildID;
		
		this._blockMode		= loginInfo.BlockMode;
		this._unblockDate	= loginInfo.UnblockDate;
		
		this.Region = loginInfo.Region;

		this.findMonster.FindCount = loginInfo.FindMonsterCount;
		this.findMonster.FindStartTime = loginInfo.FindMonsterStartTime;
	}

	public void Set(PROTOCOL.FLATBUFFERS.GS_TERRITORYINFO_NFY TerritoryInfo)
	{
		this.Score		= TerritoryInfo.Score;

		this.Food		= TerritoryInfo.Food;
		this.Oil		= TerritoryInfo.Oil;
		this.Iron		= TerritoryInfo.Iron;
		this.Silver		= TerritoryInfo.Silver;

		long guardTime = 0;
		// A positive guard time arrives relative to now and is stored as an absolute time. For
		// example, 3600 at time 1,000,000 becomes 1,003,600. Zero or negative values are stored
		// unchanged.
		if(TerritoryInfo.GuardTime > 0)
		{
			guardTime =  TerritoryInfo.GuardTime + PublicMethod.time();
		}
		else
		{
			guardTime = TerritoryInfo.GuardTime;
		}
		this.GuardTime = guardTime;

		// This packet is what fills the home base cell that Field_Pos_X and Field_Pos_Y read.
		this._field_Pos_X = TerritoryInfo.CellX;
		this._field_Pos_Y = TerritoryInfo.CellY;
	}

	/// <summary>
	/// Copies the lord packet into the lord object and the profile image cache, then asks for a
	/// fresh rank entry.
	/// </summary>
	public void Set(PROTOCOL.FLATBUFFERS.LORD i_info)
	{
		this._lord.SetLevel(i_info.Level);
		this._lord.SetExp(i_info.Exp);
		this._lord.SetStamina(i_info.Stamina);
		this._lord.SetSack(i_info.SackPoint);
		
		this._lord.SetImage(i_info.ImageID);
		// A new manager instance is used. The player's own image is reset before both the "other"
		// and "my" cache entries are set to the same image.
		UserProfile.ProfileImageManager profileImageManager = new UserProfile.ProfileImageManager();
		profileImageManager.ResetMyProfileImage();
		UserProfile.ProfileImage myProfile;
		myProfile = new UserProfile.ProfileImage();
		myProfile.imageID = i_info.ImageID;
		myProfile.profilePath = TKString.BytesString(i_info.GetProfilePathBytes());
		profileImageManager.SetOtherProfileImage(myProfile);
		profileImageManager.SetMyProfileImage(myProfile);
		
		this._lord.SetName(TKString.BytesString(i_info.GetNameBytes()));
		
		// The loop runs once, so only skill point slot 0 is copied.
		for(int i = 0; i < 1; ++i)
		{
			this._lord.SetSkillPoint(i, i_info.GetSkillPoint(i));
		}
		this._lord.SetAllBattlePower(i_info.BattlePower.BattlePower,i_info.BattlePower.ShipPower,i_info.BattlePower.StrikingPower,i_info.BattlePower.HousePower,i_info.BattlePower.LordPower,i_info.BattlePower.MakingPower,i_info.BattlePower.ReserchEPower,i_info.BattlePower.MissilePower, i_info.BattlePower.SquadronPower, i_info.BattlePower.CarrierPower);
        
		NrTSingleton<RANKING.RankManager>.Instance.Send_MyRankinfo_Get_Req(false);
	}
	
	/// <summary>
	/// Sack cost for an attack grows when the target's castle is far below the player's castle
	/// (building kind 1). For example, if the ratio constant were 5000, the exponent would be 0.5.
	/// A level gap of 9 would then add floor(3) = 3 to the base cost, but only when the gap reaches
	/// SackConsumeLevel.
	/// </summary>
	public long GetConsumeSackPoint(int targetLevel)
	{
		long consumption = Datas.ConstInfo.SackSailingForAttack;
	
		double myCastleLevel = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(1);
		double diff = myCastleLevel - targetLevel;
        double ConstRatio = (Datas.ConstInfo.SackConsumeRatio / 10000d);
        long addSackCount = (long)System.Math.Floor(System.Math.Pow(diff, ConstRatio));
		if(diff >=  Datas.ConstInfo.SackConsumeLevel)
			consumption = Datas.ConstInfo.SackSailingForAttack + addSackCount;
		return consumption;
		
	}

	private void ClearBuffStatTable()
	{
		NrTSingleton<GuildManager>.Instance.GetGuild().GetBuffStatManager().ClearAllBuffs();
		GetBuffStatManager().ClearAllBuffs();
	}

	/// <summary>
	/// Bunker units and null input are ignored. A known ShipUID is replaced in place in both the
	/// dictionary and the list, so list order is kept. A new ShipUID is appended to both.
	/// </summary>
	public void AddShipInfo(Ship shipInfo)
	{
		if (shipInfo == null) return;
        if (shipInfo.IsBunkerUnit) {
            return;
        }
        if (recoveryShips.Exists(p=>p.ShipUID == shipInfo.ShipUID))
        {
            recoveryShips.Remove(shipInfo);
        }
		
		Ship tempShip = null;
		if (_dicShipInfo.TryGetValue(shipInfo.ShipUID, out tempShip))
		{
			_dicShipInfo[shipInfo.ShipUID] = shipInfo;
			for (int i = 0; i < _ListShipInfo.Count; ++i)
			{
				if (_ListShipInfo[i] == null) continue;
				if (_ListShipInfo[i].ShipUID == shipInfo.ShipUID)
				{
					_ListShipInfo[i] = shipInfo;
				}
			}
			
		}
		else
		{
			this._dicShipInfo.Add(shipInfo.ShipUID, shipInfo);
			this._ListShipInfo.Add(shipInfo);
		}
	}

    public void ClearCarrierInfo()
    {
        // Each carrier is cleared before the dictionary is emptied.
        foreach (System.Collections.Generic.KeyValuePair<long, Carrier> item in _dicACCInfo)
        {
            item.Value.Clear();
        }
        _dicACCInfo.Clear();
    }

    /// <summary>
    /// A carrier with a known ID replaces the first entry whose value carries that same ID, then
    /// stops. A new ID is added. Null input is ignored.
    /// </summary>
    public void AddCarrierInfo(Carrier carrierInfo)
	{        
        if (carrierInfo == null) return;

        Carrier tempCarrier = null;
        if (_dicACCInfo.TryGetValue(carrierInfo.m_iCarrierID, out tempCarrier))
        {
            tempCarrier = carrierInfo;
            System.Collections.Generic.Dictionary<long, Carrier>.Enumerator iter = _dicACCInfo.GetEnumerator();
            while (iter.MoveNext())
            {
                if (iter.Current.Value == null)
                    continue;
                if (iter.Current.Value.m_iCarrierID == carrierInfo.m_iCarrierID)
                {
                    _dicACCInfo[iter.Current.Key] = carrierInfo;
                    return;
                }
            }
        }
        else
        {
            this._dicACCInfo.Add(carrierInfo.m_iCarrierID, carrierInfo);
        }
    }

    /// <summary>
    /// Hangar slots are checked first. Bunker slots count only once the castle reaches the level at
    /// which the cave is shown.
    /// </summary>
    public bool CheckMakeableSquadron()
    {
        int cnt = MaxSquadronSlotCountByHangarLv() - GetValidSquadronCount();
        if (cnt > 0)
            return true;

        if (NrTSingleton<Territory>.Instance.GetCastleLevel() >= Datas.ConstInfo.CaveIconShowCastleLevel)
        {
            cnt = NrTSingleton<Territory>.Instance.GetUnderBunkerOpenSlotCount() - GetValidBunkerSquadronCount();
            if (cnt > 0)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Same checks as CheckMakeableSquadron, but it reports where the new squadron would go: 0 for
    /// the hangar, 1 for the bunker, -1 when both are full.
    /// </summary>
    public int ArrangeSquadron()
    {
        int cnt = MaxSquadronSlotCountByHangarLv() - GetValidSquadronCount();
        if (cnt > 0)
            return 0;
        if (NrTSingleton<Territory>.Instance.GetCastleLevel() >= Datas.ConstInfo.CaveIconShowCastleLevel)
        {
            cnt = NrTSingleton<Territory>.Instance.GetUnderBunkerOpenSlotCount() - GetValidBunkerSquadronCount();
            if (cnt > 0)
                return 1;
        }
        return -1;
    }

    /// <summary>
    /// Checks the hangar only and ignores bunker space.
    /// </summary>
    public bool CheckAirFactoryProductSlot()
    {
        int cnt = MaxSquadronSlotCountByHangarLv() - GetValidSquadronCount();
        if (cnt > 0)
            return true;
        return false;
    }

    public bool CheckBunkerEmptySlot()
    {
        // Below the cave castle level, the bunker is not in play yet, so this reports a free slot.
        if (NrTSingleton<Territory>.Instance.GetCastleLevel() < Datas.ConstInfo.CaveIconShowCastleLevel)
            return true;
        int cnt = NrTSingleton<Territory>.Instance.GetUnderBunkerOpenSlotCount() - GetValidBunkerSquadronCount();
        if (cnt > 0)
            return true;
        return false;
    }

    /// <summary>
    /// Uses building kind 7. Its level's Value3 sets the ship cap, and waitingShipCnt raises that
    /// cap. For example, with Value3 10, 2 waiting and 11 owned ships, 11 is below 12, so this is
    /// true. A missing building or missing level data returns false.
    /// </summary>
    public bool CheckMakeableShip(int waitingShipCnt = 0)
    {
        TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByKind(7);
        if(controller == null)	
            return false;

        TerritoryBuilding building = controller.BuildingData;

        Datas.BuildingInfoData buildingInfo = Datas.BuildingInfo.Find(7, building.Level);
        if(buildingInfo == null) return false;		
        int ownCnt = _dicShipInfo.Count;
        // Once the cap is reached, a free bunker slot can still allow a new ship, but only at or
        // above the cave castle level.
        if (ownCnt >= buildingInfo.Value3 + waitingShipCnt)
        {
            if (NrTSingleton<Territory>.Instance.GetCastleLevel() >= Datas.ConstInfo.CaveIconShowCastleLevel)
            {
                int bunkerCnt = NrTSingleton<Territory>.Instance.GetBunkerShipNum();
                int bunkerOpenSlotCnt = NrTSingleton<Territory>.Instance.GetUnderBunkerOpenSlotCount();
                if(bunkerCnt < bunkerOpenSlotCnt)
                    return true;
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// Same rules as CheckMakeableShip, expressed as a placement: 0 for a normal slot, 1 for the
    /// bunker, -1 for none or missing building data.
    /// </summary>
    public int ArrangeShip(int waitingShipCnt = 0)
    {
        TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByKind(7);
        if (controller == null)
            return -1;

        TerritoryBuilding building = controller.BuildingData;

        Datas.BuildingInfoData buildingInfo = Datas.BuildingInfo.Find(7, building.Level);
        if (buildingInfo == null) return -1;
        int ownCnt = _dicShipInfo.Count;
        if (ownCnt >= buildingInfo.Value3 + waitingShipCnt)
        {
            if (NrTSingleton<Territory>.Instance.GetCastleLevel() >= Datas.ConstInfo.CaveIconShowCastleLevel)
            {
                int bunkerCnt = NrTSingleton<Territory>.Instance.GetBunkerShipNum();
                int bunkerOpenSlotCnt = NrTSingleton<Territory>.Instance.GetUnderBunkerOpenSlotCount();
                if (bunkerCnt < bunkerOpenSlotCnt)
                    return 1;
            }
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Adds up the freight aircraft of every squadron tied to the given carrier. The aircraft kind
    /// argument is not used in the sum.
    /// </summary>
    public int GetSquadronAircraftCount(long lCarrierID, int iAircraftKind = 0)
    {
        int iCount = 0;

        System.Collections.Generic.Dictionary<long, Squadron>.Enumerator iter = m_DicSquadron.GetEnumerator();
        while (iter.MoveNext())
        {
            Squadron pkInfo = iter.Current.Value;
            if (pkInfo == null)
                continue;

            if (pkInfo.m_lCarrierID != lCarrierID)
                continue;
			
			iCount += pkInfo.GetFreightAircraftCount();
        }

        return iCount;
    }

	/// <summary>
	/// Currently returns exactly the squadron total for the carrier.
	/// </summary>
	public int GetAllAircraftCount(long lCarrierID, int iAircraftKind = 0)
	{
		int iCount = 0;

		iCount += GetSquadronAircraftCount(lCarrierID, iAircraftKind);

		return iCount;
	}

	/// <summary>
	/// Adds up freight aircraft across all squadrons, whatever carrier they belong to.
	/// </summary>
	public int GetHaveAircraftCount(int iAircraftKind = 0)
	{
		int iCount = 0;
		
		System.Collections.Generic.Dictionary<long, Squadron>.Enumerator iter = m_DicSquadron.GetEnumerator();
		while (iter.MoveNext())
		{
			Squadron pkInfo = iter.Current.Value;
			if (pkInfo == null)
				continue;
			
			iCount += pkInfo.GetFreightAircraftCount();
		}

		return iCount;
	}

	public int GetCarrierOnAircraftCount(long lCarrierID)
	{
		int iCount = 0;

		System.Collections.Generic.Dictionary<long, Squadron>.Enumerator iter = m_DicSquadron.GetEnumerator();
		while (iter.MoveNext())
		{
			Squadron pkInfo = iter.Current.Value;
			if (pkInfo == null)
				continue;
			
			// Squadrons assigned to a ship group (ID above 0) are left out, so only aircraft
			// actually sitting on the carrier are counted.
			if (pkInfo.m_lCarrierID != lCarrierID || pkInfo.m_lShipGroupID > 0)
				continue;
						
			iCount += pkInfo.GetFreightAircraftCount();
		}

		return iCount;
	}

    /// <summary>
    /// Freight entries are keyed by freight kind. An existing kind is updated in place, and an
    /// unseen kind is appended together with its type and maximum capacity.
    /// </summary>
    public void SetArmyFreightInfo(PROTOCOL.FLATBUFFERS.ARMY armyFreight)
    {
        PROTOCOL.COMMON.ARMY_FREIGHT_INFO freighter = GetFreightItem(armyFreight.FreightKind);
        if (freighter != null)
        {
            freighter.Update(armyFreight.ShipGroupID, armyFreight.FreightKind, armyFreight.CurLodage);
        }
        else
        {
            _ArmyInfoList.Add(new PROTOCOL.COMMON.ARMY_FREIGHT_INFO(armyFreight.ShipGroupID, armyFreight.FreightType, armyFreight.FreightKind, armyFreight.CurLodage, armyFreight.MaxLodage));
        }
    }

	public PROTOCOL.COMMON.ARMY_FREIGHT_INFO GetFreightItem(int kind)
	{
		// Returns the first entry of that kind, or null when there is none.
		return _ArmyInfoList.Find(first => first.freightKind.Equals(kind));
	}

	public List<PROTOCOL.COMMON.ARMY_FREIGHT_INFO> GetArmyFreightList()
	{
        // Returns the live list, so caller changes affect this state.
        return _ArmyInfoList;
	}

    public void ClearArmyFreightList()
    {
        _ArmyInfoList.Clear();
    }

    public Squadron GetSquadron(long lSquadronID)
    {
        Squadron pkSquadron = null;

        m_DicSquadron.TryGetValue(lSquadronID, out pkSquadron);

        return pkSquadron;
    }

    /// <summary>
    /// Returns the first squadron found at that position, or null if none is there.
    /// </summary>
    public Squadron GetSquadronByPosition(int posIndex)
    {
        foreach (KeyValuePair<long, Squadron> data in m_DicSquadron)
        {
            if (data.Value.m_sSquadronPosition == posIndex)
            {
                return data.Value;
            }
        }

        return null;
    }

    /// <summary>
    /// Picks uniformly among valid squadrons. The integer form of Range excludes the upper bound,
    /// so the index stays inside the list. It then looks the squadron up by position, so if two
    /// squadrons share a position, the one found first is returned.
    /// </summary>
    public Squadron GetRandomSquadron()
    {
        if (m_DicSquadron.Count <= 0)
            return null;

        List<int> keyList = new List<int>();

        foreach (KeyValuePair<long, Squadron> data in m_DicSquadron)
        {
            if (!data.Value.IsVaild())
                continue;
            keyList.Add(data.Value.m_sSquadronPosition);
        }

        if (keyList.Count <= 0)
            return null;

        int randomIndex = UnityEngine.Random.Range(0, keyList.Count);
        return GetSquadronByPosition(keyList[randomIndex]);
    }

    /// <summary>
    /// Inserts the squadron, or overwrites any entry already stored under that ID.
    /// </summary>
    public void SetSquadron(long lSquadronID, Squadron containSquadron)
    {
        if (m_DicSquadron.ContainsKey(lSquadronID))
        {
            m_DicSquadron[lSquadronID] = containSquadron;
        }
        else
        {
            m_DicSquadron.Add(lSquadronID, containSquadron);
        }
    }

    /// <summary>
    /// A squadron moving into the normal container is removed from the bunker container first, so
    /// it is never held in both.
    /// </summary>
    public void AddSquadron(Squadron squadron)
    {
        if (squadron == null) return;
        long uid = squadron.m_lSquadronID;
        if (m_DicSquadronBunkerInfo.ContainsKey(uid))
        {
            m_DicSquadronBunkerInfo.Remove(uid);
        }
        Squadron tempSquadron = null;
        if (m_DicSquadron.TryGetValue(squadron.m_lSquadronID, out tempSquadron))
        {
            m_DicSquadron[squadron.m_lSquadronID] = squadron;
        }
        else
        {
            m_DicSquadron.Add(squadron.m_lSquadronID, squadron);
        }
    }

    /// <summary>
    /// Counts every stored squadron, empty ones included.
    /// </summary>
    public int GetSquadronSlotCount()
    {
        return m_DicSquadron.Count;
    }

    public int GetSquadronEmptySlotCount()
    {
        int iEmptySlotCount = 0;

        System.Collections.Generic.Dictionary<long, Squadron>.Enumerator iter = m_DicSquadron.GetEnumerator();
        while (iter.MoveNext())
        {
            Squadron pkInfo = iter.Current.Value;
            // A slot counts as empty when both its position and its aircraft kind are 0.
            if (pkInfo.m_sSquadronPosition == 0 && pkInfo.m_iAircraftKind == 0)
            {
                iEmptySlotCount++;
            }
        }

        return iEmptySlotCount;
    }
}

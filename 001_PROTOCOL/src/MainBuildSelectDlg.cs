/*
 * Drives the ring menu that pops up around whatever is selected in the territory: a building, a
 * ship, a carrier, the lord unit, or nothing known. Open works out the select mode from which
 * current controller is set and picks one of the per-kind MainBuildSelector objects that Init
 * builds and stores by Selector index. That selector binds the button clicks, fills the buttons
 * and reports a button count. The dialog then adds speed-up buttons for running work and plays the
 * open animation that matches the count. Selectors reach back into the dialog through its public
 * wrappers and its private _curWorkID and _listBtnSprite lists, which the nested class can read.
 * Init must run before Open, and closing releases the glow effects and brings back the head-up
 * icons.
 */
using Datas;
using DEFINE;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.GAME;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

public class MainBuildSelectDlg : UIForm
{
    /// <summary>
    /// Number of ring buttons. Button_01 to Button_05 are the first five Components values, so
    /// casting 0 to 4 to Components reaches exactly these buttons in Init and SetButtonActive.
    /// </summary>
    private const int MAX_MENU_COUNT = 5;

	/// <summary>
	/// Open picks the mode. A set building controller overrides ship and carrier, a current
	/// territory unit overrides everything, and SelectMone_Unknown is left only when no controller
	/// is set.
	/// </summary>
	public enum SelectMode
	{
		SelectMode_Building,
		SelectMode_Ship,
		SelectMode_Unit,
		SelectMode_Carrier,
		SelectMone_Unknown,
	}

	/// <summary>
	/// Init adds selectors to _listSelector in this exact order, and Open and GetBuildSelector
	/// index that list with (int)selector. Inserting or reordering a member without moving the
	/// matching Add breaks every lookup after it; __Count__ equals the 27 selectors Init adds.
	/// </summary>
	public enum Selector
	{
		Castle,
		Resource,
		Barrack,
		Shipyard,
		Repositorium,
		Ship,
		GamblingHouse,
		RoyalSociety,
		Workshop,
		WareHouse,
		Rampart,
		Watchtower,
		Hospital,
		TradingDelegation,
		CannonForge,
		Embassy,
		UnderBunker,
		Depot,
		MealPlace,
		TerritoryUnit_MyLord,
		Carrier,
		MilitaryForce_Status,
		Squadron,
		Hangar,
		AirFactory,
		AirportApron,
		CarriersShipyard,
		__Count__
	}

   
	/// <summary>
	/// Raised with true from OnEnable and false from OnDisable, so listeners can follow whether the
	/// menu object is active without holding an instance.
	/// </summary>
	public static event System.Action<bool> onEnable;

    /// <summary>
    /// Default ring behaviour of two buttons, detail on Button_01 and upgrade on Button_02. Each
    /// kind-specific selector builds on it and uses the back reference to drive the dialog's
    /// controls.
    /// </summary>
    public class MainBuildSelector
    {
        protected MainBuildSelectDlg _mainBuildSelectDlg;

        /// <summary>
        /// Every member dereferences the stored dialog, and only Open checks it for null.
        /// </summary>
        public MainBuildSelector(MainBuildSelectDlg i_dlg)
        {
            _mainBuildSelectDlg = i_dlg;
        }

        /// <summary>
        /// Returns the mode the dialog's Open chose, so it is only meaningful once Open has run.
        /// </summary>
        protected SelectMode GetMainBuildSelectMode() { return _mainBuildSelectDlg.GetSelectMode(); }

		/// <summary>
		/// Returns how many ring buttons the open animation lays out. A building whose kind is at
		/// level 24 or more, or that can neither take new work nor speed one up, shows only the detail button. Every
		/// other case shows two.
		/// </summary>
		public virtual int GetButtonCount()
		{
			if (SelectMode.SelectMode_Building == GetMainBuildSelectMode())
			{
				if (NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(TerritoryBuildingController.CurBuildingController.BuildingData.kind) >= 24)
				{
					return 1;
				}
				
                // With an empty _curWorkID both checks return true, so a building with no queued
                // work falls through to two buttons. A single work ID of 0 makes both false and
                // gives one button.
                if(!_canWork() && !_canAccelerate())
                {
                    return 1;
                }

                if(_canAccelerate())
                {
					return 2;
                }
			}
			
			return 2;
		}

		/// <summary>
		/// Button_01 opens details and Button_02 starts an upgrade. For some work types
		/// UpdateWorkInfoAccelerate later also binds Button_02 to ClickAccelerate.
		/// </summary>
		public virtual void BindUIEvents()
		{
			_mainBuildSelectDlg.BindEvent<UIButton>(Components.Button_01, Click_Button1);
			_mainBuildSelectDlg.BindEvent<UIButton>(Components.Button_02, Click_Button2);
		}
		/// <summary>
		/// Button_01 always becomes the detail button. Button_02 starts hidden because the dialog's
		/// Open hid all five buttons, and it is shown here only when the branch below allows it.
		/// Ship, unit and unknown modes always get the ship-upgrade button.
		/// </summary>
		public virtual void Open()
		{
            if(null == _mainBuildSelectDlg)
            {
                return;
            }

			_mainBuildSelectDlg.GetControl<UIButton>(Components.Button_01).gameObject.SetActive(true);
			_mainBuildSelectDlg.GetControl<UISprite>(Components.Sprite_01).spriteName = "icon_detail";
			_mainBuildSelectDlg.GetControl<UILabel>(Components.Label_01).text = NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO");

			if ( SelectMode.SelectMode_Building == GetMainBuildSelectMode() )
			{
				// When no work slot is free the upgrade button stays hidden, although
				// UpdateWorkInfoAccelerate may still show Button_02 as a speed-up button.
				if ( _canWork() == false )
				    return;
                
				// A level 23 building shows the upgrade button, and a level 24 building does not.
				if ( TerritoryBuildingController.CurBuildingController.BuildingData.Level < 24)
				{
					_mainBuildSelectDlg.GetControl<UIButton>(Components.Button_02).gameObject.SetActive(true);
					_mainBuildSelectDlg.GetControl<UISprite>(Components.Sprite_02).spriteName = "icon_upgrade";
					_mainBuildSelectDlg.GetControl<UILabel>(Components.Label_02).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_COMMON_UPGRADE");
				}
			}
            else if(SelectMode.SelectMode_Carrier == GetMainBuildSelectMode())
            {
                if (_canWork() == false)
                    return;

                if (TerritoryCarrierController.curCarrierController.ObjectData.carrierKind < 24)
                {
                    _mainBuildSelectDlg.GetControl<UIButton>(Components.Button_02).gameObject.SetActive(true);
                    _mainBuildSelectDlg.GetControl<UISprite>(Components.Sprite_02).spriteName = "icon_upgrade";
                    _mainBuildSelectDlg.GetControl<UILabel>(Components.Label_02).text = NTextManager.Instance.GetText("UI_BUILDING_MENU_COMMON_UPGRADE");
                }
            }
			else
			{
				_mainBuildSelectDlg.GetControl<UIButton>(Components.Button_02).gameObject.SetActive(true);
				_mainBuildSelectDlg.GetControl<UISprite>(Components.Sprite_02).spriteName = "icon_ShipUpgrade";
				_mainBuildSelectDlg.GetControl<UILabel>(Components.Label_02).text = NTextManager.Instance.GetText("UI_SHIP_BUTTON_UPGRADE");
			}
		}

        /// <summary>
        /// The dialog's Close override also brings back the head-up icons.
        /// </summary>
        public virtual void Close()
		{
			_mainBuildSelectDlg.Close();
		}

        /// <summary>
        /// Collects the ring sprites that the active quest guides want highlighted, then attaches
        /// the effect to each active button showing one of them. Index i covers _listBtnSprite,
        /// which holds Sprite_01 to Sprite_05 in order, so (Components)i is the matching Button_01
        /// to Button_05.
        /// </summary>
        protected void AttachQuestEffect()
        {
			// Collects highlight sprite names without duplicates; spriteNames.Find returns null when the
			// name is absent. A guide with BuildingKind <= 0 applies to any building, otherwise
			// only to the selected building of that kind.
			Action<List<string>, QuestGuideInfoData> action = delegate(List<string> spriteNames, QuestGuideInfoData questGuideInfo)
			{
				if (spriteNames != null && questGuideInfo != null)
				{
					for (int i = 0; i < questGuideInfo.HighlightRingMenuSpriteLength; i++)
					{
						string highlightRingMenuSprite = questGuideInfo.GetHighlightRingMenuSprite(i);
						if (!string.IsNullOrEmpty(highlightRingMenuSprite) && string.IsNullOrEmpty(spriteNames.Find((string s) => { return s.Equals(highlightRingMenuSprite); })))
						{
							TerritoryBuildingController curBuildingController = TerritoryBuildingController.CurBuildingController;
							if (questGuideInfo.BuildingKind <= 0 || (curBuildingController != null && curBuildingController.BuildingData != null && curBuildingController.BuildingData.kind == questGuideInfo.BuildingKind))
							{
								spriteNames.Add(highlightRingMenuSprite);
							}
						}
					}
				}
			};

			// The flag is set again below whenever a progress quest exists, so every call after
			// the first one resets the progress quest before reading it.
			if (NrTSingleton<QuestManager>.Instance.IsStartProgressQuestGuide)
			{
				NrTSingleton<QuestManager>.Instance.ResetProgressQuest();
			}

			List<string> spriteList = new List<string>();

			// Both the progress quest and the recommended quest can add sprites, but only while
			// their state is PROCESSING. The lambda drops a name that one of them has already
			// added.
			IQuest progressQuest = NrTSingleton<QuestManager>.Instance.ProgressQuest;
			if (progressQuest != null && progressQuest.CompleteType == QuestList.QuestCompleteType.PROCESSING)
			{
				action(spriteList, NrTSingleton<QuestGuideManager>.Instance.GetQuestGuideInfo(progressQuest));
			}

			Quest recommandQuest = NrTSingleton<QuestManager>.Instance.RecommandQuest;
			if (recommandQuest != null && recommandQuest.CompleteType == QuestList.QuestCompleteType.PROCESSING)
			{
				action(spriteList, NrTSingleton<QuestGuideManager>.Instance.GetQuestGuideInfo(recommandQuest));
			}

			if (progressQuest != null)
			{
				NrTSingleton<QuestManager>.Instance.IsStartProgressQuestGuide = true;
			}

			// spriteList holds no duplicates, so each button gets at most one effect attachment
			// from a single call.
			for (int i = 0; i < _mainBuildSelectDlg._listBtnSprite.Count; i++)
			{
				UISprite btnSprite = _mainBuildSelectDlg._listBtnSprite[i];
				for (int j = 0; j < spriteList.Count; j++)
				{
					if (spriteList[j] == btnSprite.spriteName)
					{
						UIButton button = _mainBuildSelectDlg.GetControl<UIButton>((Components)i);
						// Hidden or disabled buttons get no effect. AttachButtonEffect checks
						// activeSelf again before starting its coroutine.
						if (button != null && button.isActiveAndEnabled)
						{
							_mainBuildSelectDlg.AttachButtonEffect((Components)i);
						}
					}
				}
			}
        }

		/// <summary>
		/// Opens the detail view for the selected object. For buildings and ships the object's
		/// CamController_Object is focused and its Reset becomes the detail dialog's close
		/// callback, so the camera returns when details close. Every mode ends by closing the menu.
		/// </summary>
		protected void Click_Button1(GameObject pSender)
		{
			PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
			// The tutorial step is cleared before the mode branch, so a click in any mode counts
			// toward it.
			NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _mainBuildSelectDlg.gameObject.name, pSender.name);

			if (SelectMode.SelectMode_Building == GetMainBuildSelectMode())
			{
				if (TerritoryBuildingController.CurBuildingController != null &&
					TerritoryBuildingController.CurBuildingController.LevelFlagDlg != null)
				{
					TerritoryBuildingController.CurBuildingController.LevelFlagDlg.ActiveTween(false);
				}

				MainDetailDlg _dlg = UIFormManager.Instance.OpenUIForm<MainDetailDlg>("MainDetailDlg", "UI Root", true);
				CamController_Object TerritoryCam = TerritoryBuildingController.CurBuildingController.gameObject.GetComponentInChildren<CamController_Object>();
				TerritoryCam.Set();
				_dlg._closeFunc = TerritoryCam.Reset;

				// Glows Fx_Sprite_Glow01, the glow of the first button.
				_mainBuildSelectDlg.OnClickButton(1);
			}
            else if (SelectMode.SelectMode_Carrier == GetMainBuildSelectMode())
            {
                UIFormManager.Instance.OpenUIForm<TerritoryCarrierDetailDlg>("CarrierHQDetailDlg", "UI Root", true);
            }
			else
			{
				// The ship camera is turned off before the ship's own CamController_Object takes
				// over.
				PublicMethod.EnableTerritoryShipCamera(false);

				MainDetailShipDlg _dlg = UIFormManager.Instance.OpenUIForm<MainDetailShipDlg>("MainDetailShipDlg", "UI Root", true);
				CamController_Object TerritoryShipCam = TerritoryObjectController.CurTerritoryObjectController.gameObject.GetComponentInChildren<CamController_Object>();
				TerritoryShipCam.Set();
				_dlg._closeFunc = TerritoryShipCam.Reset;
            }

            Close();
		}

        /// <summary>
        /// Looks up the upgrade form without opening it, sets the carrier ID first so Open shows
        /// that carrier, and does nothing if the form is not found.
        /// </summary>
        protected void Click_CarrierUpgrade()
        {
            CarrierUpgradeDlg carrierUpgradeDlg = UIFormManager.Instance.GetUIForm<CarrierUpgradeDlg>("CarrierUpgradeDlg", "UI Root");
            if (carrierUpgradeDlg != null)
            {
                carrierUpgradeDlg.selectCarrierID = TerritoryCarrierController.curCarrierController.ObjectData.carrierID;
                carrierUpgradeDlg.Open();
            }
        }

		/// <summary>
		/// Opens the building upgrade dialog with the same camera focus and close-callback pattern
		/// as the detail view, then glows button 2. It does not close the menu itself. When it runs
		/// from the castle message box callback, Click_Button2 has already closed the menu.
		/// </summary>
		protected void Click_Upgrade()
		{
			// At level 24 or more there is nothing to upgrade, so the menu just closes.
			if (TerritoryBuildingController.CurBuildingController.BuildingData.Level >= 24) {
				Close ();
				return;
			}
			MainUpgradeDlg _dlg = UIFormManager.Instance.OpenUIForm<MainUpgradeDlg>("MainUpgradeDlg", "UI Root", true);
			CamController_Object TerritoryCam = TerritoryBuildingController.CurBuildingController.gameObject.GetComponentInChildren<CamController_Object>();
            TerritoryCam.Set();
            _dlg._closeFunc = TerritoryCam.Reset;
            _mainBuildSelectDlg.OnClickButton(2);
		}

		/// <summary>
		/// Handles the second ring button: upgrade for buildings, carrier upgrade for carriers,
		/// ship upgrade for every other mode. All three paths reach the Close at the end.
		/// </summary>
		protected void Click_Button2(GameObject pSender)
		{
			NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _mainBuildSelectDlg.name, pSender.name);

			if (SelectMode.SelectMode_Building == GetMainBuildSelectMode())
			{
				int kind = TerritoryBuildingController.CurBuildingController.BuildingData.kind;
				int lv = TerritoryBuildingController.CurBuildingController.BuildingData.Level;

				// The building path plays its own upgrade sound, which is why the select-icon
				// sound is played only in the other two branches.
				AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "selectIcon_T_upgrade", AudioManager.ePlayType.FORCE);

				if (TerritoryBuildingController.CurBuildingController != null &&
					TerritoryBuildingController.CurBuildingController.LevelFlagDlg != null)
				{
					TerritoryBuildingController.CurBuildingController.LevelFlagDlg.ActiveTween(false);
				}

                PROTOCOL.COMMON.BUILD_INFO castleInfo = NrTSingleton<Territory>.Instance.GetBuildInfo((int)eBUILDINGKIND.CASTLE);
				// A level 6 castle is about to reach level 7, so the player may first see a
				// notice. With a shield and the item the first message is shown; with a shield and
				// no item, the second; with no shield and the item, the third; with neither, the
				// upgrade starts at once. If castleInfo is null, the upgrade goes straight through
				// the else branch.
				if (castleInfo != null && kind == (int)eBUILDINGKIND.CASTLE && lv == 6)
				{
					SevenLVMessageBoxDlg castleMessageBox = UIFormManager.Instance.GetUIForm<SevenLVMessageBoxDlg> ("7LVMessageBoxDlg", "UI Root");
					if (castleMessageBox != null)
					{
						bool isShield = NrTSingleton<User>.Instance.IsBeginnerShieldState();
						bool isChangeServerLord = false;

						// isChangeServerLord ends up true exactly when the inventory holds this
						// item.
						if (NrTSingleton<Inventory>.Instance.GetItem (32014) == null) {
							isChangeServerLord = false;
						} else {
							isChangeServerLord = true;
						}

						bool isUpgrade = false;
						string message = string.Empty;
						if (isShield) {
							if (isChangeServerLord) {
								message = NTextManager.Instance.GetText ("UI_CASTLE_LEVEL7_SHIELD_OFF_MESSAGE");
							} else {
								message = NTextManager.Instance.GetText ("UI_CASTLE_LEVEL7_SHIELD_OFF_SUBLORD_MESSAGE");
							}
						} else {
							if (isChangeServerLord) {
								message = NTextManager.Instance.GetText ("UI_CASTLE_LEVEL7_NO_MOVE_OTHERSERVER_MESSAGE");
							} else {
								isUpgrade = true;
							}
						}

						if (isUpgrade) {
							Click_Upgrade ();
						} else {
							// The confirm callback still runs Click_Upgrade, so after reading the
							// notice the player can go on with the upgrade.
							castleMessageBox.Set(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), 
									message, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
									() => {
										Click_Upgrade();
									}
							);

							castleMessageBox.Open ();
						}
                    }
				}
				else
				{

					Click_Upgrade();
				}
			}
            else if(SelectMode.SelectMode_Carrier == GetMainBuildSelectMode())
            {
                PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
                Click_CarrierUpgrade();
            }
			else
			{
				PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
				// ScrollUpdate runs only when the form actually opened.
				ShipUpgrade2Dlg _dlg = UIFormManager.Instance.OpenUIForm<ShipUpgrade2Dlg>("ShipUpgradeDlg", "UI Root", true);
                if (_dlg != null)
                    _dlg.ScrollUpdate();
			}

            Close();
		}

        /// <summary>
        /// True when there are no work IDs or at least one is negative. For example, [-1] gives
        /// true, and both [5] and [0] give false.
        /// </summary>
        protected bool _canWork()
        {
            if(_mainBuildSelectDlg._curWorkID.Count <= 0)
            {
                return true;
            }

            for (int i = 0; i < _mainBuildSelectDlg._curWorkID.Count; i++)
            {
                if (_mainBuildSelectDlg._curWorkID[i] < 0)
                {
                    return true;
                }
            }

			return false;
        }

        /// <summary>
        /// True when there are no work IDs or at least one is positive. For example, [0] gives
        /// false and [-1, 7] gives true, so an ID of 0 counts as neither free nor speedable.
        /// </summary>
        protected bool _canAccelerate()
        {
            if (_mainBuildSelectDlg._curWorkID.Count <= 0)
            {
                return true;
            }

            for (int i = 0; i < _mainBuildSelectDlg._curWorkID.Count; i++)
            {
                if (_mainBuildSelectDlg._curWorkID[i] > 0)
                {
                    return true;
                }
            }

			return false;
        }

        /// <summary>
        /// Returns false for an empty list and true as soon as any work ID is a building upgrade.
        /// </summary>
        protected bool _isBuildingUpgrade()
        {
            for(int i = 0; i < _mainBuildSelectDlg._curWorkID.Count; i++)
            {
                if(PublicUIMethod.IsBuildingUpgrade(_mainBuildSelectDlg._curWorkID[i]))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gives one command type per work ID in list order, and an empty list when there are no
        /// IDs.
        /// </summary>
        protected List<GameDefine.eCOMMAND_TYPE> _GetCurWorkType()
        {
            List<GameDefine.eCOMMAND_TYPE> command_list = new List<GameDefine.eCOMMAND_TYPE>();

            for (int i = 0; i < _mainBuildSelectDlg._curWorkID.Count; i++)
            {
                command_list.Add(PublicUIMethod._GetCurWorkType(_mainBuildSelectDlg._curWorkID[i]));
            }

            return command_list;
        }

        /// <summary>
        /// _secondWorkID starts at -1, and that value is passed through to the lookup unchanged.
        /// </summary>
        protected GameDefine.eCOMMAND_TYPE GetSecoundWorkType()
        {
            return PublicUIMethod._GetCurWorkType(_mainBuildSelectDlg._secondWorkID);
        }

        /// <summary>
        /// Highlights the button only when the recommended quest is in progress, asks for an
        /// upgrade of this building kind, and the castle is below level 7. For example, a castle at
        /// level 6 qualifies and one at level 7 does not.
        /// </summary>
        protected void AttachBuildUpgrade(int buildingkind, Components buttonEnum)
        {
			Quest recommandQuest = NrTSingleton<QuestManager>.Instance.RecommandQuest;
			if (recommandQuest != null && recommandQuest.CompleteType == QuestList.QuestCompleteType.PROCESSING)
			{
				if (recommandQuest.ConditionKind == (int)GameDefine.eEVENTCONDITION_TYPE.UPGRADE_BUILDING && 
					recommandQuest.Info.ConditionValue == buildingkind && NrTSingleton<Territory>.Instance.GetBuildLevelFromKind((int)eBUILDINGKIND.CASTLE) < 7
				)
				{
					_mainBuildSelectDlg.AttachButtonEffect(buttonEnum);
				}
			}
        }

		/// <summary>
		/// Overload that attaches the effect with no quest check.
		/// </summary>
		protected void AttachBuildUpgrade(Components buttonEnum)
		{
			_mainBuildSelectDlg.AttachButtonEffect(buttonEnum);
		}

		/// <summary>
		/// Empty by default. The dialog's OnLanguageChange calls it on every selector, so a
		/// selector overrides it to refresh its own labels.
		/// </summary>
		public virtual void SetTextForLanguageChanged()
		{
		}
    }

    /// <summary>
    /// Order matters: buttons at 0 to 4 are reached by casting indexes, OnClickButton offsets from
    /// Fx_Sprite_Glow01, and lastButton casts a count minus one. Init walks the Sprite, Label and
    /// Labelback ranges, so each group must stay contiguous.
    /// </summary>
    public enum Components
    {
		Button_01,
		Button_02,
		Button_03,
		Button_04,
		Button_05,
        Label_BuildingInfo,
		Label_01,
		Label_02,
		Label_03,
		Label_04,
		Label_05,
		Sprite_01,
		Sprite_02,
		Sprite_03,
		Sprite_04,
		Sprite_05,
		Fx_Sprite_Glow01,
		Fx_Sprite_Glow02,
		Fx_Sprite_Glow03,
		Fx_Sprite_Glow04,
		Fx_Sprite_Glow05,
		Sprite_Labelback_01,
		Sprite_Labelback_02,
		Sprite_Labelback_03,
		Sprite_Labelback_04,
		Sprite_Labelback_05,
		Sprite_NameDark,
		// The buttons' count: the bunker's menu hides the buttons after its own up to it.
		List_Len = Button_05 + 1,
    }
    
    /// <summary>
    /// Static copy of the last button count, set in Open and read by lastButton. It is shared by
    /// all instances and starts at 2.
    /// </summary>
    public static int _curSelectDlgCount = 2;

	/// <summary>
	/// Button count from the chosen selector. It picks the open animation and how many buttons fade
	/// in.
	/// </summary>
	private int _btnCount;
	private List<UIButton> _listButton = new List<UIButton>();
	private Animator _animator;

	/// <summary>
	/// Pairs with OnGlowTexture: after one second it turns the glow sprite off again.
	/// </summary>
	private IEnumerator BlinkGlow(Components pEnum)
	{
		yield return YieldInstructionCache.WaitForSeconds(1f);

		this.GetControl<UISprite>(pEnum).enabled = false;
	}

	/// <summary>
	/// Kept so OnLanguageChange can reload the building name. Open replaces it only when the lookup
	/// finds data.
	/// </summary>
	private BuildingInfoData _buildinfo;

	private List<MainBuildSelector> _listSelector = new List<MainBuildSelector>();
	private List<UISprite> _listBtnSprite = new List<UISprite>();
	private List<UILabel> _listLabel = new List<UILabel>();
	private List<UISprite> _listLabelBackSprite = new List<UISprite>();
	
	/// <summary>
	/// Chosen in Open and read by the selectors through GetSelectMode.
	/// </summary>
	private SelectMode selectMode;
	/// <summary>
	/// UpdateTimer casts this to Components to pick the label it writes the gold cost into.
	/// </summary>
	private int _curGoldLabelID = 0;
	/// <summary>
	/// Fade-in time is twice this value, 0.4 seconds.
	/// </summary>
	private float _downTime = 0.2f;
	/// <summary>
	/// Work IDs of the selected object. Open clears it and then adds one ID for a building or a
	/// carrier, puts in the ship's full ID list for a ship, and leaves it empty for the unit and
	/// unknown modes.
	/// </summary>
	private List<long> _curWorkID = new List<long>();

	private long _secondWorkID = -1;

    /// <summary>
    /// Glow effect instances taken from FXManager's pool, handed back in ReleaseButtonEffect.
    /// </summary>
    protected List<GameObject> _effect = new List<GameObject>();

    /// <summary>
    /// Maps a building kind to its selector, and any kind not listed falls back to Castle. Unlike
    /// Open's switch, it has no close cases for SERF_VILLAGE or the work-reward checks.
    /// </summary>
    public static MainBuildSelectDlg.Selector ConvertBuildKindToSelector(int buildKind)
    {
        switch(buildKind)
        {
            case (int)eBUILDINGKIND.CASTLE:
                return Selector.Castle;
            case (int)eBUILDINGKIND.LUMBER_MILL:
            case (int)eBUILDINGKIND.IRON_MINE:
            case (int)eBUILDINGKIND.FARM:
            case (int)eBUILDINGKIND.QUARRY:
                return Selector.Resource;
            case (int)eBUILDINGKIND.BARRACK:
                return Selector.Barrack;
            case (int)eBUILDINGKIND.SHIPYARD:
                return Selector.Shipyard;
            case (int)eBUILDINGKIND.WAREHOUSE:
                return Selector.WareHouse;
            case (int)eBUILDINGKIND.STOREHOUSE:
                return Selector.Repositorium;
            case (int)eBUILDINGKIND.WATCHTOWER:
                return Selector.Watchtower;
            case (int)eBUILDINGKIND.RAMPART:
                return Selector.Rampart;
            case (int)eBUILDINGKIND.ROYAL_SOCIETY:
                return Selector.RoyalSociety;
            case (int)eBUILDINGKIND.HOSPITAL:
                return Selector.Hospital;
            case (int)eBUILDINGKIND.GAMBLING_HOUSE:
                return Selector.GamblingHouse;
            case ( int)eBUILDINGKIND.AIRPLANE_FACTORY:
                return Selector.AirFactory;
            case (int)eBUILDINGKIND.HANGAR:
                return Selector.Hangar;
            case (int)eBUILDINGKIND.WORKSHOP:
                return Selector.Workshop;
            case (int)eBUILDINGKIND.CANNON_FACTORY:
                return Selector.CannonForge;
            case (int)eBUILDINGKIND.SERF:
                return Selector.MealPlace;
            case (int)eBUILDINGKIND.AIRCRAFT_CARRIER_GATE:
                return Selector.AirportApron;
            case (int)eBUILDINGKIND.TRADING_DELEGATION:
                return Selector.TradingDelegation;
            case (int)eBUILDINGKIND.DARK_UNIVERSITY:
                return Selector.UnderBunker;
            case (int)eBUILDINGKIND.CARRIERSSHIPYARD:
                return Selector.CarriersShipyard;
            case (int)eBUILDINGKIND.DEMARCATIONLINE_BUILDING:
                return Selector.Depot;
            case (int)eBUILDINGKIND.EMBASSY:
                return Selector.Embassy;
        }
        return Selector.Castle;
    }

	/// <summary>
	/// Indexes the list Init built, so it needs Init to have run and a value below __Count__.
	/// </summary>
	public MainBuildSelector GetBuildSelector(Selector selector)
	{
		return _listSelector[(int)selector];
	}

    /// <summary>
    /// Returns the list itself rather than a copy. In ship mode Open assigns a new list, so a
    /// reference kept from an earlier opening can be stale.
    /// </summary>
    public List<long> CurWorkID { get { return _curWorkID; } }

    public long SecondWorkID { get { return _secondWorkID; } }

	public override void BindUIControls()
	{
		base.BindUIControls();

		this.BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

	/// <summary>
	/// This wrapper and the ones after it make the base form's control helpers public so that the
	/// nested selectors can call them.
	/// </summary>
	public void BindEvent<T>(Components i_index, UIEventListener.VoidDelegate i_func) where T : Component
	{
		base.BindEvent<T>(i_index, i_func);
	}

	public T GetControl<T>(Components i_index) where T : Component
	{
		return base.GetControl<T>(i_index);
	}

	public GameObject GetGameObject(Components i_index)
	{
		return base.GetGameObject(i_index);
	}

	public void SetActive(Components i_index, bool pValue)
	{
		base.SetActive(i_index, pValue);
	}

	public void SetText(Components i_index, string pText)
	{
		base.SetText(i_index, pText);
	}

	public void SetSprite(Components i_index, string pSpritename)
	{
		base.SetSprite(i_index, pSpritename);
	}

    /// <summary>
    /// Hands the selected work to the acceleration dialog: a building by its position index, a
    /// carrier or any other object by each work ID in turn. The first failure stops the loop, shows
    /// the not-enough-gold warning and leaves the menu open. With an empty work list in carrier or
    /// other modes, bResult stays true and the dialog opens with nothing set.
    /// </summary>
    public void ClickAccelerate(UnityEngine.GameObject pSender)
    {
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, gameObject.name, pSender.name);
		AccelerationDlg _dlg = UIFormManager.Instance.GetUIForm<AccelerationDlg>("AccelerationDlg", "UI Root");
        if (null == _dlg)
        {
            return;
        }        

        bool bResult = true;
        if (selectMode == SelectMode.SelectMode_Building)
        {
            bResult = _dlg.SetBuilding_PosIndex(TerritoryBuildingController.CurBuildingController.BuildingData.posIndex);
        }
        else if (selectMode == SelectMode.SelectMode_Carrier)
        {
            for (int i = 0; i < _curWorkID.Count; i++)
            {
                bResult = _dlg.SetCarrier_ByWorkID(_curWorkID[i]);
                if (false == bResult)
                    break;
            }
        }
        else
        {
            for (int i = 0; i < _curWorkID.Count; ++i)
            {
                bResult = _dlg.SetUnit_ByWorkID(_curWorkID[i]);
                if (false == bResult)
                    break;
            }
        }

        if(false == bResult)
        {
            PublicUIMethod.WarningEnoughGold();
            return;
        }

        UIFormManager.Instance.OpenUIForm<AccelerationDlg>("AccelerationDlg", "UI Root", true);
		Close ();
    }

	/// <summary>
	/// Builds every selector in Selector order, then caches the five buttons, sprites, labels and
	/// label backgrounds by walking their contiguous Components ranges, and starts with all buttons
	/// hidden.
	/// </summary>
	public override void Init()
	{
		IsStatic = true;

		_listSelector.Add(new MainBuildSelector_Castle(this));						// GET_SELECTOR(Castle)
		_listSelector.Add(new MainBuildSelector_Resource(this));					// GET_SELECTOR(Resource)
		_listSelector.Add(new MainBuildSelector_Barrack(this));						// GET_SELECTOR(Barrack)
		_listSelector.Add(new MainBuildSelector_Shipyard(this));					// GET_SELECTOR(Shipyard)
		_listSelector.Add(new MainBuildSelector_Repositorium(this));				// GET_SELECTOR(Repositorium)
		_listSelector.Add(new MainBuildSelector_Ship(this));						// GET_SELECTOR(Ship)
		_listSelector.Add(new MainBuildSelector_GamblingHouse(this));				// GET_SELECTOR(GamblingHouse)
		_listSelector.Add(new MainBuildSelector_RoyalSociety(this));				// GET_SELECTOR(RoyalSociety)
		_listSelector.Add(new MainBuildSelector_Workshop(this));					// GET_SELECTOR(Workshop)
		_listSelector.Add(new MainBuildSelector_WareHouse(this));					// GET_SELECTOR(WareHouse)
		_listSelector.Add(new MainBuildSelector_Rampart(this));						// GET_SELECTOR(Rampart)
		_listSelector.Add(new MainBuildSelector_WatchTower(this));					// GET_SELECTOR(Watchtower)
		_listSelector.Add(new MainBuildSelector_Hospital(this));					// GET_SELECTOR(Hospital)
		_listSelector.Add(new MainBuildSelector_TradingDelegation(this));			// GET_SELECTOR(TradingDelegation)
		_listSelector.Add(new MainBuildSelector_MissileFactory(this));				// GET_SELECTOR(CannonForge)
		_listSelector.Add(new MainBuildSelector_Embassy(this));						// GET_SELECTOR(Embassy)
		_listSelector.Add(new MainBuildSelector_UnderBunker(this));					// GET_SELECTOR(UnderBunker)
		_listSelector.Add(new MainBuildSelector_Depot(this));						// GET_SELECTOR(Depot)
		_listSelector.Add(new MainBuildSelector_MealPlace(this));					//	GET_SELECTOR(MealPlace)

		_listSelector.Add(new MainBuildSelector_MyLord(this));						// GET_SELECTOR(TerritoryUnit_MyLord)
        _listSelector.Add(new MainBuildSelector_Carrier(this));						// GET_SELECTOR(Carrier)
		_listSelector.Add(new MainBuildSelector_MilitaryState(this));				// GET_SELECTOR(MilitaryForce_Status)
		_listSelector.Add(new MainBuildSelector_Squadron(this));					// GET_SELECTOR(Squadron)

		_listSelector.Add(new MainBuildSelector_Hangar(this));						// GET_SELECTOR(Hangar)	
		_listSelector.Add(new MainBuildSelector_AirFactory(this));					// GET_SELECTOR(AirFactory)	
		_listSelector.Add(new MainBuildSelector_AirportApron(this));				// GET_SELECTOR(AirportApron)
		_listSelector.Add(new MainBuildSelector_CarriersShipyard(this));			// GET_SELECTOR(CarriersShipyard)

		// Casting 0 to 4 gives Button_01 to Button_05.
		for (int i = 0; i < MAX_MENU_COUNT; i++)
		{
			_listButton.Add(this.GetControl<UIButton>((Components)i));
		}
		SetButtonActive(false);

		for ( Components i = Components.Sprite_01; i <= Components.Sprite_05; ++i  )
            _listBtnSprite.Add(this.GetControl<UISprite>(i));
        for ( Components i = Components.Label_01; i <= Components.Label_05; ++i  )
            _listLabel.Add(this.GetControl<UILabel>(i));
		for ( Components i = Components.Sprite_Labelback_01; i <= Components.Sprite_Labelback_05; ++i  )
			_listLabelBackSprite.Add(this.GetControl<UISprite>(i));

		// OpenAnimationStart uses this Animator, so a prefab without one only logs an error here.
		_animator = gameObject.GetComponent<Animator>();
		if (_animator == null)
		{
            NDream.WDebug.FLogError("ERROR! ANIMATOR DOESN'T EXIST : MainBuildSelectDlg");
        }
    }

	/// <summary>
	/// Shows or hides all five buttons, not just the current count.
	/// </summary>
	public override void Hide()
	{
		base.Hide();
		SetButtonActive(false);
	}

	public override void Show()
	{
		base.Show();
		SetButtonActive(true);
	}

	/// <summary>
	/// Subscribes OnDragStart so that starting a camera drag closes the menu. OnDisable removes the
	/// same handler, which keeps repeated enables from stacking subscriptions.
	/// </summary>
	public void OnEnable()
    {
        GameCameraController._onDragStart.Add(OnDragStart);

		if (onEnable != null)
		{
			onEnable(true);
		}
    }

    public void OnDisable()
    {
        GameCameraController._onDragStart.Remove(OnDragStart);

		if (onEnable != null)
		{
			onEnable(false);
		}
    }

    private void OnDragStart()
    {
        Close();
    }

	/// <summary>
	/// Picks the mode and selector for the current selection, fills _curWorkID, sets the name label
	/// and sound, and closes the menu instead for kinds or states that have no menu. The selector
	/// then fills the buttons and the speed-up overlay is added.
	/// </summary>
	public override void Open()
	{
        base.Open();
		

		// Same layer as the glow effects attached in CoAttacthBtnEffect.
		transform.SetLayersRecursively("C4");

		// All buttons are hidden first, and the selector's Open and UpdateWorkInfoAccelerate turn
		// back on only the ones this selection needs.
		SetButtonActive(false);

		// Drops glow effects left over from the previous opening.
		ReleaseButtonEffect();

		Selector selector = Selector.Castle;

		// The later checks overwrite this choice. For example, with a building and a unit both
		// current, the mode ends up as Unit.
		if (TerritoryBuildingController.CurBuildingController == null)
		{
			if (TerritoryObjectController.CurTerritoryObjectController != null)
			{
				selectMode = SelectMode.SelectMode_Ship;
			}
            else if(TerritoryCarrierController.curCarrierController != null)
            {
                selectMode = SelectMode.SelectMode_Carrier;
            }
			else
			{
				selectMode = SelectMode.SelectMone_Unknown;		// Other Object
			}
		}
		else
		{
            TerritoryBuildingController.CurBuildingController.ShowName(true); 
        }

		if (TerritoryBuildingController.CurBuildingController != null)
		{
			selectMode = SelectMode.SelectMode_Building;
		}

		if(TerritoryUnit.CurrentTerritoryUnit != null)
		{
			selectMode = SelectMode.SelectMode_Unit;
		}

		PublicUIMethod.Active_HeadUpIcon(false);
		// Cleared before it is filled again, so IDs from the last selection cannot leak into this
		// one.
		_curWorkID.Clear();

		if (SelectMode.SelectMode_Building == selectMode)
		{
			_curWorkID.Add(NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(TerritoryBuildingController.CurBuildingController.BuildingData.idx));
			GetGameObject(Components.Label_BuildingInfo).gameObject.SetActive(true);
			GetGameObject(Components.Sprite_NameDark).gameObject.SetActive(true);

			BuildingInfoData tmpbuildinfo = BuildingInfo.Find(TerritoryBuildingController.CurBuildingController.BuildingData.kind);
            if (tmpbuildinfo != null)
			{
				_buildinfo = tmpbuildinfo;

				SetText(Components.Label_BuildingInfo, NTextManager.Instance.GetText(tmpbuildinfo.Name));
			}

			// Kinds with no case keep the Castle selector, and CARRIER_FACTORY keeps it too when
			// it does not close. The cases that check ContainsWorkRewardStandby close the menu
			// instead while such a reward is waiting.
			switch (TerritoryBuildingController.CurBuildingController.BuildingData.kind)
			{
				case (int)eBUILDINGKIND.CASTLE:
					{
						selector = Selector.Castle;
					}
					break;
				case (int)eBUILDINGKIND.LUMBER_MILL:
				case (int)eBUILDINGKIND.IRON_MINE:
				case (int)eBUILDINGKIND.FARM:
				case (int)eBUILDINGKIND.QUARRY:
					{
						selector = Selector.Resource;
					}
					break;
                case (int)eBUILDINGKIND.BARRACK:
					{
						if (NrTSingleton<Territory>.Instance.ContainsWorkRewardStandby(GameDefine.eCOMMAND_TYPE.BARRACKS_UPGRADE))
						{
							Close ();
							return;
						}
						else
						{
							selector = Selector.Barrack;
						}
					}
					break;
				case (int)eBUILDINGKIND.STOREHOUSE:
					{
						selector = Selector.Repositorium;
					}
					break;
				case (int)eBUILDINGKIND.SHIPYARD:
					{
						selector = Selector.Shipyard;
					}
					break;
                case (int)eBUILDINGKIND.HANGAR:
                    {
						selector = Selector.Hangar;
					}
					break;
				case (int)eBUILDINGKIND.AIRPLANE_FACTORY:
					{
						if (NrTSingleton<Territory>.Instance.ContainsWorkRewardStandby(GameDefine.eCOMMAND_TYPE.AIRPLANE_FACTORY_UPGRADE))
						{
							Close ();
							return;
						}
						else
						{
							selector = Selector.AirFactory;
						}

					}
					break;
				case (int)eBUILDINGKIND.ROYAL_SOCIETY:
					{
						selector = Selector.RoyalSociety;
					}
					break;
                case (int)eBUILDINGKIND.GAMBLING_HOUSE:
                    {
						selector = Selector.GamblingHouse;
					}
					break;
				case (int)eBUILDINGKIND.WORKSHOP:
					{
						selector = Selector.Workshop;
					}
					break;
				case (int)eBUILDINGKIND.WAREHOUSE:
					{
						selector = Selector.WareHouse;
					}
					break;
				case (int)eBUILDINGKIND.RAMPART:
					{
						selector = Selector.Rampart;
					}
					break;
				case (int)eBUILDINGKIND.WATCHTOWER:
					{
						selector = Selector.Watchtower;
					}
					break;
				case (int)eBUILDINGKIND.CARRIER_FACTORY:
					{
						if (NrTSingleton<Territory>.Instance.ContainsWorkRewardStandby(GameDefine.eCOMMAND_TYPE.CARRIERSSHIPYARD_UPGRADE))
						{
							Close ();
							return;
						}
					}
					break;
				case (int)eBUILDINGKIND.HOSPITAL:
					{
						if (NrTSingleton<Territory>.Instance.ContainsWorkRewardStandby(GameDefine.eCOMMAND_TYPE.BUILDING_HOSPITAL_RUN))
						{
							Close ();
							return;
						}
						else
						{
							selector = Selector.Hospital;
						}
					}
					break;
                 case (int)eBUILDINGKIND.TRADING_DELEGATION:
					{
						selector = Selector.TradingDelegation;
					}
					break;
				case (int)eBUILDINGKIND.DEMARCATIONLINE_BUILDING:
					{
						selector = Selector.Depot;
					}
					break;
				case (int)eBUILDINGKIND.CANNON_FACTORY:
					{
						if (NrTSingleton<Territory>.Instance.ContainsWorkRewardStandby(GameDefine.eCOMMAND_TYPE.CANNON_FACTORY_UPGRADE))
						{
							Close ();
							return;
						}
						else
						{
							selector = Selector.CannonForge;
						}
					}
					break;
				case (int)eBUILDINGKIND.EMBASSY:
					{
						selector = Selector.Embassy;
					}
					break;
				// This kind never gets a menu.
				case (int)eBUILDINGKIND.SERF_VILLAGE:
					{
						Close();
						return;
					}
				case (int)eBUILDINGKIND.DARK_UNIVERSITY:
					{
						// 다크 대학은 하위 건물을 건설해야 상위 건물 레벨 확인 가능
						// 따라서 4레벨이 될때까지는 하위 건물을 가름키고 있어야 한다.
						selector = Selector.UnderBunker;

						// Only the last requirement pair survives the loop. Its level is compared
						// with the castle level: for a last pair at level 10 and a castle at 8, an
						// alarm names the required building and the menu closes. With no pairs the
						// level stays 0, and the check passes.
						TerritoryBuildingController curKindTBC = TerritoryController.Instance.GetBuildingController_ByKind((int)eBUILDINGKIND.DARK_UNIVERSITY);
						if(null != curKindTBC )
						{
							int dataKind = curKindTBC.BuildingData.kind;
							int DataLv = curKindTBC.BuildingData.Level;
							BuildingInfoData tmpbi = BuildingInfo.Find(dataKind , DataLv);
							if (tmpbi != null)
							{                                
								int reqBuildingKind = 0;
								int reqBuildingLevel = 0;
								for (int i = 0; i < tmpbi.ReqKindLevelLength; ++i)
								{
									IntPair _Pair = tmpbi.GetReqKindLevel(i);
									reqBuildingKind = _Pair.Key;
									reqBuildingLevel = _Pair.Value;
								}

								if(NrTSingleton<Territory>.Instance.GetCastleLevel() < reqBuildingLevel )
								{
									BuildingInfoData reqBuilding = BuildingInfo.Find(reqBuildingKind, reqBuildingLevel );
									if(reqBuilding != null )
									{
										PopUpAlarmDlg _dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root" , true);

										if(_dlg != null)
										{
											_dlg.Set( string.Format(ValtaNix.NTextManager.Instance.GetText("ERROR_REQUIRE_MORE_LEVEL")
                                                , ValtaNix.NTextManager.Instance.GetText(reqBuilding.Name)
                                                , reqBuildingLevel )
                                                , "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE
                                                , "Atlas_Common", "");
										}
									}
									Close();
									return;
								}
							}
						}
					}
					break;
				case (int)eBUILDINGKIND.SERF:
					{
						selector = Selector.MealPlace;
					}
					break;
				case (int)eBUILDINGKIND.AIRCRAFT_CARRIER_GATE:
					{
						selector = Selector.AirportApron;
					}
					break;
				case (int)eBUILDINGKIND.CARRIERSSHIPYARD:
					{
						selector = Selector.CarriersShipyard;
					}
					break;
				default:
					break;
			}
			// An upgrading building gets the upgrade sound, and any other building gets its kind's
			// selection sound.
			if (TerritoryBuildingController.CurBuildingController.BuildingData.status == TerritoryBuilding.Status.UPGRADING)
			{
				AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "selectIcon_T_upgrade", AudioManager.ePlayType.FORCE);
			}
			else
			{
				PublicSoundMethod.PlayT_BuildSelect(TerritoryBuildingController.CurBuildingController.BuildingData.kind);
			}
		}
		else if (selectMode == SelectMode.SelectMode_Ship)
		{
			// Replaces _curWorkID with the ship's own list of work IDs instead of adding to the
			// cleared one.
			_curWorkID = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectIDList(TerritoryObjectController.CurTerritoryObjectController.ObjectData.shipID);
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_T_Ship", AudioManager.ePlayType.FORCE);
			selector = Selector.Ship;
			UILabel label = this.GetControl<UILabel>(Components.Label_BuildingInfo);

			ShipInfoData tmpcheck = ShipInfo.Find(TerritoryObjectController.CurTerritoryObjectController.ObjectData.shipKind);
			// An unknown ship kind closes the menu.
			if (tmpcheck == null)
			{
				Close ();
				return;
			}

			Ship info = NrTSingleton<User>.Instance.GetShipInfoAll(TerritoryObjectController.CurTerritoryObjectController.ObjectData.shipID);
			if (info == null)
			{
				// With no ship info, Open stops here, so no selector is bound and no button is
				// shown.
				return;
			}

			GetGameObject(Components.Label_BuildingInfo).gameObject.SetActive(true);
			GetGameObject(Components.Sprite_NameDark).gameObject.SetActive(true);
			label.text = info.GetShipName(false);
		}
        else if (selectMode == SelectMode.SelectMode_Carrier)
        {
            // A carrier contributes one work ID, looked up from its carrier ID.
            _curWorkID.Add(NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectID(TerritoryCarrierController.curCarrierController.ObjectData.carrierID));

            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_T_Carrier", AudioManager.ePlayType.FORCE);
            selector = Selector.Carrier;
            UILabel label = this.GetControl<UILabel>(Components.Label_BuildingInfo);

            CarrierInfoData tmpcheck = CarrierInfo.Find(TerritoryCarrierController.curCarrierController.ObjectData.carrierKind);
            if (tmpcheck == null)
            {
                Close();
                return;
            }

            GetGameObject(Components.Label_BuildingInfo).gameObject.SetActive(true);
            GetGameObject(Components.Sprite_NameDark).gameObject.SetActive(true);
            label.text = NTextManager.Instance.GetText(tmpcheck.Name);
        }
        else if (selectMode == SelectMode.SelectMode_Unit)
		{
			selector = Selector.TerritoryUnit_MyLord;
			UILabel label = this.GetControl<UILabel>(Components.Label_BuildingInfo);
			// The name label is hidden for the lord, even though its text is still set.
			GetGameObject(Components.Label_BuildingInfo).gameObject.SetActive(false);
			GetGameObject(Components.Sprite_NameDark).gameObject.SetActive(false);
			label.text = NrTSingleton<User>.Instance.LORD.GetName();
		}
		else if (selectMode == SelectMode.SelectMone_Unknown)
		{
			selector = Selector.MilitaryForce_Status;
		}

		// Order matters: events are bound before Open fills the buttons, and GetButtonCount reads
		// the _curWorkID filled above.
		_listSelector[(int)selector].BindUIEvents();
		_listSelector[(int)selector].Open();
		_btnCount = _listSelector[(int)selector].GetButtonCount();

		// lastButton reads this static count.
		_curSelectDlgCount = _btnCount;

        bool _update = true;
        // The lord unit and squadron menus skip the speed-up overlay.
        if (selector == Selector.TerritoryUnit_MyLord || selector == Selector.Squadron)
        {
            _update = false;
        }

        if (_update)
        {
			UpdateWorkInfoAccelerate();
        }               

		// The fade-in and button animation run only while the form is visible.
		if (Visible)
		{
			// 버튼 투명
			StartTweenAlpha();
			// 버튼 이동
			OpenAnimationStart();
		}
	}

	/// <summary>
	/// For each positive work ID, shows a speed-up button chosen by command type: ship maintenance
	/// uses Button_03 and every other type uses Button_02. The glow is added only when the work can
	/// be accelerated. When several IDs use Button_02, the last one's sprite and label win. A
	/// carrier repair or level-up while a carrier needs repair returns at once and skips the
	/// remaining IDs.
	/// </summary>
	private void UpdateWorkInfoAccelerate()
	{
        if (_curWorkID.Count <= 0)
        {
            return;
        }

        //여러 큐가 돌때는 다른 작업과 동시에 돌아갈수도있음.
        for (int i = 0; i < _curWorkID.Count; ++i)
        {
            long workID = _curWorkID[i];

            if (workID <= 0)
            {
                continue;
            }

            if (PublicUIMethod._GetCurWorkType(workID) == GameDefine.eCOMMAND_TYPE.SHIP_MAINTING)
            {
                GetControl<UIButton>(Components.Button_03).gameObject.SetActive(true);        
                if (PublicUIMethod.canAccelerate(workID))
                {
                  AttachButtonEffect( Components.Button_03);
                }

                GetControl<UISprite>(Components.Sprite_03).spriteName = "icon_Speedup";
                GetControl<UILabel>(Components.Label_03).text = NTextManager.Instance.GetText("UI_SHIP_BUTTON_REPAIR_SPEEDUP"); 
            }
            else if(PublicUIMethod._GetCurWorkType(workID) == GameDefine.eCOMMAND_TYPE.MAIN_BUILD)
            {
                // MAIN_BUILD relabels Button_02 but does not bind ClickAccelerate, so the
                // selector's own Button_02 handler stays in place.
                GetControl<UIButton>(Components.Button_02).gameObject.SetActive(true);
                if (PublicUIMethod.canAccelerate(workID))
                {
                    AttachButtonEffect(Components.Button_02);
                }

                GetControl<UISprite>(Components.Sprite_02).spriteName = "icon_Speedup";
                GetControl<UILabel>(Components.Label_02).text = NTextManager.Instance.GetText("UI_SHIP_BUTTON_UPGRADE_SPEEDUP");
            }
            else if (PublicUIMethod._GetCurWorkType(workID) == GameDefine.eCOMMAND_TYPE.SHIP_UPGRADE)
            {
                GetControl<UIButton>(Components.Button_02).gameObject.SetActive(true);
                if (PublicUIMethod.canAccelerate(workID))
                {
                    AttachButtonEffect(Components.Button_02);
                }

                GetControl<UISprite>(Components.Sprite_02).spriteName = "icon_Speedup";
                GetControl<UILabel>(Components.Label_02).text = NTextManager.Instance.GetText("UI_COMMON_WORK_SPEED_UP");

                this.BindEvent<UIButton>(Components.Button_02, ClickAccelerate);
            }
            else if (PublicUIMethod._GetCurWorkType(workID) == GameDefine.eCOMMAND_TYPE.CARRIER_REPAIR || PublicUIMethod._GetCurWorkType(workID) == GameDefine.eCOMMAND_TYPE.CARRIER_LEVELUP)
            {
                if (NrTSingleton<Territory>.Instance.IsNeedCarrierRepair())
                  return;

                GetControl<UIButton>(Components.Button_02).gameObject.SetActive(true);
                if (PublicUIMethod.canAccelerate(workID))
                {
                    AttachButtonEffect(Components.Button_02);
                }

                GetControl<UISprite>(Components.Sprite_02).spriteName = "icon_Speedup";
                GetControl<UILabel>(Components.Label_02).text = NTextManager.Instance.GetText("UI_COMMON_WORK_SPEED_UP");

                this.BindEvent<UIButton>(Components.Button_02, ClickAccelerate);
            }
            else
            {
                GetControl<UIButton>(Components.Button_02).gameObject.SetActive(true);
                if (PublicUIMethod.canAccelerate(workID))
                {
                    AttachButtonEffect(Components.Button_02);
                }

                GetControl<UISprite>(Components.Sprite_02).spriteName = "icon_Speedup";
                GetControl<UILabel>(Components.Label_02).text = NTextManager.Instance.GetText("UI_COMMON_WORK_SPEED_UP");

                this.BindEvent<UIButton>(Components.Button_02, ClickAccelerate);
            }
        }
	}

	/// <summary>
	/// Every work ID writes into the same label, so the last ID's gold cost is the one that stays.
	/// It is started by name elsewhere, and Close_End cancels it with the same method name string.
	/// </summary>
	private void UpdateTimer()
    {
        for(int i = 0; i < _curWorkID.Count; i++ )
        {
		    // The label index comes from _curGoldLabelID.
		    this.GetControl<UILabel>((Components)_curGoldLabelID).text = GetAccelerateGold (_curWorkID[i]).ToString();
        }
	}

	/// <summary>
	/// Acts only on the territory stage, and closes the menu only while it is visible.
	/// </summary>
	public static void CloseBuildingMenu()
	{
		if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
		{
			MainBuildSelectDlg _dlg = UIFormManager.Instance.GetUIForm<MainBuildSelectDlg>("MainBuildSelectDlg", "UI Root");
			if (_dlg.Visible)
			{
				_dlg.Close();
			}
		}
	}

	/// <summary>
	/// Remaining time is the completion time minus AdjustUTCTime minus the current UTC time. That
	/// value is divided by the gold rate, passed through REVISE_REQUIRED and cast to int. An
	/// unknown work ID or a remaining time of 0 or less gives 0; for example, completion at exactly
	/// now plus AdjustUTCTime costs 0. A positive AdjustUTCTime lowers the remaining time.
	/// </summary>
	public static long GetAccelerateGold(long workID, long AdjustUTCTime = 0)
	{
		if (NrTSingleton<Territory>.Instance.WorkDic.ContainsKey(workID))
		{
			PROTOCOL.COMMON.WORK_INFO _info = NrTSingleton<Territory>.Instance.WorkDic[workID];
			var time = _info.COMPLETETIME - AdjustUTCTime - PublicMethod.GetUTCDueDay ();
			if (time <= 0) {
				return 0;
			}

			int ret = (int)PublicMethod.REVISE_REQUIRED (time / PublicMethod.BP_RATE (ConstInfo.TimeValuePerGold));
			if (ret <= 0) {
				return 0;
			}

			return ret;
		}

		return 0;
    }

    /// <summary>
    /// Brings the head-up icons back right away, since Open hid them. Close_End repeats this after
    /// the base close has finished.
    /// </summary>
    public override void Close()
    {
        base.Close();
        PublicUIMethod.Active_HeadUpIcon(true);
	}

	/// <summary>
	/// Runs after the base close has ended: it stops UpdateTimer and returns the glow effects to
	/// the pool.
	/// </summary>
	public override void Close_End()
	{
        base.Close_End();

        CancelInvoke("UpdateTimer");

        PublicUIMethod.Active_HeadUpIcon(true);

        ReleaseButtonEffect();
	}

	/// <summary>
	/// Button numbers start at 1: 1 glows Fx_Sprite_Glow01 and 2 glows Fx_Sprite_Glow02, while 0 or
	/// less does nothing.
	/// </summary>
	public void OnClickButton(int buttonNum)
	{
		if ( 1 > buttonNum )
			return ;
		OnGlowTexture((Components)((int)Components.Fx_Sprite_Glow01 + buttonNum - 1));
	}

	/// <summary>
	/// Turns the glow sprite on, and BlinkGlow turns it off one second later.
	/// </summary>
	private void OnGlowTexture(Components pEnum)
	{
		if (null == this.GetControl<UISprite>(pEnum))
		{
			return;
		}

		this.GetControl<UISprite>(pEnum).enabled = true;
		StartCoroutine(BlinkGlow(pEnum));
	}

	/// <summary>
	/// Only a button object that exists and is active gets an effect, and the effect appears after
	/// the coroutine's delay.
	/// </summary>
	public void AttachButtonEffect(Components buttonEnum)
	{
		if (GetGameObject(buttonEnum) != null && GetGameObject(buttonEnum).activeSelf)
		{
			StartCoroutine(CoAttacthBtnEffect(buttonEnum));
		}
	}

	/// <summary>
	/// After 0.4 seconds, takes an effect from the pool, parents it to the button on the C4 layer,
	/// clears its rotation and records it so ReleaseButtonEffect can return it.
	/// </summary>
	private IEnumerator CoAttacthBtnEffect(Components buttonEnum)
	{
		yield return YieldInstructionCache.WaitForSeconds (0.4f);
        var effectObject = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_2317, GetGameObject(buttonEnum), true, LayerMask.NameToLayer("C4"));
		effectObject.transform.localEulerAngles = Vector3.zero;

		_effect.Add (effectObject);
	}

	/// <summary>
	/// Sets each effect back to the NGUI_2D layer before handing it back to the pool, so the pooled
	/// object does not keep the menu's C4 layer. Null entries are skipped, and the list is emptied
	/// at the end.
	/// </summary>
	private void ReleaseButtonEffect()
	{
		for (int i = 0; i < _effect.Count; i++)
		{
			GameObject effectObject = _effect[i];
			if (effectObject != null)
			{
				effectObject.transform.SetLayersRecursively("NGUI_2D");

                FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_2317, effectObject);
				}
		}
		_effect.Clear();
	}

	/// <summary>
	/// Counts only effects already attached, not ones still waiting in the 0.4 second coroutine.
	/// </summary>
	public bool IsActiveButtonEffect()
	{
		return _effect.Count > 0;
	}

	/// <summary>
	/// Fades in the first _btnCount buttons. The index check and the Unity null test on each button
	/// keep out counts above five and missing buttons.
	/// </summary>
	private void StartTweenAlpha()
	{
		for (int i = 0; i < _btnCount; i++)
		{
			if (i < MAX_MENU_COUNT && _listButton[i])
			{
				PlayAlphaTween(_listButton[i].gameObject, 0.02f, 1f, _downTime * 2);
			}
		}
	}
	
	/// <summary>
	/// Labels and backgrounds are re-anchored first, so the animation starts from the current text
	/// layout.
	/// </summary>
	private void OpenAnimationStart()
	{
		UpdateAnchors();

		// 비헤이비얼에 하나의 셋에 다시 1셋을 포함한 2셋 까지 있습니다.
		// _btnCount 에 따른 버튼 숫자 애니메이션이 나옵니다.
		_animator.Rebind();
		switch (_btnCount)
		{
			case 1:
				// Each Play starts its state at normalized time 0, right after Rebind reset the
				// Animator. A count outside 1 to 5 plays no state.
				_animator.Play("MainBuildSelectDlg_1Set", 0, 0);
				break;
			case 2:
				_animator.Play("MainBuildSelectDlg_2Set", 0, 0);
				break;
			case 3:
				_animator.Play("MainBuildSelectDlg_3Set", 0, 0);
				break;
			case 4:
				_animator.Play("MainBuildSelectDlg_4Set", 0, 0);
				break;
			case 5:
				_animator.Play("MainBuildSelectDlg_5Set", 0, 0);
				break;
		}
	}

	/// <summary>
	/// Read by the selectors through GetMainBuildSelectMode.
	/// </summary>
	public SelectMode GetSelectMode()
	{
		return selectMode;
	}

	/// <summary>
	/// Touches all five cached buttons whatever the current count is, so Init must have filled
	/// _listButton first.
	/// </summary>
	private void SetButtonActive(bool isActive)      
	{

		for (int i = 0; i < MAX_MENU_COUNT; i++)
		{
			_listButton[i].gameObject.SetActive(isActive);
		}
	}

	/// <summary>
	/// Starts a fade on the button's own UISprite for the given duration.
	/// </summary>
	private void PlayAlphaTween(GameObject buttonObject, float from, float to, float duration)
	{
		UISprite tmpSprite = buttonObject.GetComponent<UISprite>();
		StartCoroutine (TweenAlphaButtonSprite (tmpSprite, duration));
	}

	/// <summary>
	/// Sets alpha to elapsed time divided by duration every frame. For a 0.4 second duration, alpha
	/// is 0.25 after 0.1 seconds. The color is read again each frame so that other changes to RGB
	/// are kept.
	/// </summary>
	private IEnumerator TweenAlphaButtonSprite(UISprite sprite, float duration)
	{
		float time = 0f;
		float timeCoef = 1f / duration;

		Color color = sprite.color;
		color.a = 0;
        while (time < duration)
        {
            color = sprite.color;
			time += Time.deltaTime;
			float _alpha = time * timeCoef;
			color.a = _alpha;
			if(sprite != null)
				sprite.color = color;
			yield return null;
        }
	}

	/// <summary>
	/// Does nothing while any glow effect is attached. Otherwise it sets the durability effect flag
	/// on the selector at index 0, which is Selector.Castle, and leaves the flag unset if that
	/// selector is not a MainBuildSelector_Castle.
	/// </summary>
	public void openAttacthBtnEffect_Castle()
	{
		if ( 0 < _effect.Count )
			return ;
		if ( null != _listSelector[0] )
		{
            var selector = _listSelector[0]; 
            if(selector == null)
            {
                return;
            }
            
            var castleSelector = selector as MainBuildSelector_Castle;
            if (castleSelector == null)
            {
                return;
            }
            castleSelector._castleDurabilityEffect = true;
		}
	}

    //////////////////////////////////////////////////////////////////////////////// For Language Sorting


	public override void OnLanguageChange()
	{
		// Reloads the name label for buildings and ships, then lets every selector refresh its
		// texts and re-anchors the labels. The ship path also reads the ship's work IDs again, and
		// returns before the selector refresh when the ship info is missing.
		switch (selectMode)
		{
		case SelectMode.SelectMode_Building:
			{
				if (null != _buildinfo)
				{
					SetText(Components.Label_BuildingInfo, NTextManager.Instance.GetText(_buildinfo.Name));
				}
			}
			break;
		case SelectMode.SelectMode_Ship:
			{
                 _curWorkID = NrTSingleton<Territory>.Instance.GetWorkIDXFromObjectIDList(TerritoryObjectController.CurTerritoryObjectController.ObjectData.shipID );
				UILabel label = this.GetControl<UILabel>(Components.Label_BuildingInfo);
				Ship info = NrTSingleton<User>.Instance.GetShipInfoAll(TerritoryObjectController.CurTerritoryObjectController.ObjectData.shipID);
				if (info == null)
				{
					return;
				}
				SetText(Components.Label_BuildingInfo, info.GetShipName(false));
			}
			break;
		}

		for (int i = 0; i < _listSelector.Count; i++)
		{
			_listSelector[i].SetTextForLanguageChanged();
		}

		UpdateAnchors();
	}

	/// <summary>
	/// Re-anchors every cached label and label background, and skips missing ones. It is called
	/// before the open animation and after a language change.
	/// </summary>
	public void UpdateAnchors()
	{
		for ( int i = 0; i < _listLabel.Count; ++i )
		{
			if(null != _listLabel[i] )
				_listLabel[i].UpdateAnchors();
		}
		for ( int i = 0; i < _listLabelBackSprite.Count; ++i )
		{
			if (null != _listLabelBackSprite[i])
			{
				_listLabelBackSprite[i].UpdateAnchors();
			}
		}
	}

    /// <summary>
    /// The ring's first button, Button_01.
    /// </summary>
    public UIButton firstButton()
    {
        return this.GetControl<UIButton>(Components.Button_01);
    }

    /// <summary>
    /// Uses the static count from the last Open: a count of 1 gives Button_01 and a count of 2
    /// gives Button_02.
    /// </summary>
    public UIButton lastButton()
    {
        return this.GetControl<UIButton>((Components)(_curSelectDlgCount - 1));
    }
}

/*
 * Drives the dice gambling screen. The player drops up to five resource cards (food, iron, oil,
 * silver) into a row of slots, pays with free plays first and gold after, and sends the filled row
 * to the server as one play request. A card click runs InTheSlot, which takes the first empty slot
 * from CheckSlotIndex, checks the daily limit and free count in CheckInTheSlot, and adds any gold
 * price to per-card tallies; a slot click runs SlotInRemoval, which undoes that through
 * RollBackPlayCount and closes the gap. The free count, slot array and gold tallies are shared
 * state that Open and Refresh rebuild from the user's gamble data, so a refresh drops unsent
 * picks. The server's answer arrives through RefreshByResult, whose timed coroutine refreshes the
 * screen and plays the resource deltas recorded by OnChangeUserResource, and StopAni returns input
 * afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ValtaNix;
using System;
using PROTOCOL.GAME.ID;
using FlatBuffers;
using System.Text;
using DG.Tweening;
using PROTOCOL.COMMON;
using DEFINE;
using NDream;

public class GamblingDiceDlg_2 : UIForm
{
	/// <summary>
	/// Number of resource cards; indexes 0 to 3 stand for food, iron, oil and silver in every
	/// per-card array and label offset, while the slot row holds five, which is why several loops
	/// run to 5 or _MaxCardCount + 1.
	/// </summary>
	private const int									_MaxCardCount = 4;

	private enum eSoundControlLocation
	{
		Location_Open,				//	홈 Territory, 건물 Territory
		Location_Close,				//	홈 Forest, 건물 Forest
	}

	private enum ePlayState
	{
		STATE_STOP,
		STATE_PLAY,
		STATE_WAIT,
	}

	/// <summary>
	/// Several groups here are reached by arithmetic on their first member (Card_Deck_01 + i,
	/// Thumb_01 + i, Label_Gold_01 + i, Sprite_Gold_01 + i, Sprite_slotresouce1 + i, Dm_Result + i,
	/// Sprite_FX_13 + i, Label_FX_12 + i), so each group must stay consecutive and in food, iron,
	/// oil, silver order.
	/// </summary>
	public enum Components
	{
		Button_Return,						// 나가기
		Button_ResourceFood,
		Button_ResourceIron,
		Button_ResourceOil,
		Button_ResourceSilver,
		Button_Gold,						// 골드 버튼 
		Button_Play,						// 플레이버튼
		Button_FreeAdd,						// 츄투 주사위 추가 버튼

		Card_Deck_01,						// 카드 f기본 포지션
		Card_Deck_02,						// 카드 f기본 포지션
		Card_Deck_03,						// 카드 f기본 포지션
		Card_Deck_04,						// 카드 f기본 포지션

		Sprite_Item_Food_01,				// 버튼 누를때 아이템 FX
		Sprite_Item_Iron_02,				// 버튼 누를때 아이템 FX
		Sprite_Item_Oil_03,				// 버튼 누를때 아이템 FX
		Sprite_Item_Sliver_04,				// 버튼 누를때 아이템 FX

		Sprite_Card_01,						// 버튼 누를때 카드 FX
		Sprite_Card_02,						// 버튼 누를때 카드 FX
		Sprite_Card_03,						// 버튼 누를때 카드 FX
		Sprite_Card_04,						// 버튼 누를때 카드 FX

		Thumb_01,							// 카드 식량 
		Thumb_02,							// 카드 철광석
		Thumb_03,							// 카드 석유
		Thumb_04,							// 카드 크리스탈

		Label_Price_01,						// 식량 가격
		Label_Price_02,						// 철광석 가격
		Label_Price_03,						// 석유 가격
		Label_Price_04,						// 크리스탈 가격

		Label_Gold_01,						// 식량 가격
		Label_Gold_02,						// 철광석 가격
		Label_Gold_03,						// 석유 가격
		Label_Gold_04,						// 크리스탈 가격

		Sprite_Gold_01,						// 식량 가격 골드 표시
		Sprite_Gold_02,						// 철광석 가격 골드 표시
		Sprite_Gold_03,						// 석유 가격 골드 표시
		Sprite_Gold_04,						// 크리스탈 가격 골드 표시

		Slot5,							// 5칸슬롯
		Sprite_slotresouce1,
		Sprite_slotresouce2,
		Sprite_slotresouce3,
		Sprite_slotresouce4,
		Sprite_slotresouce5,

		SkeletonAnimation,					// 스파인 애니메이션
		Dices_FX,							// 2번째 으로 던졌을때 나올 이펙트 FX_Dices01

		FX_Particle1,

		Dice_1,
		Dice_2,

		Label_ResetTime,					// 도박소 리셋시간
		Label_Freecount,					// 무료 횟수 보여줄 레이블
		Label_Battingcount,					// 도박소 배팅 횟수 

		Label_Food,							// 자원 표시 식량
		Label_Iron,							// 자원 표시 철광석
		Label_Oil,							// 자원 표시 석유
		Label_Silver,						// 자원 표시 실버
		Label_Cash,							// 자원 표시 골드

		Label_Play,

		Sprite_Goldbox,

		Sprite_Add,

		Dm_Result,
		Dm_Resulta,
		Dm_Resultb,
		Dm_Resultc,

		Sprite_FX_13,
		Sprite_FX_13a,
		Sprite_FX_13b,
		Sprite_FX_13c,

		Label_FX_12,
		Label_FX_12a,
		Label_FX_12b,
		Label_FX_12c,

		Resource_Food,
		Resource_Iron,
		Resource_Oil,
		Resource_Silver,
		Resource_Gold,
	}

	/// <summary>
	/// Buttons of the four card thumbs, filled in BindUIControls; their box colliders are switched
	/// off while the dice animation runs.
	/// </summary>
	UIButton[] _buttonCard = new UIButton[_MaxCardCount];

	/// <summary>
	/// Cleared and reused every second by UpdateInitRemainTime to build the countdown text.
	/// </summary>
	StringBuilder _strRemainTime = new StringBuilder();

	/// <summary>
	/// Resting Y of the first card deck, captured at bind time; ChangeCardDeck places every deck
	/// relative to it, offset 0 in free layout and 40 in gold layout.
	/// </summary>
	float _cardStartPos;

	/// <summary>
	/// Local count of free plays left, decremented as cards are picked and restored as they are
	/// removed; it is clamped at zero and reloaded from the server data in SetBaseLabel.
	/// </summary>
	int _diceFreePlayCount;

	/// <summary>
	/// Contents of the five visible slots, packed from index 0 with DICE_CARD_SLOT_DUMMY marking
	/// empties, so the first dummy index equals the number of filled slots.
	/// </summary>
	GameDefine.eDICE_CARD_SLOT_STATE[] _CardSlot = new GameDefine.eDICE_CARD_SLOT_STATE[5];

	Datas.GambleDiceData _curDiceInfo;
	Datas.GamblinghouseData _gambleInfo;

	GAMBLE_DATA _myGambleData;

	/// <summary>
	/// True until the first-gold notice has been shown; set in Open from IsFirstGoldUsage and set
	/// again by the notice's third callback.
	/// </summary>
	bool _IsFirstGoldUsage;

	GameObject _goldBoxEffect;

	GameObject _selectCardEffect;
	GameObject _buttonTouchEffect;
	GameObject _ButtonPlusEffect;

	/// <summary>
	/// Gold picks made in this session per card index, added on top of the server's per-resource
	/// gold play counts to get the next price.
	/// </summary>
	short[] _selectDiceUseGoldPlayCount = new short[_MaxCardCount];
	/// <summary>
	/// Gold owed per card index for the current picks; GetUseGold sums it and OnClick_Play sends
	/// each entry.
	/// </summary>
	long[] _selectDiceUseGold = new long[_MaxCardCount];

	/// <summary>
	/// Pooled effect per slot, acquired when a slot is filled and released when it empties or the
	/// dialog closes.
	/// </summary>
	GameObject[] _inputSlotEffect = new GameObject[5];

	/// <summary>
	/// Latest change per resource reported while enabled; PlayAnimationSound hands these to
	/// ResourceChange and then zeroes them.
	/// </summary>
	long changedValueFood = 0;
	long changedValueIron = 0;
	long changedValueOil = 0;
	long changedValueSilver = 0;
	long changedValueGold = 0;

	/// <summary>
	/// Subscribes only while enabled so resource changes from a play result reach this dialog, and
	/// the handler is removed when the object is disabled.
	/// </summary>
	private void OnEnable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
	}

	private void OnDisable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
	}

	/// <summary>
	/// Keeps only the most recent delta per resource type; a second change of the same type before
	/// the animation overwrites the first instead of adding to it.
	/// </summary>
	void OnChangeUserResource(GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
	{
		switch (resourceType)
		{
		case GameDefine.eRESOURCE_TYPE.FOOD:
			this.changedValueFood = changedValue;
			break;
		case GameDefine.eRESOURCE_TYPE.IRON:
			this.changedValueIron = changedValue;
			break;
		case GameDefine.eRESOURCE_TYPE.OIL:
			this.changedValueOil = changedValue;
			break;
		case GameDefine.eRESOURCE_TYPE.SILVER:
			this.changedValueSilver = changedValue;
			break;
		case GameDefine.eRESOURCE_TYPE.GOLD:
			this.changedValueGold = changedValue;
			break;
		}
	}

	/// <summary>
	/// Pulses an object: NGUI TweenScale grows it to the given uniform scale over time seconds, and
	/// the finish callback plays the same tween backwards to bring it back.
	/// </summary>
	void ItweenScaleOutIn(GameObject gameObj, float scale, float time)
	{
		TweenScale twscale = TweenScale.Begin(gameObj, time, new Vector3(scale, scale, scale));
		twscale.SetOnFinished(
			delegate ()
			{
				twscale.PlayReverse();
			}
			);
	}

	// public Method - override
	#region Public Method - override
	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();

		// Must follow BindControl so the lookup resolves; ChangeCardDeck later offsets every deck
		// from this value.
		_cardStartPos = GetGameObject(Components.Card_Deck_01).transform.localPosition.y;

		for (int i = 0; i < _MaxCardCount; i++)
		{
			_buttonCard[i] = GetControl<UIButton>(Components.Thumb_01 + i);
		}
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		BindEvent<UIButton>(Components.Button_Return, OnClick_Return);

		BindEvent<UIButton>(Components.Button_ResourceFood, OnClick_ResourceFood);
		BindEvent<UIButton>(Components.Button_ResourceIron, OnClick_ResourceIron);
		BindEvent<UIButton>(Components.Button_ResourceOil, OnClick_ResourceOil);
		BindEvent<UIButton>(Components.Button_ResourceSilver, OnClick_ResourceSilver);
		BindEvent<UIButton>(Components.Button_Gold, OnClick_GoldBox);

		BindEvent<UIButton>(Components.Thumb_01, OnClick_CardFood);
		BindEvent<UIButton>(Components.Thumb_02, OnClick_CardIron);
		BindEvent<UIButton>(Components.Thumb_03, OnClick_CardOil);
		BindEvent<UIButton>(Components.Thumb_04, OnClick_CardSilver);
		BindEvent<UIButton>(Components.Button_FreeAdd, OnClick_FreeAdd);

		BindEvent<UIButton>(Components.Button_Play, OnClick_Play);

		BindEvent<UIButton>(Components.Sprite_slotresouce1, OnClick_Slot1);
		BindEvent<UIButton>(Components.Sprite_slotresouce2, OnClick_Slot2);
		BindEvent<UIButton>(Components.Sprite_slotresouce3, OnClick_Slot3);
		BindEvent<UIButton>(Components.Sprite_slotresouce4, OnClick_Slot4);
		BindEvent<UIButton>(Components.Sprite_slotresouce5, OnClick_Slot5);
	}

	public override void Init()
	{
		base.Init();

		IsShowSingleUI = true;
	}

	public override void Open()
	{
		base.Open();

		// Read first, so whether the first-gold notice appears depends on the server counts at
		// open time, not on picks made later.
		_IsFirstGoldUsage = IsFirstGoldUsage();

		PublicUIMethod.MainUI(false, true);

		SetActive(Components.Slot5, true);

		// Slots are cleared before SetBaseLabel reloads the free count, so picks from an earlier
		// visit cannot carry over.
		InitCardSlot();

		SoundControl(eSoundControlLocation.Location_Open);

		//	리셋시간 Update
		InvokeRepeating("UpdateInitRemainTime", 0.0f, 1.0f);

		if (null == _goldBoxEffect)
		{
			_goldBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.UI_GOLDBOX, GetGameObject(Components.Sprite_Goldbox));
		}

		//	라벨 텍스트 변경
		if (!SetBaseLabel())
		{
			WDebug.FLogError("NDT is Empty");

			Close();

			return;
		}

		// Chooses free or gold layout from the free count SetBaseLabel just loaded.
		ChangeCardDeck();

		EnabledCardBoxCollider(true);

		GetGameObject(Components.Dices_FX).SetActive(false);
		GetGameObject(Components.FX_Particle1).SetActive(false);

		// Relies on _gambleInfo and _myGambleData, which SetBaseLabel has just set.
		CheckButtonPlusEffect();
	}

	public override void Close()
	{
		base.Close();

		// Returns the ambient sound to the territory, then gives every pooled effect back to
		// FXManager so a reopen acquires fresh instances.
		SoundControl(eSoundControlLocation.Location_Close);

		if (null != _goldBoxEffect)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.UI_GOLDBOX, _goldBoxEffect);
			_goldBoxEffect = null;
		}

		for (int i = 0; i < 5; i++)
		{
			if (null != _inputSlotEffect[i])
			{
				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.UI_DICE_INPUT_SLOT, _inputSlotEffect[i]);
				_inputSlotEffect[i] = null;
			}
		}

		if (null != _ButtonPlusEffect)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.UI_DICE_BUTTON_PLUS, _ButtonPlusEffect);
			_ButtonPlusEffect = null;
		}
	}


	public override void Close_End()
	{
		base.Close_End();

		// Cancels the countdown and any pending StopAni from a play still animating, then shows
		// the main UI that Open hid.
		CancelInvoke("UpdateInitRemainTime");
		CancelInvoke("StopAni");

		PublicUIMethod.MainUI(true);
	}
	/// <summary>
	/// Rebuilds state from server data like Open, without the sound and gold box setup; it discards
	/// unsent picks and is also run midway through the result animation.
	/// </summary>
	public override void Refresh()
	{
		base.Refresh();

		InitCardSlot();

		// 라벨 텍스트 변경
		if (!SetBaseLabel())
		{
			WDebug.FLogError("NDT is Empty");

			Close();

			return;
		}

		ChangeCardDeck();

		CheckButtonPlusEffect();
	}
	#endregion

	void SoundControl(eSoundControlLocation location)
	{
		// The listener follows the global audio setting; when audio is off neither the open nor
		// the close sounds are switched.
		GameCameraController.Instance.audioListener.enabled = GameFramework.Instance.audioState;
		if (GameCameraController.Instance.audioListener.enabled)
		{
			if (location == eSoundControlLocation.Location_Open)
			{
				AudioManager.Instance.Stop_AMB_BGM();
				// The argument 20 matches the building kind looked up in SetBaseLabel.
				PublicSoundMethod.PlayAMB_InsideBuilding(20);
				NrTSingleton<Territory>.Instance.PlaySound_GroundCliff(false);
			}

			else if (location == eSoundControlLocation.Location_Close)
			{
				PublicSoundMethod.StopAMB_InsideBuilding(20);
				AudioManager.Instance.PlayTerritoryBGMFadeIn();
				NrTSingleton<Territory>.Instance.PlaySound_GroundCliff(true);
			}
		}
	}

	/// <summary>
	/// Fills resource and price labels and caches _curDiceInfo (row keyed by the gambling
	/// building's level), _gambleInfo (row 1) and _myGambleData; returns false when any is missing
	/// so callers close the dialog.
	/// </summary>
	bool SetBaseLabel()
	{
		// Components
		GetControl<UILabel>(Components.Label_Food).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Food);       //	식량 현황 판넬
		GetControl<UILabel>(Components.Label_Iron).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Iron);       //	중생산자 현황 판넬
		GetControl<UILabel>(Components.Label_Oil).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Oil);
		GetControl<UILabel>(Components.Label_Silver).text = PublicUIMethod.GetUnitizedString(NrTSingleton<User>.Instance.Silver);

		GetControl<UILabel>(Components.Label_Cash).text = PublicUIMethod.ThousandSeparateString(NrTSingleton<User>.Instance.Gold);     //	골드 현황 판넬
		//============================== 테이블 ing
		TerritoryBuildingController buildingControler = TerritoryController.Instance.GetBuildingController_ByKind(20);

		// The dice row depends on the level of the building of kind 20, so its level decides the
		// bonus amounts shown on the decks.
		_curDiceInfo = Datas.GambleDice.Find(buildingControler.BuildingData.Level);
		_gambleInfo = Datas.Gamblinghouse.Find(1);

		if (null == _curDiceInfo)
		{
			WDebug.FLogError("_curDiceInfo is null");

			return false;
		}
		else if (null == _gambleInfo)
		{
			WDebug.FLogError("_gambleInfo is null");

			return false;
		}

		_myGambleData = NrTSingleton<User>.Instance.GambleData;

		if (null == _myGambleData)
		{
			WDebug.FLogError("_myGambleData is null");

			return false;
		}

		// Overwrites any local decrements with the server's free count.
		_diceFreePlayCount = NrTSingleton<User>.Instance.GambleData.DiceFreeCount;

		GetControl<UILabel>(Components.Label_Freecount).text = NTextManager.Instance.GetText("UI_GAMBLEHOUSE_GAME_FREE_COUNT") + " : " + _diceFreePlayCount;

		// Remaining daily plays, e.g. MaxPlayCount 10 and DicePlayCount 7 shows 3; cards sitting
		// in slots are not subtracted.
		GetControl<UILabel>(Components.Label_Battingcount).text = NTextManager.Instance.GetText("UI_GAMBLEHOUSE_GAME_REMAIN_COUNT") + " : " + (_gambleInfo.MaxPlayCount - _myGambleData.DicePlayCount);

		GetControl<UILabel>(Components.Label_Price_01).text = PublicUIMethod.ThousandSeparateString(_curDiceInfo.BonusFood);
		GetControl<UILabel>(Components.Label_Price_02).text = PublicUIMethod.ThousandSeparateString(_curDiceInfo.BonusIron);
		GetControl<UILabel>(Components.Label_Price_03).text = PublicUIMethod.ThousandSeparateString(_curDiceInfo.BonusOil);
		GetControl<UILabel>(Components.Label_Price_04).text = PublicUIMethod.ThousandSeparateString(_curDiceInfo.BonusSilver);

		GetControl<UILabel>(Components.Label_Play).text = NTextManager.Instance.GetText("UI_GAMBLING_DICE_PLAY");

		return true;
	}

	/// <summary>
	/// Only Y changes; X and Z are kept so the deck stays in its column.
	/// </summary>
	void SetCardLocalPosition(GameObject card, float interval)
	{
		Vector3 pos = card.transform.localPosition;

		pos.y = _cardStartPos + interval;

		card.transform.localPosition = pos;
	}

	/// <summary>
	/// Undoes the payment for the card leaving slotIdx. With no gold picks in the session a free
	/// play is returned; otherwise one gold pick is refunded, from cardDeckIndex if that card has
	/// one, else from the first other filled slot whose card does, since the card being removed may
	/// have been a free pick.
	/// </summary>
	void RollBackPlayCount(int slotIdx, int cardDeckIndex, short baseGoldPlayCount)
	{
		if (GetTotalGoldPlayCount() <= 0)
		{
			//	무료 이용 롤백
			++_diceFreePlayCount;

			// Going from 0 to 1 free play switches the decks back to free layout; ChangeCardDeck
			// also zeroes the gold tallies, which are all zero on this path.
			if (_diceFreePlayCount == 1)
			{
				ChangeCardDeck();
			}

			GetControl<UILabel>(Components.Label_Freecount).text = NTextManager.Instance.GetText("UI_GAMBLEHOUSE_GAME_FREE_COUNT") + " : " + _diceFreePlayCount;

			return;
		}

		if (0 < _selectDiceUseGoldPlayCount[cardDeckIndex])
		{
			//	해당 cardDeck에서 이용시 롤백
			--_selectDiceUseGoldPlayCount[cardDeckIndex];

			// The refund equals what was charged: with CostBase 100, CostAdd 50, server count 2
			// and one pick, after the decrement the label gets 100 + 50 × (2 + 0) = 200, and 200
			// is subtracted, the same 200 InTheSlot added.
			_selectDiceUseGold[cardDeckIndex] -= ChangeGoldCardDeckLabel(GetControl<UILabel>(Components.Label_Gold_01 + cardDeckIndex), (short)(baseGoldPlayCount + _selectDiceUseGoldPlayCount[cardDeckIndex]));
		}
		else
		{
			// Walks all five slots except the one being removed, looking for the first card type
			// that still carries a gold pick.
			for (int i = 0; i < _MaxCardCount + 1; ++i)
			{
				if (i == slotIdx) continue;

				if (GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_DUMMY == _CardSlot[i]) continue;
				else if (GameDefine.eDICE_CARD_SLOT_STATE.MAX <= _CardSlot[i]) continue;

				short playCount = -1;
				int cardDeckIdx = -1;
				switch (_CardSlot[i])
				{
				case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_FOOD:
					playCount = _myGambleData.DiceGoldPlayCount_Food;
					cardDeckIdx = 0;
					break;
				case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_IRON:
					playCount = _myGambleData.DiceGoldPlayCount_Iron;
					cardDeckIdx = 1;
					break;
				case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_OIL:
					playCount = _myGambleData.DiceGoldPlayCount_Oil;
					cardDeckIdx = 2;
					break;
				case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_SILVER:
					playCount = _myGambleData.DiceGoldPlayCount_Silver;
					cardDeckIdx = 3;
					break;
				}

				// Skips slot states that are none of the four resource cards.
				if (cardDeckIdx < 0) continue;

				if (0 < _selectDiceUseGoldPlayCount[cardDeckIdx] && 0 <= playCount)	//	해당 cardDeck에서 이용시 롤백
				{
					--_selectDiceUseGoldPlayCount[cardDeckIdx];

					_selectDiceUseGold[cardDeckIdx] -= ChangeGoldCardDeckLabel(GetControl<UILabel>(Components.Label_Gold_01 + cardDeckIdx), (short)(playCount + _selectDiceUseGoldPlayCount[cardDeckIdx]));
					// Only one gold pick is refunded per removed card.
					break;
				}
			}
		}
	}
	/// <summary>
	/// Shows the slot, attaches its input effect only once, and sets both the sprite and the
	/// button's normal sprite so the button keeps the resource icon.
	/// </summary>
	void ChageSlotImage(string name, int idx)
	{
		SetActive(Components.Sprite_slotresouce1 + idx, true);

		if (null == _inputSlotEffect[idx])
		{
			_inputSlotEffect[idx] = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.UI_DICE_INPUT_SLOT, GetGameObject(Components.Sprite_slotresouce1 + idx));
		}

		GetControl<UISprite>(Components.Sprite_slotresouce1 + idx).spriteName = name;

		GetControl<UIButton>(Components.Sprite_slotresouce1 + idx).normalSprite = name;
	}

	/// <summary>
	/// Price for a card whose gold play count is count: CostBase + CostAdd × count, e.g. 100 + 50 ×
	/// 3 = 250. Writes it to the label and returns it; with no gambling house row it returns 0 and
	/// leaves the label alone.
	/// </summary>
	long ChangeGoldCardDeckLabel(UILabel goldLabel, short count)
	{
		if (null == _gambleInfo)
		{
			WDebug.FLogError("_gambleInfo is null");

			return 0;
		}

		goldLabel.text = PublicUIMethod.ThousandSeparateString(_gambleInfo.CostBase + (_gambleInfo.CostAdd * count));

		return _gambleInfo.CostBase + (_gambleInfo.CostAdd * count);
	}

	/// <summary>
	/// Free layout while at least one free play remains: decks at rest height, gold price hidden,
	/// per-card tallies zeroed. Gold layout: decks raised by 40 and each label showing the next
	/// price from the server count plus this session's picks for that card.
	/// </summary>
	void ChangeCardDeck()
	{
		if (null == _myGambleData)
		{
			WDebug.FLogError("_myGambleData is null");

			return;
		}

		//	cardDeck 초기화
		if (1 <= _diceFreePlayCount)	//	무료 이용
		{
			for (int i = 0; i < 4; ++i)
			{
				InitSelectSlotInfo();

				SetCardLocalPosition(GetGameObject(Components.Card_Deck_01 + i), 0);

				SetActive(Components.Label_Gold_01 + i, false);
				SetActive(Components.Sprite_Gold_01 + i, false);
			}
		}
		else  //	골드 이용
		{
			for (int i = 0; i < 4; ++i)
			{
				SetCardLocalPosition(GetGameObject(Components.Card_Deck_01 + i), 40);

				SetActive(Components.Label_Gold_01 + i, true);
				SetActive(Components.Sprite_Gold_01 + i, true);
			}

			ChangeGoldCardDeckLabel(GetControl<UILabel>(Components.Label_Gold_01), (short)(_myGambleData.DiceGoldPlayCount_Food + _selectDiceUseGoldPlayCount[0]));
			ChangeGoldCardDeckLabel(GetControl<UILabel>(Components.Label_Gold_02), (short)(_myGambleData.DiceGoldPlayCount_Iron + _selectDiceUseGoldPlayCount[1]));
			ChangeGoldCardDeckLabel(GetControl<UILabel>(Components.Label_Gold_03), (short)(_myGambleData.DiceGoldPlayCount_Oil + _selectDiceUseGoldPlayCount[2]));
			ChangeGoldCardDeckLabel(GetControl<UILabel>(Components.Label_Gold_04), (short)(_myGambleData.DiceGoldPlayCount_Silver + _selectDiceUseGoldPlayCount[3]));
		}
	}

	/// <summary>
	/// Returns the first empty slot index, which with packed slots equals the number of filled
	/// slots, or -1 when all five are full; it plays the click sound on every call, including the
	/// one from CheckButtonPlusEffect.
	/// </summary>
	int CheckSlotIndex()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		int slotIdx = -1;

		for (int i = 0; i < 5; ++i)
		{
			if (GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_DUMMY == _CardSlot[i])
			{
				slotIdx = i;
				break;
			}
		}

		return slotIdx;
	}

	/// <summary>
	/// True only when the server reports zero gold plays for all four resources.
	/// </summary>
	bool IsFirstGoldUsage()
	{
		if (0 != NrTSingleton<User>.Instance.GambleData.DiceGoldPlayCount_Food)
			return false;

		if (0 != NrTSingleton<User>.Instance.GambleData.DiceGoldPlayCount_Iron)
			return false;

		if (0 != NrTSingleton<User>.Instance.GambleData.DiceGoldPlayCount_Oil)
			return false;

		if (0 != NrTSingleton<User>.Instance.GambleData.DiceGoldPlayCount_Silver)
			return false;

		return true;
	}

	//	횟수제한 체크, 무료이용 체크
	bool CheckInTheSlot(int curSelectSlotSize, ref bool IsUseGold)
	{
		bool result = true;

		//	요일별 이용 가능 횟수 체크
		if (_gambleInfo.MaxPlayCount <= _myGambleData.DicePlayCount + curSelectSlotSize)
		{
			PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ALARM_DICEPLAY_COUNT_IS_MAX"));

			return false;
		}

		--_diceFreePlayCount;

		// The last free play was just spent, so the decks switch to gold layout for the next pick;
		// this pick itself is still free.
		if (0 == _diceFreePlayCount)
		{
			ChangeCardDeck();
		}
		else if (0 > _diceFreePlayCount)
		{
			//	_diceFreePlayCount가 int small limilt값으로까지 떨어지지 않도록 캡
			_diceFreePlayCount = 0;

			// The first gold pick since open shows a notice with the base cost; its third callback
			// removes the slot at curSelectSlotSize, the index this pick fills, and sets the flag
			// back so the notice can show again.
			if (_IsFirstGoldUsage)
			{
				//	초기 골드 이용시 유의사항
				_IsFirstGoldUsage = false;

				MessageBoxDlg mbb = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);

				mbb.SetPurchase(NTextManager.Instance.GetText("UI_COMMON_NOTICE")							//	타이틀 "경 고"
						, NTextManager.Instance.GetText("UI_GAMBLEHOUSE_WARNING_USE_GOLD")				//	구입에 대한 문장
						, _gambleInfo.CostBase																//	소모될 골드
						, GameDefine.eRESOURCE_TYPE.GOLD													//	자원타입
						, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK")						//	확인버튼에 대한 문장
						, () =>																			//	확인 콜백
						{
							result = true;
						}
						, () => 																		//	취소 콜백
						{
						}
						, () =>																		//	다시 보지 않기 콜백
						{
							SlotInRemoval(curSelectSlotSize);

							_IsFirstGoldUsage = true;
						});

				if (result) IsUseGold = true;
			}
			else
			{
				IsUseGold = true;
			}
		}

		GetControl<UILabel>(Components.Label_Freecount).text = NTextManager.Instance.GetText("UI_GAMBLEHOUSE_GAME_FREE_COUNT") + " : " + _diceFreePlayCount;

		return result;
	}

	/// <summary>
	/// Total gold for all current picks, compared with the user's gold in OnClick_Play before
	/// sending.
	/// </summary>
	long GetUseGold()
	{
		long useGold = 0;

		for (int i = 0; i < _MaxCardCount; ++i)
		{
			useGold += _selectDiceUseGold[i];
		}

		return useGold;
	}

	/// <summary>
	/// True for indices 0 through 4, so the -1 CheckSlotIndex returns for a full row fails.
	/// </summary>
	bool InValidBySlot(int slotCount)
	{
		if (slotCount < 0 || slotCount >= 5)
		{
			return false;
		}

		return true;
	}

	void InitChangedResourceValue()
	{
		changedValueFood = 0;
		changedValueIron = 0;
		changedValueOil = 0;
		changedValueSilver = 0;
		changedValueGold = 0;
	}

	/// <summary>
	/// Invoked by name 2.8 seconds after RefreshByResult; hides the dice effects and returns the
	/// card, slot and play input that OnClick_Play and RefreshByResult took away.
	/// </summary>
	public void StopAni()
	{
		GetGameObject(Components.Dices_FX).SetActive(false);
		GetGameObject(Components.FX_Particle1).SetActive(false);
		EnabledCardBoxCollider(true);

		OnSlot(true);
		OnPlayButton(true);
	}

	/// <summary>
	/// Hides the four result popups before new results are shown.
	/// </summary>
	void InitActiveDMResults()
	{
		for (int i = 0; i < _MaxCardCount; i++)
		{
			SetActive(Components.Dm_Result + i, false);
		}
	}

	void InitSelectSlotInfo()
	{
		for (int i = 0; i < _MaxCardCount; ++i)
		{
			_selectDiceUseGoldPlayCount[i] = 0;
			_selectDiceUseGold[i] = 0;
		}
	}

	/// <summary>
	/// Empties all five slots and zeroes the gold tallies; the free count is not touched, so
	/// callers reload it through SetBaseLabel.
	/// </summary>
	void InitCardSlot()
	{
		for (int i = 0; i < 5; ++i)
		{
			SetActive(Components.Sprite_slotresouce1 + i, false);

			_CardSlot[i] = GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_DUMMY;
		}

		InitSelectSlotInfo();
	}

	void EnabledCardBoxCollider(bool _enabled)
	{
		for (int i = 0; i < _MaxCardCount; ++i)
		{
			if (null == _buttonCard[i]) continue;

			_buttonCard[i].gameObject.GetComponent<BoxCollider>().enabled = _enabled;
		}
	}

	void CheckButtonPlusEffect()
	{
		// Shows the plus effect on the add button when free plays are used up, the user holds a
		// gamble dice item, and the daily limit is not reached counting filled slots; otherwise
		// releases it.
		if (0 == _diceFreePlayCount && 0 != NrTSingleton<Inventory>.Instance.GetItemKindNum((int)eKEEP_ITEM.GAMBLE_DICE) && _gambleInfo.MaxPlayCount > _myGambleData.DicePlayCount + CheckSlotIndex())
		{
			if (null == _ButtonPlusEffect)
			{
				_ButtonPlusEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.UI_DICE_BUTTON_PLUS, GetGameObject(Components.Sprite_Add));
			}
		}
		else
		{
			if (null != _ButtonPlusEffect)
			{
				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.UI_DICE_BUTTON_PLUS, _ButtonPlusEffect);

				_ButtonPlusEffect = null;
			}
		}
	}

	//	reset time.
	public void UpdateInitRemainTime()
	{
		// Setting Length to 0 clears the builder for reuse.
		_strRemainTime.Length = 0;

		// Shown as HH:MM:SS with two digits each, e.g. a span of 1 h 44 min 30 s gives 01:44:30.
		TimeSpan remainTimespan = CalcRemainingTime_NextDay();

		if (0 <= remainTimespan.Hours)				//	hour
		{
			_strRemainTime.Append(remainTimespan.Hours.ToString("d2"));
			_strRemainTime.Append(":");
		}

		if (0 <= remainTimespan.Minutes)			//	min
		{
			_strRemainTime.Append(remainTimespan.Minutes.ToString("d2"));
			_strRemainTime.Append(":");
		}

		if (0 <= remainTimespan.Seconds)			//	sec
		{
			_strRemainTime.Append(remainTimespan.Seconds.ToString("d2"));
		}

		GetControl<UILabel>(Components.Label_ResetTime).text = _strRemainTime.ToString();
	}

	/// <summary>
	/// Time until the next UTC midnight on the server clock; _serverTimeValue goes into
	/// TimeSpan(long), so it is an offset in ticks. E.g. 22:15:30 plus one day, cut to that day's
	/// midnight, leaves 1:44:30.
	/// </summary>
	public TimeSpan CalcRemainingTime_NextDay()
	{
		DateTime currentUTCTime = DateTime.UtcNow + new TimeSpan(PublicMethod._serverTimeValue);

		DateTime nextCurrentUTCTime = currentUTCTime + new TimeSpan(1, 0, 0, 0);
		DateTime nextCurrentUTCLocaltime = new DateTime(nextCurrentUTCTime.Year, nextCurrentUTCTime.Month, nextCurrentUTCTime.Day, 0, 0, 0, DateTimeKind.Utc);

		return nextCurrentUTCLocaltime - currentUTCTime;
	}

	/// <summary>
	/// Places a card in the first empty slot: checks room, runs CheckInTheSlot for limits and
	/// payment, records the card, charges gold if needed, then plays effects and sound.
	/// </summary>
	void InTheSlot(GameDefine.eDICE_CARD_SLOT_STATE slotState)
	{
		// 가능한 카드슬롯 선택
		int nextSlotIndex = CheckSlotIndex();

		if (false == InValidBySlot(nextSlotIndex))
		{
			PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ALARM_CARDSLOT_IS_FULL"));

			return;
		}

		//	횟수 체크 및 무료 이용 체크
		bool IsUseGold = false;

		if (false == CheckInTheSlot(nextSlotIndex, ref IsUseGold))
		{
			return;
		}

		switch (slotState)
		{
		case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_FOOD:
			// 카드슬롯 이미지 변경
			ChageSlotImage("icon_resource_bread", nextSlotIndex);

			_CardSlot[nextSlotIndex] = GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_FOOD;

			if (IsUseGold)
			{
				++_selectDiceUseGoldPlayCount[0];

				// The tally gets the price shown before this pick: after the increment the label
				// shows the next price, and subtracting CostAdd gives the current one. E.g.
				// CostBase 100, CostAdd 50, server count 2: count becomes 1, the label shows 100 +
				// 50 × 3 = 250, and 200 is added.
				_selectDiceUseGold[0] += (ChangeGoldCardDeckLabel(GetControl<UILabel>(Components.Label_Gold_01), (short)(_myGambleData.DiceGoldPlayCount_Food + (_selectDiceUseGoldPlayCount[0]))) - _gambleInfo.CostAdd);
			}

			// Both effect fields are overwritten on every pick.
			_buttonTouchEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.UI_ITEM_FX, GetGameObject(Components.Sprite_Item_Food_01), true, 1f);
			_selectCardEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.UI_CARD_FX, GetGameObject(Components.Sprite_Card_01), true, 1f);

			break;
		case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_IRON:
			// 카드슬롯 이미지 변경
			ChageSlotImage("icon_resource_iron", nextSlotIndex);

			_CardSlot[nextSlotIndex] = GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_IRON;

			if (IsUseGold)
			{
				++_selectDiceUseGoldPlayCount[1];

				_selectDiceUseGold[1] += (ChangeGoldCardDeckLabel(GetControl<UILabel>(Components.Label_Gold_02), (short)(_myGambleData.DiceGoldPlayCount_Iron + (_selectDiceUseGoldPlayCount[1]))) - _gambleInfo.CostAdd);
			}

			_buttonTouchEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.UI_ITEM_FX, GetGameObject(Components.Sprite_Item_Iron_02), true, 1f);
			_selectCardEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.UI_CARD_FX, GetGameObject(Components.Sprite_Card_02), true, 1f);

			break;
		case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_OIL:
			// Oil uses the "icon_resource_wood" sprite here, in SlotInRemoval and in
			// RefreshByResult.
			ChageSlotImage("icon_resource_wood", nextSlotIndex);

			_CardSlot[nextSlotIndex] = GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_OIL;

			if (IsUseGold)
			{
				++_selectDiceUseGoldPlayCount[2];
				_selectDiceUseGold[2] += (ChangeGoldCardDeckLabel(GetControl<UILabel>(Components.Label_Gold_03), (short)(_myGambleData.DiceGoldPlayCount_Oil + (_selectDiceUseGoldPlayCount[2]))) - _gambleInfo.CostAdd);
			}

			_buttonTouchEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.UI_ITEM_FX, GetGameObject(Components.Sprite_Item_Oil_03), true, 1f);
			_selectCardEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.UI_CARD_FX, GetGameObject(Components.Sprite_Card_03), true, 1f);

			break;
		case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_SILVER:
			// 카드슬롯 이미지 변경
			ChageSlotImage("icon_resource_silver", nextSlotIndex);

			_CardSlot[nextSlotIndex] = GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_SILVER;

			if (IsUseGold)
			{
				++_selectDiceUseGoldPlayCount[3];

				_selectDiceUseGold[3] += (ChangeGoldCardDeckLabel(GetControl<UILabel>(Components.Label_Gold_04), (short)(_myGambleData.DiceGoldPlayCount_Silver + (_selectDiceUseGoldPlayCount[3]))) - _gambleInfo.CostAdd);
			}

			_buttonTouchEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.UI_ITEM_FX, GetGameObject(Components.Sprite_Item_Sliver_04), true, 1f);
			_selectCardEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.UI_CARD_FX, GetGameObject(Components.Sprite_Card_04), true, 1f);

			break;
		}

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "n3dicon_harvest_resource", AudioManager.ePlayType.FORCE, 0, 0, 1);

		// The filled count changed, so the plus effect's daily-limit check is run again.
		CheckButtonPlusEffect();
	}

	/// <summary>
	/// Number of gold picks in this session across all cards; zero means every filled slot is a
	/// free pick.
	/// </summary>
	short GetTotalGoldPlayCount()
	{
		short total = 0;

		for (int i = 0; i < _MaxCardCount; ++i)
		{
			total += _selectDiceUseGoldPlayCount[i];
		}

		return total;
	}

	/// <summary>
	/// Removes the card at slotIdx: refunds its free or gold play, empties the slot, packs the rest
	/// toward index 0 and redraws all slots. Out-of-range or empty indices return after only the
	/// click sound.
	/// </summary>
	void SlotInRemoval(int slotIdx)
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		// 해당슬롯 체크
		if (false == InValidBySlot(slotIdx))
		{
			return;
		}

		// 해당슬롯이 비어있으면 체크
		if (GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_DUMMY == _CardSlot[slotIdx])
		{
			return;
		}

		switch (_CardSlot[slotIdx])
		{
		case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_FOOD:
			RollBackPlayCount(slotIdx, 0, _myGambleData.DiceGoldPlayCount_Food);

			break;
		case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_IRON:
			RollBackPlayCount(slotIdx, 1, _myGambleData.DiceGoldPlayCount_Iron);

			break;
		case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_OIL:
			RollBackPlayCount(slotIdx, 2, _myGambleData.DiceGoldPlayCount_Oil);

			break;
		case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_SILVER:
			RollBackPlayCount(slotIdx, 3, _myGambleData.DiceGoldPlayCount_Silver);

			break;
		}

		_CardSlot[slotIdx] = GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_DUMMY;

		// 다음 슬롯들 앞으로 이동

		for (int i = 0; i < _MaxCardCount; ++i)
		{
			if (GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_DUMMY == _CardSlot[i] && GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_DUMMY != _CardSlot[i + 1])
			{
				GameDefine.eDICE_CARD_SLOT_STATE exchangeCardSlot = _CardSlot[i];

				_CardSlot[i] = _CardSlot[i + 1];

				_CardSlot[i + 1] = exchangeCardSlot;
			}
		}

		// 꽉찬 슬롯 업그레이드
		for (int i = 0; i < 5; i++)
		{
			switch (_CardSlot[i])
			{
			case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_DUMMY:
				if (null != _inputSlotEffect[i])
				{
					FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.UI_DICE_INPUT_SLOT, _inputSlotEffect[i]);
					_inputSlotEffect[i] = null;
				}

				SetActive(i + Components.Sprite_slotresouce1, false);
				break;

			case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_FOOD:
				ChageSlotImage("icon_resource_bread", i);
				break;

			case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_IRON:
				ChageSlotImage("icon_resource_iron", i);
				break;

			case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_OIL:
				ChageSlotImage("icon_resource_wood", i);
				break;

			case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_SILVER:
				ChageSlotImage("icon_resource_silver", i);
				break;
			}
		}

		CheckButtonPlusEffect();
	}

	void OnClick_CardFood()
	{
		InTheSlot(GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_FOOD);
	}

	void OnClick_CardOil()
	{
		InTheSlot(GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_OIL);
	}


	void OnClick_CardIron()
	{
		InTheSlot(GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_IRON);
	}

	void OnClick_CardSilver()
	{
		InTheSlot(GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_SILVER);
	}

	/// <summary>
	/// Sends the filled row as one play request after checking that a card is placed, the daily
	/// limit holds and the user has enough gold; slots and the play button stay hidden until
	/// StopAni or RefreshByError.
	/// </summary>
	void OnClick_Play()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		int nextSlotIndex = CheckSlotIndex();

		if (0 == nextSlotIndex)
		{
			PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ALARM_DICE_CARDSLOT_IS_EMPTY"));

			return;
		}

		// The comparison is strict, so filling up exactly to MaxPlayCount is allowed.
		if (_gambleInfo.MaxPlayCount < _myGambleData.DicePlayCount + nextSlotIndex)
		{
			MessageBoxDlg mbb = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");

			mbb.Set(string.Empty, NTextManager.Instance.GetText("ERROR_GAMBLE_DAILY_LIMIT_COUNT"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, MessageBoxDlg.DlgTypeFlag.None, null);
			mbb.Open();

			return;
		}

		long useGoldNum = GetUseGold();

		if (useGoldNum > NrTSingleton<User>.Instance.Gold)
		{
			PublicUIMethod.WarningEnoughGold();

			return;
		}

		OnSlot(false);
		OnPlayButton(false);

		// This callback, handed to SendBytes, builds the request: all five slot states as ints
		// (empties included) with gold per card, plus the server's DiceFreeCount rather than the
		// local count, the total gold and the gold picks per card.
		Func<object> msgData = () =>
		{
			List<int> cardSlot = new List<int>();

			for (int i = 0; i < 5; ++i)
			{
				cardSlot.Add((int)_CardSlot[i]);
			}

			FlatBufferBuilder FBB = NFlatBufferBuilder.FBB;
			var playInfo = PROTOCOL.FLATBUFFERS.DICE_PLAY_INFO
			.CreateDICE_PLAY_INFO(FBB,
				PROTOCOL.FLATBUFFERS.DICE_PLAY_INFO.CreateCardSlotStateVector(FBB, cardSlot.ToArray()),
			_selectDiceUseGold[0],
			_selectDiceUseGold[1],
			_selectDiceUseGold[2],
			_selectDiceUseGold[3]);

			var req = PROTOCOL.FLATBUFFERS.GS_GAMBLE_DICE_PLAY_REQ
			.CreateGS_GAMBLE_DICE_PLAY_REQ(FBB,
				playInfo,
				_myGambleData.DiceFreeCount,
				useGoldNum,

				_selectDiceUseGoldPlayCount[0],
				_selectDiceUseGoldPlayCount[1],
				_selectDiceUseGoldPlayCount[2],
				_selectDiceUseGoldPlayCount[3]);

			return req;
		};
		NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GAMBLE_DICE_PLAY_REQ>(ePACKET_ID.GS_GAMBLE_DICE_PLAY_REQ, ePACKET_ID.GS_GAMBLE_DICE_PLAY_REQ, msgData, false);
	}

	/// <summary>
	/// Slot buttons 1 to 5 map to indices 0 to 4 of _CardSlot.
	/// </summary>
	void OnClick_Slot1()
	{
		SlotInRemoval(0);
	}
	void OnClick_Slot2()
	{
		SlotInRemoval(1);
	}
	void OnClick_Slot3()
	{
		SlotInRemoval(2);
	}
	void OnClick_Slot4()
	{
		SlotInRemoval(3);
	}
	void OnClick_Slot5()
	{
		SlotInRemoval(4);
	}

	void OnClick_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		Close();
	}

	void OnClick_ResourceFood()
	{
		PurchaseResourceDlg.OpenFood();
	}

	void OnClick_ResourceOil()
	{
		PurchaseResourceDlg.OpenOil();
	}

	void OnClick_ResourceIron()
	{
		PurchaseResourceDlg.OpenIron();
	}

	void OnClick_ResourceSilver()
	{
		PurchaseResourceDlg.OpenSilver();
	}

	void OnClick_GoldBox()
	{
		NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
	}

	/// <summary>
	/// With at least one gamble dice item, opens the inventory scrolled to it and has
	/// OnFinished_ItemClick run afterwards; with none, or if the scroll fails, shows the no-item
	/// alarm.
	/// </summary>
	void OnClick_FreeAdd()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		int itemNum = NrTSingleton<Inventory>.Instance.GetItemNum((int)eKEEP_ITEM.GAMBLE_DICE);

		//	0개 확인
		if (1 > itemNum)
		{
			PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);

			alarmDlg.Set(NTextManager.Instance.GetText("UI_GAMBLEHOUSE_NO_FREE_ITEM_MESSAGE"),
						"Round_Alarm",
						UICom_AlarmInfo.ALARM_TYPE.NONE,
						"Atlas_Common",
						""
								);
		}
		//	인벤 열고 주사위 이동
		else
		{
			MainItemDlg itemDlg = UIFormManager.Instance.OpenUIForm<MainItemDlg>("MainItemDlg", "UI Root", true);

			if (false == itemDlg.SpringToPanel((int)eKEEP_ITEM.GAMBLE_DICE, OnFinished_ItemClick))
			{
				PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);

				alarmDlg.Set(NTextManager.Instance.GetText("UI_GAMBLEHOUSE_NO_FREE_ITEM_MESSAGE"),
							"Round_Alarm",
							UICom_AlarmInfo.ALARM_TYPE.NONE,
							"Atlas_Common",
							""
									);
			}
		}
	}

	/// <summary>
	/// After the inventory scroll ends, clicks the dice item there and alarms if that fails; does
	/// nothing if the inventory is no longer found.
	/// </summary>
	void OnFinished_ItemClick()
	{
		MainItemDlg itemDlg = UIFormManager.Instance.FindUIForm<MainItemDlg>("MainItemDlg");

		if (itemDlg != null)
		{
			//	인벤 열고 주사위 이동후 에니메이션 후 클릭이벤트
			if (false == itemDlg.ItemClickByKind((int)eKEEP_ITEM.GAMBLE_DICE))
			{
				PopUpAlarmDlg alarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);

				alarmDlg.Set(NTextManager.Instance.GetText("UI_GAMBLEHOUSE_NO_FREE_ITEM_MESSAGE"),
							"Round_Alarm",
							UICom_AlarmInfo.ALARM_TYPE.NONE,
							"Atlas_Common",
							""
									);
			}
		}
	}

	/// <summary>
	/// Shows the server's result: one popup per card with a positive gain, the two dice faces, and
	/// the timed roll animation. Die values are treated as 1-based and turned into face indices
	/// from 0.
	/// </summary>
	public void RefreshByResult(sbyte diceNum1, sbyte diceNum2, List<DICERESULTINFO> _diceResultInfos)
	{
		// UI 초기화
		InitActiveDMResults();

		// 정렬
		_diceResultInfos.Sort(
			delegate (DICERESULTINFO lhs, DICERESULTINFO rhs)
			{
				return lhs._CardSlot.CompareTo(rhs._CardSlot);
			}
		);

		//	뒤집기
		_diceResultInfos.Reverse();

		// 결과 갱신
		for (int i = 0; i < _diceResultInfos.Count; ++i)
		{
			if (0 >= _diceResultInfos[i]._ResourceAdd) continue;

			SetActive(Components.Dm_Result + i, true);

			switch (_diceResultInfos[i]._CardSlot)
			{
			case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_FOOD:
				SetSprite(Components.Sprite_FX_13 + i, "icon_resource_bread");
				SetText(Components.Label_FX_12 + i, _diceResultInfos[i]._ResourceAdd.ToString());
				break;
			case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_IRON:
				SetSprite(Components.Sprite_FX_13 + i, "icon_resource_iron");
				SetText(Components.Label_FX_12 + i, _diceResultInfos[i]._ResourceAdd.ToString());
				break;
			case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_OIL:
				SetSprite(Components.Sprite_FX_13 + i, "icon_resource_wood");
				SetText(Components.Label_FX_12 + i, _diceResultInfos[i]._ResourceAdd.ToString());
				break;
			case GameDefine.eDICE_CARD_SLOT_STATE.DICE_CARD_SLOT_SILVER:
				SetSprite(Components.Sprite_FX_13 + i, "icon_resource_silver");
				SetText(Components.Label_FX_12 + i, _diceResultInfos[i]._ResourceAdd.ToString());
				break;
			}
		}

		GetControl<DiceSelector>(Components.Dice_1).SetFaceIndex(diceNum1 - 1);
		GetControl<DiceSelector>(Components.Dice_2).SetFaceIndex(diceNum2 - 1);

		// The extra particle plays only when the two values sum above 8, e.g. 4 + 5.
		if (8 < diceNum1 + diceNum2)
		{
			GetGameObject(Components.FX_Particle1).SetActive(true);
		}

		EnabledCardBoxCollider(false);

		// Starts the roll state from time 0; PlayAnimationSound waits 0.3 + 0.6 + 0.2 + 1.7 = 2.8
		// seconds in total, the same delay as the StopAni invoke.
		GetGameObject(Components.Dices_FX).GetComponent<Animator>().Play("Base Layer.FX_UI_Gambling_Dices_Action", 0, 0f);
        StartCoroutine(PlayAnimationSound());
		Invoke("StopAni", 2.8f);
	}

	/// <summary>
	/// For each nonzero delta in food, iron, oil, silver, gold order: pulses the matching top
	/// button and replays its resource popup, green with a plus sign for gains and red for losses.
	/// </summary>
	public void ResourceChange(long foodChanged, long ironChanged, long oilChanged, long silverChanged, long goldChanged)
	{
		GameObject resourceObject = null;
		GameObject buttonGameObject = null;
		long changedValue = 0;

		for (int i = 0; i < 5; i++)
		{
			switch (i)
			{
			case 0:
				resourceObject = GetGameObject(Components.Resource_Food).gameObject;
				buttonGameObject = GetGameObject(Components.Button_ResourceFood).gameObject;
				changedValue = foodChanged;
				break;

			case 1:
				resourceObject = GetGameObject(Components.Resource_Iron).gameObject;
				buttonGameObject = GetGameObject(Components.Button_ResourceIron).gameObject;
				changedValue = ironChanged;
				break;

			case 2:
				resourceObject = GetGameObject(Components.Resource_Oil).gameObject;
				buttonGameObject = GetGameObject(Components.Button_ResourceOil).gameObject;
				changedValue = oilChanged;
				break;

			case 3:
				resourceObject = GetGameObject(Components.Resource_Silver).gameObject;
				buttonGameObject = GetGameObject(Components.Button_ResourceSilver).gameObject;
				changedValue = silverChanged;
				break;

			case 4:
				resourceObject = GetGameObject(Components.Resource_Gold).gameObject;
				buttonGameObject = GetGameObject(Components.Button_Gold).gameObject;
				changedValue = goldChanged;
				break;
			}

			if (changedValue != 0)
			{
				ItweenScaleOutIn(buttonGameObject, 1.5f, 0.2f);

				if (resourceObject)
				{
					Animator ani = resourceObject.GetComponent<Animator>();
					// Turning the object off and on restarts it so the popup replays even if it is
					// still showing.
					resourceObject.SetActive(false);
					resourceObject.SetActive(true);

					UILabel damagelabel = resourceObject.transform.FindChildRecursive("Label_UnitDamage").GetComponent<UILabel>();
					if (changedValue > 0)
					{
						if (ani != null)
						{
							ani.Rebind();
							ani.Play("MainTopResources_Plus", 0);
						}
						damagelabel.text = string.Format("+{0}", PublicUIMethod.GetUnitizedString((long)(int)changedValue));
						damagelabel.color = Color.green;
					}
					else
					{
						if (ani != null)
						{
							ani.Rebind();
							ani.Play("MainTopResources_Minus", 0);
						}
						damagelabel.text = string.Format("{0}", PublicUIMethod.GetUnitizedString((long)(int)changedValue));
						damagelabel.color = Color.red;
					}

				}
			}
		}
	}

	/// <summary>
	/// Run when a play request fails: reloads state and returns the input OnClick_Play hid.
	/// </summary>
	public void RefreshByError()
	{
		Refresh();

		OnSlot(true);
		OnPlayButton(true);
	}

	public void OnSlot(bool isActive)
	{
		SetActive(Components.Slot5, isActive);
	}

	void OnPlayButton(bool isActive)
	{
		SetActive(Components.Button_Play, isActive);
	}
    /// <summary>
    /// Timeline: roll sound at 0 s, dice effect visible at 0.3 s, second sound at 0.9 s, and at 1.1
    /// s Refresh reloads server data, clearing the slot row, while the recorded resource deltas are
    /// played; the last wait lasts until StopAni fires at 2.8 s.
    /// </summary>
    IEnumerator PlayAnimationSound()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "event_gambling_dice_2", AudioManager.ePlayType.OVERLAP, 0, 0, 1);
        yield return YieldInstructionCache.WaitForSeconds(0.3f);
        GetGameObject(Components.Dices_FX).SetActive(true);
        yield return YieldInstructionCache.WaitForSeconds(0.6f);
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "event_gambling_dice_3", AudioManager.ePlayType.OVERLAP, 0, 0, 1);
        yield return YieldInstructionCache.WaitForSeconds(0.2f);
        Refresh();
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "event_gambling_dice_4", AudioManager.ePlayType.OVERLAP, 0, 0, 1);
        // Uses the deltas stored by OnChangeUserResource; InitChangedResourceValue then zeroes
        // them so the next play shows only its own changes.
        ResourceChange(this.changedValueFood, this.changedValueIron, this.changedValueOil, this.changedValueSilver, this.changedValueGold);
        InitChangedResourceValue();
        yield return YieldInstructionCache.WaitForSeconds(1.7f);
    }
}

/*
 * Drives one row of a guild support grid, where the player contributes one resource (food, iron,
 * oil or silver, chosen by resource kind 1–4) toward a guild building's requirement. SetGridData
 * stores the row info and calls UpdateUI, which reads the building table row, the amount already
 * given and the member's support options. UpdateUI caches the price, multiplier, reward-item and
 * gold-payment state in fields. Click_Support relies on those cached fields to check cooldown,
 * remaining need and balances, play effects and send a GS_GUILD_REQUIRE_ASSET_UPDATE_REQ packet.
 * Effects come from the FXManager pool and go back to it in ReleaseEffect, which OnClear calls.
 */
using FlatBuffers;
using NDream;
using ValtaNix;
using PROTOCOL;
using UnityEngine;

public class GridItem_Support : InfinityGridItem
{
	/// <summary>
	/// BindControl&lt;Components&gt;() binds controls by this enum, and GetControl, GetGameObject,
	/// SetActive and SetText look controls up with these values.
	/// </summary>
	public enum Components
	{
		Button_Support,
		Label_Support,
		Sprite_Resource,
		Slider_Need,
		Label_Need,
		Sprite_Item_01,
		Sprite_Item_Back,
		Label_X,
		Label_Number,
		Sprite_Item_02
	}

	/// <summary>
	/// Set only by SetGridData; UpdateUI and Click_Support dereference it, so it must be set before
	/// either runs.
	/// </summary>
	private GridItem_SupportInfo info;

	/// <summary>
	/// True when the member's option gives a gold price for this row's resource; Click_Support then
	/// charges _goldamount gold and triples the amount sent.
	/// </summary>
	private bool _isgoldsupport;

	private int _goldamount;

	/// <summary>
	/// UpdateUI resets this to 1 and may raise it from the member's option; Click_Support
	/// multiplies the amount sent by it.
	/// </summary>
	private int _multiple;

	/// <summary>
	/// Set by UpdateUI when a reward item applies; Click_Support clears it after playing the reward
	/// animation, so that animation plays once per refresh.
	/// </summary>
	private bool _isrewarditem;

	/// <summary>
	/// Pooled effect instances: _eff and _eff2 for gold, _eff3 for the slider, _eff4 and _eff5 for
	/// coins. Null means not currently acquired.
	/// </summary>
	private GameObject _eff;

	private GameObject _eff2;

	private GameObject _eff3;

	private GameObject _eff4;

	private GameObject _eff5;

	public GridItem_SupportInfo Info
	{
		get
		{
			return info;
		}
	}

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	/// <summary>
	/// Routes Button_Support clicks to Click_Support.
	/// </summary>
	protected override void BindEvents()
	{
		base.BindEvents();
		BindEvent<UIButton>(Components.Button_Support, Click_Support);
	}

    /// <summary>
    /// Validates and sends one contribution using the state cached by the last UpdateUI. Every
    /// rejected path plays the common click sound and returns without sending.
    /// </summary>
    public void Click_Support()
    {
        // A null member record means the user is not in the guild, so the click does nothing but
        // play the sound.
        GuildMember memberInfoFromPersonID = NrTSingleton<GuildManager>.Instance.GetGuild().GetMemberInfoFromPersonID(NrTSingleton<User>.Instance.UID);

        if (memberInfoFromPersonID == null)
        {
            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
            return;
        }


        long buildCoolTime_RemainSec = memberInfoFromPersonID.GetBuildCoolTime_RemainSec();

        // A cooldown above 14400 seconds (four hours) blocks the contribution and shows the
        // UI_GUILD_REQUEST_MESSAGE popup.
        if (14400L < buildCoolTime_RemainSec)
        {
            var poupAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            poupAlarmDlg.Set(
                NTextManager.Instance.GetText("UI_GUILD_REQUEST_MESSAGE"),
                "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
            return;
        }
        // Amount already contributed toward this building, per resource; the field object id is
        // narrowed to short for this call.
        PROTOCOL.COMMON.ASSET requreAsset = NrTSingleton<GuildManager>.Instance.GetRequreAsset(NrTSingleton<User>.Instance.GUILDID, 1, info._supportobj_kind, (short)info._fieldobjectid);
        Datas.GuildBuildingInfoData guildBuildingInfoData = Datas.GuildBuildingInfo.Find(info._supportobj_kind, info._supportobj_level);
        // Remaining need is the table target (First) minus what was given, e.g. 5000 − 5000 = 0.
        // These values are only used to reject a resource that is already full.
        int remainFood = guildBuildingInfoData.GetResource(0).First - (int)requreAsset.i64Food;
        int remainIron = guildBuildingInfoData.GetResource(1).First - (int)requreAsset.i64Iron;
        int remainOil = guildBuildingInfoData.GetResource(2).First - (int)requreAsset.i64Oil;
        int remainSilver = guildBuildingInfoData.GetResource(3).First - (int)requreAsset.i64Silver;
        PROTOCOL.COMMON.ASSET SupportAsset = new PROTOCOL.COMMON.ASSET();
        PROTOCOL.COMMON.ASSET UserSubAsset = new PROTOCOL.COMMON.ASSET();
        // A zero multiplier would make the amount sent zero, so it is treated as 1.
        if (_multiple == 0)
        {
            _multiple = 1;
        }
        // Each branch fills only the slot for its resource kind. Example with Second = 100 and
        // _multiple = 2: normal support sends 200 food and deducts 100 food; gold support sends
        // 100 × 3 × 2 = 600 food and deducts _goldamount gold.
        if (info._resourcekind == 1)
        {
            if (_isgoldsupport)
            {
                SupportAsset.i64Food = guildBuildingInfoData.GetResource(0).Second * 3 * _multiple;
                UserSubAsset.i64Gold = _goldamount;
            }
            else
            {
                SupportAsset.i64Food = guildBuildingInfoData.GetResource(0).Second * _multiple;
                UserSubAsset.i64Food = guildBuildingInfoData.GetResource(0).Second;
            }
            if (remainFood == 0)
            {
                PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                return;
            }
        }
        else if (info._resourcekind == 2)
        {
            if (_isgoldsupport)
            {
                SupportAsset.i64Iron = guildBuildingInfoData.GetResource(1).Second * 3 * _multiple;
                UserSubAsset.i64Gold = _goldamount;
            }
            else
            {
                SupportAsset.i64Iron = guildBuildingInfoData.GetResource(1).Second * _multiple;
                UserSubAsset.i64Iron = guildBuildingInfoData.GetResource(1).Second;
            }
            if (remainIron == 0)
            {
                PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                return;
            }
        }
        else if (info._resourcekind == 3)
        {
            if (_isgoldsupport)
            {
                SupportAsset.i64Oil = guildBuildingInfoData.GetResource(2).Second * 3 * _multiple;
                UserSubAsset.i64Gold = _goldamount;
            }
            else
            {
                SupportAsset.i64Oil = guildBuildingInfoData.GetResource(2).Second * _multiple;
                UserSubAsset.i64Oil = guildBuildingInfoData.GetResource(2).Second;
            }
            if (remainOil == 0)
            {
                PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                return;
            }
        }
        else if (info._resourcekind == 4)
        {
            if (_isgoldsupport)
            {
                SupportAsset.i64Silver = guildBuildingInfoData.GetResource(3).Second * 3 * _multiple;
                UserSubAsset.i64Gold = _goldamount;
            }
            else
            {
                SupportAsset.i64Silver = guildBuildingInfoData.GetResource(3).Second * _multiple;
                UserSubAsset.i64Silver = guildBuildingInfoData.GetResource(3).Second;
            }
            if (remainSilver == 0)
            {
                PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
                return;
            }
        }
        // A resource shortfall counts only for the resource actually being sent. Gold is checked
        // in every case, and _goldamount is 0 unless gold support is active. A gold shortfall
        // shows the gold warning; any other shortfall shows ERROR_NOT_ENOUGH_RESOURCE.
        if ((NrTSingleton<User>.Instance.Food < UserSubAsset.i64Food && SupportAsset.i64Food != 0L) || (NrTSingleton<User>.Instance.Oil < UserSubAsset.i64Oil && SupportAsset.i64Oil != 0L) || (NrTSingleton<User>.Instance.Iron < UserSubAsset.i64Iron && SupportAsset.i64Iron != 0L) || (NrTSingleton<User>.Instance.Silver < UserSubAsset.i64Silver && SupportAsset.i64Silver != 0L) || NrTSingleton<User>.Instance.Gold < _goldamount)
        {
            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
            if (NrTSingleton<User>.Instance.Gold < _goldamount)
            {
                PublicUIMethod.WarningEnoughGold();
                return;
            }
            PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            popUpAlarmDlg.Set(
                NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_RESOURCE"),
                "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            return;
        }
        // Clears the gold and coin effects before the slider effect plays. _eff3 is acquired once
        // and then reused.
        OffGoldEffect();
        OffAniEffect();
        if (_eff3 == null)
        {
            _eff3 = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.GUILD_SUPPLY_SLIDER, GetGameObject(Components.Slider_Need));
        }
        // Rebind resets the animator, so Play restarts the clip on each click.
        var Animator = _eff3.GetComponentInChildren<Animator>();
        Animator.Rebind();
        // The stronger slider clip plays for multiplied or gold-paid support.
        if (_multiple > 1 || _isgoldsupport)
        {
            Animator.Play("FX_UI_Support_Slider02");
        }
        else
        {
            Animator.Play("FX_UI_Support_Slider01");
        }
        // Shows the reward backing and plays its clip, then places the coin effect at the
        // backing's position. The flag is cleared so a second click before the next refresh does
        // not replay it.
        if (_isrewarditem)
        {
            SetActive(Components.Sprite_Item_Back, true);
            var Animator2 = GetGameObject(Components.Sprite_Item_Back).GetComponentInChildren<Animator>();
            Animator2.Rebind();
            Animator2.Play("GridItem_Support_Event02");
            if (_eff4 == null)
            {
                _eff4 = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.GUILD_COIN, GetGameObject(Components.Button_Support));
                _eff4.transform.position = GetGameObject(Components.Sprite_Item_Back).transform.position;
            }
            _isrewarditem = false;
        }
        // Builds the packet when invoked, on the shared NFlatBufferBuilder.FBB. It creates three
        // ASSET tables before the request table, as FlatBuffers needs child offsets made before
        // their parent: the amount to add, the amount to deduct and the user's totals read at that
        // moment. Field order is Food, Iron, Oil, Silver, Gold.
        System.Func<object> makePacket = () =>
        {
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_button_useItem");
            Offset<PROTOCOL.FLATBUFFERS.ASSET> ofSupportAsset = PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(NFlatBufferBuilder.FBB, SupportAsset.i64Food, SupportAsset.i64Iron, SupportAsset.i64Oil, SupportAsset.i64Silver, SupportAsset.i64Gold);
            Offset<PROTOCOL.FLATBUFFERS.ASSET> ofUserSubAsset = PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(NFlatBufferBuilder.FBB, UserSubAsset.i64Food, UserSubAsset.i64Iron, UserSubAsset.i64Oil, UserSubAsset.i64Silver, UserSubAsset.i64Gold);
            Offset<PROTOCOL.FLATBUFFERS.ASSET> ofResultUserAsset = PROTOCOL.FLATBUFFERS.ASSET.CreateASSET(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.Food, NrTSingleton<User>.Instance.Iron, NrTSingleton<User>.Instance.Oil, NrTSingleton<User>.Instance.Silver, NrTSingleton<User>.Instance.Gold);
            return PROTOCOL.FLATBUFFERS.GS_GUILD_REQUIRE_ASSET_UPDATE_REQ.CreateGS_GUILD_REQUIRE_ASSET_UPDATE_REQ(NFlatBufferBuilder.FBB, 1, info._supportobj_kind, 0, info._fieldobjectid, ofSupportAsset, ofUserSubAsset, ofResultUserAsset);
        };
        // Sends the request keyed to its matching ACK id and passes the builder lambda rather than
        // a built buffer.
        NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_REQUIRE_ASSET_UPDATE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_REQUIRE_ASSET_UPDATE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_REQUIRE_ASSET_UPDATE_ACK, makePacket, false);
    }

	/// <summary>
	/// obj[1] must be a GridItem_SupportInfo. The as-cast yields null otherwise, and UpdateUI
	/// dereferences info at once.
	/// </summary>
	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);
		info = (obj[1] as GridItem_SupportInfo);
		UpdateUI();
	}

	/// <summary>
	/// Returns all five effects with the same KIND_OBJ they were acquired with, and nulls each
	/// field so later calls acquire fresh instances.
	/// </summary>
	public void ReleaseEffect()
	{
		OffGoldEffect();
		if (_eff3 != null)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.GUILD_SUPPLY_SLIDER, _eff3);
			_eff3 = null;
		}
		if (_eff4 != null)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.GUILD_COIN, _eff4);
			_eff4 = null;
		}
		if (_eff5 != null)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.GUILD_COIN2, _eff5);
			_eff5 = null;
		}
	}

	/// <summary>
	/// Releases only the coin effects; the slider effect _eff3 stays for reuse.
	/// </summary>
	public void OffAniEffect()
	{
		if (_eff4 != null)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.GUILD_COIN, _eff4);
			_eff4 = null;
		}
		if (_eff5 != null)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.GUILD_COIN2, _eff5);
			_eff5 = null;
		}
	}

	/// <summary>
	/// Returns pooled effects when the grid clears this item.
	/// </summary>
	public override void OnClear()
	{
		base.OnClear();
		ReleaseEffect();
	}

	public void OffGoldEffect()
	{
		if (_eff != null)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.GUILD_SUPPLY_GOLD, _eff);
			_eff = null;
		}
		if (_eff2 != null)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.COM_FX_UI_ITEMIZATION, _eff2);
			_eff2 = null;
		}
	}

	/// <summary>
	/// Acquires each effect only when its field is null, so repeated refreshes do not stack
	/// duplicates.
	/// </summary>
	public void OnGoldEffect()
	{
		if (_eff == null)
		{
			_eff = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.GUILD_SUPPLY_GOLD, GetGameObject(Components.Button_Support));
		}
		if (_eff2 == null)
		{
			_eff2 = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.COM_FX_UI_ITEMIZATION, GetGameObject(Components.Sprite_Item_01));
		}
	}

	/// <summary>
	/// Recomputes the row from table data, the contributed amounts and the member's options. It
	/// sets the cached fields that Click_Support uses, the need label, the slider, the icons and
	/// the button state.
	/// </summary>
	public void UpdateUI()
	{
		Datas.GuildBuildingInfoData guildBuildingInfoData = Datas.GuildBuildingInfo.Find(info._supportobj_kind, info._supportobj_level);
		PROTOCOL.COMMON.ASSET requreAsset = NrTSingleton<GuildManager>.Instance.GetRequreAsset(NrTSingleton<User>.Instance.GUILDID, 1, info._supportobj_kind, Info._fieldobjectid);
		// Without a table row it logs and leaves the row's UI as it was.
		if (guildBuildingInfoData == null)
		{
			WDebug.FLogError("buildingtableInfo == null");
			return;
		}
		int givenAmount = 0;
		int targetAmount = 0;
		int supportPrice = 0;
		// Cached click state is reset on each refresh so options from earlier data do not carry
		// over.
		_goldamount = 0;
		string spriteName = string.Empty;
		bool isShort = false;
		_isgoldsupport = false;
		_multiple = 1;
		_isrewarditem = false;
		SetActive(Components.Sprite_Item_01, true);
		SetActive(Components.Label_X, false);
		// Only resource type 1 fills the amounts. Any other type leaves givenAmount and targetAmount at 0, so the
		// row shows 0/0 and is treated as full.
		if (info._resourcetype == 1)
		{
			GuildMember memberInfoFromPersonID = NrTSingleton<GuildManager>.Instance.GetMemberInfoFromPersonID(NrTSingleton<User>.Instance.UID);
			SetActive(Components.Label_Number, false);
			SetActive(Components.Sprite_Item_02, false);
			SetActive(Components.Sprite_Item_Back, false);
			// The gold icon is the default and is replaced by the resource icon when no gold price
			// is set.
			SetSprite(Components.Sprite_Item_01, "item_Gold_base2", false);
			if (info._resourcekind == 1)
			{
				// A non-zero multiplier takes precedence: the reward item is then ignored and the
				// label shows the multiplier.
				if (memberInfoFromPersonID.AssetSupportOption.i16Food_Multiple != 0)
				{
					SetActive(Components.Sprite_Item_Back, true);
					SetActive(Components.Label_Number, true);
					SetActive(Components.Sprite_Item_02, false);
					SetText(Components.Label_Number, string.Format(NTextManager.Instance.GetText("MEASURE_MULTIPLICATION_FORMAT"), memberInfoFromPersonID.AssetSupportOption.i16Food_Multiple));
					_multiple = memberInfoFromPersonID.AssetSupportOption.i16Food_Multiple;
				}
				else if (memberInfoFromPersonID.AssetSupportOption.i32Food_RewardItemKind != 0)
				{
					SetActive(Components.Sprite_Item_Back, true);
					SetActive(Components.Label_Number, false);
					SetActive(Components.Sprite_Item_02, true);
					Datas.ItemInfoData rewardItemInfo = Datas.ItemInfo.Find(memberInfoFromPersonID.AssetSupportOption.i32Food_RewardItemKind);
					if (rewardItemInfo != null)
					{
						UIAtlas iconAtlas = AtlasManager.Instance.Get(rewardItemInfo.IconAtlas);
						if (iconAtlas != null)
						{
							SetSprite(Components.Sprite_Item_02, iconAtlas, rewardItemInfo.Icon, false);
						}
					}
					_isrewarditem = true;
				}
				// A gold price applies independently of the multiplier or reward. When it is set,
				// supportPrice is the gold amount rather than the base resource amount.
				if (memberInfoFromPersonID.AssetSupportOption.i32Food_Gold_Require_Amount != 0)
				{
					SetActive(Components.Sprite_Item_01, true);
					supportPrice = memberInfoFromPersonID.AssetSupportOption.i32Food_Gold_Require_Amount;
					_isgoldsupport = true;
					_goldamount = memberInfoFromPersonID.AssetSupportOption.i32Food_Gold_Require_Amount;
				}
				else
				{
					SetSprite(Components.Sprite_Item_01, "item_Food_base", false);
					supportPrice = guildBuildingInfoData.GetResource(0).Second;
				}
				givenAmount = (int)requreAsset.i64Food;
				targetAmount = guildBuildingInfoData.GetResource(0).First;
				spriteName = "item_Food_base";
				// In the gold case this compares food against the gold price; the gold handling
				// after the clamp replaces isShort.
				if (NrTSingleton<User>.Instance.Food < supportPrice)
				{
					isShort = true;
				}
			}
			else if (info._resourcekind == 2)
			{
				// Same layout as food, using the iron option fields and table resource index 1.
				if (memberInfoFromPersonID.AssetSupportOption.i16Iron_Multiple != 0)
				{
					SetActive(Components.Sprite_Item_Back, true);
					SetActive(Components.Label_Number, true);
					SetActive(Components.Sprite_Item_02, false);
					SetText(Components.Label_Number, string.Format(NTextManager.Instance.GetText("MEASURE_MULTIPLICATION_FORMAT"), memberInfoFromPersonID.AssetSupportOption.i16Iron_Multiple));
					_multiple = memberInfoFromPersonID.AssetSupportOption.i16Iron_Multiple;
				}
				else if (memberInfoFromPersonID.AssetSupportOption.i32Iron_RewardItemKind != 0)
				{
					SetActive(Components.Sprite_Item_Back, true);
					SetActive(Components.Label_Number, false);
					SetActive(Components.Sprite_Item_02, true);
					Datas.ItemInfoData rewardItemInfo = Datas.ItemInfo.Find(memberInfoFromPersonID.AssetSupportOption.i32Iron_RewardItemKind);
					if (rewardItemInfo != null)
					{
						UIAtlas iconAtlas = AtlasManager.Instance.Get(rewardItemInfo.IconAtlas);
						if (iconAtlas != null)
						{
							SetSprite(Components.Sprite_Item_02, iconAtlas, rewardItemInfo.Icon, false);
						}
					}
					_isrewarditem = true;
				}
				if (memberInfoFromPersonID.AssetSupportOption.i32Iron_Gold_Require_Amount != 0)
				{
					SetActive(Components.Sprite_Item_01, true);
					supportPrice = memberInfoFromPersonID.AssetSupportOption.i32Iron_Gold_Require_Amount;
					_isgoldsupport = true;
					_goldamount = memberInfoFromPersonID.AssetSupportOption.i32Iron_Gold_Require_Amount;
				}
				else
				{
					SetSprite(Components.Sprite_Item_01, "item_iron_base", false);
					supportPrice = guildBuildingInfoData.GetResource(1).Second;
				}
				givenAmount = (int)requreAsset.i64Iron;
				targetAmount = guildBuildingInfoData.GetResource(1).First;
				spriteName = "item_iron_base";
				if (NrTSingleton<User>.Instance.Iron < supportPrice)
				{
					isShort = true;
				}
			}
			else if (info._resourcekind == 3)
			{
				// Same layout as food, using the oil option fields and table resource index 2.
				if (memberInfoFromPersonID.AssetSupportOption.i16Oil_Multiple != 0)
				{
					SetActive(Components.Sprite_Item_Back, true);
					SetActive(Components.Label_Number, true);
					SetActive(Components.Sprite_Item_02, false);
					SetText(Components.Label_Number, string.Format(NTextManager.Instance.GetText("MEASURE_MULTIPLICATION_FORMAT"), memberInfoFromPersonID.AssetSupportOption.i16Oil_Multiple));
					_multiple = memberInfoFromPersonID.AssetSupportOption.i16Oil_Multiple;
				}
				else if (memberInfoFromPersonID.AssetSupportOption.i32Oil_RewardItemKind != 0)
				{
					SetActive(Components.Sprite_Item_Back, true);
					SetActive(Components.Label_Number, false);
					SetActive(Components.Sprite_Item_02, true);
					Datas.ItemInfoData rewardItemInfo = Datas.ItemInfo.Find(memberInfoFromPersonID.AssetSupportOption.i32Oil_RewardItemKind);
					if (rewardItemInfo != null)
					{
						UIAtlas iconAtlas = AtlasManager.Instance.Get(rewardItemInfo.IconAtlas);
						if (iconAtlas != null)
						{
							SetSprite(Components.Sprite_Item_02, iconAtlas, rewardItemInfo.Icon, false);
						}
					}
					_isrewarditem = true;
				}
				if (memberInfoFromPersonID.AssetSupportOption.i32Oil_Gold_Require_Amount != 0)
				{
					SetActive(Components.Sprite_Item_01, true);
					supportPrice = memberInfoFromPersonID.AssetSupportOption.i32Oil_Gold_Require_Amount;
					_isgoldsupport = true;
					_goldamount = memberInfoFromPersonID.AssetSupportOption.i32Oil_Gold_Require_Amount;
				}
				else
				{
					SetSprite(Components.Sprite_Item_01, "item_Oil_base", false);
					supportPrice = guildBuildingInfoData.GetResource(2).Second;
				}
				givenAmount = (int)requreAsset.i64Oil;
				targetAmount = guildBuildingInfoData.GetResource(2).First;
				spriteName = "item_Oil_base";
				if (NrTSingleton<User>.Instance.Oil < supportPrice)
				{
					isShort = true;
				}
			}
			else if (info._resourcekind == 4)
			{
				// Same layout as food, using the silver option fields and table resource index 3.
				if (memberInfoFromPersonID.AssetSupportOption.i16Silver_Multiple != 0)
				{
					SetActive(Components.Sprite_Item_Back, true);
					SetActive(Components.Label_Number, true);
					SetActive(Components.Sprite_Item_02, false);
					SetText(Components.Label_Number, string.Format(NTextManager.Instance.GetText("MEASURE_MULTIPLICATION_FORMAT"), memberInfoFromPersonID.AssetSupportOption.i16Silver_Multiple));
					_multiple = memberInfoFromPersonID.AssetSupportOption.i16Silver_Multiple;
				}
				else if (memberInfoFromPersonID.AssetSupportOption.i32Silver_RewardItemKind != 0)
				{
					SetActive(Components.Sprite_Item_Back, true);
					SetActive(Components.Label_Number, false);
					SetActive(Components.Sprite_Item_02, true);
					Datas.ItemInfoData rewardItemInfo = Datas.ItemInfo.Find(memberInfoFromPersonID.AssetSupportOption.i32Silver_RewardItemKind);
					if (rewardItemInfo != null)
					{
						UIAtlas iconAtlas = AtlasManager.Instance.Get(rewardItemInfo.IconAtlas);
						if (iconAtlas != null)
						{
							SetSprite(Components.Sprite_Item_02, iconAtlas, rewardItemInfo.Icon, false);
						}
					}
					_isrewarditem = true;
				}
				if (memberInfoFromPersonID.AssetSupportOption.i32Silver_Gold_Require_Amount != 0)
				{
					SetActive(Components.Sprite_Item_01, true);
					supportPrice = memberInfoFromPersonID.AssetSupportOption.i32Silver_Gold_Require_Amount;
					_isgoldsupport = true;
					_goldamount = memberInfoFromPersonID.AssetSupportOption.i32Silver_Gold_Require_Amount;
				}
				else
				{
					SetSprite(Components.Sprite_Item_01, "item_silver_base", false);
					supportPrice = guildBuildingInfoData.GetResource(3).Second;
				}
				givenAmount = (int)requreAsset.i64Silver;
				targetAmount = guildBuildingInfoData.GetResource(3).First;
				spriteName = "item_silver_base";
				if (NrTSingleton<User>.Instance.Silver < supportPrice)
				{
					isShort = true;
				}
			}
		}
		// A multiplier above 1 or a reward item plays the backing's event clip and attaches the
		// second coin effect once.
		if (_multiple > 1 || _isrewarditem)
		{
			var Animator = GetGameObject(Components.Sprite_Item_Back).GetComponentInChildren<Animator>();
			Animator.Rebind();
			Animator.Play("GridItem_Support_Event01");
			if (_eff5 == null)
			{
				_eff5 = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.GUILD_COIN2, GetGameObject(Components.Sprite_Item_Back));
			}
		}
		// Clamping keeps the label and slider at full, e.g. given 5200 against a target of 5000
		// shows 5,000/5,000.
		if (givenAmount > targetAmount)
		{
			givenAmount = targetAmount;
		}
		// Formats with thousands separators, e.g. 1234 and 5000 give "1,234/5,000".
		GetControl<UILabel>(Components.Label_Need).text = string.Format("{0:#,##0}/{1:#,##0}", givenAmount, targetAmount);
		GetControl<UISprite>(Components.Sprite_Resource).spriteName = spriteName;
		// Because givenAmount is clamped to targetAmount, a target of 0 always lands here, so the division below
		// never sees targetAmount as 0.
		if (givenAmount == targetAmount)
		{
			GetControl<UISlider>(Components.Slider_Need).value = 1f;
		}
		else if (givenAmount == 0)
		{
			GetControl<UISlider>(Components.Slider_Need).value = 0f;
		}
		else
		{
			// The ×100/100 leaves the plain ratio, e.g. 1250/5000 gives 0.25.
			GetControl<UISlider>(Components.Slider_Need).value = givenAmount / (float)targetAmount * 100f / 100f;
		}
		// A full row hides its icons, grays the button and disables its collider, so Click_Support
		// cannot fire.
		if (givenAmount == targetAmount)
		{
			SetActive(Components.Label_Number, false);
			SetActive(Components.Sprite_Item_02, false);
			SetActive(Components.Sprite_Item_01, false);
			SetActive(Components.Sprite_Item_Back, false);
			GetControl<UIButton>(Components.Button_Support).GetComponent<UISprite>().gray = true;
			GetControl<UIButton>(Components.Button_Support).GetComponent<BoxCollider>().enabled = false;
			GetControl<UILabel>(Components.Label_Support).text = string.Format(NTextManager.Instance.GetText("UI_GUILD_BUTTON_SUPPORT"));
			OffGoldEffect();
		}
		else
		{
			// For gold support the shortfall is decided by gold alone, and the gold effect shows
			// only when the user can pay.
			if (_isgoldsupport)
			{
				if (_goldamount > NrTSingleton<User>.Instance.Gold)
				{
					isShort = true;
				}
				else
				{
					OnGoldEffect();
					isShort = false;
				}
			}
			else
			{
				OffGoldEffect();
			}
			// The collider stays enabled even when short; isShort only grays the sprite, so a
			// click still reaches Click_Support's warnings.
			GetControl<UIButton>(Components.Button_Support).GetComponent<UISprite>().gray = false;
			GetControl<UIButton>(Components.Button_Support).GetComponent<BoxCollider>().enabled = true;
			if (isShort)
			{
				GetControl<UIButton>(Components.Button_Support).GetComponent<UISprite>().gray = true;
				GetControl<UILabel>(Components.Label_Support).text = string.Format("{0:#,##0}", supportPrice);
			}
			else
			{
				GetControl<UIButton>(Components.Button_Support).GetComponent<UISprite>().gray = false;
				GetControl<UILabel>(Components.Label_Support).text = string.Format("{0:#,##0}", supportPrice);
			}
		}
	}
}

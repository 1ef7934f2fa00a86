/*
 * Renders one row of a scrolling list of plundered equipment and lets the viewer act on it.
 * SetGridData takes the row's GridItem_PlunderEquipInfo from obj[1], and UpdateData draws the
 * name, icon, grade color and grade effect. Update_TimeProgress also runs every frame from Update:
 * it picks which buttons show and fills the countdown slider by comparing the viewer with the
 * origin owner and the attacker. The expandable extension window shows a title, a tier bar and
 * buff lines built by Update_ExtensionWindowData and UpdateBuffInfo. Obtain and give-up send a
 * request packet and set _watingResponse, which keeps that window shut.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PROTOCOL;
using PROTOCOL.GAME;
using System.Text;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;

public class GridItem_ItemList : InfinityGridItem
{
	/// <summary>
	/// Each value is passed to BindControl, GetControl, GetGameObject, SetText or SetActive to
	/// reach one child control of the row.
	/// </summary>
	public enum Components
	{
		Button_ItemList,
		Label_UserName,
		Label_ItemTitleEx1,
		Label_MOptionEx1,
		Label_MOption_Explanation_1Ex1,
		Label_MOption_Explanation_2Ex1,
		Coordinate,
		Label_Coordinate_Battle_01,
		Slider_Time,
		Label_TimeNum,
		Sprite_Item,
		Sprite_ItemBase,
		Sprite_ItemGlow,
		TierInfo_1,
		Sprite_01_1,
		Sprite_02_1,
		Sprite_03_1,
		Sprite_04_1,
		Sprite_05_1,
		Sprite_06_1,
		Sprite_01_glow_1,
		Sprite_02_glow_1,
		Sprite_03_glow_1,
		Sprite_04_glow_1,
		Sprite_05_glow_1,
		Sprite_06_glow_1,
		Sprite_07_glow_1,
		Label_Tier01_1,
		Label_Tier02_1,
		Label_Tier03_1,
		Label_Tier04_1,
		Label_Tier05_1,
		Label_Tier06_1,
		Button_Obtain,
		Button_Giveup,
		Button_Recall,
	}

	private UILabel _labelTimeLeft;
	private UISlider _sliderTimeLeft;
	/// <summary>
	/// Holds six tier rows, each built in BindControls from a bar sprite, a glow sprite and a
	/// label. UpdateTier receives the equipment grade.
	/// </summary>
	private TierBarometer _tierBarometer;

	/// <summary>
	/// Current row data. It stays null until SetGridData receives a GridItem_PlunderEquipInfo, and
	/// Update_TimeProgress does nothing while it is null.
	/// </summary>
	public GridItem_PlunderEquipInfo _info = null;

	/// <summary>
	/// Flipped on every click of the row. The window opens only when the flip lands on true and no
	/// response is pending.
	/// </summary>
	private bool _bExtWindowVisible = false;
	/// <summary>
	/// Set once a claim or give-up is sent. While it is true, Click_ExtWindow never opens the
	/// extension window. SetGridData sets it back to false when the row receives a different item.
	/// </summary>
	private bool _watingResponse = false;
	/// <summary>
	/// Grade effect attached to the item base sprite by GetEquipmentEffectAcquire and released in
	/// OnClear.
	/// </summary>
	private PROTOCOL.COMMON.EQUIPMENT_HIGHTIER_EFFECT _equipmentEffect;

	/// <summary>
	/// Reused across UpdateBuffInfo calls and emptied by setting Length to 0 rather than
	/// reallocated. _sbDesc collects description lines and _sbValue the matching value lines.
	/// </summary>
	private System.Text.StringBuilder _sbDesc = new System.Text.StringBuilder ();
	private System.Text.StringBuilder _sbValue = new System.Text.StringBuilder ();

	public override void BindControls ()
	{
		base.BindControls ();

		BindControl<Components> ();

		_labelTimeLeft = GetControl<UILabel> (Components.Label_TimeNum);
		_sliderTimeLeft = GetControl<UISlider> (Components.Slider_Time);

		// Adds the tier rows in order 01 to 06. The second argument of Add is null for every row.
		_tierBarometer = new TierBarometer (GetGameObject (Components.TierInfo_1));	
		_tierBarometer.Add (GetControl<UISprite> (Components.Sprite_01_1), null, GetControl<UISprite> (Components.Sprite_01_glow_1), GetControl<UILabel> (Components.Label_Tier01_1));
		_tierBarometer.Add (GetControl<UISprite> (Components.Sprite_02_1), null, GetControl<UISprite> (Components.Sprite_02_glow_1), GetControl<UILabel> (Components.Label_Tier02_1));	
		_tierBarometer.Add (GetControl<UISprite> (Components.Sprite_03_1), null, GetControl<UISprite> (Components.Sprite_03_glow_1), GetControl<UILabel> (Components.Label_Tier03_1));	
		_tierBarometer.Add (GetControl<UISprite> (Components.Sprite_04_1), null, GetControl<UISprite> (Components.Sprite_04_glow_1), GetControl<UILabel> (Components.Label_Tier04_1));	
		_tierBarometer.Add (GetControl<UISprite> (Components.Sprite_05_1), null, GetControl<UISprite> (Components.Sprite_05_glow_1), GetControl<UILabel> (Components.Label_Tier05_1));	
		_tierBarometer.Add (GetControl<UISprite> (Components.Sprite_06_1), null, GetControl<UISprite> (Components.Sprite_06_glow_1), GetControl<UILabel> (Components.Label_Tier06_1));	
	}	

	protected override void BindEvents ()
	{
		base.BindEvents ();
		BindEvent<UIButton> (Components.Button_ItemList, Click_ExtWindow);
		BindEvent<UIButton> (Components.Coordinate, Click_Coordinate);
		BindEvent<UIButton> (Components.Button_Recall, OnClick_Recall);
		BindEvent<UIButton> (Components.Button_Obtain, OnClick_Obtain);
        BindEvent<UIButton>(Components.Button_Giveup, OnClick_Giveup);

         // Extension-window close notifications go to CloseExtension, whose body takes no action.
         CallBack_CloseExtensionWindow = CloseExtension;
	}

	void CloseExtension (params object[] pParams) 
	{
	}

	public void Click_ExtWindow ()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        // While _watingResponse is true every click ends in SetExtensionWindow(false), even though
        // _bExtWindowVisible still flips each time.
        _bExtWindowVisible = !_bExtWindowVisible;

		if (_bExtWindowVisible && !_watingResponse) {
			SetExtensionWindow (true);
			Update_ExtensionWindowData ();
		}
		else {
			SetExtensionWindow (false);
		}
	}


	public void Click_Coordinate() 
	{
		AudioManager.Instance.PlayUI (UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
		// The isle x goes to world x and the isle y to world z, with the height fixed at 0.
		NrTSingleton<User>.Instance.ForceMoveFieldStage (new Vector3(_info._target_isle_posx, 0.0f, _info._target_isle_posy));
    }

	public override void SetGridData (object[] obj)
	{
		base.SetGridData (obj);

		// Items are compared by _equipitem._id, not by reference. A fresh info object for the same
		// item therefore keeps a pending lock.
		GridItem_PlunderEquipInfo prevInfo = _info;
		// The as cast yields null for any other type. In that case _info stays null and UpdateData
		// is not called.
		_info = obj [1] as GridItem_PlunderEquipInfo;
		if (_info == null)
			return;

		if (prevInfo == null || prevInfo._equipitem._id != _info._equipitem._id)
			_watingResponse = false;

		UpdateData ();
	}

	public void UpdateData() {

		SetText (Components.Label_UserName, PublicUIMethod.MergeGuildAndLordName(_info._targetuserguildnick, _info._targetusername));

		// Coordinates are written only for the origin owner. For other viewers the label keeps
		// whatever text it already had.
		if ( _info._originOwner )
		{
			SetText( Components.Label_Coordinate_Battle_01, string.Format ("{0}:{1}", _info._target_isle_posx, _info._target_isle_posy) );
		}

		// 아이템 이미지 세팅
		UISprite spriteBase = null;
		// When no appearance record exists, the icon, the base sprite activation, the grade color
		// and the effect are all skipped.
		Datas.CraftEquipmentAppearanceInfoData PlunderEquipData = Datas.CraftEquipmentAppearanceInfo.Find(_info._equipitem._image);
		if(PlunderEquipData != null)
		{
			UIAtlas atlas = AtlasManager.Instance.Get(PlunderEquipData.IconAtlas);
			if(atlas != null)
				SetSprite(Components.Sprite_Item, atlas, PlunderEquipData.Icon, false);
			SetActive(Components.Sprite_ItemBase, true);
			spriteBase = GetControl<UISprite>(Components.Sprite_ItemBase);
		}

		if(spriteBase != null) {
			spriteBase.color = PublicUIMethod.GetEquipmentGradeColor(_info._equipitem._grade);
			
			PublicUIMethod.GetEquipmentEffectAcquire(spriteBase.gameObject, _info._equipitem._grade, ref _equipmentEffect);
		}

		// Rebuilds the extension window contents only while this row is expanded.
		if (GetInfinityGridItemInfo().IsExtension) {
			UpdateExtWindowItem();
		}

		Update_TimeProgress ();
	}

	protected override void UpdateExtWindowItem ()
	{
		base.UpdateExtWindowItem ();
		// The list stays empty, so the extension window is set up with zero sub-items and only
		// this row's own labels are refreshed.
		List<object> subItemInfos = new List<object>();

		InitExtensionWindow<ExtWindowItem_PlunderEquip> (subItemInfos.Count);
		SetExtesionWindowItemInfo (subItemInfos);

		Update_ExtensionWindowData ();
	}

	void Update_ExtensionWindowData() {
		_tierBarometer.UpdateTier (_info._equipitem._grade);

		Datas.CraftEquipmentAppearanceInfoData equipmentData = Datas.CraftEquipmentAppearanceInfo.Find (_info._equipitem._image);
		// If the appearance lookup fails, the name falls back to "Equipment_" plus the item id.
		// For example, id 42 gives Equipment_42 before the material prefix is added.
		if (equipmentData != null) {
			SetText (Components.Label_ItemTitleEx1, PublicUIMethod.AddPrefixToEquipmentByMaterialKind (_info._equipitem.GetMaterialKind (), ValtaNix.NTextManager.Instance.GetText(equipmentData.Name)));
		}
		else {
			SetText (Components.Label_ItemTitleEx1, PublicUIMethod.AddPrefixToEquipmentByMaterialKind (_info._equipitem.GetMaterialKind (), "Equipment_" + _info._equipitem._id));
		}

		SetActive (Components.Label_MOptionEx1, true);
		SetActive (Components.Label_MOption_Explanation_1Ex1, true);
		SetActive (Components.Label_MOption_Explanation_2Ex1, true);
		UpdateBuffInfo (_info._equipitem, Components.Label_MOption_Explanation_1Ex1, Components.Label_MOption_Explanation_2Ex1);
	}

    void UpdateBuffInfo(PROTOCOL.COMMON.EQUIPMENT_INFO i_info, Components i_component0, Components i_component1)
    {
		_sbDesc.Length = 0;
		_sbValue.Length = 0;

        // Counts the non-zero material kinds in the six option slots. For example, kinds
        // {3,5,0,0,0,0} give 2, so slots 0 and 1 are processed. The same count also selects the
        // buff entry that GetBuffInfo returns.
        short Option_Count = 0;
        for (int n = 0; n < 6; ++n)
        {
            if (i_info._optMaterialKind[n] > 0)
                ++Option_Count;
        }

        for (int n = 0; n < Option_Count; ++n)
        {
            int Material_Kind = i_info._optMaterialKind[n];
            if (Material_Kind == 0)
                continue;

            // 재료
            Datas.CraftEquipmentMaterialInfoData CraftMaterial = Datas.CraftEquipmentMaterialInfo.Find(Material_Kind);
            // 재료에 명시된 버프
            Datas.BuffInfoData buffInfo = CraftMaterial.GetBuffInfo(Option_Count);
            // 버프 수치 종류
            Datas.StatDefineData sateDefine = Datas.StatDefine.Find(buffInfo.GetStatKind(0));
            // 버프의 소수점 처리된 수치
            double value = buffInfo.MakeQuantity(i_info._grade, false);
            double value_option = 0f;
            string szBuffUnitText = string.Empty;

            /// 값 입력
            // 퍼센트
            if (buffInfo.IsPercentage())
            {
                // For example, a stored 1250 becomes 12.5 before GetPrintedValue formats it.
                value_option = i_info._optPercentage[n] / 100f; // ReplyPacket에는 100을 곱해서 준다.
                szBuffUnitText = PublicUIMethod.GetPercentString();
            }
            else
            {
                value_option = i_info._optValue[n];
                szBuffUnitText = string.Empty;
            }
            // 출력되는 값
            value_option = sateDefine.GetPrintedValue(value_option, buffInfo.TargetType);

            // 버프 형식 정보 얻기
            Datas.ItemInfoData sourceMateiralData = Datas.ItemInfo.GetFromCraftMaterialKind(Material_Kind);
            // An option whose source item or material record is missing adds no line to either
            // builder. Description and value lines therefore stay paired.
            if(sourceMateiralData == null)
                continue;

            Datas.CraftEquipmentMaterialInfoData sourceData = Datas.CraftEquipmentMaterialInfo.Find(sourceMateiralData.Value1);
            if (sourceData == null)
            {
                continue;
            }
            _sbDesc.AppendLine( ValtaNix.NTextManager.Instance.GetText(sourceData.BuffDesc) );
            _sbValue.AppendLine( PublicUIMethod.GetBuffString(value_option, szBuffUnitText) );
        }

		// Descriptions and values go to separate labels and are matched by line position.
		SetText (i_component0, _sbDesc.ToString ());
		SetText (i_component1, _sbValue.ToString ());
		UILabel label = GetControl<UILabel> (i_component0);
		UILabel label2 = GetControl<UILabel> (i_component1);

		// Anchors are refreshed after the text changes so that layout anchored to these labels
		// follows their new size.
		if (null != label) {
			label.UpdateAnchors ();
		}
		if (null != label2) {
			label2.UpdateAnchors ();
		}
    }

	/// <summary>
	/// Runs every frame so the countdown and the button choice follow the clock without any new
	/// data arriving.
	/// </summary>
	public void Update() {
		Update_TimeProgress ();
	}

	void Update_TimeProgress()
	{
		// Returns until BindControls has found the slider and SetGridData has supplied data.
		if (_sliderTimeLeft == null || _info == null)
			return;

		// timeLeft is _completetime minus PublicMethod.GetUTCDueDay(0). It is clamped to 0 so an
		// expired item reads as finished.
		long timeLeft = _info._completetime - PublicMethod.GetUTCDueDay(0);
		if (timeLeft < 0)
			timeLeft = 0;

		// For the origin owner, give-up, obtain and the glow are hidden, and recall is shown only
		// while time remains.
		if ( _info._originOwner )
		{
			GetGameObject( Components.Button_Giveup ).SetActive( false );
			GetGameObject( Components.Button_Obtain ).SetActive( false );
			GetGameObject( Components.Sprite_ItemGlow ).SetActive( false );
			if ( timeLeft > 0 )
			{
				GetGameObject( Components.Button_Recall ).SetActive( true );
			}
			else
			{
				GetGameObject( Components.Button_Recall ).SetActive( false );
			}
		}
		else if ( _info._attackerid == NrTSingleton<User>.Instance.UID )
		{
			GetGameObject( Components.Button_Recall ).SetActive( false );
			if (timeLeft > 0) {
				GetGameObject( Components.Button_Giveup ).SetActive( true );
				GetGameObject( Components.Button_Obtain ).SetActive( false );
				GetGameObject( Components.Sprite_ItemGlow ).SetActive( false );
			}
			else
			{
				timeLeft = 0;
				GetGameObject( Components.Button_Giveup ).SetActive( false );
				GetGameObject( Components.Button_Obtain ).SetActive( true );

				// The activeSelf check stops the glow from being activated again every frame once
				// it is on.
				if ( !GetGameObject( Components.Sprite_ItemGlow ).activeSelf )
				{
					GetGameObject(Components.Sprite_ItemGlow).SetActive(true);
				}
			}
		}
		else
		{
			GetGameObject( Components.Button_Giveup ).SetActive( false );
			GetGameObject( Components.Button_Obtain ).SetActive( false );
			GetGameObject( Components.Button_Recall ).SetActive( false );
			GetGameObject( Components.Sprite_ItemGlow ).SetActive( false );
		}

		_labelTimeLeft.text = PublicMethod.TimeToString (timeLeft);

		// For example, start 1000, complete 1600 and timeLeft 300 give 1 - 300/600 = 0.5. A
		// timeLeft of 0 fills the bar to 1.
		if (timeLeft == 0) {
			_sliderTimeLeft.value = 1.0f;
		}
		else {
			_sliderTimeLeft.value = 1.0f - (float)(timeLeft / (float)(_info._completetime - _info._starttime));
		}
    }

	/// <summary>
	/// Claims the item. It locks and closes the extension window, then sends the receive request
	/// with the item id and names the ACK packet id to expect.
	/// </summary>
	void OnClick_Obtain()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        _watingResponse = true;
		SetExtensionWindow (false);

		NFlatBufferBuilder.SendBytes<GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_REQ>(
			PROTOCOL.GAME.ID.ePACKET_ID.GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_REQ,
			PROTOCOL.GAME.ID.ePACKET_ID.GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_ACK,
			delegate() 
			{
				return GS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_REQ.CreateGS_PLUNDER_EQUIPMENTITEM_RECEIVE_SET_REQ(NFlatBufferBuilder.FBB, _info._equipitem._id); 
			},
		false); 
	}

	/// <summary>
	/// Same flow as OnClick_Obtain, but the give-up request also carries the current user's UID
	/// along with the item id.
	/// </summary>
	void OnClick_Giveup()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        _watingResponse = true;
		SetExtensionWindow (false);

		NFlatBufferBuilder.SendBytes<GS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQ>(
			PROTOCOL.GAME.ID.ePACKET_ID.GS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQ,
			PROTOCOL.GAME.ID.ePACKET_ID.GS_PLUNDER_EQUIPMENTITEM_GIVEUP_ACK,
			delegate() 
			{
				return GS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQ.CreateGS_PLUNDER_EQUIPMENTITEM_GIVEUP_REQ(NFlatBufferBuilder.FBB, NrTSingleton<User>.Instance.UID, _info._equipitem._id); 
			},
		false); 
	}

	void OnClick_Recall()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
    }

	/// <summary>
	/// Applies the same lock and close as the obtain and give-up clicks, but sends no packet.
	/// </summary>
	public void InvalidObtainButton() {
		_watingResponse = true;
		SetExtensionWindow (false);
	}


    public override void OnClear()
    {
        base.OnClear();

        // Releases the effect that UpdateData acquired on the item base sprite.
        PublicUIMethod.ReleaseEquipmentEffect(ref _equipmentEffect);
    }
}

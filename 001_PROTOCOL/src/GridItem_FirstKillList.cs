/*
 * Renders one entry of a first-kill list inside an infinite grid and turns its buttons into reward
 * popups or a monster-search request. SetGridData takes the entry's info from obj[1], fills the
 * name and portrait, and shows either a reward box with a challenge button when _IsFirst is set,
 * or a move button greyed while _IsEnable is false. The move and challenge buttons share one
 * handler. That handler checks _IsEnable, clears a tutorial step, sends GS_MONSTER_FIND_REQ and
 * records the entry's _idx on the user. Every click handler reads the _info that SetGridData
 * stored, so SetGridData must run before any click.
 */
using UnityEngine;
using System;
using PROTOCOL.GAME;
using ValtaNix;

public class GridItem_FirstKillList : InfinityGridItem
{
	/// <summary>
	/// Holds the data from the last SetGridData. It is null before that call, or when obj[1] is not
	/// a GridItem_FirstKillListInfo.
	/// </summary>
	private GridItem_FirstKillListInfo _info = null;

	/// <summary>
	/// These members are the keys passed to BindControl, BindEvent, SetActive and GetControl to
	/// reach each child control.
	/// </summary>
	public enum Components
	{
		Label_FirstKillName,
		Sprite_Portrait,
		Button_Reward,
		Button_Move,
		Button_Challenge,
		Sprite_Move_back,
        Sprite_reward_box1,
	}

	public GridItem_FirstKillList() : base()
	{
	}

	public override void BindControls()
	{
		base.BindControls();
		this.BindControl<Components>();
	}

	protected override void BindEvents()
	{
		base.BindEvents();

		this.BindEvent<UIButton>(Components.Button_Reward, OnClick_Reward);
        this.BindEvent<UIButton>(Components.Button_Move, OnClick_Button_Move);
        // The challenge button reuses the move handler, so both send the same search request.
        // _IsFirst only decides which of the two is visible.
        this.BindEvent<UIButton>(Components.Button_Challenge, OnClick_Button_Move);
        this.BindEvent<UIButton>(Components.Sprite_reward_box1, OnClick_RewardBox);
        // Both controls start hidden. SetGridData then decides, entry by entry, which of them
        // appear.
        SetActive(Components.Button_Challenge, false);
        SetActive(Components.Sprite_reward_box1, false);
    }

	public override void SetGridData(params object[] obj)
	{
		base.SetGridData(obj);

		// Only obj[1] is read here, so obj needs at least two entries.
		_info = obj[1] as GridItem_FirstKillListInfo;
		if (_info == null)
			return;		
		
		SetText(Components.Label_FirstKillName, _info._targetName);
	
		SetSprite(Components.Sprite_Portrait, _info._atlasName, _info._imageName);
        // First-kill entries show the reward box and the challenge button. All other entries show
        // the move button instead.
        if (_info._IsFirst)
        {
            SetActive(Components.Sprite_reward_box1, true);
            SetActive(Components.Button_Move, false);
            SetActive(Components.Button_Challenge, true);
        }
        else
        {
            SetActive(Components.Sprite_reward_box1, false);
            SetActive(Components.Button_Move, true);
            SetActive(Components.Button_Challenge, false);
            UISprite uiSprite = null;
            uiSprite = GetControl<UISprite>(Components.Button_Move);
            // The grey state is written on every non-first entry, both true and false. This stops
            // a reused grid item from keeping the previous entry's look.
            uiSprite.gray = !_info._IsEnable;
        }

    }

	private void OnClick_Reward()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		if (_info == null)
			return;

		// Rewards come from the quest table keyed by _questKind. If there is no entry, no popup
		// opens.
		Datas.QuestInfoData questInfoData = Datas.QuestInfo.Find(_info._questKind);
		if (questInfoData == null)
			return;

		GetItemFirstKillDlg getItemFirstKillDlg = UIFormManager.Instance.GetUIForm<GetItemFirstKillDlg>("GetItemPopupDlg", "UI Root");
		if (null != getItemFirstKillDlg)
		{
			getItemFirstKillDlg.Open();
			getItemFirstKillDlg.Set_RewardItems(questInfoData);
		}
	}

    void OnClick_RewardBox()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        // Reuses a GetItemPackageDlg that is already open. Otherwise it gets one from the
        // GetItemPopupDlg form under UI Root.
        GetItemPackageDlg getItemDlg = UIFormManager.Instance.FindUIForm<GetItemPackageDlg>("GetItemPackageDlg");
        if (null == getItemDlg)
            getItemDlg = UIFormManager.Instance.GetUIForm<GetItemPackageDlg>("GetItemPopupDlg", "UI Root");
        if (null != getItemDlg)
        {
            // Each RewardItem1 pair is added by its Key and Value. If the quest is not found, the
            // dialog still opens, but no items are added.
            Datas.QuestInfoData questInfoData = Datas.QuestInfo.Find(_info._questKind);
            if (questInfoData != null)
            {
                for (int i = 0; i < questInfoData.RewardItem1Length; ++i)
                {
                    getItemDlg.AddItem(questInfoData.GetRewardItem1(i).Key, questInfoData.GetRewardItem1(i).Value, true);
                }
            }
            getItemDlg.Open();
            getItemDlg.SetTitle(NTextManager.Instance.GetText("UI_INVENTORY_ITEM_OBTAIN_POPUP_TITLE"));
        }
    }

    private void OnClick_Button_Move()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        // A disabled entry only shows the no-condition alert and sends nothing.
        if (!_info._IsEnable)
        {
            PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("UI_MONSTER_NAVI_MESSAGE_NO_CONDITION"));
            return;
        }
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.ITEMGUIDE);

        // The search source is Territory by default and switches to Carrier when the user's
        // FindMonsterFromTerritory is false.
        FirstKillListDlg.Find_From eFindFrom = FirstKillListDlg.Find_From.Territory;
        if (NrTSingleton<User>.Instance.FindMonsterFromTerritory == false)
        {
            eFindFrom = FirstKillListDlg.Find_From.Carrier;
        }

        // The packet is built inside a lambda that SendBytes receives. It carries the target type,
        // the search source, the entry level, 1 and MonsterNaviBlockLevelMax.
        Func<object> makePacket = () => PROTOCOL.FLATBUFFERS.GS_MONSTER_FIND_REQ.CreateGS_MONSTER_FIND_REQ(FlatBuffers.NFlatBufferBuilder.FBB, (int)_info._targetType, (int)eFindFrom, _info._level, 1, Datas.ConstInfo.MonsterNaviBlockLevelMax);
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_MONSTER_FIND_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_MONSTER_FIND_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_MONSTER_FIND_ACK, makePacket, false);

        // The index is stored right after sending, without waiting for the ack. LAIR targets go to
        // _recentlyMonsterIndex, and every other type goes to _recentlyEmpireIndex.
        if (_info._targetType == DEFINE.GameDefine.eMONSTER_FIND_TYPE.LAIR)
        {
            NrTSingleton<User>.Instance._recentlyMonsterIndex = _info._idx;
        }
        else
        {
            NrTSingleton<User>.Instance._recentlyEmpireIndex = _info._idx;
        }
    }


}

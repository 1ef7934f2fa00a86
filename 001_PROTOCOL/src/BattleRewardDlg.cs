/*
 * A quest reward dialog that lists a quest's reward items in a scrolling grid and can send a
 * request to claim them. setTableKey must come before Open, because it supplies the quest table
 * key, the flag that picks the confirm or get-reward button, and the score grid item. Open fills
 * the grid from the quest's reward pairs. Claiming sends GS_QUEST_REWARD_GET_REQ with the key and
 * shows a loading spinner that hides itself after 10 seconds. closeDlg cancels that timeout,
 * clears the item's effect, closes the form and opens an alarm popup.
 */
using System;
using System.Collections.Generic;
using FlatBuffers;
using ValtaNix;
using UnityEngine;

using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.FLATBUFFERS;


public class BattleRewardDlg : UIForm
{
    public enum Components
    {
        Label_Label,
        Button_Close,
        Button_Confirm,
        Button_GetReward,
        Label_Confirm,
        Label_GetReward,
        Grid_RewardItem,
    }
    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();

        BindEvent<UIButton>(Components.Button_Close, this.OnClick_Exit);
        BindEvent<UIButton>(Components.Button_Confirm, this.OnClick_Exit);
        BindEvent<UIButton>(Components.Button_GetReward, this.OnClick_Reward);

        // Init and Close_End both use _grid, so they depend on this lookup having succeeded.
        _grid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_RewardItem);

    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
    }
    public override void Init()
    {
        base.Init();

        SetText(Components.Label_Label, NTextManager.Instance.GetText("UI_POWER_ACHIEVEMENT_REWARD"));
        SetText(Components.Label_Confirm, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
        SetText(Components.Label_GetReward, NTextManager.Instance.GetText("UI_FACEBOOK_BUTTON_GET_REWARD"));

        // Prepares the hidden row template: it is renamed, given the row component, deactivated
        // and handed to the grid with an empty list, so rows come only from SetData.
        _grid._serializeInfo.item.name = "GridItem_BattleRewardItemlist";
        _grid._serializeInfo.item.AddComponent<GridItem_BattleRewardItemlist>();
        _grid._serializeInfo.item.SetActive(false);
        _grid.Init(new List<object>(), _grid._serializeInfo.item);
        _listGridItem.Clear();
    }

    private ScrollGrid.InfinityGrid _grid;
    /// <summary>
    /// The quest table key is used both to look up reward items and as the claim request's
    /// parameter.
    /// </summary>
    private int lastTableIndex = -1;
    /// <summary>
    /// When true, Open shows the get-reward button instead of the confirm button.
    /// </summary>
    private bool checkRewardTable;
    /// <summary>
    /// Staging list of reward rows. Each exit path clears it, so a later Open does not insert the
    /// previous quest's rows a second time.
    /// </summary>
    List<System.Object> _listGridItem = new List<System.Object>();
    public override void Open()
    {
        base.Open();
        if (!checkRewardTable)
        {
            SetActive(Components.Button_Confirm, true);
            SetActive(Components.Button_GetReward, false);
        } else {
            SetActive(Components.Button_Confirm, false);
            SetActive(Components.Button_GetReward, true);
        }
        SetData();
    }
	
	public override void Close ()
	{
		base.Close ();
	}
	
	public override void Close_End()
	{
		base.Close_End();
		// Empties the grid so the next Open starts from nothing before SetData inserts rows again.
		_grid.RemoveRange(0, _grid._dataManager._TotalDataCount);
	}

    void OnClick_Exit()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        _listGridItem.Clear();
        Close();
    }
    GridItem_BattleScorelist gridItem;
    void OnClick_Reward()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_lordlevel_3_2", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
        PublicUIMethod.ShowLoadingSpin(true);
        // The lambda reads lastTableIndex only when SendBytes invokes it to build the request.
        FlatBufferBuilder fbb = FlatBuffers.NFlatBufferBuilder.FBB;
        System.Func<System.Object> func =
            () =>
            {
                return GS_QUEST_REWARD_GET_REQ.CreateGS_QUEST_REWARD_GET_REQ(fbb, lastTableIndex);
            };

        NFlatBufferBuilder.SendBytes<GS_QUEST_REWARD_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_QUEST_REWARD_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_QUEST_REWARD_GET_REQ, func, false );
        // Fallback that hides the spinner after 10 seconds unless closeDlg cancels it first.
        this.Invoke("waitLoading", 10f);
    }

    void waitLoading()
    {
        PublicUIMethod.ShowLoadingSpin(false);
    }

	public void closeDlg() {
        this.CancelInvoke("waitLoading");
		bool isClearAllBattleRewardQuest = false;
		// Checks each quest row whose ValidSwitch is 3. The flag is set at the first loop index
		// that NormalQuestList returns under COMPLETED.
		for (int i = 0; i < Datas.QuestInfo.Length; i++) {
			Datas.QuestInfoData data = Datas.QuestInfo.Get(i);
			if (data.ValidSwitch != 3) {
				continue;
			}
			
		    IQuest notComplete = NrTSingleton<QuestManager>.Instance.NormalQuestList.Get(QuestList.QuestCompleteType.COMPLETED, i);
		    if (notComplete != null) {
				isClearAllBattleRewardQuest = true;
				break;
			}
		}
		
		// gridItem comes from setTableKey and may be null.
		if (gridItem != null) {
			gridItem.removeEff();
		}
		
        PublicUIMethod.ShowLoadingSpin(false);
        _listGridItem.Clear();
        Close();
        // After the form closes, the reward message opens in a PopUpAlarmDlg under UI Root. Set is
        // skipped if opening returns null.
        PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
        if (dlg != null)
        {
            dlg.Set(NTextManager.Instance.GetText("UI_POWER_ACHIEVEMENT_REWARD_MESSAGE"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
        }
	}

    public void SetData()
    {
        addBattleRewardItem();
        // Nothing is inserted when the quest was not found or none of its reward items resolved.
        if (_listGridItem.Count > 0)
        {
            _grid.InsertRange(0, _listGridItem);
        }
    }

    void addBattleRewardItem()
    {
        Datas.QuestInfoData info = Datas.QuestInfo.Find(lastTableIndex);
        if (info != null)
        {
            // Each reward pair holds an item key and a count. A pair with Value 5 becomes a row
            // with _count 5, and a pair whose key has no ItemInfo row is skipped.
            for (int ii = 0; ii < info.RewardItem1Length; ii++)
            {
                Datas.ItemInfoData itemInfo = Datas.ItemInfo.Find(info.GetRewardItem1(ii).Key);
                if (itemInfo == null)
                    continue;

                BattleRewardItemInfo battleRewardItemInfo = new BattleRewardItemInfo();
                battleRewardItemInfo._name = itemInfo.Name;
                battleRewardItemInfo._image = itemInfo.Icon;
                battleRewardItemInfo._atlas = itemInfo.IconAtlas;
                battleRewardItemInfo._count = info.GetRewardItem1(ii).Value;
                battleRewardItemInfo._kind = itemInfo.Kind;

                _listGridItem.Add(battleRewardItemInfo);
            }
        }
    }

    /// <summary>
    /// Open reads checkRewardTable and SetData reads lastTableIndex, so this must be called before
    /// the dialog opens.
    /// </summary>
    public void setTableKey(int index, bool check, GridItem_BattleScorelist grid)
    {
        lastTableIndex = index;
        checkRewardTable = check;
        gridItem = grid;
    }
}

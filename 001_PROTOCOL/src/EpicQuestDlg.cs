/*
 * Shows one epic quest chapter: its title and description, a scrolling list of the chapter's
 * quests, the final chapter reward, and a button that requests that reward from the server. Init
 * takes the current chapter and quest list from QuestManager. Open then builds one cloned grid row
 * per quest, sorted by QuestSort, and records each row in gridList by quest Index.
 * UpdateChapterReward enables the reward button once RewardCount reaches the chapter's quest
 * count, and the same comparison gates CompleteAnimation. EpicQuestReward and EpicChapterReward
 * handle reward results: the first refreshes a row and lists its rewards in a popup, the second
 * closes this dialog, shows the chapter rewards and sends a building unlock request.
 */
using ValtaNix;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EpicQuestDlg : UIForm
{
    /// <summary>
    /// Order matters: Sprite_Icon1–6, Label_tier_1–6 and Label_Reward1Num–6Num must stay
    /// consecutive, because BindUIControls and Open address them as "first member + i".
    /// </summary>
    private enum Components
    {
        [CompValueType(typeof(UIButton))] Button_x,
        Label_Title,
        Label_Explanation,
        ScrollView_QuestList,
        Grid_QuestList,
        [CompValueType(typeof(GridItem_EpicQuest))] QuestList,
        Label_RewardTitle,
        RewardCarrier,
        Label_RewardCarrier,
        RewardIcon,
        Sprite_Icon1,
        Sprite_Icon2,
        Sprite_Icon3,
        Sprite_Icon4,
        Sprite_Icon5,
        Sprite_Icon6,
        Label_tier_1,
        Label_tier_2,
        Label_tier_3,
        Label_tier_4,
        Label_tier_5,
        Label_tier_6,
        Label_Reward1Num,
        Label_Reward2Num,
        Label_Reward3Num,
        Label_Reward4Num,
        Label_Reward5Num,
        Label_Reward6Num,
        [CompValueType(typeof(UIButton))] Button_GetReward,
        Label_GetReward,
        Back_Collider,
        Ani_EpicQuest,
    }

    /// <summary>
    /// Both this and epicChapter are filled in Init. Open, the reward handlers and the animation
    /// read them, so Init must run before Open.
    /// </summary>
    QuestList epicQuestList;
    EpicChapter epicChapter;

    UILabel Label_Title;
    UILabel Label_Explanation;

    UIScrollView ScrollView;
    UIPanel ScrollView_QuestList;
    UIGrid Grid_QuestList;


    UILabel Label_RewardTitle;

    UILabel Label_GetReward;
    UIButton Button_GetReward;

    /// <summary>
    /// Maps quest Index to its row. SetScrollView fills it. EpicQuestReward ignores kinds missing
    /// from it, and CompleteAnimation iterates it.
    /// </summary>
    Dictionary<int, GridItem_EpicQuest> gridList = new Dictionary<int, GridItem_EpicQuest>();
    /// <summary>
    /// Six reward slots; slot i holds the i-th icon, tier label and count label.
    /// </summary>
    List<RewardItem> rewardItems = new List<RewardItem>();

    Animator anim;

    #region UI Event
    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();

        Label_Title = this.GetControl<UILabel>(Components.Label_Title);
        Label_Explanation = this.GetControl<UILabel>(Components.Label_Explanation);
        // The same component entry is read twice, once as a UIScrollView and once as a UIPanel.
        ScrollView = this.GetControl<UIScrollView>(Components.ScrollView_QuestList);
        ScrollView_QuestList = this.GetControl<UIPanel>(Components.ScrollView_QuestList);
        Grid_QuestList = this.GetControl<UIGrid>(Components.Grid_QuestList);

        Label_RewardTitle = this.GetControl<UILabel>(Components.Label_RewardTitle);
        // Example: at i = 2, "Sprite_Icon1 + 2" is Sprite_Icon3, paired with Label_tier_3 and
        // Label_Reward3Num.
        for (int i = 0; i < 6; i++)
        {
            RewardItem rewardItem = new RewardItem(
                         this.GetControl<UISprite>(Components.Sprite_Icon1 + i),
                         this.GetControl<UILabel>(Components.Label_tier_1 + i),
                         this.GetControl<UILabel>(Components.Label_Reward1Num + i));
            rewardItems.Add(rewardItem);
        }

        Label_GetReward = this.GetControl<UILabel>(Components.Label_GetReward);
        Button_GetReward = this.GetControl<UIButton>(Components.Button_GetReward);
        // Starts disabled; only UpdateChapterReward turns it on.
        Button_GetReward.isEnabled = false;
        anim = GetControl<Animator>(Components.Ani_EpicQuest);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        this.BindEvent<UIButton>(Components.Button_x, OnClick_Close);
        this.BindEvent<UIButton>(Components.Button_GetReward, OnClick_GetReward);
        this.BindEvent<UIButton>(Components.Back_Collider, OnClick_Close);
    }

    public override void Init()
    {
        base.Init();
        epicChapter = NrTSingleton<QuestManager>.Instance.EpicChapter;
        epicQuestList = NrTSingleton<QuestManager>.Instance.EpicQuestList;
    }

    #endregion

    /// <summary>
    /// Ascending comparison for List.Sort. Quests with QuestSort 3, 1, 2 are listed as 1, 2, 3.
    /// </summary>
    private static int SortByQuestSort(Datas.QuestEpicInfoData a, Datas.QuestEpicInfoData b)
    {
        return a.QuestSort.CompareTo(b.QuestSort);
    }

    public override void Open()
    {
        base.Open();

        // Sorting this copy leaves the list returned by FindQuestByChapter in its original order.
        List<Datas.QuestEpicInfoData> questKinds = new List<Datas.QuestEpicInfoData>();
        List<Datas.QuestEpicInfoData> epicInfoList = Datas.QuestEpicInfo.FindQuestByChapter(epicChapter.ChapterKind);
        for (int i = 0; i < epicInfoList.Count; i++)
        {
            questKinds.Add(epicInfoList[i]);
        }
        questKinds.Sort(SortByQuestSort);

        // The grid's first child acts as the row template. It gets the row component and is
        // hidden, so only its clones appear in the list.
        GameObject rowTemplate = Grid_QuestList.GetChild(0).gameObject;
        rowTemplate.AddComponent<GridItem_EpicQuest>();
        rowTemplate.SetActive(false);
        SetScrollView<GridItem_EpicQuest>(questKinds, rowTemplate);


        Datas.QuestEpicChapterInfoData chapterInfo = Datas.QuestEpicChapterInfo.Find(epicChapter.ChapterKind);
        // When chapter data is missing, the rows stay built but the title, reward slots, button
        // state and animation are all skipped.
        if (chapterInfo == null)
        {
            Debug.LogError("챕터 정보가 없습니다. " + epicChapter.ChapterKind);
            return;
        }

        Label_Title.text = NTextManager.Instance.GetText(chapterInfo.ChapterTitle);
        Label_Explanation.text = NTextManager.Instance.GetText(chapterInfo.ChapterDesc);

        // Chapter kind 1 shows a carrier text in place of the six item icons.
        if (epicChapter.ChapterKind == 1)
        {
            SetActive(Components.RewardCarrier, true);
            SetActive(Components.RewardIcon, false);
            SetText(Components.Label_RewardCarrier, NTextManager.Instance.GetText("UI_CARRIER_GET_DEGAULLE"));
        }
        else
        {
            SetActive(Components.RewardCarrier, false);
            SetActive(Components.RewardIcon, true);

            for (int i = 0; i < 6; i++)
            {
                // Only the first reward group fills the slots. If it has 3 values, slots 0–2 show
                // items and slots 3–5 are hidden; with no reward group, all six are hidden.
                if (chapterInfo.RewardItemLength <= 0 || chapterInfo.GetRewardItem(0).ValuesLength <= i)
                {
                    rewardItems[i].SetActive(false);
                }
                else
                {
                    var itemData = chapterInfo.GetRewardItem(0).GetValues(i);
                    rewardItems[i].SetItem(itemData);
                    // The tooltip on each icon is keyed by the item kind shown in that slot.
                    this.SetItemTooltip((Components.Sprite_Icon1 + i), string.Empty, itemData.Key);
                }
            }
        }


        Label_RewardTitle.text = NTextManager.Instance.GetText("UI_QUEST_EPIC_REWARD_FINAL");
        Label_GetReward.text = NTextManager.Instance.GetText("UI_QUEST_BUTTON_REWARD");


        UpdateChapterReward();

        // CompleteAnimation exits at once unless this count reaches the chapter's quest count, so
        // the effect only plays for a fully rewarded chapter.
        int rewardCount = NrTSingleton<QuestManager>.Instance.EpicQuestList.RewardCount();
        StartCoroutine(CompleteAnimation(rewardCount));
    }


    /// <summary>
    /// Handles a reward result for one quest kind. It refreshes that row from the REWARDED bucket,
    /// rechecks the chapter button, shows a completion alarm, and adds the quest's first-group
    /// rewards to the quest reward popup. Kinds with no row in gridList are ignored.
    /// </summary>
    internal void EpicQuestReward(int questKind)
    {
        if (gridList.ContainsKey(questKind))
        {
            Datas.QuestEpicInfoData questInfoData = Datas.QuestEpicInfo.FindQuest(questKind);
            if (questInfoData == null)
            {
                Debug.LogError("Reward quest null " + questKind);
                return;
            }
            gridList[questKind].SetGridItem(this, NrTSingleton<QuestManager>.Instance.EpicQuestList.Get(QuestList.QuestCompleteType.REWARDED, questKind) as EpicQuest);
            UpdateChapterReward();

            PopUpAlarmDlg.SetPoupAlramDlg(NTextManager.Instance.GetText("UI_EVENTCENTER_REWARD_COMPLET"), null, UICom_AlarmInfo.ALARM_TYPE.NONE, null);

            // Reuses an open popup when one exists, otherwise creates it under "UI Root". Rewards
            // are only listed if one of the two succeeds.
            PopUpQuestRewardDlg popUpQuestRewardDlg = UIFormManager.Instance.FindUIForm<PopUpQuestRewardDlg>("PopUpQuestRewardDlg");
            if (popUpQuestRewardDlg == null)
                popUpQuestRewardDlg = UIFormManager.Instance.GetUIForm<PopUpQuestRewardDlg>("PopUpQuestRewardDlg", "UI Root");
            if (popUpQuestRewardDlg != null)
            {
                for (int i = 0; i < questInfoData.GetRewardItem(0).ValuesLength; i++)
                {
                    popUpQuestRewardDlg.AddRewardListByItemKind(questInfoData.GetRewardItem(0).GetValues(i).Key, questInfoData.GetRewardItem(0).GetValues(i).Value, false);
                }
            }
        }
    }

    /// <summary>
    /// Handles the chapter reward result. The dialog closes first, then the reward package popup
    /// opens.
    /// </summary>
    internal void EpicChapterReward(int chapterKind)
    {
        Close();

        Datas.QuestEpicChapterInfoData epicChapterInfoData = Datas.QuestEpicChapterInfo.Find(chapterKind);
        if (epicChapterInfoData != null)
        {
            if (epicChapterInfoData.RewardItemLength > 0)
            {
                var dlg =
                    UIFormManager.Instance.OpenUIForm<GetItemPackageDlg>("GetItemPopupDlg", "UI Root", true);
                // Unity's bool conversion is false for a null or destroyed object, so a failed
                // open skips the item list.
                if (dlg)
                {
                    dlg.gameObject.SetActive(true);
                    for (int i = 0; i < epicChapterInfoData.GetRewardItem(0).ValuesLength; i++)
                    {
                        dlg.AddItem(epicChapterInfoData.GetRewardItem(0).GetValues(i).Key, epicChapterInfoData.GetRewardItem(0).GetValues(i).Value, true);
                    }
                    dlg.Open();
                    // Placed 10 above this form's panel depth so the popup draws in front of it.
                    dlg.SetPanelDepth(GetPanelDepth() + 10);
                    dlg.SetTitle(NTextManager.Instance.GetText("UI_DAILYEVENT_ACHIEVEMENT_REWARD"));
                }
            }

            // Runs whenever the chapter data exists, even when the chapter has no reward items.
            TerritoryBuildingController buildingController = TerritoryController.Instance.GetBuildingController_ByKind(64);
            NrTSingleton<Territory>.Instance.Send_GS_BUILDING_UNLOCK_REQ(
                buildingController.BuildingData.kind,
                buildingController.BuildingData.posIndex);
        }
    }



    /// <summary>
    /// Clones one row per quest, named after the template plus a 1-based number, for example
    /// "Row_1". A quest missing from epicQuestList is logged and skipped. A repeated Index makes
    /// Dictionary.Add throw.
    /// </summary>
    public void SetScrollView<T>(List<Datas.QuestEpicInfoData> questKinds, GameObject rowTemplate) where T : MonoBehaviour
    {
        for (int i = 0; i < questKinds.Count; i++)//여러개 담는 처리
        {
            EpicQuest epicQuest = epicQuestList.Get(questKinds[i].Index) as EpicQuest;
            if (epicQuest == null)
            {
                Debug.LogError("No EpicQuest Kind " + questKinds[i]);
                continue;
            }
            GameObject gridItemObject = GameObject.Instantiate(rowTemplate, Grid_QuestList.transform) as GameObject;
            gridItemObject.SetActive(true);
            gridItemObject.name = string.Format("{0}_{1}", rowTemplate.name, i + 1);

            GridItem_EpicQuest gridItem = gridItemObject.GetComponent<GridItem_EpicQuest>();
            gridItem.SetGridItem(this, epicQuest);
            gridList.Add(questKinds[i].Index, gridItem);
        }
        // Reposition lays out the new clones, and ResetPosition moves the scroll view back to its
        // start.
        Grid_QuestList.Reposition();
        ScrollView.ResetPosition();
    }

    void OnClick_GetReward()
    {
        // The lambda captures epicChapter, so ChapterKind is read when SendBytes runs the builder,
        // not at this line.
        Func<object> packetBuilder = () => PROTOCOL.FLATBUFFERS.GS_QUEST_EPIC_REWARD_CHAPTER_REQ.CreateGS_QUEST_EPIC_REWARD_CHAPTER_REQ(
                    FlatBuffers.NFlatBufferBuilder.FBB, epicChapter.ChapterKind);
        // Passes the request ID together with its matching ACK ID and the builder.
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_QUEST_EPIC_REWARD_CHAPTER_REQ>(
            PROTOCOL.GAME.ID.ePACKET_ID.GS_QUEST_EPIC_REWARD_CHAPTER_REQ,
            PROTOCOL.GAME.ID.ePACKET_ID.GS_QUEST_EPIC_REWARD_CHAPTER_ACK,
            packetBuilder);
    }

    void OnClick_Close()
    {
        Close();
    }

    /// <summary>
    /// Example: with 5 quests in the chapter, a RewardCount of 4 leaves the button disabled with a
    /// gray label; a count of 5 or more enables it with a white label.
    /// </summary>
    void UpdateChapterReward()
    {
        int rewardCount = NrTSingleton<QuestManager>.Instance.EpicQuestList.RewardCount();
        List<Datas.QuestEpicInfoData> chapter = Datas.QuestEpicInfo.FindQuestByChapter(epicChapter.ChapterKind);
        bool rewardEnable = rewardCount >= chapter.Count;
        if (rewardEnable)
        {
            Label_GetReward.color = Color.white;
            Button_GetReward.isEnabled = true;
        }
        else
        {
            Button_GetReward.isEnabled = false;
            Label_GetReward.color = Color.gray;
        }
    }

    /// <summary>
    /// Listed in the Unity editor's component context menu. It passes the full quest count, so
    /// CompleteAnimation's threshold is always met.
    /// </summary>
    [ContextMenu("Complete Animation Start")]
    public void CheetCompleteAnimation()
    {
        if (epicChapter == null)
            return;

        List<Datas.QuestEpicInfoData> chapter = Datas.QuestEpicInfo.FindQuestByChapter(epicChapter.ChapterKind);
        StartCoroutine(CompleteAnimation(chapter.Count));
    }

    /// <summary>
    /// Stops if there is no chapter list or rewardCount is below its quest count. Otherwise it
    /// sends "CompleteAnimation" to each row in gridList's enumeration order, 0.1 s apart. With 6
    /// rows, the panel animator is enabled about 0.6 s later.
    /// </summary>
    public IEnumerator CompleteAnimation(int rewardCount = 0)
    {
        List<Datas.QuestEpicInfoData> chapter = Datas.QuestEpicInfo.FindQuestByChapter(epicChapter.ChapterKind);
        if (chapter == null)
            yield break;

        if (rewardCount < chapter.Count)
            yield break;

        foreach (var item in gridList)
        {
            item.Value.SendMessage("CompleteAnimation");
            yield return YieldInstructionCache.WaitForSeconds(0.1f);
        }

        anim.enabled = true;
    }

    /// <summary>
    /// Groups the three controls of one reward slot so Open can fill or hide it as a unit.
    /// </summary>
    private class RewardItem
    {
        public UISprite Sprite_Icon;
        public UILabel Label_tier;
        public UILabel Label_RewardNum;

        public RewardItem(UISprite sprite_Icon, UILabel label_tier, UILabel label_RewardNum)
        {
            Sprite_Icon = sprite_Icon;
            Label_tier = label_tier;
            Label_RewardNum = label_RewardNum;
        }

        /// <summary>
        /// Toggles only the icon sprite; the tier and count labels are not touched here.
        /// </summary>
        public void SetActive(bool enable)
        {
            Sprite_Icon.SetActive(enable);
        }

        /// <summary>
        /// The pair's Key is the item kind and its Value is the count. An unknown kind hides the
        /// slot. A known kind sets the icon from its atlas and shows the count with thousands
        /// separators.
        /// </summary>
        internal void SetItem(Datas.IntPair intPair)
        {
            int itemKind = intPair.Key;
            int itemCount = intPair.Value;

            Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(itemKind);
            if (itemInfoData != null)
            {
                Sprite_Icon.SetActive(true);
                Sprite_Icon.atlas = AtlasManager.Instance.Get(itemInfoData.IconAtlas);
                Sprite_Icon.spriteName = itemInfoData.Icon;
                Label_RewardNum.text = PublicUIMethod.ThousandSeparateString(itemCount);
                string volumnText = ItemInfoDataExtensions.GetItemVolumnText(itemInfoData);
                // The tier label is shown only when the item has volume text; otherwise it is
                // emptied and hidden.
                if (string.IsNullOrEmpty(volumnText))
                {
                    Label_tier.text = string.Empty;
                    Label_tier.gameObject.SetActive(false);
                }
                else
                {
                    Label_tier.text = volumnText;
                    Label_tier.gameObject.SetActive(true);
                }
            }
            else
            {
                SetActive(false);
            }
        }
    }
}

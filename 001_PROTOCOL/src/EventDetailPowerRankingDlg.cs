/*
 * Shows one ranking event's details: fixed texts, the reward preview for ranks 1 to 3 from a
 * RankingEventInfo record, the player's rank and a time label. Open fills the static content and
 * calls RequestEventInfo on the event manager's EventPowerRanking. While the dialog is enabled,
 * OnRefreshEvent is subscribed to the static OnChangeEvent; it stores the event it receives and
 * that event's end time in fields. UpdateInvoke reads those fields every second to redraw the time
 * label. Two buttons open a detailed ranking dialog and a full reward-table popup, each set 100
 * panel depth above this one.
 */
using ValtaNix;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using PROTOCOL;
using PROTOCOL.COMMON;

public class EventDetailPowerRankingDlg : UIForm
{
    public static bool RankEventPopupEnable = true;

	/// <summary>
	/// Keys passed to GetControl, BindEvent and SetEnableCollider. The three button members have no
	/// matching field: Button_Return and Button_MoreRewards are used only for click binding, and
	/// Button_RankingList is also used for collider toggling.
	/// </summary>
	enum Components
	{
		Label_Title,
        Label_Event_Title,
        Label_My_Point_Title,
        Label_My_Point,
		Label_Close_Time_Title,
		Label_Close_Time,
        Label_RankingList,
        Label_Subtitle_Explanation,
        Label_Explanation,
        Label_Subtitle_Reward,
        Label_MoreRewards,
		Button_Return,
        Button_RankingList,
        Button_MoreRewards,

		// 1위
		Label_1st,
		Label_Unit_1st,
		Sprite_Unit_1st,
		Sprite_Item01_1st,
		Label_Item01_tier_1st,
        Sprite_equip01_tier_bg_1st,
		Label_Item01_Reward_1st,
		Sprite_Item02_1st,
		Label_Item02_tier_1st,
		Sprite_equip02_tier_bg_1st,
		Label_Item02_Reward_1st,
		// 2위
		Label_2nd,
		Label_Unit_2nd,
		Sprite_Unit_2nd,
		Sprite_Item01_2nd,
		Label_Item01_tier_2nd,
		Sprite_equip01_tier_bg_2nd,
		Label_Item01_Reward_2nd,
		Sprite_Item02_2nd,
		Label_Item02_tier_2nd,
		Sprite_equip02_tier_bg_2nd,
		Label_Item02_Reward_2nd,
		// 3위
		Label_3rd,
		Label_Unit_3rd,
		Sprite_Unit_3rd,
		Sprite_Item01_3rd,
		Label_Item01_tier_3rd,
		Sprite_equip01_tier_bg_3rd,
		Label_Item01_Reward_3rd,
		Sprite_Item02_3rd,
		Label_Item02_tier_3rd,
		Sprite_equip02_tier_bg_3rd,
		Label_Item02_Reward_3rd,
	}
	#region display method
    #region Label
    /// <summary>
    /// The public widget fields stay null until BindUIControls fills them from the matching
    /// Components members, so Open and the refresh methods must run after binding.
    /// </summary>
    public UILabel Label_Title;
    public UILabel Label_Event_Title;
    public UILabel Label_My_Point_Title;
    public UILabel Label_My_Point;
    public UILabel Label_Close_Time_Title;
    public UILabel Label_Close_Time;
    public UILabel Label_RankingList;
    public UILabel Label_Subtitle_Explanation;
    public UILabel Label_Explanation;
    public UILabel Label_Subtitle_Reward;
    public UILabel Label_MoreRewards;
    // 1위
    public UILabel Label_1st;
    public UILabel Label_Unit_1st;
    // 1위 보상
    public UISprite Sprite_Unit_1st;
    public UISprite Sprite_Item01_1st;
    public UILabel Label_Item01_tier_1st;
    public UISprite Sprite_equip01_tier_bg_1st;
    public UILabel Label_Item01_Reward_1st;
    public UISprite Sprite_Item02_1st;
    public UILabel Label_Item02_tier_1st;
    public UISprite Sprite_equip02_tier_bg_1st;
    public UILabel Label_Item02_Reward_1st;
    // 2위
    public UILabel Label_2nd;
    public UILabel Label_Unit_2nd;
    // 2위 보상
    public UISprite Sprite_Unit_2nd;
    public UISprite Sprite_Item01_2nd;
    public UILabel Label_Item01_tier_2nd;
    public UISprite Sprite_equip01_tier_bg_2nd;
    public UILabel Label_Item01_Reward_2nd;
    public UISprite Sprite_Item02_2nd;
    public UILabel Label_Item02_tier_2nd;
    public UISprite Sprite_equip02_tier_bg_2nd;
    public UILabel Label_Item02_Reward_2nd;
    // 3위
    public UILabel Label_3rd;
    public UILabel Label_Unit_3rd;
    // 3위 보상
    public UISprite Sprite_Unit_3rd;
    public UISprite Sprite_Item01_3rd;
    public UILabel Label_Item01_tier_3rd;
    public UISprite Sprite_equip01_tier_bg_3rd;
    public UILabel Label_Item01_Reward_3rd;
    public UISprite Sprite_Item02_3rd;
    public UILabel Label_Item02_tier_3rd;
    public UISprite Sprite_equip02_tier_bg_3rd;
    public UILabel Label_Item02_Reward_3rd;
    #endregion
    #endregion



	/// <summary>
	/// The handler is added on every enable and removed on every disable, so repeated
	/// enable/disable cycles never stack handlers. The timer starts at 0 seconds and repeats every
	/// 1 second.
	/// </summary>
	void OnEnable()
	{
        EventPowerRanking.OnChangeEvent += OnRefreshEvent;
        // InvokeRepeating finds the method by its string name, so renaming UpdateInvoke without
        // changing this string stops the timer with no compile error.
        InvokeRepeating("UpdateInvoke", 0f, 1f);

	}
    /// <summary>
    /// Removing the handler from the static event matters: otherwise the static delegate keeps this
    /// dialog alive and keeps calling OnRefreshEvent after the dialog is hidden. CancelInvoke stops
    /// the per-second label update for the same reason.
    /// </summary>
    void OnDisable()
    {
        EventPowerRanking.OnChangeEvent -= OnRefreshEvent;
        CancelInvoke("UpdateInvoke");
    }

	/// <summary>
	/// The base binding and BindControl&lt;Components&gt;() run first so that every GetControl call
	/// below can resolve its enum key.
	/// </summary>
	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		Label_Title = GetControl<UILabel>(Components.Label_Title);
        Label_Event_Title = GetControl<UILabel>(Components.Label_Event_Title);
        Label_My_Point_Title = GetControl<UILabel>(Components.Label_My_Point_Title);
        Label_My_Point = GetControl<UILabel>(Components.Label_My_Point);
        Label_Close_Time = GetControl<UILabel>(Components.Label_Close_Time);
        Label_Close_Time_Title = GetControl<UILabel>(Components.Label_Close_Time_Title);
        Label_RankingList = GetControl<UILabel>(Components.Label_RankingList);
        Label_Subtitle_Explanation = GetControl<UILabel>(Components.Label_Subtitle_Explanation);
        Label_Explanation = GetControl<UILabel>(Components.Label_Explanation);
        Label_Subtitle_Reward = GetControl<UILabel>(Components.Label_Subtitle_Reward);
        Label_MoreRewards = GetControl<UILabel>(Components.Label_MoreRewards);
		
		Label_1st = GetControl<UILabel>(Components.Label_1st);
        Label_Unit_1st = GetControl<UILabel>(Components.Label_Unit_1st);
        Sprite_Unit_1st = GetControl<UISprite>(Components.Sprite_Unit_1st);
        Sprite_Item01_1st = GetControl<UISprite>(Components.Sprite_Item01_1st);
        Label_Item01_tier_1st = GetControl<UILabel>(Components.Label_Item01_tier_1st);
        Sprite_equip01_tier_bg_1st = GetControl<UISprite>(Components.Sprite_equip01_tier_bg_1st);
        Label_Item01_Reward_1st = GetControl<UILabel>(Components.Label_Item01_Reward_1st);
        Sprite_Item02_1st = GetControl<UISprite>(Components.Sprite_Item02_1st);
        Label_Item02_tier_1st = GetControl<UILabel>(Components.Label_Item02_tier_1st);
        Sprite_equip02_tier_bg_1st = GetControl<UISprite>(Components.Sprite_equip02_tier_bg_1st);
        Label_Item02_Reward_1st = GetControl<UILabel>(Components.Label_Item02_Reward_1st);

        Label_2nd = GetControl<UILabel>(Components.Label_2nd);
        Label_Unit_2nd = GetControl<UILabel>(Components.Label_Unit_2nd);
        Sprite_Unit_2nd = GetControl<UISprite>(Components.Sprite_Unit_2nd);
        Sprite_Item01_2nd = GetControl<UISprite>(Components.Sprite_Item01_2nd);
        Label_Item01_tier_2nd = GetControl<UILabel>(Components.Label_Item01_tier_2nd);
        Sprite_equip01_tier_bg_2nd = GetControl<UISprite>(Components.Sprite_equip01_tier_bg_2nd);
        Label_Item01_Reward_2nd = GetControl<UILabel>(Components.Label_Item01_Reward_2nd);
        Sprite_Item02_2nd = GetControl<UISprite>(Components.Sprite_Item02_2nd);
        Label_Item02_tier_2nd = GetControl<UILabel>(Components.Label_Item02_tier_2nd);
        Sprite_equip02_tier_bg_2nd = GetControl<UISprite>(Components.Sprite_equip02_tier_bg_2nd);
        Label_Item02_Reward_2nd = GetControl<UILabel>(Components.Label_Item02_Reward_2nd);

        Label_3rd = GetControl<UILabel>(Components.Label_3rd);
        Label_Unit_3rd = GetControl<UILabel>(Components.Label_Unit_3rd);
        Sprite_Unit_3rd = GetControl<UISprite>(Components.Sprite_Unit_3rd);
        Sprite_Item01_3rd = GetControl<UISprite>(Components.Sprite_Item01_3rd);
        Label_Item01_tier_3rd = GetControl<UILabel>(Components.Label_Item01_tier_3rd);
        Sprite_equip01_tier_bg_3rd = GetControl<UISprite>(Components.Sprite_equip01_tier_bg_3rd);
        Label_Item01_Reward_3rd = GetControl<UILabel>(Components.Label_Item01_Reward_3rd);
        Sprite_Item02_3rd = GetControl<UISprite>(Components.Sprite_Item02_3rd);
        Label_Item02_tier_3rd = GetControl<UILabel>(Components.Label_Item02_tier_3rd);
        Sprite_equip02_tier_bg_3rd = GetControl<UISprite>(Components.Sprite_equip02_tier_bg_3rd);
        Label_Item02_Reward_3rd = GetControl<UILabel>(Components.Label_Item02_Reward_3rd);
	}


	/// <summary>
	/// The return button goes straight to the form's Close, and the other two buttons go to the
	/// click handlers defined below.
	/// </summary>
	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Return, Close);
        BindEvent<UIButton>(Components.Button_RankingList, OnClick_RankingList);
        BindEvent<UIButton>(Components.Button_MoreRewards, OnClick_MoreRewardInfo);
	}


	/// <summary>
	/// Fills everything that depends only on static data, then asks for live event info. The rank
	/// and time labels get "-" placeholders, which OnRefreshEvent and UpdateInvoke later replace.
	/// </summary>
	public override void Open ()
	{
		base.Open ();

        // 이벤트 고유 ID
        Datas.RankingEventInfoData eventInfo = Datas.RankingEventInfo.Find(1);
        // The dialog title and the event title are filled from the same text key.
        Label_Title.text = ValtaNix.NTextManager.Instance.GetText("EVENT_RANKING_POWER_TITLE");//  "파워 랭킹 이벤트"
        Label_Event_Title.text = ValtaNix.NTextManager.Instance.GetText("EVENT_RANKING_POWER_TITLE");// "파워 랭킹 이벤트"
		Label_My_Point_Title.text = ValtaNix.NTextManager.Instance.GetText("UI_EVENTCENTER_RANKING");//;"나의 전투력 순위";
        Label_RankingList.text = ValtaNix.NTextManager.Instance.GetText("UI_EVENTCENTER_RANKING_TOTAL");//;"전체 랭킹"
        Label_Subtitle_Explanation.text = ValtaNix.NTextManager.Instance.GetText("UI_EVENTCENTER_HOWTO");//;"<이벤트 방법>"
		Label_Explanation.text = ValtaNix.NTextManager.Instance.GetText(eventInfo.EventHowtoText);
        Label_Subtitle_Reward.text = ValtaNix.NTextManager.Instance.GetText("UI_EVENTCENTER_REWARD");//;"<보상>"
        Label_Close_Time_Title.text = ValtaNix.NTextManager.Instance.GetText("UI_EVENTCENTER_TIME_PROGRESS");//진행시간
		Label_Close_Time.text = string.Format("{0}", "-");
        Label_My_Point.text = string.Format("{0}", "-");
        Label_MoreRewards.text = ValtaNix.NTextManager.Instance.GetText("UI_EVENTCENTER_REWARD_MORE_RANKING100");


        // Stores the event object before requesting info, so UpdateInvoke can start drawing the
        // time label even before any refresh callback arrives.
        rankEvent = NrTSingleton<EVENT.EventManager>.Instance.EventPowerRankingProp;
        if (rankEvent != null)
        {
            rankEvent.RequestEventInfo();
        }


        // 고유 ID 호출
        string nRankingEventTextName = ValtaNix.NTextManager.Instance.GetText(eventInfo.EventTypeText); // "파워"

        // The localized RankFormat string gets the type name as {0} and the rank number as {1}.
        // For example, a format "{1}. {0}" with type name "Power" gives "1. Power". The same
        // pattern is used for ranks 2 and 3.
        Label_1st.text = string.Format(ValtaNix.NTextManager.Instance.GetText(eventInfo.RankFormat), nRankingEventTextName, 1);
        // Reward 1 for each rank is shown by name and icon straight from the record. Rewards 2 and
        // 3 are item IDs that are resolved through ItemInfo.
        Label_Unit_1st.text = ValtaNix.NTextManager.Instance.GetText(eventInfo.R1Reward1Name);
        Sprite_Unit_1st.atlas = AtlasManager.Instance.Get( eventInfo.R1Reward1Atlas );
        Sprite_Unit_1st.spriteName = eventInfo.R1Reward1Icon;
        // Key is the item ID and Value is the quantity. If the ID is not in ItemInfo, the whole
        // slot is skipped and its sprite and labels keep their prefab state.
        Datas.ItemInfoData item01_1st = Datas.ItemInfo.Find(eventInfo.R1Reward2.Key);
        if (item01_1st != null)
        {
            Sprite_Item01_1st.atlas = AtlasManager.Instance.Get( item01_1st.IconAtlas );
            Sprite_Item01_1st.spriteName = item01_1st.Icon;
            // In all six item slots, UpdateItemGrade runs before SetCommonItemInfo, and both
            // receive the same tier label. Whatever SetCommonItemInfo writes to that label is what
            // remains.
            PublicUIMethod.UpdateItemGrade(item01_1st.Kind, null, Label_Item01_tier_1st, Sprite_equip01_tier_bg_1st);
            ItemToolTip script = new ItemToolTip(item01_1st.Kind, Sprite_Item01_1st, Vector2.zero);
            // onTooltip is assigned with "=", not "+=". Reopening the dialog therefore replaces
            // the previous tooltip handler on this sprite instead of adding a second one.
            UIEventListener.Get(Sprite_Item01_1st.gameObject).onTooltip = new UIEventListener.BoolDelegate(script.OnTooltip);
            PublicUIMethod.SetCommonItemInfo(item01_1st, Label_Item01_tier_1st );
            // "{0:n0}" adds group separators and drops decimals. For example, 12500 shows as
            // "12,500" under a culture that uses commas.
            Label_Item01_Reward_1st.text = string.Format("{0:n0}", eventInfo.R1Reward2.Value);
        }

        Datas.ItemInfoData item02_1st = Datas.ItemInfo.Find(eventInfo.R1Reward3.Key);
        if (item02_1st != null)
        {
            Sprite_Item02_1st.atlas = AtlasManager.Instance.Get( item02_1st.IconAtlas );
            Sprite_Item02_1st.spriteName = item02_1st.Icon;
            PublicUIMethod.UpdateItemGrade(item02_1st.Kind, null, Label_Item02_tier_1st, Sprite_equip02_tier_bg_1st);
            ItemToolTip script = new ItemToolTip( item02_1st.Kind, Sprite_Item02_1st, Vector2.zero);
            UIEventListener.Get(Sprite_Item02_1st.gameObject).onTooltip = new UIEventListener.BoolDelegate(script.OnTooltip);
            PublicUIMethod.SetCommonItemInfo(item02_1st, Label_Item02_tier_1st);
            Label_Item02_Reward_1st.text = string.Format("{0:n0}", eventInfo.R1Reward3.Value);
        }


        // Rank 2 repeats the rank 1 layout, using the R2 fields of the same record.
        Label_2nd.text = string.Format(ValtaNix.NTextManager.Instance.GetText(eventInfo.RankFormat), nRankingEventTextName, 2);
        Label_Unit_2nd.text = ValtaNix.NTextManager.Instance.GetText(eventInfo.R2Reward1Name);
        Sprite_Unit_2nd.atlas = AtlasManager.Instance.Get(eventInfo.R2Reward1Atlas);
        Sprite_Unit_2nd.spriteName = eventInfo.R2Reward1Icon;

        // In this block the tooltip is bound before the grade is set. None of these calls reads
        // the others' results, so the different order does not change what is shown.
        Datas.ItemInfoData item01_2nd = Datas.ItemInfo.Find(eventInfo.R2Reward2.Key);
        if (item01_2nd != null)
        {
            Sprite_Item01_2nd.atlas = AtlasManager.Instance.Get(item01_2nd.IconAtlas);
            Sprite_Item01_2nd.spriteName = item01_2nd.Icon;
            ItemToolTip script = new ItemToolTip(item01_2nd.Kind, Sprite_Item01_2nd, Vector2.zero);
            UIEventListener.Get(Sprite_Item01_2nd.gameObject).onTooltip = new UIEventListener.BoolDelegate(script.OnTooltip);
            PublicUIMethod.UpdateItemGrade(item01_2nd.Kind, null, Label_Item01_tier_2nd, Sprite_equip01_tier_bg_2nd);
            PublicUIMethod.SetCommonItemInfo(item01_2nd, Label_Item01_tier_2nd);
            Label_Item01_Reward_2nd.text = string.Format("{0:n0}", eventInfo.R2Reward2.Value);
        }
        
        Datas.ItemInfoData item02_2nd = Datas.ItemInfo.Find(eventInfo.R2Reward3.Key);
        if (item02_2nd != null)
        {
            Sprite_Item02_2nd.atlas = AtlasManager.Instance.Get(item02_2nd.IconAtlas);
            Sprite_Item02_2nd.spriteName = item02_2nd.Icon;
            ItemToolTip script = new ItemToolTip(item02_2nd.Kind, Sprite_Item02_2nd, Vector2.zero);
            UIEventListener.Get(Sprite_Item02_2nd.gameObject).onTooltip = new UIEventListener.BoolDelegate(script.OnTooltip);
            PublicUIMethod.UpdateItemGrade(item02_2nd.Kind, null, Label_Item02_tier_2nd, Sprite_equip02_tier_bg_2nd);
            PublicUIMethod.SetCommonItemInfo(item02_2nd, Label_Item02_tier_2nd);
            Label_Item02_Reward_2nd.text = string.Format("{0:n0}", eventInfo.R2Reward3.Value);
        }

        // Rank 3 repeats the same layout, using the R3 fields.
        Label_3rd.text = string.Format(ValtaNix.NTextManager.Instance.GetText(eventInfo.RankFormat), nRankingEventTextName, 3);
        Label_Unit_3rd.text = ValtaNix.NTextManager.Instance.GetText(eventInfo.R3Reward1Name);
        Sprite_Unit_3rd.atlas = AtlasManager.Instance.Get(eventInfo.R3Reward1Atlas);
        Sprite_Unit_3rd.spriteName = eventInfo.R3Reward1Icon;

        Datas.ItemInfoData item01_3rd = Datas.ItemInfo.Find(eventInfo.R3Reward2.Key);
        if (item01_3rd != null)
        {
            Sprite_Item01_3rd.atlas = AtlasManager.Instance.Get(item01_3rd.IconAtlas);
            Sprite_Item01_3rd.spriteName = item01_3rd.Icon;
            PublicUIMethod.UpdateItemGrade(item01_3rd.Kind, null, Label_Item01_tier_3rd, Sprite_equip01_tier_bg_3rd);
            ItemToolTip script = new ItemToolTip(item01_3rd.Kind, Sprite_Item01_3rd, Vector2.zero);
            UIEventListener.Get(Sprite_Item01_3rd.gameObject).onTooltip = new UIEventListener.BoolDelegate(script.OnTooltip);
            PublicUIMethod.SetCommonItemInfo(item01_3rd, Label_Item01_tier_3rd);
            Label_Item01_Reward_3rd.text = string.Format("{0:n0}", eventInfo.R3Reward2.Value);
        }

        Datas.ItemInfoData item02_3rd = Datas.ItemInfo.Find(eventInfo.R3Reward3.Key);
        if (item02_3rd != null)
        {
            Sprite_Item02_3rd.atlas = AtlasManager.Instance.Get(item02_3rd.IconAtlas);
            Sprite_Item02_3rd.spriteName = item02_3rd.Icon;
            PublicUIMethod.UpdateItemGrade(item02_3rd.Kind, null, Label_Item02_tier_3rd, Sprite_equip02_tier_bg_3rd);
            ItemToolTip script = new ItemToolTip(item02_3rd.Kind, Sprite_Item02_3rd, Vector2.zero);
            UIEventListener.Get(Sprite_Item02_3rd.gameObject).onTooltip = new UIEventListener.BoolDelegate(script.OnTooltip);
            PublicUIMethod.SetCommonItemInfo(item02_3rd, Label_Item02_tier_3rd);
            Label_Item02_Reward_3rd.text = string.Format("{0:n0}", eventInfo.R3Reward3.Value);
        }

        rankEvent = NrTSingleton<EVENT.EventManager>.Instance.EventPowerRankingProp;

	}

    /// <summary>
    /// Receives the event object passed through OnChangeEvent and updates the stored event, the end
    /// time and the rank label. A null argument clears the stored event, which makes UpdateInvoke
    /// stop changing the time label.
    /// </summary>
    public void OnRefreshEvent(EventPowerRanking rankEvent)
    {
        this.rankEvent = rankEvent;

        if (rankEvent != null)
        {
            // Copies the end time into the field that UpdateInvoke counts down to, then draws the
            // time label right away instead of waiting up to a second for the next timer tick.
            lastEndTime = rankEvent.runningEvent.EndTime;
            UpdateInvoke();

            // With an empty ranking list there is nothing to browse, so the ranking-list button's
            // collider is turned off and the player is shown as out of the ranking.
            if (rankEvent.RankingList.Count <= 0)//랭킹 리스트 없고
            {
                //내 순위 밖
                Label_My_Point.text = ValtaNix.NTextManager.Instance.GetText("UI_EVENTCENTER_RANKING_OUT"); //"랭킹 외";
                SetEnableCollider(Components.Button_RankingList, false);
            }
            else
            {
                SetEnableCollider(Components.Button_RankingList, true);
                // The player counts as outside the ranking when the rank is 0, the point total is
                // 0, or the rank is beyond the list length. For example, with 100 entries and
                // MyRank 150, the check 100 < 150 is true and the label shows the out-of-ranking
                // text. With MyRank 7 and MyPoint 3200, the label shows "7".
                if (rankEvent.MyRank == 0 || rankEvent.MyPoint == 0 || rankEvent.RankingList.Count < rankEvent.MyRank)//랭킹 리스트 있으나 나는 없을때
                {
                    //내 순위 밖
                    Label_My_Point.text = ValtaNix.NTextManager.Instance.GetText("UI_EVENTCENTER_RANKING_OUT"); //"랭킹 외";
                }
                else
                {
                    // This label shows the rank number, not the point total, even though its name
                    // says point.
                    Label_My_Point.text = string.Format("{0}", rankEvent.MyRank);
                }
            }
        }
    }

    /// <summary>
    /// Runs every second through InvokeRepeating and once from each refresh. It only rewrites the
    /// time label, choosing the text from where the current server time falls in the event period.
    /// If no event is stored, the label keeps its last text.
    /// </summary>
    public void UpdateInvoke()
    {
        if (rankEvent != null)
        {
            // The same UTC value is passed to both ValidationCheck and IsEnd, so both checks use
            // one moment in time.
            long serverTime = PublicMethod.GetDueDay_UTC(0L);
            switch (rankEvent.Period.ValidationCheck(serverTime))
            {
                case EVENT.PeriodResult.WAITING:
                    {
                        Label_Close_Time.text = ValtaNix.NTextManager.Instance.GetText("UI_EVENTCENTER_TIME_READY");
                        break;
                    }
                case EVENT.PeriodResult.PROCESSING:
                    {
                        // An event whose period is still PROCESSING can already be past its end.
                        // In that case it shows the ended text instead of a countdown.
                        if (rankEvent.Period.IsEnd(serverTime))//이벤트 종료하였을때
                        {
                            Label_Close_Time.text = ValtaNix.NTextManager.Instance.GetText("UI_EVENTCENTER_TIME_END");
                        }
                        else
                        {
                            // The countdown uses lastEndTime, which only OnRefreshEvent sets.
                            // Until a refresh arrives, it stays 0 even if Open has already stored
                            // rankEvent.
                            Label_Close_Time.text = PublicMethod.leftUTCString(lastEndTime);
                        }
                        break;
                    }
                case EVENT.PeriodResult.EXPIRED:
                    {
                        Label_Close_Time.text = ValtaNix.NTextManager.Instance.GetText("UI_EVENTCENTER_TIME_END");
                        break;
                    }
                // Any other PeriodResult value falls back to the same "-" placeholder that Open
                // sets.
                default:
                    {
                        Label_Close_Time.text = "-";
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Plays the click sound, then opens the ranking dialog only if it is not already open. An
    /// existing instance is reused without resetting its depth or calling its init again.
    /// </summary>
    void OnClick_RankingList()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);
        RankDetailDlg dialog = UIFormManager.Instance.FindUIForm<RankDetailDlg>("RankDetailDlg");
        if (dialog == null)
        {
            dialog = UIFormManager.Instance.OpenUIForm<RankDetailDlg>("RankDetailDlg", "UI Root", true);
            // Setting depth and running the extra init right after creation places the new dialog
            // 100 panel-depth units above this one.
            dialog.SetPanelDepth(GetPanelDepth() + 100);
            dialog.OpenExtraInit();
        }

        // Event info is requested again whether or not the dialog was just created, so both the
        // opened dialog and this one can receive fresh data. This local variable hides the
        // rankEvent field and leaves it unchanged.
        EventPowerRanking rankEvent = NrTSingleton<EVENT.EventManager>.Instance.EventPowerRankingProp;
        if (rankEvent != null)
        {
            rankEvent.RequestEventInfo();
        }
    }

    /// <summary>
    /// Builds the full reward table from every RankingEventRewardInfo row and passes it to a popup.
    /// The table is rebuilt from static data on each click.
    /// </summary>
    void OnClick_MoreRewardInfo()
    {
        Dictionary<int, List<ITEM_INFO>> rewardList = new Dictionary<int, List<ITEM_INFO>>();
        for (int i = 0; i < Datas.RankingEventRewardInfo.Length; ++i)
        {
            Datas.RankingEventRewardInfoData data = Datas.RankingEventRewardInfo.Get(i);
            List<ITEM_INFO> rewardOne = new List<ITEM_INFO>();
            // Each IntPair becomes one ITEM_INFO with ItemKind taken from Key and ItemNum taken
            // from Value. For example, a pair (5001, 3) becomes kind 5001, count 3. A row with
            // zero rewards adds an empty list.
            for (int j = 0; j < data.RankingRewardLength; ++j)
            {
                Datas.IntPair pair = data.GetRankingReward(j);
                ITEM_INFO item = new ITEM_INFO();
                item.ItemKind = pair.Key;
                item.ItemNum = pair.Value;
                rewardOne.Add(item);
            }
            // Rows are keyed by their lowest rank. Dictionary.Add throws ArgumentException if two
            // rows share the same RankingMin, which aborts the click before the popup opens.
            rewardList.Add(data.RankingMin, rewardOne);
        }

        // The popup is opened on every click without first checking for an existing instance,
        // unlike the ranking-list dialog above.
        GetItemRankingPopupDlg dlg = UIFormManager.Instance.OpenUIForm<GetItemRankingPopupDlg>("GetItemRankingPopupDlg", "UI Root", true);
        if (dlg)
        {
            dlg.SetPanelDepth(GetPanelDepth() + 100);
			Datas.RankingEventInfoData eventInfo = Datas.RankingEventInfo.Find(1);
			// If the key-1 record is missing, the popup still opens and gets its depth set, but it
			// never receives the table or texts.
			if (eventInfo != null)
			{
                dlg.Set(rewardList, Datas.RankingEventRewardInfo.GetMax(1), "EVENT_RANKING_POWER_TITLE", eventInfo.RankingRewardDesc);
			}
        }
    }

    /// <summary>
    /// Written only by OnRefreshEvent and read only by UpdateInvoke's countdown.
    /// </summary>
    long lastEndTime = 0;
    /// <summary>
    /// Set by Open and by OnRefreshEvent, and read by UpdateInvoke. It is null until one of those
    /// runs, and while it is null the time label is not updated.
    /// </summary>
    EventPowerRanking rankEvent;
}

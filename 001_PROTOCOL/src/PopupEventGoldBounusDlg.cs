/*
 * A popup for the payback event that shows points earned, goals reached and time left, with a
 * button to the shop. Binding builds one Item for the single-goal layout and two for the double
 * layout. Open caches the event and its end time, fills static texts, resets points to zero and
 * sends a point request. UpdatePoint picks the layout from the number of payback entries. While
 * enabled, a 0.5-second repeating call refreshes the countdown.
 */
using UnityEngine;
using System.Collections.Generic;
using Datas;
using ValtaNix;
using DEFINE;
using EVENT;
using PROTOCOL;
using PROTOCOL.GAME.ID;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;

public class PopupEventGoldBounusDlg : UIForm
{
	#region Components
	/// <summary>
	/// GetControl and GetGameObject look up controls by these values.
	/// </summary>
	private enum Components
	{
		Button_x = 0,
		Back_Collider,
		Button_Buy,
		Label_Title,
		Label_Contents_01,
		Label_Gold,
		Label_Gold_Num,
		Label_Time,
		Label_Time_Num,
		SingleEvent,
		Tag_Challenge_Single01,
		Label_Challenge_Single01,
		Tag_Complete_Single01,
		Label_Complete_Single01,
		Label_Per_Single01,
		Label_Bounus_Single01,
		Label_Condition_Single01,
		DoubleEvent,
		Tag_Challenge_Double01,
		Label_Challenge_Double01,
		Tag_Complete_Double01,
		Label_Complete_Double01,
		Label_Per_Double01,
		Label_Bounus_Double01,
		Label_Condition_Double01,  
		Tag_Challenge_Double02,
		Label_Challenge_Double02,
		Tag_Complete_Double02,
		Label_Complete_Double02,
		Label_Per_Double02,
		Label_Bounus_Double02,
		Label_Condition_Double02,
		Label_Notice,
		Label_Buy,
		Label_Contents_03
	}
	#endregion

	#region UI Control
	UILabel Label_Title;
	UILabel Label_Contents_01;
	UILabel Label_Gold;
	UILabel Label_Gold_Num;
	UILabel Label_Time;
	UILabel Label_Time_Num;

	UILabel Label_Notice;
	UILabel Label_Buy;
	#endregion

	#region Over Ride

	public override void BindUIControls()
    {
        base.BindUIControls();

		this.BindControl<Components>();

		Label_Title		= this.GetControl<UILabel>(Components.Label_Title);
		Label_Contents_01 = this.GetControl<UILabel>(Components.Label_Contents_01);
		Label_Gold		= this.GetControl<UILabel>(Components.Label_Gold);
		Label_Gold_Num	= this.GetControl<UILabel>(Components.Label_Gold_Num);
		Label_Time		= this.GetControl<UILabel>(Components.Label_Time);
		Label_Time_Num	= this.GetControl<UILabel>(Components.Label_Time_Num);

		singleItem = new Item(
			GetGameObject(Components.Tag_Challenge_Single01), 
			GetGameObject(Components.Tag_Complete_Single01),
			this.GetControl<UILabel>(Components.Label_Challenge_Single01),
			this.GetControl<UILabel>(Components.Label_Complete_Single01),
			this.GetControl<UILabel>(Components.Label_Per_Single01),
			this.GetControl<UILabel>(Components.Label_Bounus_Single01),
			this.GetControl<UILabel>(Components.Label_Condition_Single01)
			);

		Item item = new Item(
			GetGameObject(Components.Tag_Challenge_Double01),
			GetGameObject(Components.Tag_Complete_Double01),
			this.GetControl<UILabel>(Components.Label_Challenge_Double01),
			this.GetControl<UILabel>(Components.Label_Complete_Double01),			
			this.GetControl<UILabel>(Components.Label_Per_Double01),
			this.GetControl<UILabel>(Components.Label_Bounus_Double01),
			this.GetControl<UILabel>(Components.Label_Condition_Double01)
			);

		doubleList.Add(item);

		item = new Item(
			GetGameObject(Components.Tag_Challenge_Double02),
			GetGameObject(Components.Tag_Complete_Double02),
			this.GetControl<UILabel>(Components.Label_Challenge_Double02),
			this.GetControl<UILabel>(Components.Label_Complete_Double02),
			this.GetControl<UILabel>(Components.Label_Per_Double02),
			this.GetControl<UILabel>(Components.Label_Bounus_Double02),
			this.GetControl<UILabel>(Components.Label_Condition_Double02)
			);

		doubleList.Add(item);

		Label_Notice		= this.GetControl<UILabel>(Components.Label_Notice);
		Label_Buy			= this.GetControl<UILabel>(Components.Label_Buy);
	}

    public override void BindUIEvents()
    {
        base.BindUIEvents();

		this.BindEvent<UIButton>(Components.Button_x, Close);
		this.BindEvent<UIButton>(Components.Back_Collider, Close);
		this.BindEvent<UIButton>(Components.Button_Buy, OnClick_GotoShop);
	}

    public override void Init()
    {
        base.Init();
        IsStatic = true;
    }

    /// <summary>
    /// Cached in Open; the countdown reads only these cached values, so a new end time is picked up
    /// only on the next Open.
    /// </summary>
    EVENT.IEvent paybackEvent = null;
    long lastEndTime = 0L;
    /// <summary>
    /// Current points: shown in the gold label and compared against each goal target.
    /// </summary>
    long value = 0L;

    public override void Open()
    {
        base.Open();

        paybackEvent = NrTSingleton<EventManager>.Instance.Get(EVENT_TYPE.EVENT_TYPE_PAYBACK);
        if (paybackEvent != null)
        {
            lastEndTime = paybackEvent.Period.EndTime;
        }

        Label_Title.text = NTextManager.Instance.GetText("EVENT_POPUP_GOLD_MAIN_TITLE");
        Label_Contents_01.text = NTextManager.Instance.GetText("EVENT_POPUP_GOLD_MAIN_SUBTEXT");
        Label_Gold.text = NTextManager.Instance.GetText("EVENT_POPUP_GET_GOLD");
        Label_Gold_Num.text = string.Format("{0}", value);
        Label_Time.text = NTextManager.Instance.GetText("EVENT_POPUP_GOLD_TIME");
        Label_Time_Num.text = string.Format("-");
        Label_Buy.text = NTextManager.Instance.GetText("UI_SHOP_BUTTON_ENTER_SHOP");
        Label_Notice.text = NTextManager.Instance.GetText("UI_EVENT_GOLD_HELP_DESC");

        // Resets the shown points and goal states to zero until UpdatePoint is called again.
        UpdatePoint(0L);
        SendREQ_PaybackPoint();
    }

	/// <summary>
	/// One goal row: a challenge or complete tag pair and its text labels.
	/// </summary>
	public class Item
	{
		GameObject Tag_Challenge;
		GameObject Tag_Complete;
		UILabel Label_Challenge;
		UILabel Label_Complete;
		UILabel Label_Per;
		UILabel Label_Bounus;
		UILabel Label_Condition;

		public Item(GameObject tag_Challenge, GameObject tag_Complete, UILabel label_Challenge, UILabel label_Complete, UILabel label_Per, UILabel label_Bounus, UILabel label_Condition)
		{
			Tag_Challenge = tag_Challenge;
			Tag_Complete = tag_Complete;
			Label_Challenge = label_Challenge;
			Label_Complete = label_Complete;
			Label_Per = label_Per;
			Label_Bounus = label_Bounus;
			Label_Condition = label_Condition;
		}

		/// <summary>
		/// Exactly one tag is active; t2 and t4 are used as text keys, and t3 is not read.
		/// </summary>
		public void Set(bool isComplete, string t2, string t3, string t4)
		{
			Tag_Challenge.SetActive(!isComplete);
			Tag_Complete.SetActive(isComplete);

			Label_Complete.text = NTextManager.Instance.GetText("EVENT_POPUP_GOLD_COMPLETE");
			Label_Challenge.text = NTextManager.Instance.GetText("EVENT_POPUP_GOLD_CHALLENGE");
			Label_Per.text = NTextManager.Instance.GetText(t2);
			Label_Bounus.text = NTextManager.Instance.GetText("UI_EVENT_GOLD_BONUS_HELP");
			Label_Condition.text = NTextManager.Instance.GetText(t4);
		}
	}

	internal void UpdatePoint(long point)
	{
		value = point;
		
		// One entry uses the single layout and two use the double layout; any other count,
		// including zero, closes the popup.
		int count = EventPaybackInfo.Length;
		if(count == 1)
		{
			SetActive(Components.SingleEvent, true);
			SetActive(Components.DoubleEvent, false);
			
			EventPaybackInfoData info = EventPaybackInfo.Get(0);	
			// A goal counts as complete once points reach its target; with a target of 500, points
			// of 500 complete it and 499 do not.
			singleItem.Set(info.EventTargetValue <= value, info.EventTitle, string.Empty, info.EventDesc);
		}
		else if(count == 2)
		{
			SetActive(Components.SingleEvent, false);
			SetActive(Components.DoubleEvent, true);
			
			EventPaybackInfoData firstEvent = EventPaybackInfo.Get(0);	
			doubleList[0].Set(firstEvent.EventTargetValue <= value, firstEvent.EventTitle, string.Empty, firstEvent.EventDesc);

			EventPaybackInfoData secondEvent = EventPaybackInfo.Get(1);	
			doubleList[1].Set(secondEvent.EventTargetValue <= value, secondEvent.EventTitle, string.Empty, secondEvent.EventDesc);
		}
		else
		{
			Close();
		}

		// Runs even when the popup was just closed for an unsupported count.
		Label_Gold_Num.text = string.Format("{0}", value);
	}
	
	//0.5초마다 실행 됩니다.
    void UpdateInvoke()
    {
		// Shows the remaining time while the event exists and time is left; otherwise it shows
		// zero time.
		if(paybackEvent != null && PublicMethod.leftUTCSeconds(lastEndTime) > 0)
		{
			Label_Time_Num.text = PublicMethod.leftUTCString(lastEndTime);
		}
		else
		{
			Label_Time_Num.text = PublicMethod.TimeToString(0L);
		}
    }

    void OnEnable()
    {
        // Starts at once and repeats every 0.5 s while enabled; OnDisable cancels it, so a hidden
        // popup stops updating.
        InvokeRepeating("UpdateInvoke", 0, 0.5f);
    }

    void OnDisable()
    {
        CancelInvoke("UpdateInvoke");
    }

	void SendREQ_PaybackPoint()
	{
		// Fetches the event again instead of using the cached field; with no payback event, no
		// request is sent.
		EVENT.IEvent paybackEvent = NrTSingleton<EventManager>.Instance.Get(EVENT_TYPE.EVENT_TYPE_PAYBACK);
		if(paybackEvent == null)
		{
			return;
		}

		{
			// The request carries the running event's Kind and names GS_EVENT_PAYBACK_GET_ACK as
			// the expected reply.
			NFlatBufferBuilder.SendBytes<GS_EVENT_PAYBACK_GET_REQ>(ePACKET_ID.GS_EVENT_PAYBACK_GET_REQ,
											ePACKET_ID.GS_EVENT_PAYBACK_GET_ACK,
											() =>
											{
												return GS_EVENT_PAYBACK_GET_REQ.CreateGS_EVENT_PAYBACK_GET_REQ(NFlatBufferBuilder.FBB, paybackEvent.runningEvent.Kind);
											});
			
		}
	}

	/// <summary>
	/// Filled in BindUIControls with exactly two rows, which UpdatePoint indexes as 0 and 1.
	/// </summary>
	public List<Item> doubleList = new List<Item>();
	public Item singleItem;

	void OnClick_GotoShop(GameObject go)
	{
		// Requests the full package list with the event-popup entry route, then closes this popup.
		NrTSingleton<User>.Instance.PackageShop.SendGS_SHOP_PACKAGE_LIST_GET_REQ(GameDefine.eSHOP_TYPE.ALL, PackageShop.PAYMENT_LOG_ENTRY_ROUTE.EVENT_POPUP);
		Close();
	}
	#endregion
}

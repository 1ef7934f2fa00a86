/*
 * Shows a dialog of donation consumables, meaning every item the item data lists as a consumable
 * of one use type and one resource type, each paired with how many the user holds. It also shows
 * the user's gold, VIP level, and progress toward the next VIP level's required points.
 * BindUIControls fetches the grid and scroll controls, and Init prepares the grid's row template
 * and attaches the gold box effect. Open calls UpdateData, which refreshes the labels and gauge
 * and rebuilds the rows through UpdateDataItems. CloseProcess releases the effect and empties the
 * grid. ChangeGold is a separate entry point that bounces the gold box and plays a minus animation
 * for a gold amount.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using DEFINE;
using ValtaNix;


public class VipPointShopDlg : UIForm
{
	// 열거형
	public enum Components
	{
		Label_Cash,							// 재화
		Button_Return,						// 나가기
		Button_Gold_00,						// 골드 상점으로 이동
		Label_ExpRate,						// 경험치 수치
		ScrollView_Resource,				// 스크롤 영역
		Grid_Resourcelist,					// 그리드
		Sprite_Goldbox,						// 골드박스
		Resource_Gold,						// 골드

		Label_LordLevelNum,					// 영주레벨 숫자
		VIPPointGauge,						// VIP포인트 게이지바

		Label_Contents,						// VIP포인트

		Active_VIP,							// 활성화시 VIP포인트 표기

		Button_GoldShop,					// 골드샵으로 이동
	}

	// 게임구성물 맵핑용
	private ScrollGrid.InfinityGrid _resourceGrid;
	private GameObject _goldBoxEffect;
	private UIPanel scrollPanel;
	private UIScrollView scrollView;

	public VipPointShopDlg()
	{

	}

	public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();

		_resourceGrid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Resourcelist);

		scrollView = GetControl<UIScrollView>(Components.ScrollView_Resource);
		// The scroll view and its panel come from the same control. UpdateData uses both after the
		// rows are rebuilt.
		scrollPanel = GetControl<UIPanel>(Components.ScrollView_Resource);
		SetActive(Components.Label_Contents, false);

		SetActive(Components.Active_VIP, false);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();

		// 나가기
		BindEvent<UIButton>(Components.Button_Return, OnClick_Exit);

		// 골드샵으로 이동하기
		BindEvent<UIButton>(Components.Button_GoldShop, OnClick_Button_Gold);
	}

	public override void Init()
	{
		base.Init();

		// 그리드 초기화
		this._resourceGrid._serializeInfo.item.name = "_resourceGrid";
		// The grid builds its rows from this template object, so the row component is added and
		// the template hidden before Init. The grid starts with an empty list, and UpdateDataItems
		// fills it later.
		this._resourceGrid._serializeInfo.item.AddComponent<PurchaseVIPPointGridItem>();
		this._resourceGrid._serializeInfo.item.SetActive(false);
		List<object> resourceList = new List<object>();
		this._resourceGrid.Init(resourceList, this._resourceGrid._serializeInfo.item, new Type[0]);

		// The effect is acquired on the gold box sprite only when the dialog holds none.
		if (null == _goldBoxEffect)
		{
			_goldBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.Eff_UI_GoldBox, GetControl<UISprite>(Components.Sprite_Goldbox).gameObject);
		}
	}

	private void OnClick_Button_Gold()
	{
		NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
	}

	public override void CloseProcess()
	{
		if (null != _goldBoxEffect)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.Eff_UI_GoldBox, this._goldBoxEffect);
		}

		base.CloseProcess();

		// Removes every row, from index 0 through the total data count, so the next fill starts
		// from an empty grid.
		_resourceGrid.RemoveRange(0, _resourceGrid._dataManager._TotalDataCount);
	}

	public void UpdateData()
	{
		SetText(Components.Label_Cash, PublicUIMethod.ThousandSeparateString((int)NrTSingleton<User>.Instance.Gold));
		string vipPointStr = string.Empty;
		// The next level is the current level plus one, capped at VipInfo.Length. With a length of
		// 10, levels 9 and 10 both look up level 10. If Find returns null, the requirement shows 0
		// and the gauge shows 0.
		int nextVipLv = NrTSingleton<User>.Instance.vipInfo.Level + 1;
		if (nextVipLv >= Datas.VipInfo.Length)
			nextVipLv = Datas.VipInfo.Length;
		long requirePoint = 0;
		Datas.VipInfoData vipData = Datas.VipInfo.Find(nextVipLv);
		if (null != vipData)
			requirePoint = vipData.RequirePoint;
		vipPointStr = string.Format("{0}/{1}"
			, PublicUIMethod.ThousandSeparateString(NrTSingleton<User>.Instance.vipInfo.Point)
			, PublicUIMethod.ThousandSeparateString(requirePoint));

		UpdateDataItems();

		SetText(Components.Label_ExpRate, vipPointStr);
		SetText(Components.Label_LordLevelNum, NrTSingleton<User>.Instance.vipInfo.Level.ToString("D2"));
		// The gauge is points divided by the next level's requirement, so 1,500 of 3,000 gives
		// 0.5.
		SetSlider(Components.VIPPointGauge, (null != vipData) ? ((float)NrTSingleton<User>.Instance.vipInfo.Point / (float)vipData.RequirePoint) : 0f);

		// These run after UpdateDataItems has replaced the rows, so the reset applies to the new
		// content.
		scrollPanel.Update();
		scrollView.ResetPosition();
	}

	private void UpdateDataItems()
	{
		if (_resourceGrid == null)
			return;

		_resourceGrid.RemoveRange(0, _resourceGrid._dataManager._TotalDataCount);

		List<object> dic = new List<object>();
		dic.Clear();

		List<Item> donateItems = new List<Item>();
		List<Datas.ItemInfoData> itemList = new List<Datas.ItemInfoData>();
		// Candidates come from the item data rather than the inventory, so an item the user lacks
		// still gets a row with a count of 0.
		itemList = Datas.ItemInfo.GetItemList(DEFINE.GameDefine.eITEM_TYPE.CONSUME, DEFINE.GameDefine.eITEM_USE_TYPE.DONBATE, DEFINE.GameDefine.eRESOURCE_TYPE.RCT_MILITARY_KNOWLEDGE);
		
		List<Item> inventoryItemList = NrTSingleton<Inventory>.Instance.GetAllItem();

		for (int i = 0; i < itemList.Count; i++)
		{
			Item temp = new Item();
			temp.kind = itemList[i].Kind;

			temp.num = 0;
			// The whole inventory is scanned for each candidate. If several entries share the
			// kind, the last match's num is kept; the counts are not summed.
			foreach (Item invenItem in inventoryItemList)
			{
				Datas.ItemInfoData invenItemData = Datas.ItemInfo.Find(invenItem.kind);

				if (invenItemData == null)
					continue;

				if(invenItemData.Kind == itemList[i].Kind)
				{
					temp.num = invenItem.num;
				}
			}

			donateItems.Add(temp);
		}

		// Rows are ordered by ascending kind, whatever order the item data returned.
		donateItems.Sort(delegate (Item x, Item y)
		{
			return x.kind.CompareTo(y.kind);
		});

		for (int i = 0; i < donateItems.Count; i++)
		{
			PurchaseVIPPointGridItemInfo messageInfo = new PurchaseVIPPointGridItemInfo(donateItems[i].kind, donateItems[i].num);
			dic.Add(messageInfo);
		}

		// Rows are inserted at index 0, then the grid jumps to the first row.
		_resourceGrid.InsertRange(0, dic);
		_resourceGrid.JumpOnTarget(0, true);
	}

	void refreshData()
	{
		// UpdateData reruns only once the grid and its rolling-object list exist.
		if (_resourceGrid == null)
			return;

		if (_resourceGrid._rollingObjManager == null)
			return;

		if (_resourceGrid._rollingObjManager.RollingObjList == null)
			return;

		UpdateData();
	}

	public override void Open()
	{
		base.Open();
		UpdateData();
	}

	// 상점으로 이동하는 버튼
	void OnClick_GoldBox()
	{
		// Sends the gold shop list request and then closes this dialog. The bound gold button uses
		// OnClick_Button_Gold instead, which only sends the request.
		NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);

		Close();
	}

	void OnClick_Exit()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		// Closing goes through the form manager by form name.
		UIFormManager.Instance.CloseUIForm<VipPointShopDlg>("VIPShopDlg");
	}

	void ItweenScaleOutIn(GameObject gameObj, float scale, float time)
	{
		TweenScale twscale = TweenScale.Begin(gameObj, time, new Vector3(scale, scale, scale));
		// When the tween finishes it plays in reverse, so the object grows to the given scale and
		// then returns. ChangeGold uses a scale of 1.5 over 0.2 seconds each way.
		twscale.SetOnFinished(() =>
		{
			twscale.PlayReverse();
		});
	}

	//골드 액션관련
	public void ChangeGold(long goldChanged)
	{
		GameObject goldObj = null;
		GameObject boxObj = null;
		long changeGold = 0;

		goldObj = GetGameObject(Components.Resource_Gold).gameObject;
		boxObj = GetGameObject(Components.Sprite_Goldbox).gameObject;
		changeGold = goldChanged;

		// A zero change skips both the bounce and the label.
		if (changeGold != 0)
		{
			ItweenScaleOutIn(boxObj, 1.5f, 0.2f);

			if (goldObj)
			{
				Animator sendResourceMinusAnimator = goldObj.GetComponent<Animator>();
				// Turning the object off and on, then calling Rebind and Play, restarts the minus
				// animation from its start on every call.
				goldObj.SetActive(false);
				goldObj.SetActive(true);
				UILabel goldMinus = goldObj.transform.FindChildRecursive("Label_UnitDamage").GetComponent<UILabel>();
				if (sendResourceMinusAnimator != null)
				{
					sendResourceMinusAnimator.Rebind();
					sendResourceMinusAnimator.Play("MainTopResources_Minus");
				}
				// The label always gets a leading minus, whatever the sign of goldChanged. The
				// amount is cast to int before it is unitized.
				goldMinus.text = string.Format("-{0}", PublicUIMethod.GetUnitizedString((int)changeGold));
				goldMinus.color = Color.red;
			}
		}
	}
}

/*
 * Shows the player's VIP status and lets them page through the benefits of each VIP tier. Open
 * sets the page range from the VIP table and lands on the player's tier. It then fills the header
 * (mark, level and point gauge) and the benefit grid; the arrow buttons change the page and
 * rebuild only the grid. _CurPage is the shared state: SetPage clamps it and moves the dot
 * indicator and caption, and UpdateGrid reads it to choose which two tiers each row compares.
 * UpdateGrid also starts a once-per-second coroutine that counts down the VIP shop activation
 * time.
 */
using DG.Tweening;
using Datas;
using DEFINE;
using ValtaNix;
using Recycler;
using RSG;
using ScrollGrid;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class VIPDlg2 : UIForm
{
	/// <summary>
	/// Handle of the running ActiveTimer coroutine. UpdateGrid starts one only while this is null,
	/// so rebuilding the grid on every page turn does not stack countdowns.
	/// </summary>
	Coroutine timer;

	public enum Components
	{
		Label_Title,
		Button_Return,
		Button_DetailLevel,
		VIPPointGauge,
		Label_ExpRate,
		Button_Store,
		Label_Store,
		Sprite_flag,
		Sprite_VIPMark,
		Label_DetailInfo,
		Label_LordLevelNum,
		Grid_Info,
		Button_LeftScroll,
		Button_RightScroll,
		Sprite_namebar,
		Label_Cash,
		DotIndicator,
		Button_Plus,
		Button_VIPShop,
		Label_VIPShop,
		Label_VIPShop_Time,
		Scroll_Info,
	};


	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		GridItem_InfoList = this.GetControl<InfinityGrid>(Components.Grid_Info);
		_sliderVipPoint = this.GetControl<UISlider>(Components.VIPPointGauge);
		_dotIndicator = this.GetControl<UIPageGrid>(Components.DotIndicator);
		scrollPanel = this.GetControl<UIPanel>(Components.Scroll_Info);
		scrollView = this.GetControl<UIScrollView>(Components.Scroll_Info);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Return, new EventDelegate.Callback(OnClick_Button_Return));
		BindEvent<UIButton>(Components.Button_Store, new EventDelegate.Callback(OnClick_Button_Store));
		BindEvent<UIButton>(Components.Button_DetailLevel, new EventDelegate.Callback(OnClick_Button_DetailLevel));
		BindEvent<UIButton>(Components.Button_LeftScroll, new EventDelegate.Callback(OnClick_ButtonLeftScroll));
		BindEvent<UIButton>(Components.Button_RightScroll, new EventDelegate.Callback(OnClick_ButtonRightScroll));
		BindEvent<UIButton>(Components.Button_VIPShop, new EventDelegate.Callback(OnClick_ButtonVIPShop));
		BindEvent<UIButton>(Components.Button_Plus, new EventDelegate.Callback(OnClick_ButtonVIPPointShop));
	}

	private void OnClick_ButtonVIPShop()
	{
		VipActiveItemUseDlg effectViewDlg = UIFormManager.Instance.OpenUIForm<VipActiveItemUseDlg>("VIPShopDlg", "UI Root", true);
		if (effectViewDlg == null)
		{
			return;
		}
	}
	private void OnClick_ButtonVIPPointShop()
	{
		VipPointShopDlg effectViewDlg = UIFormManager.Instance.OpenUIForm<VipPointShopDlg>("VIPShopDlg", "UI Root", true);
		if (effectViewDlg == null)
		{
			return;
		}
	}

	/// <summary>
	/// Prepares the grid's template item by adding the row component and hiding it, so only clones
	/// appear. The grid starts with no data; UpdateGrid supplies the rows later.
	/// </summary>
	public override void Init()
	{
		base.Init();

		GridItem_InfoList._serializeInfo.item.name = "GridItem_InfoList";
		GridItem_InfoList._serializeInfo.item.AddComponent<GridItem_VipInfoList>();
		GridItem_InfoList._serializeInfo.item.SetActive(false);
		List<System.Object> MyData1 = new List<System.Object>();
		GridItem_InfoList.Init(MyData1, GridItem_InfoList._serializeInfo.item);
	}

	/// <summary>
	/// InitPageMinMax must run before SetPage, because SetPage clamps against _PageMin and
	/// _PageMax, and both are still zero before that.
	/// </summary>
	public override void Open()
	{
		base.Open();
		InitPageMinMax();
		// The benefit pages open on the player's current tier, clamped into 1..Datas.VipInfo.Length.
		SetPage(NrTSingleton<User>.Instance.vipInfo.Level);

		UpdateUI();
		UpdateGrid();
		_dotIndicator.SetPageDot(_CurPage - 1);

		AttachEffect();
	}

	/// <summary>
	/// Rewrites the remaining-time label once a second until CompleteGameTime minus
	/// PublicMethod.GetUTCDueDay(0) drops below zero. It then clears timer so a later UpdateGrid
	/// can start a fresh countdown, and shows the disabled text.
	/// </summary>
	IEnumerator ActiveTimer()
	{
		while (true)
		{
			if (NrTSingleton<User>.Instance.vipInfo.CompleteGameTime - PublicMethod.GetUTCDueDay(0) < 0)
			{
				break;
			}  

			SetText(Components.Label_VIPShop_Time, PublicMethod.leftUTCString(NrTSingleton<User>.Instance.vipInfo.CompleteGameTime));

			yield return new WaitForSeconds(1f);
		}

		StopCoroutine(timer);
		timer = null;

		SetText(Components.Label_VIPShop_Time, NTextManager.Instance.GetText("VIP_ACTIVE_DISABLED"));
	}

	public override void Close_End()
	{
		base.Close_End();
		ReleaseEffect();
	}

	private void Update()
	{
		Invoke("UpdateTimer", 1f);
	}

	void UpdateTimer()
	{
	}

	void ReleaseEffect()
	{
		if (null != _effVipMark)
		{
			FXManager.Instance.ReleaseInstance(KIND_OBJ.OBJ_FX_EVENT_DUNGEON_GET_BOX_GLOW, _effVipMark);
			_effVipMark = null;
		}
		if (null != _goldBoxEffect)
		{
			FXManager.Instance.ReleaseInstance(KIND_OBJ.OBJ_FX_DUNGEON_DROP_BOX_MATERIAL_EFFECT, _goldBoxEffect);
			_goldBoxEffect = null;
		}
	}

	/// <summary>
	/// Acquires the glow only when none is held, so opening again without Close_End in between does
	/// not attach a second one. Nothing is acquired if the mark object is missing.
	/// </summary>
	void AttachEffect()
	{
		if (null == _effVipMark)
		{
			GameObject objMark = GetGameObject(Components.Sprite_VIPMark);
			if (null != objMark)
				_effVipMark = FXManager.Instance.AcquireInstance(KIND_OBJ.OBJ_FX_EVENT_DUNGEON_GET_BOX_GLOW, objMark, false, -1);
		}
	}
	/// <summary>
	/// Level 0 hides the mark and leaves the level label as it was. For the gauge, the next tier is
	/// Level + 1 capped at the table length, so at the top tier the gauge measures against that
	/// tier's own requirement. Example with 10 tiers: level 10 gives next tier 10, and 4500 points
	/// against a RequirePoint of 5000 sets the slider to 0.9.
	/// </summary>
	void UpdateUI()
	{
		SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_VIP_TITLE"));

		if (NrTSingleton<User>.Instance.vipInfo.Level > 0)
		{
			SetActive(Components.Sprite_VIPMark, true);
			var data = Datas.VipInfo.Find(NrTSingleton<User>.Instance.vipInfo.Level);
			if (data != null)
			{
				SetSprite(Components.Sprite_VIPMark, data.VipLevelMark);
				SetText(Components.Label_LordLevelNum, NrTSingleton<User>.Instance.vipInfo.Level.ToString("D2"));
			}
		}
		else
		{
			SetActive(Components.Sprite_VIPMark, false);
		}

		int nextLevel = NrTSingleton<User>.Instance.vipInfo.Level + 1;
		int nLevel = NrTSingleton<User>.Instance.vipInfo.Level;
		if (nLevel >= Datas.VipInfo.Length)
		{
			nLevel = Datas.VipInfo.Length;
		}
		var curData = Datas.VipInfo.Find(nLevel);

		if (nextLevel >= Datas.VipInfo.Length)
		{
			nextLevel = Datas.VipInfo.Length;
		}
		var nextData = Datas.VipInfo.Find(nextLevel);

		_sliderVipPoint.value = (NrTSingleton<User>.Instance.vipInfo.Point / (float)nextData.RequirePoint);
		var exp = string.Format("{0}/{1}", PublicUIMethod.ThousandSeparateString(NrTSingleton<User>.Instance.vipInfo.Point), PublicUIMethod.ThousandSeparateString(nextData.RequirePoint));
		SetText(Components.Label_ExpRate, exp);
	}

	void ClearGrid()
	{
		if (null == GridItem_InfoList)
			return;
		GridItem_InfoList.RemoveRange(0, GridItem_InfoList._dataManager._TotalDataCount);
	}
	/// <summary>
	/// Rebuilds the rows for _CurPage. Each row pairs a buff's quantity at the current tier (sPage)
	/// with its quantity at the next tier (ePage). ePage is capped at _PageMax, so on the last page
	/// both values come from the same tier. Rows whose buff or stat definition is missing are
	/// skipped.
	/// </summary>
	void UpdateGrid()
	{
		if (null == GridItem_InfoList)
			return;
		ClearGrid();

		List<System.Object> CurItemList = new List<System.Object>();

		int sPage = _CurPage;
		int ePage = sPage + 1;
		if (_PageMax < ePage)
		{
			ePage = _PageMax;
		}

		for (int i = 0; i < VipUiInfo.Length; i++)
		{
			var data = VipUiInfo.Get(i);
			var buffData = BuffInfo.Find(data.Kind);
			if (null == buffData)
				continue;

			var sLevelData = BuffInfoDataExtensions.GetLevelData(buffData, sPage);
			var eLevelData = BuffInfoDataExtensions.GetLevelData(buffData, ePage);
			var declineTypedata = StatDefine.Find(buffData.GetStatKind(0));
			if (null == declineTypedata)
				continue;
			int declineType = declineTypedata.DeclineType;
			// The stat's decline type is sign-flipped for buffs that target enemies, and the row
			// receives the flipped value.
			if (buffData.TargetType == (int)DEFINE.GameDefine.eSTAT_TARGET_TYPE.ENEMY)
			{
				declineType *= -1;
			}
			
			
			CurItemList.Add(item: new VipInfoListGridItemInfo(
				  data.Kind
				, sLevelData.quantity
				, BuffInfoDataExtensions.IsPercentage(buffData)
				, eLevelData.quantity
				, ePage
				, sPage
				, declineType
				, data.Type)
				);
		}

		// Orders rows by OpenVipLevel, ascending. List.Sort is not stable, so rows with equal
		// OpenVipLevel may come out in any order.
		CurItemList.Sort((a, b) =>
		{
			VipInfoListGridItemInfo aTt = (VipInfoListGridItemInfo)a;
			VipInfoListGridItemInfo bTt = (VipInfoListGridItemInfo)b;
			var wTt = aTt.OpenVipLevel.CompareTo(bTt.OpenVipLevel);
			return wTt;
		});

		GridItem_InfoList.InsertRange(0, CurItemList);
		GridItem_InfoList.JumpOnTarget(0, true, true);
		scrollPanel.Update();
		scrollView.ResetPosition();

		// A difference of exactly zero falls through to the disabled text. A countdown that is
		// already running is left alone.
		if (NrTSingleton<User>.Instance.vipInfo.CompleteGameTime - PublicMethod.GetUTCDueDay(0) > 0)
		{
			if (timer == null)
			{
				timer = StartCoroutine(ActiveTimer());
			}
		}
		else
		{
			SetText(Components.Label_VIPShop_Time, NTextManager.Instance.GetText("VIP_ACTIVE_DISABLED"));
		}
	}

	void OnClick_Button_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		UIFormManager.Instance.CloseUIForm<VIPDlg2>("VIPDlg");
	}

	void OnClick_Button_Store()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
	}

	void OnClick_Button_DetailLevel()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		VIPLevelDetailDlg detailDlg = UIFormManager.Instance.OpenUIForm<VIPLevelDetailDlg>("VIPLevelDetailDlg", "UI Root", true);
		if (detailDlg == null)
		{
			return;
		}
	}

	public override void Refresh()
	{
		base.Refresh();
	}

	/// <summary>
	/// _CurPage is incremented before SetPage clamps it. On the top page with 10 tiers, 10 becomes
	/// 11 and SetPage brings it back to 10, so the grid is rebuilt for the same page.
	/// </summary>
	void OnClick_ButtonRightScroll()
	{
		SetPage(_CurPage += 1);
		UpdateGrid();
	}

	public void UpdateUIData()
	{
		UpdateUI();
		UpdateGrid();
	}

	void OnClick_ButtonLeftScroll()
	{
		SetPage(_CurPage -= 1);
		UpdateGrid();
	}
	void InitPageMinMax()
	{
		_PageMin	= 1;
		_PageMax	= Datas.VipInfo.Length;

		_dotIndicator.SetPageInfo(_PageMax);
	}
	/// <summary>
	/// Clamps into _PageMin.._PageMax, then moves the zero-based dot and fills the VIP_BENEFIT
	/// caption with the one-based page number.
	/// </summary>
	void SetPage(int iPage)
	{
		if (iPage < _PageMin)
		{
			iPage = _PageMin;
		}
		if (_PageMax < iPage)
		{
			iPage = _PageMax;
		}

		_CurPage = iPage;
		_dotIndicator.SetReturnDot(_CurPage - 1);
		SetText(Components.Label_DetailInfo, string.Format(NTextManager.Instance.GetText("VIP_BENEFIT"), _CurPage));
	}

	public void OnEnable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
	}
	public void OnDisable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
	}

	private void OnChangeUserResource(GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
	{
	}

	private ScrollGrid.InfinityGrid GridItem_InfoList;
	private UISlider _sliderVipPoint;
	private GameObject _effVipMark;			// vip 마크 이펙트
	private GameObject _goldBoxEffect;		// 골드 상자
	private UIPageGrid _dotIndicator;
	private UIPanel scrollPanel;
	private UIScrollView scrollView;

	/// <summary>
	/// One-based page index, equal to the VIP tier whose benefits are shown. It stays zero until
	/// Open sets it.
	/// </summary>
	private int _CurPage = 0;
	private int _PageMax = 0;
	private int _PageMin = 0;


	const float POSITION_GAP = 30.0f;
}

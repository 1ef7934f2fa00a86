/*
 * Shows the player's gold, VIP level, points toward the next level and remaining VIP active time,
 * plus a grid with one row per VIP active-time item kind. Open calls UpdateData, which fills the
 * labels, rebuilds the grid and starts the ActiveTimer coroutine while time remains. Update also
 * rewrites the time label every frame. Init acquires a gold-box effect that CloseProcess releases.
 * ChangeGold plays a pulse and a floating amount for a gold change.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DEFINE;
using static DEFINE.GameDefine;

public class VipActiveItemUseDlg : UIForm
{
	public enum Components
	{
		Label_Cash,
		Button_Return,
		Button_Gold_00,
		Label_ExpRate,
		ScrollView_Resource,
		Grid_Resourcelist,
		Sprite_Goldbox,
		Resource_Gold,
		Label_LordLevelNum,
		VIPPointGauge,
		Active_VIP,
		Label_Active_VIP_Time,
		Button_GoldShop,
	}
	/// <summary>
	/// Holds the running countdown. A non-null value stops UpdateData from starting a second one,
	/// and ActiveTimer resets it to null when it ends.
	/// </summary>
	Coroutine timer = null;

	ScrollGrid.InfinityGrid _resourceGrid;
	/// <summary>
	/// Acquired once in Init while null, and released in CloseProcess under the same kind value.
	/// </summary>
	GameObject _goldBoxEffect = null;
	
	UIPanel scrollPanel;
	UIScrollView scrollView;

	public VipActiveItemUseDlg()
	{
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		
		this.BindControl<Components>();

		_resourceGrid = GetControl<ScrollGrid.InfinityGrid>(Components.Grid_Resourcelist);
		// The VIP point gauge is hidden as soon as controls are bound.
		SetActive(Components.VIPPointGauge, false);

		scrollPanel = GetControl<UIPanel>(Components.ScrollView_Resource);
		scrollView = GetControl<UIScrollView>(Components.ScrollView_Resource);
	}
	
	public override void BindUIEvents()
	{
		base.BindUIEvents();
		
		this.BindEvent<UIButton>(Components.Button_Return, OnClick_Exit);
		this.BindEvent<UIButton>(Components.Button_Gold_00, OnClick_GoldBox);
		this.BindEvent<UIButton>(Components.Button_GoldShop, OnClick_Button_Gold);
	}

	public override void Init()
	{
		base.Init();

		_resourceGrid._serializeInfo.item.name = "_resourceGrid";
		_resourceGrid._serializeInfo.item.AddComponent<PurchaseVIPActiveGridItem>();
		_resourceGrid._serializeInfo.item.SetActive(false);

		_resourceGrid.Init(new List<object>(), _resourceGrid._serializeInfo.item, new System.Type[0] { });

		if (null == _goldBoxEffect)
		{
			// The effect instance is parented under the gold-box sprite's object.
			_goldBoxEffect = FXManager.Instance.AcquireInstance((Recycler.KIND_OBJ)2343, GetControl<UISprite>(Components.Sprite_Goldbox).gameObject, false);
		}
	}

	void OnClick_Button_Gold()
	{
		User.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
	}

	public override void CloseProcess()
	{
		if (null != _goldBoxEffect)
		{
			FXManager.Instance.ReleaseInstance((Recycler.KIND_OBJ)2343, _goldBoxEffect);
		}
        base.CloseProcess();

		_resourceGrid.RemoveRange(0, _resourceGrid._dataManager._TotalDataCount);
	}

	public void UpdateData()
	{
		// Gold is cast to int before formatting.
		SetText(Components.Label_Cash, PublicUIMethod.ThousandSeparateString((int)User.Instance.Gold));
		string strExpValue = string.Empty;
		VipInfo PlayerVip = User.Instance.vipInfo;

		long LevelUpExp = 0;
		// When no entry exists for the next level, LevelUpExp stays 0, so the label shows the
		// points over 0.
		Datas.VipInfoData nextLevelInfo = Datas.VipInfo.Find(PlayerVip.Level + 1);
        if (nextLevelInfo != null)
        {
            LevelUpExp = nextLevelInfo.RequirePoint;
        }

		strExpValue = string.Format("{0}/{1}", PublicUIMethod.ThousandSeparateString(PlayerVip.Point), PublicUIMethod.ThousandSeparateString(LevelUpExp));
		
		UpdateDataItems();

		SetText(Components.Label_ExpRate,  strExpValue);
		SetText(Components.Label_LordLevelNum, PlayerVip.Level.ToString("D2"));

		// Runs after the grid rebuild so the panel and scroll view reposition to the new content.
		scrollPanel.Update();
		scrollView.ResetPosition();

		// A positive difference means active time remains, which starts the countdown unless one
		// is already running; otherwise the label shows the disabled text.
		if (User.Instance.vipInfo.CompleteGameTime - (PublicMethod.GetUTCDueDay(0)) > 0L)
		{
			if (timer == null) {
				timer = StartCoroutine(ActiveTimer());
			}
		} else {
			SetText(Components.Label_Active_VIP_Time, ValtaNix.NTextManager.Instance.GetText("VIP_ACTIVE_DISABLED"));
		}
	}

	/// <summary>
	/// Writes the remaining time once a second. A difference of exactly 0 keeps the loop going, and
	/// only a negative one ends it. On exit it clears timer so a later UpdateData can start it
	/// again, and it shows the disabled text.
	/// </summary>
	IEnumerator ActiveTimer() {
		while (true) {
      if (User.Instance.vipInfo.CompleteGameTime - (PublicMethod.GetUTCDueDay(0)) < 0L) {
        break;
      }
			SetText(Components.Label_Active_VIP_Time, PublicMethod.leftUTCString(User.Instance.vipInfo.CompleteGameTime));
			yield return new WaitForSeconds(1.0f);
		}
    StopCoroutine(timer);
    timer = null;
    SetText(Components.Label_Active_VIP_Time, ValtaNix.NTextManager.Instance.GetText("VIP_ACTIVE_DISABLED"));
  }

	/// <summary>
	/// Builds one row per VIP active-time item kind from the item table. Each count starts at 0 and
	/// scans the whole inventory. A matching stack assigns rather than adds, so stacks of 3 then 5
	/// of one kind give 5.
	/// </summary>
	void UpdateDataItems()
	{
		if (_resourceGrid == null)
			return;

		_resourceGrid.RemoveRange(0, _resourceGrid._dataManager._TotalDataCount);

		List<object> gridData = new List<object>();
		gridData.Clear();

		List<Item> orgList = new List<Item>();

		List<Datas.ItemInfoData> findList = new List<Datas.ItemInfoData>();
		findList = Datas.ItemInfo.GetItemList(eITEM_TYPE.eITEM_TYPE_VIP_ACTIVE, eITEM_USE_TYPE.EIUT_EFFECT_VIP_ACTIVE_TIME);

		List<Item> checkList = Inventory.Instance.GetAllItem();
		for (int i = 0; i < findList.Count; i++) {
			Item vipItem = new Item();
			vipItem.kind = findList[i].Kind;
			vipItem.num = 0;
			foreach (Item inItem in checkList) {
				Datas.ItemInfoData inItemInfo = Datas.ItemInfo.Find(inItem.kind);
				if (inItemInfo == null) {
					continue;
				}
				if (inItemInfo.Kind == findList[i].Kind) {
					vipItem.num = inItem.num;
				}
			}
			orgList.Add(vipItem);
		}

		// Rows are ordered by ascending kind, whatever order the table returned them in.
		orgList.Sort((Item x, Item y) => { return x.kind.CompareTo(y.kind); });

		for (int i = 0; i < orgList.Count; i++)
		{
			PurchaseVIPActiveGridItemInfo rowInfo = new PurchaseVIPActiveGridItemInfo(orgList[i].kind, orgList[i].num);
			gridData.Add(rowInfo);
		}

		_resourceGrid.InsertRange(0, gridData);
    // Scrolls to the first row after the insert.
    _resourceGrid.JumpOnTarget(0);
	}

	/// <summary>
	/// Calls UpdateData only once the grid's rolling objects exist.
	/// </summary>
	void refreshData()
	{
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

	/// <summary>
	/// Sends the same gold-list request as the shop button, and also closes this dialog.
	/// </summary>
	void OnClick_GoldBox()
	{
		User.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
		Close();
	}

	void OnClick_Exit()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		// Closes through the manager under the name VIPShopDlg.
		UIFormManager.Instance.CloseUIForm<VipActiveItemUseDlg>( "VIPShopDlg");
	}

	/// <summary>
	/// Scales to the given factor over the given time, then plays in reverse when finished, so the
	/// object pulses and returns to its starting scale.
	/// </summary>
	void ItweenScaleOutIn(GameObject gameObj, float scale, float time)
	{
		TweenScale twscale = TweenScale.Begin(gameObj, time, new Vector3(scale, scale, scale));
		
		twscale.SetOnFinished(delegate ()
		{
			twscale.PlayReverse();
		});
	}

    /// <summary>
    /// Runs every frame while time remains, writing the same label as ActiveTimer but with
    /// leftGameTimeToUTCString.
    /// </summary>
    public void Update()
    {
		if (PublicMethod.leftUTCSeconds(User.Instance.vipInfo.CompleteGameTime) > 0)
		{
			SetText(Components.Label_Active_VIP_Time, PublicMethod.leftGameTimeToUTCString(User.Instance.vipInfo.CompleteGameTime));
		} else {
			SetText(Components.Label_Active_VIP_Time, ValtaNix.NTextManager.Instance.GetText("VIP_ACTIVE_DISABLED"));
		}
    }

	/// <summary>
	/// A zero change does nothing. Otherwise the gold box pulses to 1.5x over 0.2 s, the
	/// Resource_Gold animation restarts, and its label shows the amount after a "-" in red.
	/// </summary>
	public void ChangeGold(long goldChanged)
	{
		GameObject objGold = null;
		GameObject objGoldBox = null;
		
		objGold = GetGameObject(Components.Resource_Gold).gameObject;
		objGoldBox = GetGameObject(Components.Sprite_Goldbox).gameObject;
		
		long temp = goldChanged;
		
		if (temp != 0)
		{
			ItweenScaleOutIn(objGoldBox, 1.5f, 0.2f);
			
			if (objGold)
			{
				Animator PlusMinusEff = objGold.GetComponent<Animator>();
				
				// Turning the object off and on again restarts it before the animator is rebound
				// and the minus clip plays from layer 0.
				objGold.SetActive(false);     
				objGold.SetActive(true);                        
				
				UILabel eff_label = objGold.transform.FindChildRecursive("Label_UnitDamage").GetComponent<UILabel>();
				
				if(PlusMinusEff != null)
				{                        
					PlusMinusEff.Rebind();                
					
					PlusMinusEff.Play("MainTopResources_Minus", 0);
				}
				
				eff_label.text = string.Format("-{0}", PublicUIMethod.GetUnitizedString((int)temp));
				eff_label.color = Color.red;
			}
		}
	}
}

/*
 * Shows the gold purchase dialog: a header with the user's current gold and the accumulated gold
 * and payment totals, above a scrolling grid of purchasable gold items. Callers queue items with
 * AddItem and set the totals with SetData before the dialog opens. Open writes the labels and
 * copies the queued items into the grid, and CloseProcess empties the grid again. The queue itself
 * survives a close until ResetData clears it. ChangeGold plays feedback on the gold counter
 * whenever the amount changes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DEFINE;
using ValtaNix;
using Datas;
using System.Globalization;
using ScrollGrid;
using DG.Tweening;
using Vector3 = UnityEngine.Vector3;

public class PurchaseGoldDlg_Test : UIForm
{
    /// <summary>
    /// Bound from Grid_Resourcelist in BindUIControls; every later grid call depends on that
    /// binding having run first.
    /// </summary>
    private InfinityGrid _resourceGrid;

    /// <summary>
    /// Keys passed to the bind, get and set-text calls; Button_Gold, Resource_Gold and
    /// Sprite_Goldbox are the targets of ChangeGold's effects.
    /// </summary>
    public enum Components
    {
        Label_Cash,
        Label_Title,
        Label_ObtainGoldTitle,
        Label_Total01,
        Button_Return,
        ScrollView_Resource,
        Grid_Resourcelist,
        Resource_Gold,
	    Sprite_Goldbox,
        Button_Gold,
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
		
		
        this.BindControl<Components>();
        _resourceGrid       = this.GetControl<InfinityGrid>((System.Enum)Components.Grid_Resourcelist);
    }

    public override void BindUIEvents()
    {
        this.BindEvent<UIButton>((System.Enum)Components.Button_Return, OnClick_Exit);
    }

	public override void Init()
	{
		
	    base.Init();

	    _objectList.Clear();

		// The grid's template item is renamed, given the test item component and deactivated
		// before Init hands it to the grid as the prototype for its cells.
		_resourceGrid._serializeInfo.item.name = "TestGridItem";
	  

		_resourceGrid._serializeInfo.item.AddComponent<PurchaseGoldGridItem_Test>();

		_resourceGrid._serializeInfo.item.SetActive(false);

        var objectList = new List<object>();
 
	    _resourceGrid.Init(objectList, _resourceGrid._serializeInfo.item, new System.Type[0]);
    }

	public void UpdateGridData()
	{
	}

    public override void Open()
    {
		base.Open();
		// The payment is formatted with the ko-KR culture's currency pattern ("C"), so the label
		// reads as the gold total followed by the payment in parentheses.
		var format = new CultureInfo("ko-KR", false).NumberFormat;
		SetText((System.Enum)Components.Label_Cash, PublicUIMethod.ThousandSeparateString ((int)User.Instance.Gold));
		SetText((System.Enum)Components.Label_Total01, string.Format("{0} ({1})", PublicUIMethod.ThousandSeparateString (_accumulateGold), Convert.ToInt64 (_accumulatePayment).ToString ("C", format)));

	    // Inserts at index 0 the items queued by AddItem; they remain in _objectList after the
	    // dialog closes.
	    _resourceGrid.InsertRange(0, _objectList);
	}

	public override void CloseProcess()
	{
		base.CloseProcess();

		// Removes every row currently in the grid, from index 0 through its total data count.
		_resourceGrid.RemoveRange(0, _resourceGrid._dataManager._TotalDataCount);
	}
	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();
	}

	public override void UIUpdate()
    {
		base.UIUpdate();
    }

	/// <summary>
	/// Wraps the shop entry's kind, id and price in a grid item info; it appears in the grid only
	/// on the next Open.
	/// </summary>
	public void AddItem(GoldShopItem itemKind)
	{
        PurchaseGoldGridItemInfo_Test info = new PurchaseGoldGridItemInfo_Test(itemKind.itemKind, itemKind.shopItemId, itemKind.price);
        _objectList.Add(info);
	}
   
	private void OnClick_Exit()
	{
		PublicSoundMethod.PlayClickCommon (AudioManager.ePlayType.FORCE);
		UIFormManager.Instance.CloseUIForm<PurchaseGoldDlg_Test> ("PurchaseGoldDlg_Test");
    }

	private List<object> _objectList = new List<object>();
	public long _accumulateGold;
	public long _accumulatePayment;

	public void SetData(long gold, long payment)
	{
		_accumulateGold = gold;
		_accumulatePayment = payment;
		
	}

	public void ResetData()
	{
		_objectList.Clear();
		_resourceGrid.Clear ();
	}

	public void RefreshData()
	{
		// Writes the same label text as Open, without touching the grid.
		var format = new CultureInfo("ko-KR", false).NumberFormat;

		SetText((System.Enum)Components.Label_Cash, PublicUIMethod.ThousandSeparateString ((int)User.Instance.Gold));
		SetText((System.Enum)Components.Label_Total01, string.Format("{0} ({1})", PublicUIMethod.ThousandSeparateString (_accumulateGold),  Convert.ToInt64 (_accumulatePayment).ToString ("C", format)));

	}


	/// <summary>
	/// Scales the object to a uniform scale over time seconds, then plays the same tween in reverse
	/// to bring it back.
	/// </summary>
	private void ItweenScaleOutIn(GameObject gameObj, float scale, float time)
	{

		TweenScale twscale = TweenScale.Begin (gameObj, time, new Vector3 (scale, scale, scale));
		twscale.SetOnFinished (() => {
			twscale.PlayReverse ();

		});
	}

	public void ChangeGold(long goldChanged)
	{
		GameObject ResourceParant = null;
		GameObject goldTypeIconBox = null;
		long goldChangedValue = 0;

		ResourceParant = GetGameObject((System.Enum)Components.Resource_Gold).gameObject;
		goldTypeIconBox = GetGameObject((System.Enum)Components.Sprite_Goldbox).gameObject;
		goldChangedValue = goldChanged;
		// A positive change also spawns the purchase effect on the gold button.
		if (goldChangedValue > 0)
		{
			FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.KoPurchase_EFT, GetGameObject((System.Enum)Components.Button_Gold).gameObject);

		}

		// Any nonzero change pulses the gold icon to 1.5x over 0.2 s and back, then restarts the
		// counter animation.
		if (goldChangedValue != 0)
		{
			ItweenScaleOutIn(goldTypeIconBox, 1.5f, 0.20f);
			if (ResourceParant)
			{
				Animator anim = ResourceParant.GetComponent<Animator>();
				// Toggling the object off and on, followed by Rebind, resets the animator so the
				// animation starts from its first frame on repeated calls.
				ResourceParant.SetActive(false);
				ResourceParant.SetActive(true);

				UILabel plusAni = ResourceParant.transform.FindChildRecursive("Label_UnitDamage").GetComponent<UILabel>();

				if (anim != null)
				{
					anim.Rebind();
					anim.Play("MainTopResources_Plus", 0);
				}

				// The label shows the change as "+" followed by the unitized amount, in green.
				plusAni.text = string.Format("+{0}", PublicUIMethod.GetUnitizedString((int)goldChangedValue));
				plusAni.color = Color.green;
			}
		}




	}




}

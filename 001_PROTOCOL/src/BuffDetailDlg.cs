/*
 * Shows the detail list of one city buff kind, with a top bar showing the user's resources.
 * Callers set the buff kind, the item-use flag and the item kind through the setters before Open,
 * because Open and Refresh rebuild the grid from those fields. Open also sets the explanation from
 * the buff's tip and refreshes the resource bar, unless the kind has no CityBuffInfo entry. While
 * the dialog is enabled, user resource changes are forwarded to the top bar.
 */
using Datas;
using DEFINE;
using ValtaNix;
using PROTOCOL;
using ScrollGrid;
using System.Collections.Generic;
using UnityEngine;

public class BuffDetailDlg : UIForm
{
    public enum Components
    {
        Grid_Bufflist,
        Button_Return,
        Label_Explanation,
        Label_Food,
        Resource_Food,
        Label_Iron,
        Resource_Iron,
        Label_Oil,
        Resource_Oil,
        Label_Silver,
        Resource_Silver,
        Button_Gold,
        Label_Cash,
        Resource_Gold,
        Sprite_Goldbox,
    }

    public const int ONE_HOUR_SHIELD_KIND = 3100;

    private InfinityGrid Grid_Bufflist;

    private int CityBuffKind;
    private bool IsUseItem;
    private int UsingItemKind;

    private TopResourceBar _topResourceBar;

    #region Unity Event
    public void OnEnable()
    {
        // The subscription follows enable and disable, so the handler is removed whenever the
        // dialog is disabled.
        NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
    }
    public void OnDisable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
    }
    #endregion

    #region Public Method
    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();

        Grid_Bufflist = GetControl<InfinityGrid>(Components.Grid_Bufflist);

        // An existing TopResourceBar on this object is reused, or one is added, and then it is set
        // up with this object.
        _topResourceBar = this.gameObject.GetComponent<TopResourceBar>();

        if( _topResourceBar == null )
            _topResourceBar = this.gameObject.AddComponent<TopResourceBar>();
        _topResourceBar.Init( this.gameObject );
    }

    

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Return, OnClick_Button_Return);
        BindEvent<UIButton>(Components.Button_Gold, OnClick_Gold);
    }

    public override void Init()
    {
        base.Init();

        InitGrid();
    }

    public override void Open()
    {
        base.Open();

        UpdateGrid();

        CityBuffInfoData cityBuffInfoData = CityBuffInfo.Find(CityBuffKind);
        // When the kind has no CityBuffInfo entry, Open returns here, after the grid update and
        // before the explanation text and resource bar are set.
        if (cityBuffInfoData == null)
            return;

        SetText(Components.Label_Explanation, NTextManager.Instance.GetText(cityBuffInfoData.Tip));

		_topResourceBar.UpdateResource();
    }
    #endregion

	#region Grid
	void InitGrid()
    {
		// The template is renamed, given the row component and deactivated before the grid is set
		// up with an empty list.
		Grid_Bufflist._serializeInfo.item.name = "GridItem_BuffDetaillist";
		Grid_Bufflist._serializeInfo.item.AddComponent<GridItem_BuffDetaillist>();
		Grid_Bufflist._serializeInfo.item.SetActive(false);

		List<object> listData = new List<object>();
		Grid_Bufflist.Init(listData, Grid_Bufflist._serializeInfo.item);
	}

	void ClearGrid()
	{
		if(Grid_Bufflist == null)
			return;

		// Removes every row the data manager currently counts, so UpdateGrid starts from an empty
		// grid.
		Grid_Bufflist.RemoveRange(0, Grid_Bufflist._dataManager._TotalDataCount);
	}

	void UpdateGrid()
	{
		if(Grid_Bufflist == null)
			return;

		ClearGrid();

		List<object> buffRows = new List<object>();

		CityBuffInfoData cityBuffInfo = CityBuffInfo.Find(CityBuffKind);
		if (cityBuffInfo == null)
			return;

		string strItemName = string.Empty;

		// The item name stays empty when UsingItemKind has no item entry, and it is passed to
		// every row either way.
		ItemInfoData itemData = ItemInfo.Find(UsingItemKind);
		if (itemData != null)
			strItemName = itemData.Name;

		for (int i = 0; i < cityBuffInfo.PositionLength; ++i)
		{
            // A position equal to ONE_HOUR_SHIELD_KIND is listed only while the inventory holds at
            // least one of that item. Every other position always gets a row.
            if (cityBuffInfo.GetPosition(i) == ONE_HOUR_SHIELD_KIND)
            {
                int itemNumber = NrTSingleton<Inventory>.Instance.GetItemNum(cityBuffInfo.GetPosition(i));
                if (itemNumber <= 0)
                    continue;
            }

			buffRows.Add(new BuffDetaillistGridItemInfo(CityBuffKind, cityBuffInfo.GetPosition(i), strItemName, IsUseItem));
        }

		Grid_Bufflist.InsertRange(0, buffRows);
	}

	#endregion

	#region Control Event

	void OnClick_Button_Return()
    {
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		UIFormManager.Instance.CloseUIForm<BuffDetailDlg>("BuffDetailDlg");
    }

    #endregion

    #region Set & Get

    public void setCitybuffKind(int kind)
	{
        CityBuffKind = kind;
	}

	public void setIsUseItem(bool IsUse)
	{
        IsUseItem = IsUse;
	}

	public void setUsingItemKind(int usingKind)
	{
        UsingItemKind = usingKind;
	}

	public override void Refresh()
	{
		base.Refresh();
		UpdateGrid();
	}
	#endregion

	#region Resource
	private void OnClick_Gold()
    {
		NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
    }

	void OnChangeUserResource(GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
    {
		_topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);
    }
    #endregion
}

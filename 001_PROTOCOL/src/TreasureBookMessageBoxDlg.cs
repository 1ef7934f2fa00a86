/*
 * Pops up the details of one treasure item: name, description, level, experience progress and
 * image. SetTreasureInfo must be called before Open, because Open immediately reads the stored
 * kinds and sprite. It then fills the labels through SetTitle, SetDesc, SetLevel and SetSprite.
 * The exit button and the background collider both close it.
 */
using UnityEngine;
using Datas;
using PROTOCOL.COMMON;
using ValtaNix;

public class TreasureBookMessageBoxDlg : UIForm 
{
	public enum Components
	{
		Back_Collider,
		Sprite_Treasure,
		Label_TitleName,
		Label_LvNum,
		Label_TitleLeft,
		Label_Contents,
		Button_Exit,
		Slider_TreasureEXP,
	}
	#region Variables

	/// <summary>
	/// Building kind looked up in the territory to cap the shown treasure level.
	/// </summary>
	private const int BUILDING_KIND_TREASURE = 14;

	private int	_setKind;
	private int _setPosition;
	/// <summary>
	/// Caller's sprite whose atlas and sprite name are copied into this dialog's image. Only the
	/// reference is kept until Open.
	/// </summary>
	private UISprite _treasureSprite;
	private int _itemKind;

	#endregion
	
	#region UIBehaviour functions...
	public override void BindUIControls()
	{
		base.BindUIControls();
		
		BindControl<Components>();
	}
	
	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Exit,Click_Exit);
		BindEvent<UIButton>(Components.Back_Collider,OnClick_EmptySpace);
	}
	
	#endregion

	
	#region Functions...
	
	public override void Init()
	{
		base.Init();
	}
	
	public override void Open()
	{
		base.Open();
		SetTreasureData();	
	}
	
	public override void Close()
	{
		base.Close();
	}

	public void SetTreasureInfo(int setKind, int itemKind, int setPosition, UISprite treasureSprite)
	{
		_setKind = setKind;
		_itemKind = itemKind;
		_setPosition = setPosition;
		_treasureSprite = treasureSprite;
	}

	private void SetTreasureData()
	{	
		// Collection data for the set is looked up once and passed to each setter.
		TreasureCollectionInfoData treasureInfodata = TreasureCollectionInfo.FindBySetKind(_setKind);
		SetTitle(treasureInfodata);
		SetDesc(treasureInfodata);
		SetLevel(treasureInfodata);
		SetSprite(treasureInfodata);
	}

	private void SetTitle(TreasureCollectionInfoData info)
	{
		ItemInfoData itemInfo = ItemInfo.Find(_itemKind);
		if(null != itemInfo)
		{
			this.GetControl<UILabel>(Components.Label_TitleName).text = NTextManager.Instance.GetText(itemInfo.Name);
		}
	}
	
	private void SetDesc(TreasureCollectionInfoData treasureInfo)
	{
		ItemInfoData itemInfo = ItemInfo.Find(_itemKind);
		
		this.GetControl<UILabel>(Components.Label_Contents).text = NTextManager.Instance.GetText(itemInfo.Instruction);
	}

	private void SetLevel(TreasureCollectionInfoData treasureInfo)
	{
		// When the user holds no item of this kind, the level, experience text and bar keep
		// whatever they showed before.
		TreasureInventory.TreasureItem item = NrTSingleton<Inventory>.Instance.TreasureInven.GetItem(_itemKind);
		if(null != item)
		{
			int level = item.Level;
			BUILD_INFO pkBuildInfo = NrTSingleton<Territory>.Instance.GetBuildInfo( BUILDING_KIND_TREASURE );
			if(null != pkBuildInfo)
			{
				BuildingInfoData pkBuildingInfoData = BuildingInfo.Find( BUILDING_KIND_TREASURE, pkBuildInfo.i32Level);
				if(null != pkBuildingInfoData)
				{
					// The displayed level is capped by the treasure building's Value2 at its
					// current building level. Example: item level 12 with Value2 10 shows 10.
					level = UnityEngine.Mathf.Min(level, (int)pkBuildingInfoData.Value2);
				}
			}
			this.GetControl<UILabel>(Components.Label_LvNum).text = string.Format("{0}",level);
			// Acquired and required experience and the bar are all computed at the capped level,
			// so they stay consistent with the shown level.
			this.GetControl<UILabel>(Components.Label_TitleLeft).text = string.Format("{0}/{1}",TreasureCollectionInfo.GetAcquiredExp(treasureInfo,level,item.Exp),TreasureCollectionInfo.GetRequiredExp(treasureInfo,level));
			this.GetControl<UIProgressBar>(Components.Slider_TreasureEXP).value = TreasureCollectionInfo.GetProgPercent(treasureInfo,level,item.Exp);
		}
	}

	private void SetSprite(TreasureCollectionInfoData treasureInfo)
	{
		UISprite currentSprite = this.GetControl<UISprite>(Components.Sprite_Treasure);
		currentSprite.atlas = _treasureSprite.atlas;
		currentSprite.spriteName = _treasureSprite.spriteName;
	}

	#region OnClick_Event

	void Click_Exit()
	{
		PublicSoundMethod.PlayClickCommon();
		Close();
	}

	/// <summary>
	/// Clicking outside the box closes it without the click sound that Click_Exit plays.
	/// </summary>
	private void OnClick_EmptySpace()
	{
		Close();
	}
	#endregion
	#endregion // Functions...
}

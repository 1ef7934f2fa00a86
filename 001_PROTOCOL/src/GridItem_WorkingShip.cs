/*
 * Shows one ship's row: SetGridData stores the GridItem_ShipInfo from obj[1], exposed through Info
 * and GetInfo, and writes its name in a fixed gray. The condition labels are bound but never
 * written here.
 */
using UnityEngine;

using PROTOCOL;
using PROTOCOL.GAME;


public class GridItem_WorkingShip : InfinityGridItem
{
	public enum Components
	{
		Label_ShipName,
        Label_Condition,
        Label_ConditionNum,
	}

	private UnityEngine.Color32 _grayColor = new UnityEngine.Color32(190, 190, 190, 255);


    private GridItem_ShipInfo info;


    public GridItem_ShipInfo Info
    {
        get { return info; }
    }


    public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}
	protected override void BindEvents()
	{
		base.BindEvents();
	}


	#region Refresh
	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);
        // A row object that is not GridItem_ShipInfo leaves info null, and the name write then
        // throws.
        info = obj[1] as GridItem_ShipInfo;
        
		UILabel shipName = GetControl<UILabel>(Components.Label_ShipName);
		shipName.text = info.strName;
        shipName.color = _grayColor;
    }

    public GridItem_ShipInfo GetInfo()
    {
        return this.info;
    }
    #endregion
}

/*
 * Fills a three-label hangar stat row from a GridItem_PopUpHangarInfo read at obj[1]. The empty
 * info class declared here is not the type that is read. The public parameterless SetGridData
 * writes the kind string and the unitized value. For the add type it also writes the unitized
 * added value.
 */
using UnityEngine;

public class GridItem_Hangar360PreviewDlgInfo : InfinityGridItemInfo
{

}

public class GridItem_Hangar360PreviewDlg : InfinityGridItem
{

    public enum Components
    {
        Label_KindInfo01,
        Label_Contents01,
        Label_Add01,
    }

    private GridItem_PopUpHangarInfo _info;

    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        _info = obj[1] as GridItem_PopUpHangarInfo;    
        
        if (_info == null)
            return;
            
        // Runs only after a non-null info has been bound above.
        SetGridData();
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

    public void SetGridData()
    {
        // Any type other than common or add leaves all three labels unchanged.
        if (_info.m_eType == GridItem_PopUpHangarInfo.GridItem_PopUpHangarType.eTypeCommon)
        {
            SetText(Components.Label_KindInfo01, _info.m_KindString);
            SetText(Components.Label_Contents01, PublicUIMethod.GetUnitizedString(_info.m_iValue));
        }
        else if (_info.m_eType == GridItem_PopUpHangarInfo.GridItem_PopUpHangarType.eTypeAdd)
        {
            SetText(Components.Label_KindInfo01, _info.m_KindString);
            SetText(Components.Label_Contents01, PublicUIMethod.GetUnitizedString(_info.m_iValue));
            SetText(Components.Label_Add01, PublicUIMethod.GetUnitizedString(_info.m_iAddValue));
        }
    }
}

/*
 * Shows one building per grid row: its name from the BuildingInfo table, an owned/limit count from
 * Territory, and a sprite named after its kind. Rows for buildings not built are grayed and their
 * count is hidden. Built rows get a yellow name and a white count. SetGlow switches the glow
 * sprite on or off.
 */
#region 외부 참조
using ValtaNix;
using UnityEngine;
#endregion

public class GridItem_BuildingInfo
{
    #region 멤버 변수
    public int _kind; // 프로젝트 내 건물 종류(본진 건물, 특수 건물 등)
    public bool _isBuild; // 빌딩 건설 여부
    public string _buildingNameKey = string.Empty; // 빌딩 이름
    #endregion

    #region SetData
    public GridItem_BuildingInfo(int kind, string name, bool isBuild)
    {
        _kind = kind;
        _buildingNameKey = name;
        _isBuild = isBuild;
    }
    #endregion
}

public class GridItem_Building : InfinityGridItem
{
    #region 멤버 변수
    /// <summary>
    /// Read-only access to the bound info. It is null after OnClear.
    /// </summary>
    public GridItem_BuildingInfo Info { get { return info; } }
   
    private GridItem_BuildingInfo info;
    #endregion

    #region Contents Component Name
    public enum Components
    {
        Label_Name,
        Label_Num,
        Sprite_building,
        Fx_Sprite_Glow

    }
    #endregion

    #region 기본 Method
    public override void BindControls()
    {
        base.BindControls();

        BindControl<Components>();
        
    }
    
    protected override void BindEvents()
    {
        base.BindEvents();
    }
    
    public override void OnClear()
    {
        base.OnClear();

        // Drops the row data so a cleared item no longer reports a building.
        info = null;
    }
    #endregion

    #region UI에 정보 표시
    public override void SetGridData(object[] obj)
    {
        base.SetGridData(obj);

        info = obj[1] as GridItem_BuildingInfo;


        Datas.BuildingInfoData _buildingInfo = Datas.BuildingInfo.Find(info._kind);

        GetControl<UILabel>(Components.Label_Name).text = NTextManager.Instance.GetText(_buildingInfo.Name);

        string str = string.Empty;

        int _maxItemCount = NrTSingleton<Territory>.Instance.GetBuildingPossessionLimitCount(info._kind);
        str = NrTSingleton<Territory>.Instance.GetBuildingCount(info._kind).ToString();
        
        // Builds the count as built/limit. For example, 2 built with a limit of 5 shows "2/5".
        str += "/" + _maxItemCount;

        GetControl<UILabel>(Components.Label_Num).text = str;

        // The kind is padded to three digits, so kind 7 gives the sprite name "building_007".
        SetSprite(Components.Sprite_building, string.Format("building_{0}", info._kind.ToString("000")), false);

        if (info._isBuild == false)
        {
            GetControl<UILabel>(Components.Label_Num).color = UnityEngine.Color.gray;
            GetControl<UILabel>(Components.Label_Name).color = UnityEngine.Color.gray;
            GetControl<UISprite>(Components.Sprite_building).gray = true;

            SetActive(Components.Label_Num, false);
        }
        else
        {
            // Built rows use a gold-yellow name color (255, 209, 22) and a white count.
            GetControl<UILabel>(Components.Label_Name).color = new Color32(255, 209, 22, 255);
            GetControl<UILabel>(Components.Label_Num).color = UnityEngine.Color.white;
            GetControl<UISprite>(Components.Sprite_building).gray = false;

            SetActive(Components.Label_Num, true);
        }
    }
    #endregion

    public void SetGlow(bool pState)
    {
        // Unity object truthiness skips rows whose glow sprite control is absent.
        if (this.GetControl<UISprite>(Components.Fx_Sprite_Glow))
        {
            GetControl<UISprite>(Components.Fx_Sprite_Glow).enabled = pState;
        }
    }
}

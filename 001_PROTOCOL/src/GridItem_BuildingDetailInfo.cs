/// <summary>
/// Row data for a building detail grid, holding the current and target building table rows plus the
/// detail row exactly as passed to the constructor.
/// </summary>
public class GridItem_BuildingDetailInfo : InfinityGridItemInfo
{
    public Datas.BuildingDetailInfoData BuildingDetailInfo;
    public Datas.BuildingInfoData CurrentBuildingInfo;
    public Datas.BuildingInfoData TargetBuildingInfo;

    public GridItem_BuildingDetailInfo(Datas.BuildingInfoData currentInfo, Datas.BuildingInfoData targetInfo, Datas.BuildingDetailInfoData buildingDetailInfo)
    {
        CurrentBuildingInfo = currentInfo;
        TargetBuildingInfo = targetInfo;
        BuildingDetailInfo = buildingDetailInfo;
    }
}

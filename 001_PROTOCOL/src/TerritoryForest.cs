/*
 * Holds the state of one territory forest as received from a FlatBuffers FOREST record: its id and
 * a state byte. All other values are looked up in Datas.ForestInfo by id on each access, and they
 * fall back to empty or zero when no entry exists. The class also answers whether the forest is
 * present, whether its required building has reached the needed level, and whether a given plot
 * index lies under it.
 */
using PROTOCOL.FLATBUFFERS;

public class TerritoryForest
{
    public int forestId;
    public byte forestState;

    public string Name
    {
        get
        {
            // DataInfo runs a fresh lookup on each read, so this getter searches twice.
            return DataInfo == null ? string.Empty : DataInfo.Name;
        }
    }
    public int PosIndex
    {
        get
        {
            return DataInfo == null ? 0 : DataInfo.PosIndex;
        }
    }
    public int Kind
    {
        get
        {
            return DataInfo == null ? 0 : DataInfo.Kind;
        }
    }

    // 해금에 필요한 건물 kind, level
    public int NeedBuildingKind
    {
        get
        {
            return DataInfo == null ? 0 : DataInfo.ReqBuildingKind;
        }
    }
    public int NeedBuildingLevel
    {
        get
        {
            return DataInfo == null ? 0 : DataInfo.ReqBuildingLevel;
        }
    }

    // forestInfo
    public Datas.ForestInfoData DataInfo
    {
        get
        {
            return Datas.ForestInfo.Find(forestId);
        }
    }

    public Datas.BuildingInfoData NeedBuildingDataInfo
    {
        get
        {
            return Datas.BuildingInfo.Find(NeedBuildingKind, NeedBuildingLevel);
        }
    }

    // Forest 초기화되어 있다.
    public bool HasForest
    {
        get
        {
            // Only state 1 counts; TerritoryForestController.DestroyController sets it to 0.
            return forestState == 1;
        }
    }

    // 포레스트 오픈할 수 있다.
    public bool CanUnlock
    {
        get
        {
            if (DataInfo != null)
            {
                // Finds the building of the required kind through TerritoryController. For
                // example, with ReqBuildingLevel 5, a building at level 5 or higher passes, and a
                // missing building or missing data returns false.
                TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByKind(DataInfo.ReqBuildingKind);
                if (controller != null)
                {
                    TerritoryBuilding data = controller.BuildingData;
                    if (data != null)
                    {
                        if (data.Level >= DataInfo.ReqBuildingLevel)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
    }

    // FlatBuffer에서 카피한다.
    public void SetFlatBufferData(FOREST buffer)
    {
        forestId = buffer.ForestId;
        // The server value is narrowed to a byte, so only its low 8 bits are kept.
        forestState = (byte)buffer.ForestState;
    }

    // 해당 인덱스의 emptydummy가 있는지 확인한다.
    public bool HasPosIndex(int posIndex)
    {
        if ( DataInfo == null )
            return false;

        // Scans the forest's empty-dummy index list in order and returns on the first match.
        for(int i = 0; i < DataInfo.EmptyDummyIndexListLength; ++i)
        {
            if ( DataInfo.GetEmptyDummyIndexList(i) == posIndex )
                return true;
        }

        return false;
    }
}

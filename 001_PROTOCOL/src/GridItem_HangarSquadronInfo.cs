/// <summary>
/// Data for one hangar squadron slot. Which fields are meaningful depends on SlotType.
/// </summary>
public class GridItem_HangarSquadronInfo
{
    public enum GridItem_SlotType
    {
        eType_SlotLock,
        eType_SlotEmpty,
        eType_SlotHave,
        eTypeMax
    }


    public int SlotIndex;                   //스쿼드런 정보가 있을 경우엔 -1 없을 경우 인덱스 
    public int UnlockLevel;                 //잠금일 경우에만 유효 
    public bool m_bMaxLevel = false;        //항공대가 만렙인가?
    public Squadron HasSquadronInfo;        //스쿼드런 정보가 있다면 null이 아님 
    public Datas.AircraftInfoData SquadronData;
    public GridItem_SlotType SlotType;
    public string GradeColor = string.Empty;
}

/// <summary>
/// Read-only row data for a rank list, filled once through the constructor with kind, the viewer's
/// rank, the row's rank, an image kind, a nickname stored in setGuildNickName, a name and a value.
/// setGuildName and setFlagSymbolKind are not set by the constructor and keep their defaults.
/// </summary>
public class GridItem_EventRankDetailInfo : InfinityGridItemInfo
{
	public GridItem_EventRankDetailInfo(int setKind, int setMyRank, int setRank, int setImageKind, string setNickName, string setName, long setValue)
	{
		this.setKind = setKind;
        this.setMyRank = setMyRank;
		this.setRank = setRank;
        this.setImageKind = setImageKind;
        this.setGuildNickName = setNickName;
		this.setName = setName;
		this.setValue = setValue;
	}

	public int setKind { get; private set; }		
	public int setMyRank { get; private set; }	
	public int setRank { get; private set; }		
	public int setImageKind { get; private set; }	
	
    public string setGuildName { get; private set; }
    public string setGuildNickName { get; private set; }

    public string setName { get; private set; }		
	public long setValue { get; private set; }

    public int setFlagSymbolKind { get; private set; }
}

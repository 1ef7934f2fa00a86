/*
 * Grid entry that keeps a battle report together with the BattleReportUI built from it at
 * construction.
 */
using PROTOCOL.FLATBUFFERS;

public class GridItem_BattleReportItemInfo : InfinityGridItemInfo
{
    public BattleReportInfo battleReportInfo;
    public BattleReportUI battleReportUI;

    public GridItem_BattleReportItemInfo(BattleReportInfo battleInfo)
    {
        this.battleReportInfo = battleInfo;
        this.battleReportUI = new BattleReportUI(battleInfo);
    }
}

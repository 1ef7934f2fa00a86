using ValtaNix;
using Datas;

/// <summary>
/// 길드 건축 테이블
/// </summary>
public class T_Guild_BuildInfo : TableT<GuildBuildingInfo, int>
{
    /// <summary>
    /// Rows are GuildBuildingInfo keyed by int; behavior comes from TableT.
    /// </summary>
    public T_Guild_BuildInfo() { }
}

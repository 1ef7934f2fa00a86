using DEFINE;

/// <summary>
/// The n3 d work info class to store and rearrange work property
/// </summary>
public class N3DWorkInfo
{
    /// <summary>
    /// set flag
    /// </summary>
    public N3DWorkInfoDlg.WorkInfoFlag Flag;

    /// <summary>
    /// title name
    /// </summary>
    public string ProgressTitle = string.Empty;
    /// <summary>
    /// current progress icon
    /// </summary>
    public string ProgressIcon = string.Empty;

    public TerritoryBuildingState.BuildingStateInfo BuildingStateInfo;

    /// <summary>
    /// time of progress start server local.
    /// </summary>
    public long ProgressStartTime_UTC;

    /// <summary>
    /// time of progress completed server local.
    /// </summary>
    public long ProgressCompleteTime_UTC;

    /// <summary>
    /// event of completed work
    /// </summary>
    public CompletedFunc completedFunc;

    // 이하 각 작업별 특이 정보
    public delegate void CompletedFunc();
    public long workID; // 유니크 아이디
    public int rewardIndex;

    public long guildUID;   // 길드 유니크 아이디
    public bool guildMove;    // 이동 체크.

    /// <summary>
    /// -1 means no guild member slot.
    /// </summary>
    public int guildMemberSlotIndex = -1;

    public long GuildCannonLaunchStartTime; // 발사 시작시간.
    public long GuildCannonLaunchCompleteTime; // 발사 완료시간.

    /// <summary>
    /// Only the work-specific fields are reset here. Titles, icon, times and callback keep their
    /// field defaults.
    /// </summary>
    public N3DWorkInfo(N3DWorkInfoDlg.WorkInfoFlag flag, long workid = 0)
    {
        Flag = flag;
        workID = workid;
        rewardIndex = 0;
        guildUID = 0;
        guildMemberSlotIndex = -1;
        guildMove = false;
    }
}

/// <summary>
/// The guild building list opened from the guild menu rows under the prefab name
/// "GuildBuildingListDlg2": the same list as GuildBuildingListDlg_new.
/// </summary>
public class GuildBuildingListDlg2 : GuildBuildingListDlg_new
{
}

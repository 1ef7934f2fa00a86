/// <summary>
/// Plain serializable record for one server list entry.
/// </summary>
[System.Serializable]
public class GridItem_ServerListInfo
{
    public int _serverid;               //サーバーのID
    public string _servername;         //サーバーの名前
    public string _guildname;          //ギルド名
    public string _guildlordname;       //ギルドリーダーの名前
    public string _createday;          //サーバーの開始日
    public string _national;          //国籍名
    /// <summary>
    /// Names an atlas that AtlasManager manages.
    /// </summary>
    public string _atlasName; // UIAtlas의 이름. AtlasManager에서 관리
}

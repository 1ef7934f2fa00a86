/// <summary>
/// One game server of the world map, as WorldMap.Set fills it from the server's SERVER_INFO:
/// its id, the guild ruling it (name, nickname and lord), its age in whole days and the guild's
/// national flag. A new info names no guild (empty strings).
/// </summary>
public class GAMESERVER_INFO
{
	public int m_iServID;
	public string m_strGuildName = string.Empty;
	public string m_strGuildNickName = string.Empty;
	public string m_strGuildLordName = string.Empty;
	public int m_iCreateTime;
	public int m_iNationalFlag;
}

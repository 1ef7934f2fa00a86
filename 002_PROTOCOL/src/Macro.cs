/// <summary>
/// Declares shared enums for token kinds, guild present open states and byte-sized login results,
/// plus a parameterless callback delegate.
/// </summary>
public enum TokenType
{
	Invalid,
	Version,
	NDT_FileName,
	NDT_Contents,
	TERMINATE
}

public enum GUILDPRESENT_OPEN_STATE {
	RECEIVE,
	OPEN,	
	GPOS_CLOSED = 2,
	GUILD_PRESENT_OPEN_STATE_NO = 3,
	NONE_OPENED = 4,
}
public delegate void UpdateFunc();

public enum eLOGIN_RESULT : byte
{
	R_SUCCESS,
	R_RETRY_LOGIN,
	R_RETRY_CONNECT,
	R_LOGIN_BLOCKED,
	R_LOGIN_FAIL_SERVERSTARTING,
	R_LOGIN_FAIL_SERVERBLOCK
}

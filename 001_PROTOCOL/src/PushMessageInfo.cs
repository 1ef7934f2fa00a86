/*
 * Holds one push notification setting: an index, whether it is enabled, and its push message type.
 */
using Welmeza;
using DEFINE;
using ValtaNix;
using PROTOCOL;
using UnityEngine;

public class PushMessageInfo
{
	public int						_iIndex;
	public bool						_bPush;
	public OptionManager.PUSHMESSAGE_TYPE		_type;

	public PushMessageInfo(int index, bool bPush, OptionManager.PUSHMESSAGE_TYPE type)
	{
		_iIndex = index;
		_bPush = bPush;
		_type = type;
	}
}

/*
 * Equipment mail: non-empty param bytes are read as a string and turned into EQUIPMENT_INFO by
 * FromString, exposed through Equip, whose setter is private; otherwise Equip stays unset.
 */
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.COMMON;

public class MailContents_Equip : IMailContents
{
	private EQUIPMENT_INFO _equip;

	public MailContents_Equip(MAILCONTENTS contentsBuffer) : base(contentsBuffer)
	{
		if (contentsBuffer.ParamLength > 0)
		{
			ParseEquip(TKString.BytesString(contentsBuffer.GetParamBytes()));
		}
	}

	public EQUIPMENT_INFO Equip
	{
		get
		{
			return _equip;
		}

		private set
		{
			_equip = value;
		}
	}

	private void ParseEquip(string equipString)
	{
		Equip = EQUIPMENT_INFO.FromString(equipString);
	}
}

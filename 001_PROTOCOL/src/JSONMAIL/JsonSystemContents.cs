/*
 * Serializable system mail body: text or text key, time and parameters.
 */
using System;
using System.Collections.Generic;

namespace JSONMAIL
{
	[Serializable]
	public class JsonSystemContents
	{
		public int		IsTextKey;
		public string	Text;
		public long		Time;
		public List<JsonMailParam>	Params;
	}
}

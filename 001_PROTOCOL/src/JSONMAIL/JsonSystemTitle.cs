/*
 * Serializable system-mail title data and its parameters; each JsonMailParam becomes display text
 * through ToString, chosen by its numeric Type.
 */
using System;
using System.Collections.Generic;
using ValtaNix;

namespace JSONMAIL
{
	[Serializable]
	public class JsonSystemTitle
	{
		public int IsTextKey;
		public string Text;
		public string TitleKey;
		public string LordNameKey;
		public List<JsonMailParam> Params = new List<JsonMailParam>();
	}

	[Serializable]
	public class JsonMailParam
	{
		public int Type;
		public string Value;

		public override string ToString()
		{
			string queryStr = string.Empty;

			// DATE parses Value as DateTime ticks and formats it, TEXT returns Value, TEXTKEY
			// looks Value up in NTextManager, and any other type gives an empty string.
			switch ((ParamType)Type)
			{
				case ParamType.DATE:
					long time = long.Parse(Value);
					return new DateTime(time).ToString();
				case ParamType.TEXT:
					queryStr = Value;
					break;
				case ParamType.TEXTKEY:
					queryStr = NTextManager.Instance.GetText(Value);
					break;
			}

			return queryStr;
		}
	}
}

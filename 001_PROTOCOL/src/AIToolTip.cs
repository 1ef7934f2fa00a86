/*
 * Caches one tooltip string per map cell, keyed by Field.GetPosKey of the coordinates and stamped
 * with PublicMethod.GetUTCDueDay(0) when stored. Get and GetTime both treat an entry older than
 * ConstInfo.TooltipTime as expired and remove it when it is read; nothing else prunes the
 * dictionary. Get splits the stored text on semicolons into lines, can pass each piece through
 * NTextManager, and can truncate the result. The single _temp builder is shared by Get's steps and
 * is cleared before each use.
 */
using System.Collections.Generic;
using System.Text;
using DEFINE;
using GameLogic.Field;
using Datas;

public class AIToolTip : NrTSingleton<AIToolTip>
{
	struct Stock
	{
		public string _tooltip;
		public long _time;
	}

	Dictionary<int, Stock> _tooltips = new Dictionary<int, Stock>();
	StringBuilder _temp = new StringBuilder();

	AIToolTip() {}

	public void Add(short i_x, short i_y, string i_tooltip)
	{
		Stock stock = new Stock();
		stock._tooltip = i_tooltip;
		// Age in Get and GetTime is measured from this stamp.
		stock._time = PublicMethod.GetUTCDueDay(0);

		// Adding at a cell that already has a tooltip replaces the text and restarts its age.
		int key = Field.GetPosKey(i_x, i_y);
		if (_tooltips.ContainsKey(key))
			_tooltips[key] = stock;
		else
			_tooltips.Add(key, stock);
	}

	public string Get(short i_x, short i_y, int i_length, bool i_parse)
	{
		int key = Field.GetPosKey(i_x, i_y);
		if (false == _tooltips.ContainsKey(key))
			return string.Empty;
			
		// Expiry is checked lazily on read, so a stale entry stays in the dictionary until the
		// next Get or GetTime for its cell.
		if (PublicMethod.GetUTCDueDay(0) - _tooltips[key]._time > ConstInfo.TooltipTime)
		{
			_tooltips.Remove(key);
			return string.Empty;
		}

		_temp.Length = 0;
		string tooltip = _tooltips[key]._tooltip;

		// 세미콜론으로 구분돼있는 텍스트들을 줄바꿈 처리한다.
		string[] texts = tooltip.Split(';');
		for (int i = 0; i < texts.Length; ++i)
		{
			if (i_parse)
				_temp.Append(ValtaNix.NTextManager.Instance.GetText(texts[i]));
			else
				_temp.Append(texts[i]);

			if (i + 1 < texts.Length)
				_temp.Append("\n");
		}

		tooltip = _temp.ToString();
		_temp.Length = 0;

		if (0 < i_length)
		{
			if (i_length < tooltip.Length)
			{
				// This keeps i_length + 1 characters before the ellipsis. For example, i_length 10
				// and a 15-character tooltip return 11 characters plus "...".
				_temp.Append(tooltip.Substring(0, i_length + 1));
				_temp.Append("...");
			}
			else
				_temp.Append(tooltip);
		}
		else
			_temp.Append(tooltip);

		return _temp.ToString();
	}

	public long GetTime(short i_x, short i_y)
	{
		int key = Field.GetPosKey(i_x, i_y);
		if (false == _tooltips.ContainsKey(key))
			return 0;

		if (PublicMethod.GetUTCDueDay(0) - _tooltips[key]._time > ConstInfo.TooltipTime)
		{
			_tooltips.Remove(key);
			return 0;
		}

		long remainTime = PublicMethod.GetUTCDueDay(0) - _tooltips[key]._time;
		// The remaining lifetime is the limit minus the age, so a fresh entry returns about
		// ConstInfo.TooltipTime and 0 means missing or expired.
		remainTime = ConstInfo.TooltipTime - remainTime;

		return remainTime;
	}
}

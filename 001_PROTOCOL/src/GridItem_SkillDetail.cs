using System.Collections.Generic;
using System.Text;
using UnityEngine;
using ValtaNix;

/// <summary>
/// Row data of GridItem_SkillDetail: a level of a treasure skill (its comment lines, text keys,
/// with the value of each line) and the level the player has, or a numbered line of the daily
/// event's explanation. _drawLine puts a divider under the row that ends a section.
/// </summary>
public class GridItem_SkillDetailInfo : InfinityGridItemInfo
{
	public enum DetailType
	{
		SkillDetail,
		DailyEventDetail,
	}

	public int _level;
	public List<string> _comments;
	public List<string> _values;
	public int _skillLevel;
	public DetailType _type;
	public bool _drawLine = false;

	public GridItem_SkillDetailInfo(int level, List<string> comments, List<string> values, int skillLevel, DetailType type)
	{
		_level = level;
		_comments = comments ?? new List<string>();
		_values = values ?? new List<string>();
		_skillLevel = skillLevel;
		_type = type;
	}
}

/// <summary>
/// A row of the skill detail list. A skill level shows "Lv N" and its comment lines each followed
/// by its value, marked when it is the player's level and greyed above it; an explanation line
/// shows "N." and the text.
/// </summary>
public class GridItem_SkillDetail : InfinityGridItem
{
	public enum Components
	{
		Label_Level,
		Label_Detail,
		Sprite_Select,
		Sprite_Line,
	}

	private GridItem_SkillDetailInfo _info = null;

	public override void BindControls()
	{
		base.BindControls();
		BindControl<Components>();
	}

	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);

		_info = obj[1] as GridItem_SkillDetailInfo;
		if (_info == null)
			return;

		StringBuilder detail = new StringBuilder();
		if (_info._type == GridItem_SkillDetailInfo.DetailType.SkillDetail)
		{
			SetText(Components.Label_Level, PublicUIMethod.GetLevelString(_info._level));
			for (int i = 0; i < _info._comments.Count; ++i)
			{
				if (detail.Length > 0)
					detail.Append('\n');
				detail.Append(NTextManager.Instance.GetText(_info._comments[i]));
				if (i < _info._values.Count)
					detail.Append(' ').Append(_info._values[i]);
			}

			SetActive(Components.Sprite_Select, _info._level == _info._skillLevel);
			UILabel label = GetControl<UILabel>(Components.Label_Detail);
			if (label != null)
				label.color = _info._level > _info._skillLevel ? Color.gray : Color.white;
		}
		else
		{
			SetText(Components.Label_Level, string.Format("{0}.", _info._level));
			foreach (string text in _info._comments)
			{
				if (detail.Length > 0)
					detail.Append('\n');
				detail.Append(text);
			}

			SetActive(Components.Sprite_Select, false);
		}

		SetText(Components.Label_Detail, detail.ToString());
		SetActive(Components.Sprite_Line, _info._drawLine);
	}
}

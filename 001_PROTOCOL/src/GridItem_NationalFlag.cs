using UnityEngine;

/// <summary>
/// One row of the guild setting's national flag list: up to four flags (count), each shown by
/// its icon, with a check on the guild's current flag (selectIndex, -1 when not in this row).
/// Slots past count are hidden.
/// </summary>
public class GridItem_NationalFlag : MonoBehaviour
{
	const int SLOT_COUNT = 4;

	int[] _ids = new int[SLOT_COUNT];
	int _count;
	int _selectIndex = -1;

	public void SetData(int count, int id0, int id1, int id2, int id3, int selectIndex)
	{
		_count = count;
		_ids[0] = id0;
		_ids[1] = id1;
		_ids[2] = id2;
		_ids[3] = id3;
		_selectIndex = selectIndex;

		for (int i = 0; i < SLOT_COUNT; ++i)
		{
			Transform slot = transform.FindChildRecursive(string.Format("Flag_{0:D2}", i + 1));
			if (slot == null)
				continue;

			slot.gameObject.SetActive(i < _count);
			if (i >= _count)
				continue;

			Datas.GuildNationalFlagInfoData data = Datas.GuildNationalFlagInfo.Find(_ids[i]);

			Transform icon = slot.FindChildRecursive("Sprite_Flag");
			UISprite sprite = icon != null ? icon.GetComponent<UISprite>() : null;
			if (sprite != null && data != null)
				sprite.spriteName = data.Icon;

			Transform check = slot.FindChildRecursive("Sprite_Check");
			if (check != null)
				check.gameObject.SetActive(i == _selectIndex);
		}
	}

	#region enum
	public enum Components
	{
		Flag_01,
		Sprite_Flag,
		Sprite_Check,
	}
	#endregion
}

/*
 * Holds one bookmark entry for a grid row: id, name, map position, bookmark type and checked flag,
 * all set by the constructor.
 */
using UnityEngine;

public class GridItem_LetterBookmarkInfo : InfinityGridItemInfo
{		
	public string _Name = string.Empty;
	public bool _bCheck;
	public short _ID;
	public int _iPosX;
	public int _iPosY;
	public BookmarkInfo.BookmarkType _eType;

	public GridItem_LetterBookmarkInfo(short id, string name, int posX, int posY, BookmarkInfo.BookmarkType eType, bool check)
	{
		_ID = id;
		_Name = name;
		_iPosX = posX;
		_iPosY = posY;
		_eType = eType;
		_bCheck = check;
	}

}

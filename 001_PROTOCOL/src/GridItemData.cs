using UnityEngine;

/// <summary>
/// Base for every grid row's data. The protected constructor means only subclasses get created.
/// </summary>
public abstract class GridItemData
{
    //내가 원하는 데이터
	protected GridItemData(){}
}

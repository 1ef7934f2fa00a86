/*
 * Declares the abstract contract for combining items by kind: it checks whether a combine can run,
 * performs it, caps the count, and lists the needed and reward items.
 */
using System.Collections.Generic;
public abstract class CombineMode
{
	public abstract void Combine(int usecount, int kind);

	public abstract int GetMaxCount(int kind);

	public abstract Datas.ItemInfoData GetRewardItem(int kind);

	public abstract List<Item> GetNeedItems(int kind);

	public abstract bool CanCombine(int usecount, int kind);
}

/*
 * Holds one grid row of four inventory items, taken from a flat item list by row index, and
 * supports clearing and copying the row.
 */
using System;
using System.Collections.Generic;

public class ItemGridItemInfo : InfinityGridItemInfo
{
	public Item[] items = new Item[4];
    public ItemGridItemInfo(List<Item> invenItems, int pIndex, string pTitle, string pExplanation)
    {
        for (int i = 0; i < this.items.Length; i++)
        {
			this.gridIdx = pIndex;
            // Row 2 reads list slots 8 to 11. Slots past the end of the list get an empty Item, so
            // every entry is non-null.
            int invenIndex = pIndex * 4 + i;
            if (invenIndex < invenItems.Count)
            {
                this.items[i] = new Item(invenItems[invenIndex]);
            }
		    else
		    {
				this.items[i] = new Item();
			}
        }
    }
    public int gridIdx { get; private set; }

    public override void Clear()
    {
        for (int i = 0; i < this.items.Length; i++)
        {
			this.items[i].Clear();
        }
    }

    public override void Copy(InfinityGridItemInfo value)
    {
        base.Copy(value);
		ItemGridItemInfo itemGridItemInfo = value as ItemGridItemInfo;
		if (itemGridItemInfo == null)
		{
			return;
		}
		for (int i = 0; i < this.items.Length; i++)
		{
			// Only kind and num are copied, slot by slot.
			this.items[i].kind = itemGridItemInfo.items[i].kind;
			this.items[i].num = itemGridItemInfo.items[i].num;
		}
    }
}

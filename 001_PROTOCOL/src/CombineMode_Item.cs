/*
 * Combines several required items into a reward item, as defined by a combination table entry
 * looked up by the combination kind. GetNeedItems turns the entry's need pairs into Item objects.
 * Combine and CanCombine check those against the inventory counts multiplied by the requested
 * count, and Combine then sends a combination request carrying the kind and count. GetMaxCount
 * uses MinCount to find how many times every need can be met, and GetRewardItem resolves the first
 * entry of the reward list.
 */
using ValtaNix;
using System;
using System.Collections.Generic;
using System.Linq;

public class CombineMode_Item : CombineMode
{
    public override void Combine(int usecount, int kind)
    {
        bool canCombine = true;
        List<Item> needitems = GetNeedItems(kind);
        // An unknown kind or an empty need list sends nothing.
        if (needitems == null || needitems.Count == 0) return;
        for (int i = 0; i < needitems.Count; i++)
        {
            // Each need is scaled by the count: 3 per combine at usecount 4 needs 12, so holding
            // 10 stops the request.
            if (needitems[i].num * usecount > Inventory.Instance.GetItemNum(needitems[i].kind))
            {
                canCombine = false;
                break;
            }
        }

        // A count of 0 passes every check in the loop, so this condition keeps it from being sent.
        if (canCombine && usecount > 0)
        {
            FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_ITEM_COMBINATION_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_ITEM_COMBINATION_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_ITEM_COMBINATION_REQ, () =>
            {
                return PROTOCOL.FLATBUFFERS.GS_ITEM_COMBINATION_REQ.CreateGS_ITEM_COMBINATION_REQ(FlatBuffers.NFlatBufferBuilder.FBB, kind, usecount);
            }, false);
        }
    }

    public override int GetMaxCount(int kind)
    {
        var comb = Datas.CombinationItemInfo.Find(kind);
        if (comb != null)
        {
            return MinCount(comb, Inventory.Instance);
        }
        return 0;


    }
    public static int MinCount(Datas.CombinationItemInfoData data, Inventory inven)
    {
        // With no need entries the loop never runs and int.MaxValue is returned.
        int minItemNum = int.MaxValue;
        if (inven != null)
        {
            for (int i = 0; i < data.NeedItemsLength; i++)
            {
                var need = data.GetNeedItems(i);
                int kind = need.Key;
                int needNum = need.Value;
                int invenNum = inven.GetItemNum(kind);
                // A need of 0 would divide by zero, so the held count is used instead. Needs of 3
                // of A (10 held) and 2 of B (5 held) give 3 and 2, so the result is 2.
                int itemNum = needNum == 0 ? invenNum : invenNum / needNum;
                minItemNum = Math.Min(minItemNum, itemNum);
            }
        }
        else
        {
            minItemNum = 0;
        }
        return minItemNum;
    }

    public  override Datas.ItemInfoData GetRewardItem(int kind)
    {
        var comb = Datas.CombinationItemInfo.Find(kind);
        if (comb == null) return null;
        if (comb.GetItemsLength == 0) return null;
        if (comb.GetGetItems(0) == null) return null;
        return Datas.ItemInfo.Find(comb.GetGetItems(0).Key);
    }
    public  override List<Item> GetNeedItems(int kind)
    {
        var needitems = new List<Item>();
        var comb = Datas.CombinationItemInfo.Find(kind);
        if (comb == null) return null;

        for (int i = 0; i < comb.NeedItemsLength; i++)
        {
            var pair = comb.GetNeedItems(i);
            needitems.Add(new Item(pair.Key, pair.Value));
        }
        return needitems;
    }

    public  override bool CanCombine(int usecount, int kind)
    {
        bool canCombine = true;
        List<Item> needitems = GetNeedItems(kind);
        // Returns true here, before the reward lookup, whenever there is no need list.
        if (needitems == null || needitems.Count == 0) return true;

        var rewardItem = GetRewardItem(kind);
        if (rewardItem == null) return false;
        for (int i = 0; i < needitems.Count; i++)
        {
            if (needitems[i].num * usecount > Inventory.Instance.GetItemNum(needitems[i].kind))
            {
                canCombine = false;
                break;
            }
        }

        return canCombine;
    }
}

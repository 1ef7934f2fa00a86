/*
 * Upgrades a material item into the next craft material, at a cost of a number of the same item
 * set by its grade. GetNeedItems yields that single (kind, cost) pair, and GetMaxCount divides the
 * held count by the cost. GetRewardItem follows the item's Value1 to a craft material entry and
 * then to its next combine kind. Combine checks the cost times the count against the inventory and
 * sends an item use request.
 */
using Datas;
using ValtaNix;
using System.Collections.Generic;

public class CombineMode_Material : CombineMode
{
    public override void Combine(int usecount, int kind)
    {
        bool canCombine = true;
        List<Item> needitems = GetNeedItems(kind);
        if (needitems == null || needitems.Count == 0) return;
        for (int i = 0; i < needitems.Count; i++)
        {
            if (needitems[i].num * usecount > Inventory.Instance.GetItemNum(needitems[i].kind))
            {
                canCombine = false;
                break;
            }
        }

        if (canCombine && usecount > 0)
        {
            FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_ITEM_USE_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_ITEM_USE_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_ITEM_USE_REQ, () =>
            {
                // Only the first need is sent: its kind, the cost times the count, and the count
                // held now, with both trailing request fields 0. A cost of 3 at count 2 with 10
                // held sends 6 and 10.
                var use = PROTOCOL.FLATBUFFERS.USE_ITEM.CreateUSE_ITEM(FlatBuffers.NFlatBufferBuilder.FBB, needitems[0].kind, needitems[0].num * usecount, Inventory.Instance.GetItemNum(needitems[0].kind));
                return PROTOCOL.FLATBUFFERS.GS_ITEM_USE_REQ.CreateGS_ITEM_USE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, use, 0, 0);
            }, false);
        }
    }

    public override int GetMaxCount(int kind)
    {
        var item = ItemInfo.Find(kind);
        if (item != null)
        {
            // Integer division floors the result, so 10 held at a cost of 3 allows 3.
            return Inventory.Instance.GetItemNum(kind) / (PublicUIMethod.GetNeedMaterialCountToUpgrade(item.Grade));
        }
        return 0;
    }
    
    public override ItemInfoData GetRewardItem(int kind)
    {
        var item = ItemInfo.Find(kind);
        if (item == null) return null;
        var craftinginfo = CraftEquipmentMaterialInfo.Find(item.Value1);
        if (craftinginfo == null) return null;
        return ItemInfo.GetFromCraftMaterialKind(craftinginfo.NextCombineItemKind);
    }
    public override List<Item> GetNeedItems(int kind)
    {
        // An unknown kind yields an empty list rather than null, which Combine treats as nothing
        // to send and CanCombine as true.
        var needitems = new List<Item>();
        var item = ItemInfo.Find(kind);
        if (item != null )
            needitems.Add(new Item(kind, PublicUIMethod.GetNeedMaterialCountToUpgrade(item.Grade)));
        return needitems;
    }
    public override bool CanCombine(int usecount, int kind)
    {
        bool canCombine = true;
        List<Item> needitems = GetNeedItems(kind);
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

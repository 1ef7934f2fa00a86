// Stand-in for the game server's items: the inventory's use of items, its new marks, and the items
// the server gives. What an item does comes from its ItemInfo row as the client reads it: a crate
// (type 1, Value1 a resource from 1 food to 4 silver) adds Value2 of that resource for each one used,
// within the storage caps of the player's depot level (DepotInfo); a combination item (type 12)
// turns into the GetItems of the CombinationItemInfo row its Value1 names, for each one used (so does a
// package, type 39 ITEM_ONLY_USE of UseType ITEM_USE_PACKAGE, which a mail's claim uses at once); a buff
// item (type 3) is used one at a time and puts its buff (Value1, a BuffInfo row) in force, in place
// of another item's (of another level) of that buff.
using System;
using System.Collections.Generic;
using System.Linq;
using FlatBuffers;
using Newtonsoft.Json.Linq;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

namespace Servers
{
    public sealed partial class GameUser
    {
        /// <summary>
        /// The item kinds the player got and has not seen in the inventory yet.
        /// </summary>
        public readonly HashSet<int> NewItems = new HashSet<int>();

        /// <summary>
        /// The item buffs in force: the buff item's kind by the buff it gives (its Value1).
        /// </summary>
        public readonly Dictionary<int, int> ItemBuffs = new Dictionary<int, int>();
    }

    public sealed partial class GameServer
    {
        const int ITEM_TYPE_RESOURCE = (int)DEFINE.GameDefine.eITEM_TYPE.ITEM_TYPE_RESOURCE;
        const int ITEM_TYPE_COMBINATION = (int)DEFINE.GameDefine.eITEM_TYPE.ITEM_TYPE_COMBINATION;
        const int ITEM_TYPE_BUFF = (int)DEFINE.GameDefine.eITEM_TYPE.ITEM_TYPE_BUFF;
        const int ITEM_ONLY_USE = (int)DEFINE.GameDefine.eITEM_TYPE.ITEM_ONLY_USE;
        const int ITEM_USE_PACKAGE = (int)DEFINE.GameDefine.eITEM_USE_TYPE.ITEM_USE_PACKAGE;

        /// <summary>
        /// Gives the player count more items of the kind, as the server does with a reward, and
        /// notifies the player's game of the new total (GS_ITEM_SET_NFY, which also marks it new).
        /// </summary>
        public void GiveItem(GameUser user, int kind, int count)
        {
            int total;
            lock (user)
            {
                total = AddItem(user, kind, count);
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            fbb.Finish(GS_ITEM_SET_NFY.CreateGS_ITEM_SET_NFY(fbb, kind, total).Value);
            Send(user, ePACKET_ID.GS_ITEM_SET_NFY, fbb);
        }

        /// <summary>
        /// A bought package's mail (MAIL_TYPE_APPENDING, among the notices) that holds one package of
        /// the kind, as a purchase sends it; the mail's claim uses the package at once.
        /// </summary>
        public GameUser.Mail DeliverPackageMail(GameUser to, int kind)
        {
            GameUser.Mail mail = new GameUser.Mail
            {
                MailType = (short)DEFINE.GameDefine.eMAIL_TYPE.MAIL_TYPE_APPENDING,
                Category = (byte)DEFINE.GameDefine.eMAIL_CATEGORY.NOTICE,
                Title = Newtonsoft.Json.JsonConvert.SerializeObject(new { TitleKey = "MAIL_PACKAGE_TITLE", LordNameKey = "MAIL_PACKAGE_SUMMARY" }),
            };
            mail.Items.Add(new[] { REWARD_TYPE_ITEM, kind, 1 });
            return DeliverMail(to, mail);
        }

        static int AddItem(GameUser user, int kind, int count)
        {
            int held;
            user.Items.TryGetValue(kind, out held);
            user.Items[kind] = held + count;
            if (count > 0)
                user.NewItems.Add(kind);
            return held + count;
        }

        void GS_ITEM_USE_REQ(GameUser user, ByteBuffer body)
        {
            USE_ITEM use = PROTOCOL.FLATBUFFERS.GS_ITEM_USE_REQ.GetRootAsGS_ITEM_USE_REQ(body).UseItem;
            int kind = use != null ? use.ItemKind : 0;
            int count = use != null ? use.ItemNum : 0;
            List<KeyValuePair<int, int>> given = new List<KeyValuePair<int, int>>();
            int result, disused = 0;
            lock (user)
            {
                result = UseItem(user, kind, ref count, given, ref disused);
            }

            FlatBufferBuilder fbb = new FlatBufferBuilder(256);
            Offset<ITEM>[] gifts = new Offset<ITEM>[given.Count];
            for (int i = 0; i < gifts.Length; ++i)
                gifts[i] = ITEM.CreateITEM(fbb, given[i].Key, given[i].Value);
            VectorOffset giftVector = GS_ITEM_USE_ACK.CreateCurGiveItemVector(fbb, gifts);
            Offset<ITEM> used = ITEM.CreateITEM(fbb, kind, result == 0 ? count : 0);
            Offset<ASSET> asset = ASSET.CreateASSET(fbb, user.Food, user.Iron, user.Oil, user.Silver, user.Gold);
            GS_ITEM_USE_ACK.StartGS_ITEM_USE_ACK(fbb);
            GS_ITEM_USE_ACK.AddResult(fbb, result);
            GS_ITEM_USE_ACK.AddUseItem(fbb, used);
            GS_ITEM_USE_ACK.AddCurGiveItem(fbb, giftVector);
            GS_ITEM_USE_ACK.AddCurAsset(fbb, asset);
            GS_ITEM_USE_ACK.AddDisuseBuffItemKind(fbb, disused);
            fbb.Finish(GS_ITEM_USE_ACK.EndGS_ITEM_USE_ACK(fbb).Value);
            Send(user, ePACKET_ID.GS_ITEM_USE_ACK, fbb);
        }

        /// <summary>
        /// Uses count items of the kind; returns the result code, and adds to given the new totals
        /// of the items the use gave (count becomes the number used; disused the kind of the buff item
        /// whose buff the use replaced).
        /// </summary>
        static int UseItem(GameUser user, int kind, ref int count, List<KeyValuePair<int, int>> given, ref int disused)
        {
            JObject item = Tables.Find("ItemInfo", "ItemInfos", "Kind", kind);
            if (item == null)
                return (int)eRESULT.INVALID_TYPE;
            int type = (int?)item["Type"] ?? 0;
            int value1 = (int?)item["Value1"] ?? 0;

            JObject combination = null;
            if (type == ITEM_TYPE_RESOURCE && value1 >= 1 && value1 <= 4)
            {
                // The storage has to hold what the items give; a use of none (the inventory asks
                // for none when not even one fits) is refused as one.
                long gain = ((long?)item["Value2"] ?? 0) * Math.Max(count, 1);
                long have = value1 == 1 ? user.Food : value1 == 2 ? user.Iron : value1 == 3 ? user.Oil : user.Silver;
                if (have + gain > StorageCap(user, value1))
                    return (int)ErrorCodeData.DEFINE.LIMIT_RESOURCE;
            }
            else if (type == ITEM_TYPE_COMBINATION || (type == ITEM_ONLY_USE && (int?)item["UseType"] == ITEM_USE_PACKAGE))
            {
                combination = Tables.Find("CombinationItemInfo", "CombinationItemInfos", "Kind", value1);
                if (combination == null)
                    return (int)eRESULT.INVALID_TYPE;
            }
            else if (type == ITEM_TYPE_BUFF)
            {
                count = Math.Min(count, 1);
            }
            else
            {
                return (int)eRESULT.INVALID_TYPE;
            }

            int held;
            user.Items.TryGetValue(kind, out held);
            if (count < 1 || count > held)
                return (int)eRESULT.NOT_ENOUGH_ITEM;

            if (held == count)
                user.Items.Remove(kind);
            else
                user.Items[kind] = held - count;

            if (type == ITEM_TYPE_BUFF)
            {
                int before;
                if (user.ItemBuffs.TryGetValue(value1, out before) && before != kind)
                    disused = before;
                user.ItemBuffs[value1] = kind;
                return 0;
            }
            if (combination == null)
            {
                long gain = ((long?)item["Value2"] ?? 0) * count;
                switch (value1)
                {
                    case 1: user.Food += gain; break;
                    case 2: user.Iron += gain; break;
                    case 3: user.Oil += gain; break;
                    default: user.Silver += gain; break;
                }
                return 0;
            }

            foreach (JObject get in (JArray)combination["GetItems"] ?? new JArray())
            {
                int getKind = (int)get["Key"];
                given.Add(new KeyValuePair<int, int>(getKind, AddItem(user, getKind, (int)get["Value"] * count)));
            }
            return 0;
        }

        /// <summary>
        /// The most of the resource (1 food, 2 iron, 3 oil, 4 silver) that the player's storage
        /// holds: the DepotInfo row of the player's depot level (0 without a depot).
        /// </summary>
        static long StorageCap(GameUser user, int resource)
        {
            int level = 0;
            foreach (GameUser.Building b in user.Buildings)
            {
                if (b.Kind == DEFINE.GameDefine.KIND_BUILD_DEPOT)
                    level = b.Level;
            }
            JObject depot = Tables.Find("DepotInfo", "DepotInfos", "Level", level);
            if (depot == null)
                return 0;
            string[] fields = { "MaxFood", "MaxIron", "MaxOil", "MaxSilver" };
            return (long?)depot[fields[resource - 1]] ?? 0;
        }

        void GS_NEWITEM_DELETE_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_NEWITEM_DELETE_REQ req = PROTOCOL.FLATBUFFERS.GS_NEWITEM_DELETE_REQ.GetRootAsGS_NEWITEM_DELETE_REQ(body);
            int[] kinds = new int[req.ItemKindLength];
            lock (user)
            {
                for (int i = 0; i < kinds.Length; ++i)
                {
                    kinds[i] = req.GetItemKind(i);
                    user.NewItems.Remove(kinds[i]);
                }
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(64);
            VectorOffset kindVector = GS_NEWITEM_DELETE_ACK.CreateItemKindVector(fbb, kinds);
            fbb.Finish(GS_NEWITEM_DELETE_ACK.CreateGS_NEWITEM_DELETE_ACK(fbb, kindVector, 0).Value);
            Send(user, ePACKET_ID.GS_NEWITEM_DELETE_ACK, fbb);
        }
    

        /// <summary>
        /// The treasure book takes the held treasures of a set (ItemInfo type 6 TREASUREITEM, its
        /// UseType the set's SetKind; kinds 100000-199999) into the exp of the set's first
        /// Position (a treasure item, whose count is its exp), which gives the set's level; the
        /// answer names the used kinds as a range and the item's new total, and the set's skill
        /// goes out at its new level (GS_ACTIVE_SKILL_SET_NFY). -1 when no treasure of the set is held.
        /// </summary>
        void GS_TREASURE_USE_ALL_REQ(GameUser user, ByteBuffer body)
        {
            int setKind = PROTOCOL.FLATBUFFERS.GS_TREASURE_USE_ALL_REQ.GetRootAsGS_TREASURE_USE_ALL_REQ(body).SetItemKind;
            JObject set = Tables.Find("TreasureCollectionInfo", "TreasureCollectionInfos", "SetKind", setKind);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                List<int> used = new List<int>();
                foreach (KeyValuePair<int, int> held in user.Items)
                {
                    JObject item = held.Key / 100000 == 1 ? Tables.Find("ItemInfo", "ItemInfos", "Kind", held.Key) : null;
                    if (item != null && (int?)item["Type"] == (int)DEFINE.GameDefine.eITEM_TYPE.ITEM_TYPE_TREASUREITEM && (int?)item["UseType"] == setKind && held.Value > 0)
                        used.Add(held.Key);
                }
                if (set == null || used.Count == 0)
                {
                    fbb.Finish(GS_TREASURE_USE_ALL_ACK.CreateGS_TREASURE_USE_ALL_ACK(fbb, -1).Value);
                    Send(user, ePACKET_ID.GS_TREASURE_USE_ALL_ACK, fbb);
                    return;
                }
                int exp = 0;
                foreach (int kind in used)
                {
                    exp += user.Items[kind];
                    user.Items.Remove(kind);
                }
                int position = (int)set["Position"][0];
                int total = AddItem(user, position, exp);
                Offset<TREASURE_USEITEM> useItem = TREASURE_USEITEM.CreateTREASURE_USEITEM(fbb, used.Min(), used.Max());
                VectorOffset counts = TREASURE_GETITEM.CreateGiveItemCntVector(fbb, new[] { total });
                VectorOffset kinds = TREASURE_GETITEM.CreateGiveItemKindVector(fbb, new[] { position });
                Offset<TREASURE_GETITEM> getItem = TREASURE_GETITEM.CreateTREASURE_GETITEM(fbb, counts, kinds);
                fbb.Finish(GS_TREASURE_USE_ALL_ACK.CreateGS_TREASURE_USE_ALL_ACK(fbb, 0, useItem, getItem).Value);
            }
            Send(user, ePACKET_ID.GS_TREASURE_USE_ALL_ACK, fbb);
            FlatBufferBuilder skill = new FlatBufferBuilder(128);
            lock (user)
                skill.Finish(GS_ACTIVE_SKILL_SET_NFY.CreateGS_ACTIVE_SKILL_SET_NFY(skill, TreasureSkill(skill, user, set)).Value);
            Send(user, ePACKET_ID.GS_ACTIVE_SKILL_SET_NFY, skill);
        }
    }
}

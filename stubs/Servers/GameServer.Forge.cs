// Stand-in for the game server's workshop: the odds, silver and time of a craft the player
// sets up from materials. Silver and time are the row of the workshop table (WorkshopInfo.json) for
// the number of filled slots and the lowest grade among the materials, the row the client reads.
// A craft takes that silver and each material's count, and runs in the workshop for those seconds;
// then the piece is the lord's, and he keeps it, wears it, takes it off, reforges or takes it apart.
// The missile factory makes missiles at once or over time (MissileInfo rows, the factory's BuildingInfo row), and scraps them.
// Cannons are forged in the missile factory (over time or at once) and scrapped from the forge's detail; the harvest center harvests all resource buildings at once.
using System;
using System.Collections.Generic;
using System.Linq;
using DEFINE;
using FlatBuffers;
using Newtonsoft.Json.Linq;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

namespace Servers
{
    public sealed partial class GameUser
    {
        public sealed class Craft
        {
            public long Idx;
            public long WorkshopIdx;
            public int EquipType;
            public int[] Materials; // the CraftEquipmentMaterialInfo kinds of the slots, in order
            public long StartTime;
            public long CompleteTime;
        }

        /// <summary>The workshop's craft running, or null.</summary>
        public Craft Crafting;

        public sealed class Equipment
        {
            public long Id;
            public byte State; // the client's Inventory.EQUIPMENT_STATE: 0 kept, 1 worn, 2 just crafted
            public short Type, Grade, Image;
            public int[] OptKind = new int[6];
            public float[] OptValue = new float[6], OptPercentage = new float[6];
            public int Reforges; // how many times the piece was reforged
        }

        /// <summary>The lord's equipment: crafted, kept or worn.</summary>
        public readonly List<Equipment> Equipments = new List<Equipment>();

        /// <summary>The missiles the port holds, by MissileInfo kind.</summary>
        public readonly Dictionary<int, int> Missiles = new Dictionary<int, int>();

        public sealed class MissileBuild
        {
            public long Idx;
            public long FactoryIdx;
            public int Kind, Count;
            public long StartTime, CompleteTime;
        }

        /// <summary>The missile factory's build running, or null; then its missiles wait at the factory until taken, by work index.</summary>
        public MissileBuild MissileBuilding;
        public readonly Dictionary<long, MissileBuild> MissilesWaiting = new Dictionary<long, MissileBuild>();
        public long MissileWorks; // the factory's builds so far, for their work indexes
    }

    public sealed partial class GameServer
    {
        const int FullRatio = 10000; // the odds are in hundredths of a percent, 10000 in all

        /// <summary>
        /// The odds of each tier of the piece, its silver and seconds. The request carries how many
        /// materials of each grade sit in the slots (grade g at g-1). No table gives the odds: the
        /// stand-in gives tier g the share of the materials of grade g (a guess).
        /// </summary>
        void GS_EQUIP_RATIO_GET_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_EQUIP_RATIO_GET_REQ.GetRootAsGS_EQUIP_RATIO_GET_REQ(body);
            int[] grades = Enumerable.Range(0, req.MaterialGradeLength).Select(i => req.GetMaterialGrade(i)).ToArray();
            int count = grades.Sum();
            int lowest = System.Array.FindIndex(grades, n => n > 0) + 1;
            JObject row = Tables.Rows("WorkshopInfo", "WorkshopInfos").Cast<JObject>().FirstOrDefault(r =>
                (int)r["ItemGrade"] == lowest && (int)r["OptionSlotNum"] == req.SlotCount);

            var fbb = new FlatBufferBuilder(128);
            var ratios = new Offset<EQUIP_RATIO>[grades.Length];
            int given = 0;
            for (int i = 0; i < grades.Length; i++)
            {
                int ratio = count == 0 ? 0 : grades[i] * FullRatio / count;
                given += ratio;
                if (i == grades.Length - 1)
                    ratio += FullRatio - given; // what the division left goes to the top tier
                ratios[i] = EQUIP_RATIO.CreateEQUIP_RATIO(fbb, i + 1, ratio);
            }
            VectorOffset vector = GS_EQUIP_RATIO_GET_ACK.CreateRatiosVector(fbb, ratios);
            fbb.Finish(GS_EQUIP_RATIO_GET_ACK.CreateGS_EQUIP_RATIO_GET_ACK(fbb, vector, grades.Length,
                row == null ? 0 : (int)row["RequireSilver"], row == null ? 0 : (long)row["RequireSecond"]).Value);
            Send(user, ePACKET_ID.GS_EQUIP_RATIO_GET_ACK, fbb);
        }

        const long CRAFT_IDX_BASE = 7000000; // the craft's work index (a guess: no caller shows it)
        const int ERR_ONE_WORK_A_FACTORY = 6068; // the client's code: one work a workshop

        /// <summary>
        /// Starts a craft in the workshop at the request's lot from the materials the player put in
        /// its slots (each at the count of the WorkshopInfo row): the silver and the materials are
        /// taken, and the craft ends after the row's seconds.
        /// </summary>
        void GS_COMMAND_EQUIPMENT_CRAFT_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_COMMAND_EQUIPMENT_CRAFT_REQ.GetRootAsGS_COMMAND_EQUIPMENT_CRAFT_REQ(body);
            var fbb = new FlatBufferBuilder(256);
            lock (user)
            {
                GameUser.Building workshop = user.Buildings.Find(b => b.PosIndex == req.PosIndex && b.Kind == GameDefine.KIND_BUILD_WORKSHOP);
                List<JObject> items = Enumerable.Range(0, req.CraftMaterialItemLength)
                    .Select(i => Tables.Find("ItemInfo", "ItemInfos", "Kind", req.GetCraftMaterialItem(i).ItemKind)).ToList();
                JObject row = items.Count == 0 || items.Contains(null) ? null : Tables.Rows("WorkshopInfo", "WorkshopInfos").Cast<JObject>()
                    .FirstOrDefault(r => (int)r["ItemGrade"] == items.Min(it => (int)it["Grade"]) && (int)r["OptionSlotNum"] == items.Count);
                int need = row == null ? 0 : (int)row["RequireMaterialCount"];
                int result = workshop == null || row == null || req.OptionCount != items.Count ? (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID
                    : user.Crafting != null ? ERR_ONE_WORK_A_FACTORY
                    : user.Silver < (long)row["RequireSilver"] ? (int)PROTOCOL.ERROR_CODE.ERR_PATT_BUILD_SILVER
                    : items.Any(it => !user.Items.TryGetValue((int)it["Kind"], out int held) || held < need) ? (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID : 0;
                if (result != 0)
                {
                    fbb.Finish(GS_COMMAND_EQUIPMENT_CRAFT_ACK.CreateGS_COMMAND_EQUIPMENT_CRAFT_ACK(fbb, result, Food: user.Food, Iron: user.Iron, Oil: user.Oil, Silver: user.Silver, Gold: user.Gold).Value);
                }
                else
                {
                    user.Silver -= (long)row["RequireSilver"];
                    var subs = new Offset<ITEM>[items.Count];
                    for (int i = 0; i < items.Count; i++)
                    {
                        user.Items[(int)items[i]["Kind"]] -= need;
                        subs[i] = ITEM.CreateITEM(fbb, (int)items[i]["Kind"], need);
                    }
                    long now = Now();
                    user.Crafting = new GameUser.Craft
                    {
                        Idx = CRAFT_IDX_BASE + workshop.Idx, WorkshopIdx = workshop.Idx, EquipType = req.EquipmentType,
                        Materials = items.Select(it => (int)it["Value1"]).ToArray(), StartTime = now, CompleteTime = now + (long)row["RequireSecond"],
                    };
                    // the slots' material kinds, 16 bits each: the first four in Value1, the rest in Value2
                    long value1 = 0, value2 = 0;
                    for (int i = 0; i < user.Crafting.Materials.Length; i++)
                    {
                        if (i < 4)
                            value1 |= (long)user.Crafting.Materials[i] << (16 * i);
                        else
                            value2 |= (long)user.Crafting.Materials[i] << (16 * (i - 4));
                    }
                    VectorOffset subVector = GS_COMMAND_EQUIPMENT_CRAFT_ACK.CreateMaterialSubVector(fbb, subs);
                    fbb.Finish(GS_COMMAND_EQUIPMENT_CRAFT_ACK.CreateGS_COMMAND_EQUIPMENT_CRAFT_ACK(fbb, 0, workshop.Idx, user.Crafting.Idx,
                        (sbyte)GameDefine.eCOMMAND_TYPE.CRAFT_EQUIPMENT, req.EquipmentType, 1, workshop.Level, workshop.PosIndex,
                        user.Food, user.Iron, user.Oil, user.Silver, user.Gold, user.Crafting.StartTime, user.Crafting.CompleteTime,
                        Value1: value1, Value2: value2, OptionCount: (sbyte)items.Count, Material_SubOffset: subVector).Value);
                }
            }
            Send(user, ePACKET_ID.GS_COMMAND_EQUIPMENT_CRAFT_ACK, fbb);
        }

        const long EQUIPMENT_ID_BASE = 8000000; // the pieces' ids (a guess: no caller shows them)
        static readonly Random s_tier = new Random();

        /// <summary>
        /// Ends the workshop's craft once its time has passed (asked with the other works,
        /// Buildings): the piece is made and the game hears of the work's end, then of the piece.
        /// </summary>
        static void CompleteCraft(GameUser user)
        {
            FlatBufferBuilder work = new FlatBufferBuilder(64), result = new FlatBufferBuilder(128);
            lock (user)
            {
                GameUser.Craft craft = user.Crafting;
                if (craft == null || craft.CompleteTime > Now())
                    return;
                user.Crafting = null;
                GameUser.Equipment piece = MakeEquipment(user, craft);
                work.Finish(GS_WORK_COMPLETE_NFY.CreateGS_WORK_COMPLETE_NFY(work, craft.Idx, craft.WorkshopIdx, (sbyte)GameDefine.eCOMMAND_TYPE.CRAFT_EQUIPMENT,
                    craft.EquipType, 1, Gold_Cur: user.Gold, ProductionStartTime: Now()).Value);
                result.Finish(GS_CRAFT_EQUIPMENT_RESULT_NFY.CreateGS_CRAFT_EQUIPMENT_RESULT_NFY(result, EquipmentTable(result, piece)).Value);
            }
            Send(user, ePACKET_ID.GS_WORK_COMPLETE_NFY, work);
            Send(user, ePACKET_ID.GS_CRAFT_EQUIPMENT_RESULT_NFY, result);
        }

        /// <summary>
        /// The crafted piece: its tier is the grade of one of its materials drawn at random (the
        /// odds GS_EQUIP_RATIO_GET_REQ gives), its image the CraftEquipmentAppearanceInfo row of its
        /// part and tier (Group), and each material's option the lowest value (Min) of the tier's
        /// level in the BuffInfo row the material gives for the number of slots (a guess: the real
        /// server may draw it within the level).
        /// </summary>
        static GameUser.Equipment MakeEquipment(GameUser user, GameUser.Craft craft)
        {
            int[] grades = craft.Materials.Select(m => (int)Tables.Rows("ItemInfo", "ItemInfos").Cast<JObject>()
                .First(r => (int?)r["Type"] == (int)GameDefine.eITEM_TYPE.EQUIP_CRAFT_MATERIAL && (int?)r["Value1"] == m)["Grade"]).ToArray();
            var piece = new GameUser.Equipment
            {
                Id = EQUIPMENT_ID_BASE + user.Equipments.Count + 1, State = 2, Type = (short)craft.EquipType,
                Grade = (short)grades[s_tier.Next(grades.Length)],
            };
            while (user.Equipments.Exists(e => e.Id == piece.Id))
                ++piece.Id;
            List<JObject> looks = Tables.Rows("CraftEquipmentAppearanceInfo", "CraftEquipmentAppearanceInfos").Cast<JObject>()
                .Where(r => (int)r["EquipmentSlot"] == piece.Type).ToList();
            JObject look = looks.FirstOrDefault(r => (int)r["Group"] == piece.Grade) ?? looks.FirstOrDefault();
            piece.Image = look == null ? (short)0 : (short)look["Kind"];
            Array.Copy(craft.Materials, piece.OptKind, craft.Materials.Length);
            SetOptions(piece);
            user.Equipments.Add(piece);
            return piece;
        }

        /// <summary>Each material's option: the lowest value (Min) of the piece's tier in its BuffInfo row.</summary>
        static void SetOptions(GameUser.Equipment piece)
        {
            int count = piece.OptKind.Count(k => k > 0);
            for (int i = 0; i < count; i++)
            {
                JObject material = Tables.Find("CraftEquipmentMaterialInfo", "CraftEquipmentMaterialInfos", "Kind", piece.OptKind[i]);
                JObject buff = Tables.Find("BuffInfo", "BuffInfos", "Uid", (long)material["UidSlot"][count - 1]);
                float value = (float)buff["Level"][piece.Grade - 1]["Min"];
                if ((string)buff["StatDataType"] == "PERCENT")
                    piece.OptPercentage[i] = value;
                else
                    piece.OptValue[i] = value;
            }
        }

        static Offset<EQUIPMENT> EquipmentTable(FlatBufferBuilder fbb, GameUser.Equipment piece)
        {
            VectorOffset kinds = GS_GM_EQUIPMENT_NFY.CreateOptKindVector(fbb, piece.OptKind);
            VectorOffset values = GS_GM_EQUIPMENT_NFY.CreateOptValueVector(fbb, piece.OptValue);
            VectorOffset percentages = GS_GM_EQUIPMENT_NFY.CreateOptPercentageVector(fbb, piece.OptPercentage);
            return EQUIPMENT.CreateEQUIPMENT(fbb, 0, piece.State, piece.Type, piece.Grade, piece.Image, kinds, values, percentages, Id: piece.Id);
        }

        /// <summary>
        /// A piece changes state: the crafted piece taken from the workshop is kept (state 0).
        /// </summary>
        void GS_EQUIPMENT_STATE_UPDATE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_STATE_UPDATE_REQ.GetRootAsGS_EQUIPMENT_STATE_UPDATE_REQ(body);
            var fbb = new FlatBufferBuilder(64);
            lock (user)
            {
                GameUser.Equipment piece = user.Equipments.Find(e => e.Id == req.ID);
                byte prev = piece == null ? (byte)0 : piece.State;
                if (piece != null)
                    piece.State = req.STATE;
                fbb.Finish(GS_EQUIPMENT_STATE_UPDATE_ACK.CreateGS_EQUIPMENT_STATE_UPDATE_ACK(fbb, piece == null ? (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID : 0,
                    req.ID, req.STATE, prev).Value);
            }
            Send(user, ePACKET_ID.GS_EQUIPMENT_STATE_UPDATE_ACK, fbb);
        }

        /// <summary>
        /// Gives the lord a kept piece of the part, as a craft of the materials makes it, the way
        /// the game master's notice does (GS_GM_EQUIPMENT_NFY).
        /// </summary>
        public long GiveEquipment(GameUser user, int equipType, params int[] materials)
        {
            var fbb = new FlatBufferBuilder(128);
            GameUser.Equipment piece;
            lock (user)
            {
                piece = MakeEquipment(user, new GameUser.Craft { EquipType = equipType, Materials = materials });
                piece.State = 0;
                VectorOffset kinds = GS_GM_EQUIPMENT_NFY.CreateOptKindVector(fbb, piece.OptKind);
                VectorOffset values = GS_GM_EQUIPMENT_NFY.CreateOptValueVector(fbb, piece.OptValue);
                VectorOffset percentages = GS_GM_EQUIPMENT_NFY.CreateOptPercentageVector(fbb, piece.OptPercentage);
                fbb.Finish(GS_GM_EQUIPMENT_NFY.CreateGS_GM_EQUIPMENT_NFY(fbb, 0, piece.Id, piece.State, piece.Type, piece.Grade, piece.Image, kinds, values, percentages).Value);
            }
            Send(user, ePACKET_ID.GS_GM_EQUIPMENT_NFY, fbb);
            return piece.Id;
        }

        /// <summary>
        /// The lord wears a kept piece (EQUIP_ID) and takes off the worn one (UNEQUIP_ID), either
        /// of them 0 for none; a piece worn must be kept, one taken off worn, and a part holds one.
        /// </summary>
        void GS_EQUIPMENT_SET_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_SET_REQ.GetRootAsGS_EQUIPMENT_SET_REQ(body);
            var fbb = new FlatBufferBuilder(64);
            lock (user)
            {
                GameUser.Equipment on = user.Equipments.Find(e => e.Id == req.EQUIPID), off = user.Equipments.Find(e => e.Id == req.UNEQUIPID);
                bool valid = (req.EQUIPID == 0 || on != null && on.State == 0) && (req.UNEQUIPID == 0 || off != null && off.State == 1)
                    && (req.EQUIPID != 0 || req.UNEQUIPID != 0)
                    && (on == null || !user.Equipments.Exists(e => e.State == 1 && e.Type == on.Type && e != off));
                if (valid)
                {
                    if (off != null)
                        off.State = 0;
                    if (on != null)
                        on.State = 1;
                }
                fbb.Finish(GS_EQUIPMENT_SET_ACK.CreateGS_EQUIPMENT_SET_ACK(fbb, valid ? 0 : (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID, req.EQUIPID, req.UNEQUIPID).Value);
            }
            Send(user, ePACKET_ID.GS_EQUIPMENT_SET_ACK, fbb);
        }

        /// <summary>
        /// A kept piece is taken apart at once: each of its materials comes back, as many as the
        /// WorkshopInfo row of its slots and lowest grade gives (TeardownMin to TeardownMax).
        /// </summary>
        void GS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ.GetRootAsGS_EQUIPMENT_DISASSEMBLE_ONESHOT_REQ(body);
            var fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                GameUser.Equipment piece = user.Equipments.Find(e => e.Id == req.Id && e.State == 0);
                List<JObject> items = piece == null ? new List<JObject>() : piece.OptKind.Where(k => k > 0).Select(k => Tables.Rows("ItemInfo", "ItemInfos").Cast<JObject>()
                    .First(r => (int?)r["Type"] == (int)GameDefine.eITEM_TYPE.EQUIP_CRAFT_MATERIAL && (int?)r["Value1"] == k)).ToList();
                JObject row = items.Count == 0 ? null : Tables.Rows("WorkshopInfo", "WorkshopInfos").Cast<JObject>()
                    .FirstOrDefault(r => (int)r["ItemGrade"] == items.Min(it => (int)it["Grade"]) && (int)r["OptionSlotNum"] == items.Count);
                Offset<GS_EQUIPMENT_DISASSEMBLE_ACK> data;
                if (row == null)
                {
                    data = GS_EQUIPMENT_DISASSEMBLE_ACK.CreateGS_EQUIPMENT_DISASSEMBLE_ACK(fbb, (int)req.Id, Result: (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID);
                }
                else
                {
                    user.Equipments.Remove(piece);
                    int[] kinds = items.Select(it => (int)it["Kind"]).ToArray();
                    int[] counts = kinds.Select(k => s_tier.Next((int)row["TeardownMin"], (int)row["TeardownMax"] + 1)).ToArray();
                    int[] totals = kinds.Select((k, i) => AddItem(user, k, counts[i])).ToArray();
                    data = GS_EQUIPMENT_DISASSEMBLE_ACK.CreateGS_EQUIPMENT_DISASSEMBLE_ACK(fbb, (int)piece.Id, GS_EQUIPMENT_DISASSEMBLE_ACK.CreateRewardItemCountVector(fbb, counts),
                        GS_EQUIPMENT_DISASSEMBLE_ACK.CreateRewardItemCurVector(fbb, totals), GS_EQUIPMENT_DISASSEMBLE_ACK.CreateRewardItemKindVector(fbb, kinds));
                }
                fbb.Finish(GS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK.CreateGS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK(fbb, data).Value);
            }
            Send(user, ePACKET_ID.GS_EQUIPMENT_DISASSEMBLE_ONESHOT_ACK, fbb);
        }

        /// <summary>
        /// Combines items by the CombinationItemInfo row: the count asked takes its needs that many
        /// times and gives what it gets that many times; the player must hold all the needs.
        /// </summary>
        void GS_ITEM_COMBINATION_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_ITEM_COMBINATION_REQ.GetRootAsGS_ITEM_COMBINATION_REQ(body);
            var fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                JObject row = Tables.Find("CombinationItemInfo", "CombinationItemInfos", "Kind", req.CombKind);
                List<JToken> needs = row == null ? new List<JToken>() : row["NeedItems"].ToList();
                bool held = row != null && req.CombCount > 0 && needs.All(n => user.Items.TryGetValue((int)n["Key"], out int num) && num >= (int)n["Value"] * req.CombCount);
                if (!held)
                {
                    fbb.Finish(GS_ITEM_COMBINATION_ACK.CreateGS_ITEM_COMBINATION_ACK(fbb, (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID, req.CombKind, req.CombCount).Value);
                }
                else
                {
                    Offset<ITEM>[] used = needs.Select(n => ITEM.CreateITEM(fbb, (int)n["Key"], AddItem(user, (int)n["Key"], -(int)n["Value"] * req.CombCount))).ToArray();
                    Offset<ITEM>[] got = row["GetItems"].Select(g => ITEM.CreateITEM(fbb, (int)g["Key"], AddItem(user, (int)g["Key"], (int)g["Value"] * req.CombCount))).ToArray();
                    VectorOffset usedVector = GS_ITEM_COMBINATION_ACK.CreateUseItemCurVector(fbb, used), gotVector = GS_ITEM_COMBINATION_ACK.CreateRewardItemCurVector(fbb, got);
                    fbb.Finish(GS_ITEM_COMBINATION_ACK.CreateGS_ITEM_COMBINATION_ACK(fbb, 0, req.CombKind, req.CombCount, usedVector, gotVector).Value);
                }
            }
            Send(user, ePACKET_ID.GS_ITEM_COMBINATION_ACK, fbb);
        }

        const int FORGE_STONE = 31001; // the forge stone (ItemInfo type 31, FORGE_EQUIP_ENCHANT)
        const int REFORGE_STEPS = 4, REFORGE_MAX_GRADE = 6; // 6: the tier where the client stops asking

        /// <summary>
        /// The reforge's steps for a piece: step s uses s forge stones and raises the piece a tier
        /// with odds s in REFORGE_STEPS, else it stays (guesses: no table the client reads gives them).
        /// </summary>
        static VectorOffset ReforgeSteps(FlatBufferBuilder fbb, GameUser.Equipment piece)
        {
            var steps = new Offset<REFORGE_DATA>[REFORGE_STEPS];
            for (int s = 1; s <= REFORGE_STEPS; s++)
            {
                int up = s * FullRatio / REFORGE_STEPS;
                VectorOffset ratios = REFORGE_DATA.CreateRatiosVector(fbb, new[] { EQUIP_RATIO.CreateEQUIP_RATIO(fbb, piece.Grade, FullRatio - up),
                    EQUIP_RATIO.CreateEQUIP_RATIO(fbb, piece.Grade + 1, up) });
                steps[s - 1] = REFORGE_DATA.CreateREFORGE_DATA(fbb, s, ratios, 0, ITEM.CreateITEM(fbb, FORGE_STONE, s), ITEM.CreateITEM(fbb, FORGE_STONE, s));
            }
            return GS_EQUIPMENT_REFORGE_DATA_GET_ACK.CreateReforgeDataVector(fbb, steps);
        }

        /// <summary>The steps a kept piece below the top tier can be reforged with.</summary>
        void GS_EQUIPMENT_REFORGE_DATA_GET_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_REFORGE_DATA_GET_REQ.GetRootAsGS_EQUIPMENT_REFORGE_DATA_GET_REQ(body);
            var fbb = new FlatBufferBuilder(256);
            lock (user)
            {
                GameUser.Equipment piece = user.Equipments.Find(e => e.Id == req.EquipID && e.State == 0 && e.Grade < REFORGE_MAX_GRADE);
                if (piece == null)
                {
                    fbb.Finish(GS_EQUIPMENT_REFORGE_DATA_GET_ACK.CreateGS_EQUIPMENT_REFORGE_DATA_GET_ACK(fbb, (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID, req.EquipID).Value);
                }
                else
                {
                    VectorOffset steps = ReforgeSteps(fbb, piece);
                    Offset<EQUIP_REFORGE_BUFF> buff = EQUIP_REFORGE_BUFF.CreateEQUIP_REFORGE_BUFF(fbb, piece.Id, Count: piece.Reforges);
                    fbb.Finish(GS_EQUIPMENT_REFORGE_DATA_GET_ACK.CreateGS_EQUIPMENT_REFORGE_DATA_GET_ACK(fbb, 0, piece.Id, 0, buff, steps).Value);
                }
            }
            Send(user, ePACKET_ID.GS_EQUIPMENT_REFORGE_DATA_GET_ACK, fbb);
        }

        /// <summary>
        /// Reforges a kept piece at the step asked: its stones are taken, and at the step's odds the
        /// piece rises a tier (its options the new tier's, its look the CraftEquipmentAppearanceInfo
        /// row of its part and tier if there is one), else it stays.
        /// </summary>
        void GS_EQUIPMENT_REFORGE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_EQUIPMENT_REFORGE_REQ.GetRootAsGS_EQUIPMENT_REFORGE_REQ(body);
            var fbb = new FlatBufferBuilder(256);
            lock (user)
            {
                GameUser.Equipment piece = user.Equipments.Find(e => e.Id == req.EquipID && e.State == 0 && e.Grade < REFORGE_MAX_GRADE);
                user.Items.TryGetValue(FORGE_STONE, out int held);
                int step = req.StepNumber;
                if (piece == null || step < 1 || step > REFORGE_STEPS || held < step)
                {
                    fbb.Finish(GS_EQUIPMENT_REFORGE_ACK.CreateGS_EQUIPMENT_REFORGE_ACK(fbb, (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID).Value);
                }
                else
                {
                    int before = piece.Grade;
                    if (s_tier.Next(FullRatio) < step * FullRatio / REFORGE_STEPS)
                    {
                        piece.Grade++;
                        JObject look = Tables.Rows("CraftEquipmentAppearanceInfo", "CraftEquipmentAppearanceInfos").Cast<JObject>()
                            .FirstOrDefault(r => (int)r["EquipmentSlot"] == piece.Type && (int)r["Group"] == piece.Grade);
                        if (look != null)
                            piece.Image = (short)look["Kind"];
                        SetOptions(piece);
                    }
                    piece.Reforges++;
                    int left = AddItem(user, FORGE_STONE, -step);
                    VectorOffset steps = ReforgeSteps(fbb, piece);
                    Offset<EQUIP_REFORGE_BUFF> buff = EQUIP_REFORGE_BUFF.CreateEQUIP_REFORGE_BUFF(fbb, piece.Id, Count: piece.Reforges);
                    Offset<EQUIPMENT> equip = EquipmentTable(fbb, piece);
                    fbb.Finish(GS_EQUIPMENT_REFORGE_ACK.CreateGS_EQUIPMENT_REFORGE_ACK(fbb, 0, before, equip, buff, steps, 0, REFORGE_MAX_GRADE,
                        ITEM.CreateITEM(fbb, FORGE_STONE, step), ITEM.CreateITEM(fbb, FORGE_STONE, left), step, REFORGE_STEPS).Value);
                }
            }
            Send(user, ePACKET_ID.GS_EQUIPMENT_REFORGE_ACK, fbb);
        }

        /// <summary>
        /// Why the factory on the lot can't make count missiles of the kind (the game's result
        /// code), or 0. The factory's BuildingInfo row bounds the tier and the port's missiles
        /// (Value0: those held, made and waiting) and the count (Value1), as the client reads them.
        /// </summary>
        static int MissileRefusal(GameUser user, JObject row, GameUser.Building factory, int kind, int count)
        {
            JObject factoryRow = factory == null ? null : BuildingRow(factory.Kind, factory.Level);
            int room = factoryRow == null ? 0 : (int)factoryRow["Value0"] - user.Missiles.Values.Sum() - (user.MissileBuilding?.Count ?? 0)
                - user.MissilesWaiting.Values.Sum(m => m.Count);
            return row == null || factoryRow == null || count <= 0 || count > (int)factoryRow["Value1"] || kind > (int)factoryRow["Value0"] || count > room
                ? (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID : 0;
        }

        const long MISSILE_IDX_BASE = 8000000; // the factory's work indexes (a guess: no caller shows them)

        /// <summary>
        /// Missiles made over time in the missile factory: the MissileInfo row's costs times the
        /// count are taken now, and the missiles wait at the factory when the row's time times the
        /// count has passed (CompleteMissileBuild). One build at a time.
        /// </summary>
        void GS_COMMAND_MISSILE_TYPE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_COMMAND_MISSILE_TYPE_REQ.GetRootAsGS_COMMAND_MISSILE_TYPE_REQ(body);
            if (Cannon(req.Kind) is JObject cannon)
            {
                ForgeCannons(user, req, cannon);
                return;
            }
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                JObject row = Tables.Find("MissileInfo", "MissileInfos", "Kind", req.Kind);
                GameUser.Building factory = user.Buildings.Find(b => b.PosIndex == req.PosIndex && b.Kind == GameDefine.KIND_BUILD_MISSILEFACTORY);
                int result = MissileRefusal(user, row, factory, req.Kind, req.Cnt);
                if (result == 0 && user.MissileBuilding != null)
                    result = (int)Defines.NetResultCode.ERR_ALREADY_WORKING;
                if (result == 0)
                    result = ArmyLack(user, row, req.Cnt);
                GameUser.MissileBuild build = null;
                if (result == 0)
                {
                    user.Food -= ArmyCost(row, "BuildFood", req.Cnt);
                    user.Iron -= ArmyCost(row, "BuildIron", req.Cnt);
                    user.Oil -= ArmyCost(row, "BuildOil", req.Cnt);
                    user.Silver -= ArmyCost(row, "BuildSilver", req.Cnt);
                    long now = Now();
                    build = user.MissileBuilding = new GameUser.MissileBuild { Idx = MISSILE_IDX_BASE + ++user.MissileWorks, FactoryIdx = factory.Idx,
                        Kind = req.Kind, Count = req.Cnt, StartTime = now, CompleteTime = now + ArmyCost(row, "BuildTime", req.Cnt) };
                }
                fbb.Finish(GS_COMMAND_MISSILE_TYPE_ACK.CreateGS_COMMAND_MISSILE_TYPE_ACK(fbb, result, factory?.Idx ?? 0, build?.Idx ?? 0, req.CommandType, req.Kind, req.Cnt,
                    factory?.Level ?? 0, req.PosIndex, user.Food, user.Iron, user.Oil, user.Silver, user.Gold, build?.StartTime ?? 0, build?.CompleteTime ?? 0).Value);
            }
            Send(user, ePACKET_ID.GS_COMMAND_MISSILE_TYPE_ACK, fbb);
        }

        /// <summary>The cannon's ItemInfo row (UseType FORGE_CANNON) when the kind is no missile, else null.</summary>
        static JObject Cannon(int kind)
        {
            JObject item = Tables.Find("MissileInfo", "MissileInfos", "Kind", kind) == null ? Tables.Find("ItemInfo", "ItemInfos", "Kind", kind) : null;
            return (int?)item?["UseType"] == (int)GameDefine.eITEM_USE_TYPE.FORGE_CANNON ? item : null;
        }

        /// <summary>
        /// Cannons forged in the missile factory (the cannon forge asks with the cannon's item kind):
        /// the count times its ItemInfo row's Value1 to Value4 (food, iron, oil, silver) and Value5
        /// seconds, as the forge shows them; forged at once, the lacking resources and the time are
        /// paid in gold, as the forge's gold price. The build is the factory's one build; at its end
        /// the cannons are the player's items (CompleteMissileBuild).
        /// </summary>
        void ForgeCannons(GameUser user, PROTOCOL.FLATBUFFERS.GS_COMMAND_MISSILE_TYPE_REQ req, JObject cannon)
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                GameUser.Building factory = user.Buildings.Find(b => b.PosIndex == req.PosIndex && b.Kind == GameDefine.KIND_BUILD_MISSILEFACTORY);
                long[] cost = Enumerable.Range(1, 5).Select(i => ArmyCost(cannon, "Value" + i, req.Cnt)).ToArray();
                bool now = req.ImmediateComplete != 0;
                long gold = !now ? 0 : GoldFor(cost[0] - user.Food, "ResourceValueFoodPerGold") + GoldFor(cost[1] - user.Iron, "ResourceValueIronPerGold")
                    + GoldFor(cost[2] - user.Oil, "ResourceValueOilPerGold") + GoldFor(cost[3] - user.Silver, "ResourceValueSilverPerGold") + GoldFor(cost[4], "TimeValuePerGold");
                int result = factory == null || req.Cnt <= 0 ? (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID
                    : user.MissileBuilding != null ? (int)Defines.NetResultCode.ERR_ALREADY_WORKING
                    : now ? (gold > user.Gold ? -50 : 0) // the client's code for too little gold
                    : cost[0] > user.Food ? (int)eRESULT.NOT_ENOUGH_FOOD : cost[1] > user.Iron ? (int)eRESULT.NOT_ENOUGH_IRON
                    : cost[2] > user.Oil ? (int)eRESULT.NOT_ENOUGH_OIL : cost[3] > user.Silver ? (int)eRESULT.NOT_ENOUGH_SILVER : 0;
                GameUser.MissileBuild build = null;
                if (result == 0)
                {
                    user.Food = Math.Max(0, user.Food - cost[0]);
                    user.Iron = Math.Max(0, user.Iron - cost[1]);
                    user.Oil = Math.Max(0, user.Oil - cost[2]);
                    user.Silver = Math.Max(0, user.Silver - cost[3]);
                    user.Gold -= gold;
                    long start = Now();
                    build = user.MissileBuilding = new GameUser.MissileBuild { Idx = MISSILE_IDX_BASE + ++user.MissileWorks, FactoryIdx = factory.Idx,
                        Kind = req.Kind, Count = req.Cnt, StartTime = start, CompleteTime = now ? start : start + cost[4] };
                }
                fbb.Finish(GS_COMMAND_MISSILE_TYPE_ACK.CreateGS_COMMAND_MISSILE_TYPE_ACK(fbb, result, factory?.Idx ?? 0, build?.Idx ?? 0, req.CommandType, req.Kind, req.Cnt,
                    factory?.Level ?? 0, req.PosIndex, user.Food, user.Iron, user.Oil, user.Silver, user.Gold, build?.StartTime ?? 0, build?.CompleteTime ?? 0).Value);
            }
            Send(user, ePACKET_ID.GS_COMMAND_MISSILE_TYPE_ACK, fbb);
            CompleteMissileBuild(user); // forged at once: it ends now
        }

        /// <summary>
        /// Ends the factory's build once its time has passed (asked with the other works,
        /// Buildings): the game hears of the work's end (no item kind: the missiles are no items),
        /// then that its missiles wait at the factory (GS_WORK_REWARD_STANDBY_NFY, the work's
        /// command type), to be taken with GS_WORK_REWARD_REQ.
        /// </summary>
        static void CompleteMissileBuild(GameUser user)
        {
            FlatBufferBuilder work = new FlatBufferBuilder(64), waiting = new FlatBufferBuilder(64);
            lock (user)
            {
                GameUser.MissileBuild build = user.MissileBuilding;
                if (build == null || build.CompleteTime > Now())
                    return;
                user.MissileBuilding = null;
                if (Cannon(build.Kind) != null)
                {
                    // Forged cannons are items: the game hears of their kind and the count now held.
                    user.Items.TryGetValue(build.Kind, out int held);
                    user.Items[build.Kind] = held + build.Count;
                    work.Finish(GS_WORK_COMPLETE_NFY.CreateGS_WORK_COMPLETE_NFY(work, build.Idx, build.FactoryIdx, (sbyte)GameDefine.eCOMMAND_TYPE.MISSILE_TYPE, build.Kind,
                        held + build.Count, Gold_Cur: user.Gold, ProductionStartTime: Now()).Value);
                    waiting = null;
                }
                else
                {
                    user.MissilesWaiting[build.Idx] = build;
                    work.Finish(GS_WORK_COMPLETE_NFY.CreateGS_WORK_COMPLETE_NFY(work, build.Idx, build.FactoryIdx, (sbyte)GameDefine.eCOMMAND_TYPE.MISSILE_TYPE,
                        Gold_Cur: user.Gold, ProductionStartTime: Now()).Value);
                    waiting.Finish(GS_WORK_REWARD_STANDBY_NFY.CreateGS_WORK_REWARD_STANDBY_NFY(waiting, 0, build.Idx, build.FactoryIdx,
                        (sbyte)GameDefine.eCOMMAND_TYPE.MISSILE_TYPE, build.Kind, build.Count).Value);
                }
            }
            Send(user, ePACKET_ID.GS_WORK_COMPLETE_NFY, work);
            if (waiting != null)
                Send(user, ePACKET_ID.GS_WORK_REWARD_STANDBY_NFY, waiting);
        }

        /// <summary>
        /// The missiles waiting at the factory are taken into the port: the game hears of them
        /// (GS_WORK_REWARD_STANDBY_COMPLETE_NFY with the kind and count made); likewise the units
        /// waiting at the barracks (GameServer.Army) join the player's.
        /// </summary>
        void GS_WORK_REWARD_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_WORK_REWARD_REQ.GetRootAsGS_WORK_REWARD_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(16), taken = null;
            lock (user)
            {
                int result = user.MissilesWaiting.TryGetValue(req.WorkIDX, out GameUser.MissileBuild build) || user.TrainingsWaiting.ContainsKey(req.WorkIDX)
                    ? 0 : (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID;
                if (user.TrainingsWaiting.TryGetValue(req.WorkIDX, out GameUser.Training training))
                {
                    user.TrainingsWaiting.Remove(training.Idx);
                    user.Units.TryGetValue(training.Kind, out int count);
                    user.Units[training.Kind] = count + training.Count;
                    taken = new FlatBufferBuilder(64);
                    taken.Finish(GS_WORK_REWARD_STANDBY_COMPLETE_NFY.CreateGS_WORK_REWARD_STANDBY_COMPLETE_NFY(taken, training.Idx, training.BarrackIdx,
                        (sbyte)GameDefine.eCOMMAND_TYPE.TRAIN_ARMY, training.Kind, training.Count, Gold_Cur: (int)user.Gold).Value);
                }
                else if (result == 0)
                {
                    user.MissilesWaiting.Remove(build.Idx);
                    user.Missiles.TryGetValue(build.Kind, out int count);
                    user.Missiles[build.Kind] = count + build.Count;
                    taken = new FlatBufferBuilder(64);
                    taken.Finish(GS_WORK_REWARD_STANDBY_COMPLETE_NFY.CreateGS_WORK_REWARD_STANDBY_COMPLETE_NFY(taken, build.Idx, build.FactoryIdx,
                        (sbyte)GameDefine.eCOMMAND_TYPE.MISSILE_TYPE, build.Kind, build.Count, Gold_Cur: (int)user.Gold).Value);
                }
                fbb.Finish(GS_WORK_REWARD_ACK.CreateGS_WORK_REWARD_ACK(fbb, result).Value);
            }
            Send(user, ePACKET_ID.GS_WORK_REWARD_ACK, fbb);
            if (taken != null)
                Send(user, ePACKET_ID.GS_WORK_REWARD_STANDBY_COMPLETE_NFY, taken);
        }

        /// <summary>
        /// Missiles scrapped: they go, and the player gets back the share of their costs that the
        /// factory's row gives (BuildingInfo Value3, per 10,000), as the client's popup shows it.
        /// </summary>
        void GS_MISSILE_DELETE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_MISSILE_DELETE_REQ.GetRootAsGS_MISSILE_DELETE_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                user.Missiles.TryGetValue(req.MissileKind, out int owned);
                JObject row = Tables.Find("MissileInfo", "MissileInfos", "Kind", req.MissileKind);
                GameUser.Building factory = user.Buildings.Find(b => b.Kind == GameDefine.KIND_BUILD_MISSILEFACTORY);
                JObject factoryRow = factory == null ? null : BuildingRow(factory.Kind, factory.Level);
                int result = row == null || req.MissileCountSub <= 0 || req.MissileCountSub > owned ? (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID : 0;
                if (result == 0)
                {
                    float rate = (factoryRow?["Value3"] != null ? (float)factoryRow["Value3"] : 0f) / 10000f;
                    user.Food += (long)(ArmyCost(row, "BuildFood", req.MissileCountSub) * rate);
                    user.Iron += (long)(ArmyCost(row, "BuildIron", req.MissileCountSub) * rate);
                    user.Oil += (long)(ArmyCost(row, "BuildOil", req.MissileCountSub) * rate);
                    user.Silver += (long)(ArmyCost(row, "BuildSilver", req.MissileCountSub) * rate);
                    owned -= req.MissileCountSub;
                    user.Missiles[req.MissileKind] = owned;
                }
                fbb.Finish(GS_MISSILE_DELETE_ACK.CreateGS_MISSILE_DELETE_ACK(fbb, result, user.Uid, req.MissileKind, owned, result == 0 ? req.MissileCountSub : 0,
                    user.Food, user.Iron, user.Oil, user.Silver).Value);
            }
            Send(user, ePACKET_ID.GS_MISSILE_DELETE_ACK, fbb);
        }

        /// <summary>
        /// Missiles made at once in the missile factory: the player pays what he holds of
        /// the MissileInfo row's costs times the count, and gold for the rest and for the time, at
        /// ConstInfo's rates as the barracks' training at once; the missiles are his at once
        /// (MissileRefusal bounds them). The client reads the answer as the army's.
        /// </summary>
        void GS_IMMEDIATE_COMMAND_MISSILE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_IMMEDIATE_COMMAND_MISSILE_REQ.GetRootAsGS_IMMEDIATE_COMMAND_MISSILE_REQ(body);
            FlatBufferBuilder fbb = new FlatBufferBuilder(128);
            lock (user)
            {
                JObject row = Tables.Find("MissileInfo", "MissileInfos", "Kind", req.Kind);
                GameUser.Building factory = user.Buildings.Find(b => b.PosIndex == req.PosIndex && b.Kind == GameDefine.KIND_BUILD_MISSILEFACTORY);
                int result = MissileRefusal(user, row, factory, req.Kind, req.Cnt);
                long food = 0, iron = 0, oil = 0, silver = 0, gold = 0;
                if (result == 0)
                {
                    food = ArmyCost(row, "BuildFood", req.Cnt);
                    iron = ArmyCost(row, "BuildIron", req.Cnt);
                    oil = ArmyCost(row, "BuildOil", req.Cnt);
                    silver = ArmyCost(row, "BuildSilver", req.Cnt);
                    gold = GoldFor(food - user.Food, "ResourceValueFoodPerGold") + GoldFor(iron - user.Iron, "ResourceValueIronPerGold")
                        + GoldFor(oil - user.Oil, "ResourceValueOilPerGold") + GoldFor(silver - user.Silver, "ResourceValueSilverPerGold")
                        + GoldFor(ArmyCost(row, "BuildTime", req.Cnt), "TimeValuePerGold");
                    if (gold > user.Gold)
                        result = -50; // the client's code for too little gold
                }
                if (result == 0)
                {
                    user.Food = Math.Max(0, user.Food - food);
                    user.Iron = Math.Max(0, user.Iron - iron);
                    user.Oil = Math.Max(0, user.Oil - oil);
                    user.Silver = Math.Max(0, user.Silver - silver);
                    user.Gold -= gold;
                    user.Missiles.TryGetValue(req.Kind, out int count);
                    user.Missiles[req.Kind] = count + req.Cnt;
                }
                user.Missiles.TryGetValue(req.Kind, out int missiles);
                fbb.Finish(GS_IMMEDIATE_COMMAND_ARMY_ACK.CreateGS_IMMEDIATE_COMMAND_ARMY_ACK(fbb, result, factory?.Idx ?? 0, req.Kind, missiles, factory?.Level ?? 0, req.PosIndex,
                    user.Food, user.Iron, user.Oil, user.Silver, user.Gold).Value);
            }
            Send(user, ePACKET_ID.GS_IMMEDIATE_COMMAND_MISSILE_ACK, fbb);
        }
            /// <summary>
        /// Forged items scrapped from the forge's detail (ForgeDetailDlg): the count asked is
        /// taken from what the player holds of the kind, if he holds that many; nothing comes back.
        /// </summary>
        void GS_FORGE_DELETE_REQ(GameUser user, ByteBuffer body)
        {
            var req = PROTOCOL.FLATBUFFERS.GS_FORGE_DELETE_REQ.GetRootAsGS_FORGE_DELETE_REQ(body);
            var fbb = new FlatBufferBuilder(64);
            lock (user)
            {
                user.Items.TryGetValue(req.ItemKind, out int held);
                int result = Tables.Find("ItemInfo", "ItemInfos", "Kind", req.ItemKind) == null || req.ItemCountSub <= 0 || req.ItemCountSub > held
                    ? (int)PROTOCOL.ERROR_CODE.ERR_MSG_INVALID : 0;
                if (result == 0)
                    held = AddItem(user, req.ItemKind, -req.ItemCountSub);
                fbb.Finish(GS_FORGE_DELETE_ACK.CreateGS_FORGE_DELETE_ACK(fbb, result, user.Uid, req.ItemKind, held, result == 0 ? req.ItemCountSub : 0).Value);
            }
            Send(user, ePACKET_ID.GS_FORGE_DELETE_ACK, fbb);
        }

        /// <summary>
        /// The harvest of all the port's resource buildings at once (the harvest center's head-up):
        /// each takes what it made since it last began to fill, as its own harvest does
        /// (GS_PRODUCTION_REQ: its BuildingInfo row's Value0 an hour, up to Value1), and each
        /// resource's gain and new total are told by building kind.
        /// </summary>
        void GS_PRODUCTION_ALL_REQ(GameUser user, ByteBuffer body)
        {
            var fbb = new FlatBufferBuilder(256);
            lock (user)
            {
                long now = Now();
                var buildings = new List<Offset<PRODUCTION_BUILDING>>();
                var gains = new Dictionary<int, long>();
                foreach (GameUser.Building building in user.Buildings)
                {
                    JObject row = BuildingRow(building.Kind, building.Level);
                    if (row == null || building.Kind < GameDefine.KIND_BUILD_FARM || building.Kind > GameDefine.KIND_BUILD_SILVERMINE)
                        continue;
                    long made = Math.Min(Cost(row, "Value0") * (now - user.ProductionStartOf(building.Idx)) / 3600, Cost(row, "Value1"));
                    gains.TryGetValue(building.Kind, out long gain);
                    gains[building.Kind] = gain + made;
                    user.ProductionStart[building.Idx] = now;
                    buildings.Add(PRODUCTION_BUILDING.CreatePRODUCTION_BUILDING(fbb, building.Idx, (int)made, now, (short)building.PosIndex, (int)made));
                }
                var kinds = new List<Offset<PRODUCTION_KIND>>();
                foreach (KeyValuePair<int, long> gain in gains)
                {
                    long total = gain.Key == GameDefine.KIND_BUILD_FARM ? (user.Food += gain.Value)
                        : gain.Key == GameDefine.KIND_BUILD_IRON ? (user.Iron += gain.Value)
                        : gain.Key == GameDefine.KIND_BUILD_OIL ? (user.Oil += gain.Value)
                        : (user.Silver += gain.Value);
                    kinds.Add(PRODUCTION_KIND.CreatePRODUCTION_KIND(fbb, gain.Key, (int)gain.Value, total));
                }
                VectorOffset buildingVector = GS_PRODUCTION_ALL_ACK.CreateProductBuildingVector(fbb, buildings.ToArray());
                VectorOffset kindVector = GS_PRODUCTION_ALL_ACK.CreateProductKindVector(fbb, kinds.ToArray());
                fbb.Finish(GS_PRODUCTION_ALL_ACK.CreateGS_PRODUCTION_ALL_ACK(fbb, 0, buildingVector, kindVector).Value);
            }
            Send(user, ePACKET_ID.GS_PRODUCTION_ALL_ACK, fbb);
        }
    }
}

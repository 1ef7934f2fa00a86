// The game server stand-in's sea field: where each territory's isle stands, the field window that
// the client asks for around its camera (the isles on it), and the player's bookmarks' deletion.
using System.Collections.Generic;
using System.Linq;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;

namespace Servers
{
    public sealed partial class GameUser
    {
        /// <summary>
        /// The isle's cell on the field: the stand-in lays the territories out on a grid of 8 cells by
        /// their uid, inside the shipped field (a guess: the real server picks a free spot).
        /// </summary>
        public short CellX { get { return (short)(16 + Uid % 12 * 8); } }

        public short CellY { get { return (short)(16 + Uid / 12 % 12 * 8); } }
    }

    public sealed partial class GameServer
    {
        /// <summary>The cells of a block of the shipped field map (Main/FieldMaps/fieldmap.txt: 128 cells, 8 blocks).</summary>
        public const int FIELD_BLOCK_CELLS = 16;

        /// <summary>Whether the cell is on the 3x3 blocks around the block asked for.</summary>
        static bool InWindow(int x, int y, int blockX, int blockY)
        {
            return System.Math.Abs(x / FIELD_BLOCK_CELLS - blockX) <= 1 && System.Math.Abs(y / FIELD_BLOCK_CELLS - blockY) <= 1;
        }

        /// <summary>The field around the block the client's camera stands on: the isles of the players of its server there, and their monsters' lairs (GameServer.FieldAttacks).</summary>
        void GS_FIELD_WINDOW_INFO_REQ(GameUser user, ByteBuffer body)
        {
            PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_INFO_REQ req = PROTOCOL.FLATBUFFERS.GS_FIELD_WINDOW_INFO_REQ.GetRootAsGS_FIELD_WINDOW_INFO_REQ(body);
            List<GameUser> lords = Users.Concat(territories.Values.SelectMany(l => { lock (l) return l.ToList(); })).Distinct()
                .Where(u => u.ServerID == user.ServerID && InWindow(u.CellX, u.CellY, req.BlockX, req.BlockY)).ToList();

            FlatBufferBuilder fbb = new FlatBufferBuilder(512);
            Offset<FIELD_ISLE>[] isles = lords.Select(u => FIELD_ISLE.CreateFIELD_ISLE(fbb, FIELD_ISLE.CreateCharNameVector(fbb, TKString.StringBytes(u.NickName)),
                u.Uid, PosX: u.CellX, PosY: u.CellY, Level: u.CastleLevel, UserSN: u.Uid, LordLevel: u.Level)).ToArray();
            VectorOffset isleVector = GS_FIELD_WINDOW_INFO_ACK.CreateIsleVector(fbb, isles);
            short monsterCount;
            VectorOffset monsterVector = MonsterHouseVector(fbb, user, req.BlockX, req.BlockY, out monsterCount);
            fbb.Finish(GS_FIELD_WINDOW_INFO_ACK.CreateGS_FIELD_WINDOW_INFO_ACK(fbb, Isle_Cnt: (short)isles.Length, Monster_Cnt: monsterCount, MonsterOffset: monsterVector,
                IsleOffset: isleVector, refresh: (sbyte)(req.Force ? 1 : 0)).Value);
            Send(user, ePACKET_ID.GS_FIELD_WINDOW_INFO_ACK, fbb);
        }

        /// <summary>The bookmark of that id leaves the player's bookmarks (GameServer.Mail keeps them).</summary>
        void GS_BOOKMARK_DELETE_REQ(GameUser user, ByteBuffer body)
        {
            short id = PROTOCOL.FLATBUFFERS.GS_BOOKMARK_DELETE_REQ.GetRootAsGS_BOOKMARK_DELETE_REQ(body).BookmarkID;
            lock (user.Bookmarks)
                user.Bookmarks.RemoveAll(b => b.ID == id);
            FlatBufferBuilder fbb = new FlatBufferBuilder(32);
            fbb.Finish(GS_BOOKMARK_DELETE_ACK.CreateGS_BOOKMARK_DELETE_ACK(fbb, 0, id).Value);
            Send(user, ePACKET_ID.GS_BOOKMARK_DELETE_ACK, fbb);
        }
    }
}

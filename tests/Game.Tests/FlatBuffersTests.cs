using System;
using System.IO;
using System.Text;
using Datas;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using Xunit;

namespace Game.Tests
{
    using GUILD_SKILL_INFO = PROTOCOL.FLATBUFFERS.GUILD_SKILL_INFO;

    public class FlatBuffersTests
    {
        static byte[] Utf8(string s) { return Encoding.UTF8.GetBytes(s); }

        static string Text(ArraySegment<byte>? bytes) { return Encoding.UTF8.GetString(bytes.Value.Array, bytes.Value.Offset, bytes.Value.Count); }

        /// <summary>
        /// A guild-join answer built with its Create methods, sent as bytes, read back through its accessors:
        /// scalars, name strings (byte vectors), the nested member table and the vector of skill tables.
        /// </summary>
        [Fact]
        public void GuildJoinAnswerRoundTrips()
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(1);
            VectorOffset memberName = GUILDMEMBER.CreateCharNameVector(fbb, Utf8("선장 Kim"));
            Offset<GUILDMEMBER> member = GUILDMEMBER.CreateGUILDMEMBER(fbb, PersonID: 77L, Rank: 3, CharNameOffset: memberName);
            Offset<GUILD_SKILL_INFO>[] skills = {
                GUILD_SKILL_INFO.CreateGUILD_SKILL_INFO(fbb, GuildID: 900L, Kind: 11, Level: 2, Type: -1),
                GUILD_SKILL_INFO.CreateGUILD_SKILL_INFO(fbb, GuildID: 900L, Kind: 12, Level: 5, Type: 4),
            };
            VectorOffset skillVector = GS_GUILD_MEMBER_JOIN_ACK.CreateGuildSkillVector(fbb, skills);
            VectorOffset newName = GS_GUILD_MEMBER_JOIN_ACK.CreateNameNewMemberVector(fbb, Utf8("Newcomer"));
            VectorOffset guildName = GS_GUILD_MEMBER_JOIN_ACK.CreateGuildNameVector(fbb, Utf8("Sea Wolves"));
            Offset<GS_GUILD_MEMBER_JOIN_ACK> ack = GS_GUILD_MEMBER_JOIN_ACK.CreateGS_GUILD_MEMBER_JOIN_ACK(fbb,
                Result: 1, PersonID: 5000000000L, PersonID_NewMember: 77L, Name_NewMemberOffset: newName, Level: 12,
                bApprove: -2, GuildNameOffset: guildName, GuildMemberOffset: member, CurGuildID: 900L, GuildSkillOffset: skillVector);
            GS_GUILD_MEMBER_JOIN_ACK.FinishGS_GUILD_MEMBER_JOIN_ACKBuffer(fbb, ack);
            byte[] sent = fbb.SizedByteArray();

            GS_GUILD_MEMBER_JOIN_ACK read = GS_GUILD_MEMBER_JOIN_ACK.GetRootAsGS_GUILD_MEMBER_JOIN_ACK(new ByteBuffer(sent));

            Assert.Equal(1, read.Result);
            Assert.Equal(5000000000L, read.PersonID);
            Assert.Equal(77L, read.PersonIDNewMember);
            Assert.Equal((short)12, read.Level);
            Assert.Equal((sbyte)-2, read.BApprove);
            Assert.Equal(900L, read.CurGuildID);
            Assert.Equal(0L, read.ApplicantGuildID);
            Assert.Equal("Newcomer", Text(read.GetNameNewMemberBytes()));
            Assert.Equal("Sea Wolves", Text(read.GetGuildNameBytes()));
            Assert.Equal((byte)'S', read.GetGuildName(0));

            GUILDMEMBER m = read.GuildMember;
            Assert.Equal(77L, m.PersonID);
            Assert.Equal((byte)3, m.Rank);
            Assert.Equal("선장 Kim", Text(m.GetCharNameBytes()));

            Assert.Equal(2, read.GuildSkillLength);
            Assert.Equal(11, read.GetGuildSkill(0).Kind);
            Assert.Equal((sbyte)-1, read.GetGuildSkill(0).Type);
            Assert.Equal(12, read.GetGuildSkill(1).Kind);
            Assert.Equal((short)5, read.GetGuildSkill(1).Level);
            Assert.Equal(0, read.GuildBuildsLength);
        }

        /// <summary>
        /// Fields left at their defaults are not written: the reader gives the defaults back, absent
        /// vectors have length 0 and an absent nested table reads as null.
        /// </summary>
        [Fact]
        public void AbsentFieldsReadAsDefaults()
        {
            FlatBufferBuilder fbb = new FlatBufferBuilder(1);
            GS_GUILD_MEMBER_JOIN_ACK.FinishGS_GUILD_MEMBER_JOIN_ACKBuffer(fbb, GS_GUILD_MEMBER_JOIN_ACK.CreateGS_GUILD_MEMBER_JOIN_ACK(fbb, Result: 0, Level: 3));
            byte[] small = fbb.SizedByteArray();

            GS_GUILD_MEMBER_JOIN_ACK read = GS_GUILD_MEMBER_JOIN_ACK.GetRootAsGS_GUILD_MEMBER_JOIN_ACK(new ByteBuffer(small));

            Assert.Equal((short)3, read.Level);
            Assert.Equal(0, read.Result);
            Assert.Equal(0L, read.PersonID);
            Assert.Equal(0, read.NameNewMemberLength);
            Assert.Null(read.GetGuildNameBytes());
            Assert.Null(read.GuildMember);
            Assert.Equal(0, read.GuildSkillLength);
            // Only the short Level is written: root offset, vtable and table stay well under the size of a full packet.
            Assert.True(small.Length <= 32, "buffer holds only the written field, " + small.Length + " bytes");
        }
    }

    [CollectionDefinition("Application folders", DisableParallelization = true)]
    public class ApplicationFoldersCollection { }

    // Sets the player's folders and the asset loader's mode, both global: runs alone, and puts them back.
    [Collection("Application folders")]
    public class DataTableTests
    {
        // A table string is a length-prefixed UTF-8 vector; no file of the game builds one, so the test lays it out.
        static StringOffset Text(FlatBufferBuilder fbb, string s)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(s);
            fbb.StartVector(1, bytes.Length, 1);
            for (int i = bytes.Length - 1; i >= 0; i--)
                fbb.AddByte(bytes[i]);
            return new StringOffset(fbb.EndVector().Value);
        }

        /// <summary>
        /// The black-market buff table, written with its own Create methods into the game's data folder, is
        /// read the way the game reads it: Assets.Bundles loads the TextAsset (resource mode, as the bundle
        /// index is built once a run), and BmBuffInfo.Find looks rows up by kind.
        /// </summary>
        [Fact]
        public void BuffTableLoadsThroughTheGamesAssetLoader()
        {
            string oldData = UnityEngine.Application.dataPath, oldPersistent = UnityEngine.Application.persistentDataPath;
            string root = Path.Combine(Path.GetTempPath(), "buff-table-datas-" + System.Guid.NewGuid().ToString("N"));
            UnityEngine.Application.SetFolders(Path.Combine(root, "Data"), Path.Combine(root, "Persistent"));
            Assets.Bundles.SetMode(Assets.Bundles.Modes.ResourceMode);
            try
            {
                FlatBufferBuilder fbb = new FlatBufferBuilder(1);
                Offset<BmBuffInfoData>[] rows = {
                    BmBuffInfoData.CreateBmBuffInfoData(fbb, kind: 2001, nameOffset: Text(fbb, "BM_BUFF_GATHER"), buffItemKind: 31),
                    BmBuffInfoData.CreateBmBuffInfoData(fbb, kind: 2002, nameOffset: Text(fbb, "BM_BUFF_ATTACK"), buffItemKind: 32),
                };
                BmBuffInfoDatas.FinishBmBuffInfoDatasBuffer(fbb, BmBuffInfoDatas.CreateBmBuffInfoDatas(fbb, BmBuffInfoDatas.CreateBmBuffInfosVector(fbb, rows)));

                string tables = Path.Combine(UnityEngine.Application.dataPath, "Resources", "Datas");
                Directory.CreateDirectory(tables);
                File.WriteAllBytes(Path.Combine(tables, "BmBuffInfo.bytes"), fbb.SizedByteArray());

                BmBuffInfoData attack = BmBuffInfo.Find(2002);

                Assert.NotNull(attack);
                Assert.Equal("BM_BUFF_ATTACK", attack.Name);
                Assert.Equal(32, attack.BuffItemKind);
                Assert.Equal("BM_BUFF_GATHER", BmBuffInfo.Find(2001).Name);
                Assert.Null(BmBuffInfo.Find(2003));
                Assert.Equal(2, BmBuffInfo.Length);
                Assert.Null(BmBuffInfo.Get(2));
            }
            finally
            {
                // Back to the game's mode (player.settings; the game session's start sets it too), so
                // that the views a later test opens still load from the game's folder.
                Assets.Bundles.SetMode(Assets.Bundles.Modes.ResourceMode);
                UnityEngine.Application.SetFolders(oldData, oldPersistent);
            }
        }
    }
}

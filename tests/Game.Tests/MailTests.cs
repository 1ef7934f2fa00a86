using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net.Http;
using System.Text;
using Assets.Scripts.Network.WAS;
using FlatBuffers;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using Xunit;

namespace Game.Tests
{
    public class MailTests
    {
        /// <summary>A second account, signed in on the web server stand-in and logged in to the game server through the game's own connection class.</summary>
        sealed class SecondPlayer : BaseNet_Game
        {
            public readonly BlockingCollection<Tuple<ePACKET_ID, ByteBuffer>> Packets = new BlockingCollection<Tuple<ePACKET_ID, ByteBuffer>>();
            public readonly Servers.GameUser User;

            public SecondPlayer(string device)
            {
                string body = MiniJsonHelper.Serialize(new LoginAuthRequest { AccessToken = device, RefreshToken = device, Udid = device, DeviceID = device });
                using (HttpClient http = new HttpClient())
                    http.PostAsync(string.Format("http://127.0.0.1:{0}/one/game/LoginAuth", GameSession.Servers.Web.Port), new StringContent(body, Encoding.UTF8, "application/json")).Wait();
                Assert.True(ConnectGameServer("127.0.0.1", GameSession.Servers.Game.Port));
                Send(ePACKET_ID.GS_LOGIN_REQ, fbb => GS_LOGIN_REQ.CreateGS_LOGIN_REQ(fbb, GS_LOGIN_REQ.CreateIDVector(fbb, TKString.StringBytes(device)), GS_LOGIN_REQ.CreateAccessTokenVector(fbb, TKString.StringBytes(device))).Value);
                Next(ePACKET_ID.GS_LOGIN_ACK);
                User = GameSession.Servers.Game.FindUser(device);
            }

            protected override void OnReceivePacket(byte[] buffer, int index, PacketHeader header)
            {
                Packets.Add(Tuple.Create((ePACKET_ID)header.PacketId, new ByteBuffer((byte[])buffer.Clone(), index)));
            }

            protected override void OnNetworkError(NETWORK_ERROR error)
            {
            }

            public void Send(ePACKET_ID id, Func<FlatBufferBuilder, int> table)
            {
                FlatBufferBuilder fbb = new FlatBufferBuilder(256);
                fbb.Finish(table(fbb));
                byte[] body = fbb.SizedByteArray();
                SendPacket((int)id, body, 0, body.Length, (int)id, 0);
            }

            public ByteBuffer Next(ePACKET_ID id)
            {
                Tuple<ePACKET_ID, ByteBuffer> packet;
                while (Packets.TryTake(out packet, TimeSpan.FromSeconds(10)))
                    if (packet.Item1 == id)
                        return packet.Item2;
                throw new Xunit.Sdk.XunitException("no " + id);
            }

            /// <summary>Writes a letter as LetterWriteDlg sends it.</summary>
            public void SendLetter(long to, string title, string contents)
            {
                Send(ePACKET_ID.GS_MAIL_PERSONAL_SEND_REQ, fbb => GS_MAIL_PERSONAL_SEND_REQ.CreateGS_MAIL_PERSONAL_SEND_REQ(fbb, GS_MAIL_PERSONAL_SEND_REQ.CreateReceiverUIDVector(fbb, new[] { to }),
                    GS_MAIL_PERSONAL_SEND_REQ.CreateTitleVector(fbb, TKString.StringBytes(title)), GS_MAIL_PERSONAL_SEND_REQ.CreateContentsVector(fbb, TKString.StringBytes(contents)),
                    GS_MAIL_PERSONAL_SEND_REQ.CreateReceiverNameVector(fbb, TKString.StringBytes("x"))).Value);
                Assert.Equal(0, GS_MAIL_PERSONAL_SEND_ACK.GetRootAsGS_MAIL_PERSONAL_SEND_ACK(Next(ePACKET_ID.GS_MAIL_PERSONAL_SEND_ACK)).Result);
            }
        }

        [Fact]
        public void Explore()
        {
            GameSession.Home();
            Servers.GameUser me = GameSession.User;
            SecondPlayer second = new SecondPlayer("mail-second");
            try
            {
                second.SendLetter(me.Uid, "Supplies", "Meet me at dawn");
                UIFormManager.Instance.Push_UI<MailListDlg>("MailListDlg");
                UIFormManager.Instance.GetUIForm<MailListDlg>("MailListDlg", "UI Root").Show();
                string s = GameSession.Run("wait 20", "click Message", "wait 20", "show", "click Mail_List_01", "wait 20", "show", "click Button_Unlock", "wait 20", "show", "click Button_Wastebasket", "wait 20", "show");
                Console.WriteLine("KEEP " + me.Mails.Count + " " + (me.Mails.Count > 0 && me.Mails[0].IsKeep));
                Console.WriteLine(s);
                foreach (string e in GameSession.Exceptions) Console.WriteLine("EXC " + e);
            }
            finally
            {
                second.Close();
            }
        }
    }
}

namespace PROTOCOL
{
    public abstract partial class BaseNet_Game
    {
        /// <summary>
        /// The game server connection is the one NetFB.
        /// </summary>
        public static BaseNet_Game GetInstance()
        {
            return NetFB.Instance;
        }
    }

    /// <summary>
    /// The game server connection whose packets carry FlatBuffers tables. A received packet goes to
    /// the handler that NrReceiveGame registered for its id; a broken connection goes to
    /// ErrorNetworkHandler.
    /// </summary>
    public class NetFB : BaseNet_Game
    {
        private static readonly NetFB s_instance = new NetFB();
        private static bool s_isEncrypt = false;

        public static NetFB Instance
        {
            get { return s_instance; }
        }

        /// <summary>
        /// Whether the bodies of sent packets are encoded.
        /// </summary>
        public static bool IsEncrypt
        {
            get { return s_isEncrypt; }
            set
            {
                s_isEncrypt = value;
                MELLARO.Encrypter.SetIsEncrypt(value);
            }
        }

        private NetFB()
        {
        }

        // The receive thread hands packets and errors to the frame loop: their handlers change the scene.
        protected override void OnReceivePacket(byte[] buffer, int index, PacketHeader header)
        {
            UnityEngine.FrameLoop.Post(() => NrReceiveGame.Receive_GamePacket(buffer, index, header));
        }

        protected override void OnNetworkError(NETWORK_ERROR error)
        {
            UnityEngine.FrameLoop.Post(() => ErrorNetworkHandler.OnNetworkError(DEFINE.NETWORK_ERROR_TYPE.BASE, (int)error));
        }
    }
}

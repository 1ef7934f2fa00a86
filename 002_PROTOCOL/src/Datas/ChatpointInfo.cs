/*
 * ChatpointInfo loads rows from a FlatBuffers asset into a static list on first use and looks them
 * up by position or by Level.
 */
using System.Collections.Generic;

namespace Datas
{
    public class ChatpointInfo
    {
        static private bool isLoaded = false;
        static private List<ChatpointInfoData> datas = new List<ChatpointInfoData>();

        static public void Load()
        {
            var asset = Assets.Bundles.Load<UnityEngine.TextAsset>("Assets/Bundles/Datas/ChatpointInfo.bytes");
            FlatBuffers.ByteBuffer buffer = new FlatBuffers.ByteBuffer(asset.bytes);
            ChatpointInfoDatas data = ChatpointInfoDatas.GetRootAsChatpointInfoDatas(buffer);
            for (int i = 0; i < data.ChatpointInfosLength; i++)
            {
                var ChatpointInfoData = data.GetChatpointInfos(i);
                datas.Add(ChatpointInfoData);
            }
            // Set only after every row is appended; until then, each member that checks it will
            // call Load.
            isLoaded = true;
        }

        static public ChatpointInfoData Find(int level)
        {
            if (!isLoaded)
                Load();
            // Linear scan in asset order. The first row whose Level equals level is returned, so a
            // repeated level hides later rows; the result is null when no row matches.
            for (int i = 0; i < ChatpointInfo.Length; i++)
            {
                var find = ChatpointInfo.Get(i);
                if (find.Level == level)
                {
                    return find;
                }
            }
            return null;
        }

        static public ChatpointInfoData Get(int index)
        {
            if (!isLoaded)
                Load();
            // Indexes at or past Length give null; a negative index reaches the list indexer,
            // which throws.
            if (index >= Length)
                return null;
            return datas[index];
        }

        static public int Length
        {
            get
            {
                if (!isLoaded)
                    Load();
                return datas.Count;
            }
        }


    }
}

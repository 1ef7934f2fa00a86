/*
 * Holds one territory's UID, logout time, position, isle level and status, image, server,
 * character name and profile path. It is filled either by hand or from a FlatBuffers TERRITORY.
 * That constructor copies the scalar fields and passes the ID and profile path bytes through
 * TKString. Set copies another instance, and Clear resets the numeric fields.
 */
using System;
using PROTOCOL.FLATBUFFERS;


namespace PROTOCOL.COMMON
{
    public class TERRITORY_INFO
    {
        public Int64 i64UID;
        public Int64 i64LogoutTime;
        public Int16 i16Pos_X;
        public Int16 i16Pos_Y;
        public Int16 i16IsleLevel;
        public byte i8IsleStatus;
        public Int16 i16ImageID;
        public Int32 i32ServerID;
        /// <summary>
        /// The initializer creates this 21-character array for every constructor. The FlatBuffers
        /// constructor then writes the ID into it by ref.
        /// </summary>
        public char[] CharName = new char[21];
        public string profilePath;

        public TERRITORY_INFO()
        {
            i64UID = 0;
            i64LogoutTime = 0;
            i16Pos_X = 0;
            i16Pos_Y = 0;
            i16IsleLevel = 0;
            i8IsleStatus = 0;
            i16ImageID = 0;
            i32ServerID = 0;
        }

        public TERRITORY_INFO(PROTOCOL.FLATBUFFERS.TERRITORY info)
        {
            i64UID = info.UID;
            i64LogoutTime = info.LogoutTime;
            i16Pos_X = info.PosX;
            i16Pos_Y = info.PosY;
            i16IsleLevel = info.IsleLevel;
            // The message's IsleStatus is cast to byte so it fits i8IsleStatus.
            i8IsleStatus = (byte)info.IsleStatus;
            i16ImageID = info.ImageID;
            i32ServerID = info.ServerID;

            TKString.StringChar(TKString.BytesString(info.GetIDBytes()), ref CharName);
            profilePath = TKString.BytesString(info.GetProfilePathBytes());
        }


        public void Clear()
        {
            i64UID = 0;
            i64LogoutTime = 0;
            i16Pos_X = 0;
            i16Pos_Y = 0;
            i16IsleLevel = 0;
            i8IsleStatus = 0;
            i16ImageID = 0;
            i32ServerID = 0;
        }
        public void Set(TERRITORY_INFO info)
        {
            
            i64UID = info.i64UID;
            i64LogoutTime = info.i64LogoutTime;
            i16Pos_X = info.i16Pos_X;
            i16Pos_Y = info.i16Pos_Y;
            i16IsleLevel = info.i16IsleLevel;
            i8IsleStatus = info.i8IsleStatus;
            i16ImageID = info.i16ImageID;
            i32ServerID = info.i32ServerID;
            // Assigns the same array reference, so later writes into either instance's CharName
            // show up in both.
            CharName = info.CharName;
            profilePath = info.profilePath;
        }

    }
}

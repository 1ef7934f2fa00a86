/**
 * COMMON        STRUCT
 */

using System;

namespace PROTOCOL.COMMON
{
    /// <summary>
    /// Built in one step from a FlatBuffers PLUNDER_EQUIP_INFO message. It holds both sides' guild
    /// nicknames and user names, the work and cell data, and a copy of the equipment item,
    /// including how many of its option slots are filled.
    /// </summary>
    public class PLUNDER_EQUIP_INFO
    {
        public byte   Tier            = 0;
        public short  CellX           = 0;
        public short  CellY           = 0;
        public long   WorkID          = 0;
        public long   UserID          = 0;
        public long   BuildID         = 0;
        public long   ShipID          = 0;
        public byte   COMMANDTYPE     = 0;
        public long   STARTTIME       = 0;
        public long   COMPLETETIME    = 0;
        public long   VALUE0          = 0;
        public long   VALUE1          = 0;
        /// <summary>
        /// Guild nicknames start at 4 characters and user names at 21.
        /// </summary>
        public char[]  AttackerGuildNick  = new char[4];
        public char[]  DefenderGuildNick  = new char[4];
        public char[]  AttackerUserName   = new char[21];
        public char[]  DefenderUserName   = new char[21];

        public EQUIPMENT_INFO _EquipItem  = new EQUIPMENT_INFO();

        public PLUNDER_EQUIP_INFO(PROTOCOL.FLATBUFFERS.PLUNDER_EQUIP_INFO plunder_equip_info)
        {
            // A nickname of zero length is passed to StringChar as String.Empty instead of
            // decoding its bytes, so StringChar gets a string in both branches.
            if (plunder_equip_info.AttackerGuildNicknameLength > 0)
                TKString.StringChar(TKString.BytesString(plunder_equip_info.GetAttackerGuildNicknameBytes()), ref AttackerGuildNick);
            else
                TKString.StringChar(String.Empty, ref AttackerGuildNick);

            if (plunder_equip_info.DefenderGuildNicknameLength > 0)
                TKString.StringChar(TKString.BytesString(plunder_equip_info.GetDefenderGuildNicknameBytes()), ref DefenderGuildNick);
            else
                TKString.StringChar(String.Empty, ref DefenderGuildNick);

            // User names are decoded from their bytes with no length check.
            TKString.StringChar(TKString.BytesString(plunder_equip_info.GetAttackerUserNameBytes()), ref AttackerUserName);
            TKString.StringChar(TKString.BytesString(plunder_equip_info.GetDefenderUserNameBytes()), ref DefenderUserName);

            // Tier and COMMANDTYPE are narrowed to byte.
            this.Tier = (byte)plunder_equip_info.Tier;
            this.CellX = plunder_equip_info.CellX;
            this.CellY = plunder_equip_info.CellY;
            this.WorkID = plunder_equip_info.WorkID;
            this.UserID = plunder_equip_info.UserID;
            this.BuildID = plunder_equip_info.BuildID;
            this.ShipID = plunder_equip_info.ShipID;
            this.COMMANDTYPE = (byte)plunder_equip_info.COMMANDTYPE;
            this.STARTTIME = plunder_equip_info.STARTTIME;
            this.COMPLETETIME = plunder_equip_info.COMPLETETIME;
            this.VALUE0 = plunder_equip_info.VALUE0;
            this.VALUE1 = plunder_equip_info.VALUE1;

            #region Equipment Item
            this._EquipItem._id = plunder_equip_info.EquipItem.Id;
            this._EquipItem._state = plunder_equip_info.EquipItem.State;
            this._EquipItem._type = plunder_equip_info.EquipItem.Type;
            this._EquipItem._grade = plunder_equip_info.EquipItem.Grade;
            this._EquipItem._image = plunder_equip_info.EquipItem.Image;
            // The slot count starts from 0 here and is built up only after all three option arrays
            // have been copied, because the counting loop reads them.
            this._EquipItem._slotCount = 0;
            // Each option array is copied for as many entries as the message holds. Indices past
            // that keep whatever values _EquipItem already had.
            for (int i = 0; i < plunder_equip_info.EquipItem.OptKindLength; i++)
                this._EquipItem._optMaterialKind[i] = plunder_equip_info.EquipItem.GetOptKind(i);
            for (int i = 0; i < plunder_equip_info.EquipItem.OptValueLength; i++)
                this._EquipItem._optValue[i] = plunder_equip_info.EquipItem.GetOptValue(i);
            for (int i = 0; i < plunder_equip_info.EquipItem.OptPercentageLength; i++)
                this._EquipItem._optPercentage[i] = plunder_equip_info.EquipItem.GetOptPercentage(i);

            // Counts filled option slots among the first six. A slot counts when its material kind
            // is above 0 and its value or its percentage is nonzero. For example, kinds 3, 0, 5
            // with values 10, 7, 0 and percentages 0, 0, 0 give a count of 1. Slot 1 is skipped
            // because it has no kind, and slot 2 is skipped because both its value and percentage
            // are zero.
            for (int i = 0; i < 6; i++)
            {
                if (_EquipItem._optMaterialKind[i] <= 0)
                    continue;

                if (this._EquipItem._optValue[i] != 0.0f || this._EquipItem._optPercentage[i] != 0.0f)
                    this._EquipItem._slotCount++;
            }

            // The disassembly kind and count are copied last and play no part in the slot count.
            this._EquipItem._disassembleItemKind = plunder_equip_info.EquipItem.DisassembleItemKind;
            this._EquipItem._disassembleItemCount = plunder_equip_info.EquipItem.DisassembleItemCount;
            #endregion
        }
    }//class PLUNDER_EQUIP_INFO
}//namespace PROTOCOL.COMMON

/*
 * Holds one crafted equipment item and turns it into display text. The fields are filled by a Set
 * overload (from another instance, a FlatBuffers EQUIPMENT or a GS_GM_EQUIPMENT_NFY) or by
 * FromString, and Clear empties them. RefreshDisplayInfo then looks up the appearance, material,
 * buff and stat tables for the image and for each option slot. It writes names and formatted
 * values into a private DISPLAY_INFO, which GetDisplayInfo hands out. The three option arrays are
 * parallel: index i in each describes the same slot, and a kind of 0 marks an empty slot.
 */
using System;
using PROTOCOL.FLATBUFFERS;

namespace PROTOCOL.COMMON
{
    public class EQUIPMENT_INFO
    {
        /// <summary>Number of option slots: the length of the three option arrays below.</summary>
        public const int EID_OPTION_MAX_CNT = 6;

        /// <summary>
        /// Values of _state that screens compare it with. 0 is an item in the inventory that is
        /// neither equipped nor being crafted or broken down (a lord's equipped items hold 1).
        /// </summary>
        public static class eSTATUS
        {
            public const byte NORMAL = 0;
        }

        public long _id         = 0;       // 구한번호   (식별자)
        public byte _state      = 0;       // 현재 상태
        public short _type      = 0;       // 무기 분류
        public short _grade     = 0;       // 장비 등급
        public short _image     = 0;       // 장비 이미지
        /// <summary>
        /// A positive entry marks a filled slot. RefreshOptions skips 0, and GetMaterialKind
        /// returns the first positive entry.
        /// </summary>
        public int[] _optMaterialKind = new int[6];   // 옵션한종류번호
        public float[] _optValue = new float[6];     // 옵션값       - 계산된값
        public float[] _optPercentage = new float[6];     // 옵션값       - 계산된값
        /// <summary>
        /// Cached by SetSlotCount. Set does not copy it, so a Clone holds 0 until SetSlotCount runs
        /// on it.
        /// </summary>
        public short _slotCount = 0;

        public int _disassembleItemKind = 0;
        public int _disassembleItemCount = 0;

        public int _option = 0;

        /// <summary>
        /// Owned by this item and handed out by reference, so each RefreshDisplayInfo overwrites
        /// what earlier callers of GetDisplayInfo hold.
        /// </summary>
        private DISPLAY_INFO _displayInfo = new DISPLAY_INFO();

        public EQUIPMENT_INFO()
        {
            Clear();
        }

		/// <summary>
		/// With both tiers at 0 the item's own _grade serves as min and max: _grade 3 gives
		/// RefreshOptions(range, 3, 3). If _image has no appearance row, the method returns before
		/// touching names or options, so the previous display info stays.
		/// </summary>
		public void RefreshDisplayInfo(bool range = false, int minTier = 0, int maxTier = 0)
		{
            Datas.CraftEquipmentAppearanceInfoData equipAppData = Datas.CraftEquipmentAppearanceInfo.Find(_image);
            if (equipAppData == null)
                return;

            _displayInfo.Name = ValtaNix.NTextManager.Instance.GetText(equipAppData.Name);
            _displayInfo.IconName = equipAppData.Icon;
            _displayInfo.AtlasName = equipAppData.IconAtlas;

			if(minTier == 0 && maxTier == 0)
				RefreshOptions(range, _grade, _grade);
			else
				RefreshOptions(range, minTier, maxTier);
        }

        /// <summary>
        /// count is the number of slots with a positive kind and picks the buff row for every slot,
        /// so the same material can show a different buff on a three-option item than on a
        /// two-option one.
        /// </summary>
        private void RefreshOptions(bool range, int mintier, int maxtier)
        {
            short count = 0;
            for (int i = 0; i < 6; i++)
            {
                if (_optMaterialKind[i] > 0)
                    count++;
            }

            for (int i = 0; i < 6; i++)
            {
                // Each slot gets a fresh unit before any skip. Empty slots and slots whose lookups
                // fail end with empty Name and Value, which IsValid reports as false.
                _displayInfo.Options[i] = new EquipOptionUnit();

                int itemKindNumber = _optMaterialKind[i];

                if (itemKindNumber == 0)
                    continue;

                Datas.CraftEquipmentMaterialInfoData craftInfo = Datas.CraftEquipmentMaterialInfo.Find(itemKindNumber);
                Datas.BuffInfoData buffInfo = craftInfo.GetBuffInfo(count);
                Datas.StatDefineData statDefine = Datas.StatDefine.Find(buffInfo.GetStatKind(0));

                double value1 = buffInfo.MakeQuantity(mintier);
                double value2 = buffInfo.MakeQuantityMax(maxtier);

                double value = 0.0;
                double valueMax = 0.0;
                string percentStr = string.Empty;

                // Percent buffs store the value scaled by 100: _optPercentage 1250 becomes 12.5
                // here, before GetPrintedValue, and gets a '%' suffix. Other buffs use _optValue
                // as stored.
                if (buffInfo.IsPercentage())
                {
                    value = _optPercentage[i] / 100.0f;
                    percentStr = "%";
                }
                else
                {
                    value = _optValue[i];
                    percentStr = string.Empty;
                }

                // In range mode the stored values are replaced by the table's MakeQuantity at the
                // minimum tier and MakeQuantityMax at the maximum tier, with the same divide by
                // 100 for percent buffs.
                if (range)
                {
                    if (buffInfo.IsPercentage())
                    {
                        value = value1 / 100.0f;
                        valueMax = value2 / 100.0f;
                    }
                    else
                    {
                        value = value1;
                        valueMax = value2;
                    }
                }

                value = statDefine.GetPrintedValue(value, buffInfo.TargetType);
                valueMax = statDefine.GetPrintedValue(valueMax, buffInfo.TargetType);

                // The option name takes a second route: through the item row for this material
                // kind, then the material row its Value1 points to, not craftInfo.
                Datas.ItemInfoData itemData = Datas.ItemInfo.GetFromCraftMaterialKind(itemKindNumber);

                if (itemData == null)
                    continue;

                Datas.CraftEquipmentMaterialInfoData materialInfo = Datas.CraftEquipmentMaterialInfo.Find(itemData.Value1);

                if (materialInfo == null)
                    continue;

                _displayInfo.Options[i].Name = ValtaNix.NTextManager.Instance.GetText(materialInfo.BuffDesc);

                // The custom format prints up to four decimals and drops trailing zeros. A value
                // of 0 prints no digits, so it shows as just '%' or nothing.
                if (!range)
                    _displayInfo.Options[i].Value = string.Format("{0:#.####}{1}", value, percentStr);
                else
                    _displayInfo.Options[i].Value = string.Format("{0:#.####}~{1:#.####}{2}", value, valueMax, percentStr);
            }
        }

        public DISPLAY_INFO GetDisplayInfo()
        {
            return _displayInfo;
        }

		/// <summary>
		/// Copies element by element into this instance's own arrays, so the two items never share
		/// arrays.
		/// </summary>
		public void Set(EQUIPMENT_INFO i_rhs)
		{
			this._id = i_rhs._id;
			this._state = i_rhs._state;
			this._type = i_rhs._type;
			this._grade = i_rhs._grade;
			this._image = i_rhs._image;
			for (int i = 0; i < 6; i++)
			{
				this._optMaterialKind[i] = i_rhs._optMaterialKind[i];
				this._optValue[i] = i_rhs._optValue[i];
				this._optPercentage[i] = i_rhs._optPercentage[i];
			}
			this._disassembleItemKind = i_rhs._disassembleItemKind;
			this._disassembleItemCount = i_rhs._disassembleItemCount;
			this._option = i_rhs._option;
		}

        public void Set(EQUIPMENT i_rhs)
        {
            this._id = i_rhs.Id;
            this._state = i_rhs.State;
            this._type = i_rhs.Type;
            this._grade = i_rhs.Grade;
            this._image = i_rhs.Image;
            for (int i = 0; i < 6; i++)
            {
                this._optMaterialKind[i] = i_rhs.GetOptKind(i);
                this._optValue[i] = i_rhs.GetOptValue(i);
                this._optPercentage[i] = i_rhs.GetOptPercentage(i);
            }
            this._disassembleItemKind = i_rhs.DisassembleItemKind;
            this._disassembleItemCount = i_rhs.DisassembleItemCount;
            this._option = i_rhs.Option;
        }

        /// <summary>
        /// Unlike the other overloads, this one leaves the disassemble fields at their previous
        /// values and sets _option to 0.
        /// </summary>
        public void Set(GS_GM_EQUIPMENT_NFY i_rhs)
        {
            this._id = i_rhs.ID;
            this._state = i_rhs.State;
            this._type = i_rhs.Type;
            this._grade = i_rhs.Grade;
            this._image = i_rhs.Image;
            for (int i = 0; i < 6; i++)
            {
                this._optMaterialKind[i] = i_rhs.GetOptKind(i);
                this._optValue[i] = i_rhs.GetOptValue(i);
                this._optPercentage[i] = i_rhs.GetOptPercentage(i);
            }
            this._option = 0;
        }

        public EQUIPMENT_INFO Clone()
        {
            EQUIPMENT_INFO tmp = new EQUIPMENT_INFO();
            tmp.Set(this);
            return tmp;
        }

        public void Clear()
        {
            this._id = 0;
            this._state = 0;
            this._type = 0;
            this._grade = 0;
            this._image = 0;
            for (int i = 0; i < 6; i++)
            {
                this._optMaterialKind[i] = 0;
                this._optValue[i] = 0;
                this._optPercentage[i] = 0;
            }
            this._slotCount = 0;

			this._disassembleItemKind = 0;
			this._disassembleItemCount = 0;
		}

        /// <summary>
        /// Counts slots with a positive kind and a non-zero value or percentage. Kinds {5, 7, 0,
        /// ...}, values {0, 3, ...} and percentages {0, 0, ...} give 1, since slot 0 has a kind but
        /// no value. SlotCount repeats the count without storing it.
        /// </summary>
        public void SetSlotCount()
        {
            short count = 0;
            for (int i = 0; i < 6; i++)
            {
                if (_optMaterialKind[i] <= 0)
                    continue;

                if (_optValue[i] != 0 || _optPercentage[i] != 0)
                    count++;
            }
            _slotCount = count;
        }

        public int SlotCount()
        {
            short count = 0;
            for (int i = 0; i < 6; i++)
            {
                if (_optMaterialKind[i] <= 0)
                    continue;

                if (_optValue[i] != 0 || _optPercentage[i] != 0)
                    count++;
            }
            return count;
        }

        public int GetMaterialKind()
        {
            for (int i = 0; i < 6; i++)
            {
                if (_optMaterialKind[i] > 0)
                    return _optMaterialKind[i];
            }
            return 0;
        }

        /*
         Format : 
            id&grade&image&materials&optValues&optPercentages   (each list separated by ':')
         
         이하는 장비 클래스를 서버에 저장하기 위해 String으로 변환하는 Format이다. 
        */
        public static EQUIPMENT_INFO FromString(string equipString)
        {
            // Returns null for null, empty, or fewer than six '&' parts, and the Parse calls throw
            // on non-numeric parts. "1&3&12&5:7&1.5:0&0:250" fills kinds {5, 7}, values {1.5, 0}
            // and percentages {0, 250}, and slots 2 to 5 stay empty.
            if (string.IsNullOrEmpty(equipString))
                return null;

            //decompose input string.
            string[] equipData = equipString.Split('&');

            //if number of components in array is less than 6
            if (equipData.Length < 6)
                return null;

            EQUIPMENT_INFO data = new EQUIPMENT_INFO();
            data._grade = short.Parse(equipData[1]);
            data._image = short.Parse(equipData[2]);

            string[] materialGroup = equipData[3].Split(':');

            // The index follows list position, so an empty entry still uses its slot and keeps 0:
            // "::9" puts 9 in slot 2.
            for (int i = 0; i < materialGroup.Length; i++)
            {
                if (string.IsNullOrEmpty(materialGroup[i]))
                    continue;

                data._optMaterialKind[i] = int.Parse(materialGroup[i]);
            }

            string[] valueGroup = equipData[4].Split(':');

            for (int i = 0; i < valueGroup.Length; i++)
            {
                if (string.IsNullOrEmpty(valueGroup[i]))
                    continue;

                data._optValue[i] = float.Parse(valueGroup[i]);
            }

            string[] percentageGroup = equipData[5].Split(':');

            for (int i = 0; i < percentageGroup.Length; i++)
            {
                if (string.IsNullOrEmpty(percentageGroup[i]))
                    continue;

                data._optPercentage[i] = float.Parse(percentageGroup[i]);
            }
            return data;
        }

        public class EquipOptionUnit
        {
            public string Name = string.Empty;
            public string Value = string.Empty;

            public EquipOptionUnit()
            {

            }

            public bool IsValid()
            {
                return !string.IsNullOrEmpty(Name) && !string.IsNullOrEmpty(Value);
            }

            public void Clear()
            {
                Name = string.Empty;
                Value = string.Empty;
            }
        }

        /// <summary>
        /// Options holds six null entries until RefreshOptions assigns every slot.
        /// </summary>
        public class DISPLAY_INFO
        {
            public string Name = string.Empty;
            public string IconName = string.Empty;
            public string AtlasName = string.Empty;
            public EquipOptionUnit[] Options = new EquipOptionUnit[6];

            public DISPLAY_INFO()
            {
                
            }

            public void Clear()
            {
                Name = string.Empty;
                IconName = string.Empty;
                AtlasName = string.Empty;

                for (int i = 0; i < Options.Length; ++i)
                {
                    Options[i].Clear();
                }
            }
        }
    }
}

/*
 * Groups a flat equipment list into rows of four for an infinity grid, one row per instance. Slots
 * past the end of the list get empty EQUIPMENT_INFO objects, so the array never holds null and
 * Clear and Copy can work on entries in place.
 */
using System.Collections.Generic;
using PROTOCOL.COMMON;

public class EquipmentGridItemInfo : InfinityGridItemInfo
{
    #region Variables

    public PROTOCOL.COMMON.EQUIPMENT_INFO[] _equipments = new PROTOCOL.COMMON.EQUIPMENT_INFO[4];

    #endregion //Variables


    #region Functions

    public EquipmentGridItemInfo(List<EQUIPMENT_INFO> i_equipments, int i_index)
    {
        for (int i = 0; i < _equipments.Length; ++i)
        {
            // Row i_index covers list entries i_index*4 to i_index*4+3; with 10 items, row 2
            // copies entries 8 and 9 and leaves slots 2 and 3 empty.
            int equipmentsIndex = i_index * 4 + i;
            if (equipmentsIndex < i_equipments.Count)
            {
                _equipments[i] = new EQUIPMENT_INFO();
                _equipments[i].Set(i_equipments[equipmentsIndex]);
            }
            else
            {
                _equipments[i] = new EQUIPMENT_INFO();
            }
        }
    }

    public override void Clear()
    {
        base.Clear();
        for (int i = 0; i < _equipments.Length; ++i)
        {
            _equipments[i].Clear();
        }
    }

    public override void Copy(InfinityGridItemInfo value)
    {
        base.Copy(value);

        // After the base copy, a value of any other type is ignored; otherwise each slot is
        // overwritten in place through Set.
        EquipmentGridItemInfo info = value as EquipmentGridItemInfo;
        if (info == null)
        {
            return;
        }

        for (int i = 0; i < _equipments.Length; ++i)
        {
            _equipments[i].Set(info._equipments[i]);
        }
    }

    #endregion //Functions
}//end class

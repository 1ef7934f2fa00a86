/*
 * Converts the field camera's target position into a clamped map cell. X and z are truncated to
 * shorts, and both are limited to 0 through the FT_TEST map's MAP_CELL_SIZE. That size is cached
 * in a static after the first successful lookup. Until then, only the lower bound of 0 applies.
 */
using UnityEngine;
using GameLogic.Field;

public struct FieldPosition
{
	public short x;
	public short y;
	private static short pvpMapSize = 0;
	public static FieldPosition current
	{
		get
		{
			FieldPosition ret = new FieldPosition();
			if (GameCameraController.Instance!=null)
			{
				Vector3 pos = GameCameraController.Instance.GetComponent<CamComponent_Field>().TargetPos;
				// The cast truncates toward zero, so 12.9 becomes 12 and -0.5 becomes 0. World z
				// becomes y. Without a camera controller both stay 0.
				ret.x = (short)pos.x;
				ret.y = (short)pos.z;
            }
            if (pvpMapSize <= 0)
            {
                FieldMapMono pvpMapMono = FieldMapManager.Get(FieldType.FT_TEST);
                if (pvpMapMono != null)
                {
                    pvpMapSize = pvpMapMono.fMap.MAP_CELL_SIZE;
                }
            }
            if (ret.x < 0)
            {
                ret.x = 0;
            }
            else if (ret.x > pvpMapSize && pvpMapSize != 0)
            {
                ret.x = pvpMapSize;
            }
            if (ret.y < 0)
            {
                ret.y = 0;
            }
            else if (ret.y > pvpMapSize && pvpMapSize != 0)
            {
                ret.y = pvpMapSize;
            }
            return ret;
		}
	}
}

/*
 * Keeps the field maps registered for each FieldType, tracks the current scene type, and chooses
 * where the camera lands when a field is entered. SwitchField picks the position in this order: a
 * forced user position, consumed once; otherwise the saved PVP tracking position; otherwise the
 * user's home-side field position. It then moves the camera and resets the registered field map,
 * so Add must have run for that FieldType first. Two static helpers turn server command and move
 * bytes into occupancy and fleet states.
 */
using GameLogic.Field;
using NDream;
using System;
using UnityEngine;


public static class FieldMapManager
{
	/// <summary>
	/// Stays false until Switch sets the PVP scene type, because sceneType starts as NORMAL.
	/// </summary>
	public static bool isPvpField
	{
		get
		{
			return sceneType == DEFINE.GameDefine.eSCENE_TYPE.PVP;
		}
	}

	public static Vector3 GetLastCameraPos()
	{
		return _lastCameraPos;
	}

	/// <summary>
	/// The id indexes a three-slot array, so any FieldType value outside 0 to 2 throws instead of
	/// returning false.
	/// </summary>
	public static bool IsAdded(FieldType id)
	{
		return fieldDatum[(int)id] != null;
	}

	public static FieldMapMono Get(FieldType id = FieldType.PVP)
	{
		return fieldDatum[(int)id];
	}

	public static void Add(FieldType id, FieldMapMono fd)
	{
		// A null map is logged and ignored, so any map already stored for that id stays in place.
		if (fd == null)
		{
			WDebug.FLogErrorFormat("Field Map ID {0} FieldData is null!", new object[]
			{
				id
			});
			return;
		}

		fieldDatum[(int)id] = fd;
	}

	public static void Switch(DEFINE.GameDefine.eSCENE_TYPE stype)
	{
		sceneType = stype;
	}

	public static void SwitchField(FieldType ftype, GameCameraController.CamComponentType ctype, Type stgType)
	{
		if (NrTSingleton<User>.Instance.IsCanForceField_Pos())
		{
			// Only x and z are written, so the camera's y keeps whatever value it had before.
			_lastCameraPos.x = NrTSingleton<User>.Instance.ForceField_Pos_X;
			_lastCameraPos.z = NrTSingleton<User>.Instance.ForceField_Pos_Y;

			NrTSingleton<User>.Instance.reserveFieldObjectPosition = new Vector3(_lastCameraPos.x, 0.0f, _lastCameraPos.z);

			// The forced position is cleared after it is copied, so it applies to this one switch
			// only.
			NrTSingleton<User>.Instance.ResetForceField_Pos();

		}
		else
		{
			DEFINE.GameDefine.eDEPARTURE_SIDE departureSide = DEFINE.GameDefine.eDEPARTURE_SIDE.HOME;

			// (-1, -1) is the "nothing saved" marker written by ResetLastTrackingCameraPos; the
			// field starts at zero, so a zero position counts as saved until that reset runs.
			if (savedTrackingCameraPos.x == -1 && savedTrackingCameraPos.z == -1)
			{
				_lastCameraPos.x = NrTSingleton<User>.Instance.Field_Pos_X(ftype, departureSide);
				_lastCameraPos.z = NrTSingleton<User>.Instance.Field_Pos_Y(ftype, departureSide);
			}
			else
			{
				_lastCameraPos.x = savedTrackingCameraPos.x;
				_lastCameraPos.z = savedTrackingCameraPos.z;
			}
		}

		GameCameraController.Instance.SetCurComponent(ctype);
		GameCameraController.Instance.SetPosition(_lastCameraPos, false);
		GameMain.Instance.SetActiveMapRoot(stgType);

		FieldMapMono fieldMap = FieldMapManager.Get(ftype);
		fieldMap.ClearFieldInstances();
		fieldMap.SetCameraCallback(true);
		fieldMap.ResetPosition(_lastCameraPos);

		Transform wtr = fieldMap.transform.Find("F_WaterRoot");

		// DontRequireReceiver lets the message go out even when no script on the water root
		// handles it.
		if (wtr != null)
			wtr.SendMessage("NotifyFieldChangeComplete", FieldEventType.eFieldOnStart, SendMessageOptions.DontRequireReceiver);
	}

	public static Field.Occupancy GetOccupancyStateFormCommandType(byte CommandType)
	{
		Field.Occupancy state = 0;

		switch (CommandType)
		{
			case 2:
			case 7:
				state = Field.Occupancy.ROOTBASE_ALLY_ENEMY;
				break;

			case 6:
				state = Field.Occupancy.RESOURCE_ALLY_ENEMY;
				break;

			case 13:
				state = Field.Occupancy.WILD_BOSS;
				break;

			// For example, CommandType 7 gives ROOTBASE_ALLY_ENEMY, and every command not listed
			// gives occupancy value 1.
			default:
				state = (Field.Occupancy)1;
				break;
		}

		return state;
	}

	public static FleetState GetFleetStateFormMoveType(byte CommandType, byte MoveType, long[] Values, long remainTime)
	{
		// Command 13 is checked before the MoveType ranges, so for it only moves 176 to 181 count
		// as moving.
		if (CommandType == 13)
		{
			switch (MoveType)
			{
				case 176:
				case 177:
				case 178:
				case 179:
				case 180:
				case 181:
					{
						return FleetState.FIELD_MOVING;
					}

				default:
					{
						return FleetState.FIELD_IDLE;
					}
			}
		}

		if (MoveType >= 1 && MoveType < 40)
		{
			if (MoveType == 5)
			{
				return FleetState.FIELD_IDLE;
			}
			else
			{
				return FleetState.FIELD_MOVING;
			}
		}
		else if (MoveType >= 40 && MoveType < 50)
		{
			// For example, MoveType 43 gives INVENTING_CD for CommandType 3 but FIELD_IDLE for
			// CommandType 2.
			if (CommandType == 2)
			{
				if (MoveType == 42)
				{
					return FleetState.CHAOS_CD;
				}
				return FleetState.FIELD_IDLE;
			}
			else
			{
				if (MoveType == 41 || MoveType == 44 || MoveType == 45)
				{
					return FleetState.CHAOS_CD;
				}
				else if (MoveType == 43)
				{
					return FleetState.INVENTING_CD;
				}
			}
			return FleetState.FIELD_IDLE;
		}
		else if (MoveType >= 50 && MoveType < 75)
		{
			// A move in 50 to 74 whose timer has run out, for example remainTime 0, reads as idle
			// rather than economy moving.
			if (remainTime <= 0)
			{
				return FleetState.FIELD_IDLE;
			}
			else
			{
				return FleetState.FIELD_ECONOMY_MOVING;
			}
		}
		else if (MoveType >= 75 && MoveType < 100)
		{
			if (CommandType == 5 && MoveType == 80)
			{
				return FleetState.FIELD_CORPS_BATTLE_IDLE;
			}
			else
			{
				return FleetState.FIELD_SIEGE_MOVING;
			}
		}
		else if (MoveType >= 100 && MoveType < 125)
		{
			return FleetState.FIELD_CORPS_BATTLE_IDLE;
		}
		else if (MoveType == 125)
		{
			return FleetState.FIELD_CORPS_BATTLE_SIEGE_RESOURCE;
		}

		// Reached for MoveType 0 and for values above 125.
		return FleetState.FIELD_IDLE;
	}

	public static void PrepareReplay()
	{
		FieldMapMono fieldMap = FieldMapManager.Get(FieldType.PVP);
		if (fieldMap != null)
		{
			fieldMap.ClearFieldInstances();
		}
	}

	public static void SetLastTrackingCameraPos()
	{
		FieldMapMono fieldMap = FieldMapManager.Get(FieldType.PVP);
		// Unity's bool conversion also skips a map whose object has been destroyed.
		if (fieldMap)
			savedTrackingCameraPos = fieldMap.GetPVPFieldCameraTracking();
	}

	public static void ResetLastTrackingCameraPos()
	{
		savedTrackingCameraPos = new Vector3(-1, -1, -1);
	}

	public static void SetManualBattleMonsterPos(short x, short y)
	{
		manualBattleMonsterPos.x = x;
		manualBattleMonsterPos.y = y;
	}

	public static bool CheckManualBattleMonsterPos(short x, short y)
	{
		// The short arguments are compared with the stored float fields, and the stored position
		// starts at zero, so (0, 0) matches before any call to SetManualBattleMonsterPos.
		return (x == manualBattleMonsterPos.x && y == manualBattleMonsterPos.y);
	}

	private static Vector3 _lastCameraPos;

	private static FieldMapMono[] fieldDatum = new FieldMapMono[3];
	private static DEFINE.GameDefine.eSCENE_TYPE sceneType = DEFINE.GameDefine.eSCENE_TYPE.NORMAL;

	private static Vector3 savedTrackingCameraPos;

	public static bool m_bIsCarrierMoveCamera = false;

	private static Vector2 manualBattleMonsterPos = Vector2.zero;
}

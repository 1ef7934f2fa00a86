/*
 * Runs one tutorial step that finds an object on the local field map, moves the camera to its cell
 * and marks it with a spot guide and a guide ring. OnStep picks one of three coroutines from the
 * object type and level: ask the server to create a monster house, read the player's own carrier
 * position from User, or ask the server to find an object by kinds and level. Each coroutine waits
 * for FieldStage and then polls until _cellX/_cellY, filled by an ack handler or the User lookup,
 * form a valid map coordinate. ProcessResponse then moves the camera and attaches the guide.
 * Timeouts and failed replies send the player to TerritoryStage and reset the current guide, while
 * Release stops the coroutines, unregisters the handlers and removes the guide visuals.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using Datas;
using ValtaNix;
using PROTOCOL;
using FlatBuffers;
using PathFind;
using GameLogic.Field;
using DEFINE;
using static Util;
using NDream;
using Vector3 = UnityEngine.Vector3;

public class TutorialStep_FieldObjectGuide : TutorialStep
{
	/// <summary>
	/// Decides which coroutine OnStep starts, and for the generic find path it also decides the
	/// numeric find type sent to the server.
	/// </summary>
	Field.Occupancy			_objectType;
	List<int>				_kinds = new List<int>();
	/// <summary>
	/// A value of -1 means no target yet. OnStep and Release reset both coordinates so the polling
	/// loops wait for a fresh position.
	/// </summary>
	short					_cellX = -1;
	short					_cellY = -1;
	/// <summary>
	/// For MONSTERHOUSE, a level from 1 to 4 selects the creation request, where it is sent
	/// narrowed to sbyte. For MY_CARRIER, level 0 selects the own-carrier lookup. In every other
	/// case it goes into the find request.
	/// </summary>
	short					_level;

	Coroutine				_routine;
	Coroutine				_objectCheckRoutine;

	/// <summary>
	/// Set by FieldWindowAck and polled by WaitForWindowAck.
	/// </summary>
	bool					_responseWindowAck;
	/// <summary>
	/// True from the SetTargetPos call until OnStopCam fires; MoveCamToTarget spins on it each
	/// frame.
	/// </summary>
	bool					_camMoving;
	/// <summary>
	/// When false, no spot guide is shown or stopped, and only the ring or FX marks the target.
	/// </summary>
	bool					_spot = true;

	/// <summary>
	/// DetachGuideArrow removes the ring from this object, so it must hold whatever ProcessResponse
	/// attached the ring to.
	/// </summary>
	FieldObject				_fieldObject;
	GameObject				_dummyObject;

	/// <summary>
	/// Kinds are copied into the list; calling with no kinds leaves it empty and sends an empty
	/// kind vector.
	/// </summary>
	public TutorialStep_FieldObjectGuide(Field.Occupancy objectType, short level, bool spot, params int[] kinds) : base(TutorialStep_Type.FIELDOBJECTGUILDE, false)
	{
		_objectType = objectType;
		_level		= level;
		_kinds.InsertRange(0, kinds);

		_spot		= spot;
		_fieldObject = null;
	}

	public override void OnStep ()
	{
		base.OnStep();

		if (_spot)
		{
			// While the target is still unknown, a ONCE spot guide with no target object is shown.
			NrTSingleton<TutorialManager>.Instance.SpotGuide(null, SpotGuide.FOLLOW_TYPE.ONCE, true, null);
		}

		_cellX		= -1;
		_cellY		= -1;
		_fieldObject = null;

		// Clears any create-monster handler left registered by an earlier run of this step, before
		// CoMonsterCreate can add it again.
		FlatBufferReceiver.Remove<GS_TUTORIAL_FIELD_MONSTER_CREATE_ACK>(AckCreateMonster);			

		// For example, MONSTERHOUSE at level 3 creates a monster house. MONSTERHOUSE at level 0 or
		// 5 falls through to the generic find, and MY_CARRIER at level 0 uses the local position.
		if (_objectType == Field.Occupancy.MONSTERHOUSE && _level <= 4 && _level >= 1)
		{
			_routine = StaticCoroutine.DoCoroutine(CoMonsterCreate());
		}
		else if (_objectType == Field.Occupancy.MY_CARRIER && _level == 0)
		{
			_routine = StaticCoroutine.DoCoroutine(CoMyCarrierFind());
		}
		else
		{            
			_routine = StaticCoroutine.DoCoroutine(WaitForResponse());
		}
			

	}

	/// <summary>
	/// The step clears only for a matching step type, but Clear is returned either way, so a step
	/// already cleared still reports true.
	/// </summary>
	public override bool ClearStep (TutorialStep_Type steptype, string value1, string value2)
	{
		if (ValidType(steptype))
		{
			OnClear();
		}

		return Clear;
	}

	public override bool CancelStep (TutorialStep_Type steptype, string value1, string value2)
	{
		// This step cannot be cancelled through this path.
		return false;
	}

	public override void OnClear ()
	{
		Clear = true;
		Release();
	
	}

	/// <summary>
	/// Covers every path OnStep can start, so it can run no matter which coroutine is active or
	/// whether any handler was registered.
	/// </summary>
	public override void Release()
	{
		if (_routine != null)
		{
			StaticCoroutine.KillCoroutine(_routine);
			_routine = null;
		}

		if (_objectCheckRoutine != null)
		{
			StaticCoroutine.KillCoroutine(_objectCheckRoutine);
			_objectCheckRoutine = null;
		}


		// All three ack handlers are removed, whichever one the running path registered.
		FlatBufferReceiver.Remove<GS_FIELD_OBJECT_FIND_ACK>(FindObjectCallback);
		FlatBufferReceiver.Remove<GS_FIELD_WINDOW_INFO_ACK>(FieldWindowAck);
		FlatBufferReceiver.Remove<GS_TUTORIAL_FIELD_MONSTER_CREATE_ACK>(AckCreateMonster);

		_cellX			= -1;
		_cellY			= -1;

		if (_spot)
		{
			NrTSingleton<TutorialManager>.Instance.StopSpotGuide();
		}
		
		DetachGuideArrow();
		
		_camMoving		= false;
	}
	#region FINDQUEST_OBJECT

	/// <summary>
	/// Maps MONSTERHOUSE to 1, CARRIER to 3 and STORAGE to 4; any other type sends 0. The request
	/// also carries the kinds array and the level, and the reply is handled by FindObjectCallback.
	/// </summary>
	void Send_Server_Get_Object_Position()
	{
		int monsterFindType = 0;
		switch (_objectType)
		{
			case Field.Occupancy.MONSTERHOUSE:
				monsterFindType = 1;
				break;
			case Field.Occupancy.STORAGE:
				monsterFindType = 4;
				break;
			case Field.Occupancy.CARRIER:
				monsterFindType = 3;
				break;
		}
			
		NFlatBufferBuilder.SendBytes<GS_FIELD_OBJECT_FIND_REQ>(ePACKET_ID.GS_FIELD_OBJECT_FIND_REQ, ePACKET_ID.GS_FIELD_OBJECT_FIND_ACK, () => 
			{
				return GS_FIELD_OBJECT_FIND_REQ.CreateGS_FIELD_OBJECT_FIND_REQ(NFlatBufferBuilder.FBB, monsterFindType,
					GS_FIELD_OBJECT_FIND_REQ.CreateKindVector(NFlatBufferBuilder.FBB, _kinds.ToArray()), _level);
			}, false);
	}

	void Send_Server_Create_Monster()
	{
		NFlatBufferBuilder.SendBytes<GS_TUTORIAL_FIELD_MONSTER_CREATE_REQ>(ePACKET_ID.GS_TUTORIAL_FIELD_MONSTER_CREATE_REQ, ePACKET_ID.GS_TUTORIAL_FIELD_MONSTER_CREATE_ACK,
			() =>
			{ 
				return GS_TUTORIAL_FIELD_MONSTER_CREATE_REQ.CreateGS_TUTORIAL_FIELD_MONSTER_CREATE_REQ(NFlatBufferBuilder.FBB, (sbyte)_level);
			}, false
		);
	}

	IEnumerator	CoMonsterCreate()
	{
		// Camera moves and IsValidCell use the local field map, so nothing is sent until
		// FieldStage is the main stage.
		while (!GameMain.Instance.mainStage.Equals("FieldStage"))
		{
			yield return null;
		}
			
		this.Send_Server_Create_Monster();
		FlatBufferReceiver.Add<GS_TUTORIAL_FIELD_MONSTER_CREATE_ACK>(AckCreateMonster);

		float	time = 0.0f;
		// Polls for up to about 30 seconds of frame time for AckCreateMonster to store a cell the
		// map accepts.
		while (IsValidCell() == false && time < 30.0f)
		{
			time += Time.deltaTime;
			yield return null;
		}

		if (time > 30.0f)
		{
			// On timeout the camera is stopped, the player returns to TerritoryStage and the
			// current guide is reset.
			GameCameraController.Instance.StopMoveForce();
			GameMain.Instance.ChangeStage(typeof(TerritoryStage));
			NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
			yield break;
		}

		// The handler is removed before the camera move so that a later ack cannot overwrite the
		// cell that ProcessResponse is using.
		FlatBufferReceiver.Remove<GS_TUTORIAL_FIELD_MONSTER_CREATE_ACK>(AckCreateMonster);
		yield return ProcessResponse();
	}

	/// <summary>
	/// If the response is null or reports PosX -1, _cellX keeps -1 from OnStep and the failure
	/// branch runs. Only _cellX is tested.
	/// </summary>
	void AckCreateMonster(Table table)
	{
		GS_TUTORIAL_FIELD_MONSTER_CREATE_ACK	response = table as GS_TUTORIAL_FIELD_MONSTER_CREATE_ACK;
		if (response != null)
		{
			_cellX		= response.PosX;
			_cellY		= response.PosY;
		}

		if (_cellX == -1)
		{
			// 사령부 주변에 몬스터집을 생성하지 못했다면, 작전지역으로 보낸다.
			GameCameraController.Instance.StopMoveForce();
			GameMain.Instance.ChangeStage(typeof(TerritoryStage));
			NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();

			PopUpAlarmDlg popup = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
			popup.Set(NTextManager.Instance.GetText("ERROR_MONSTER_HOUSE_NONEXISTENT"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
		}
	}
		
	IEnumerator	WaitForResponse()
	{
		while (!GameMain.Instance.mainStage.Equals("FieldStage"))
		{
			yield return null;
		}

		Send_Server_Get_Object_Position();
		FlatBufferReceiver.Add<GS_FIELD_OBJECT_FIND_ACK>(FindObjectCallback);

		// Unlike the other two paths this wait has no time limit. It ends once FindObjectCallback
		// stores a valid cell.
		while (Response() == false)
		{
			yield return null;
		}

		FlatBufferReceiver.Remove<GS_FIELD_OBJECT_FIND_ACK>(FindObjectCallback);
		yield return ProcessResponse();

	}

	IEnumerator CoMyCarrierFind()
	{
		while (!GameMain.Instance.mainStage.Equals("FieldStage"))
		{
			yield return null;
		}

		// No server request is made here; the friendly departure position on the local map is read
		// straight from User.
		_cellX = NrTSingleton<User>.Instance.Field_Pos_X(FieldType.LOCAL_MAP, DEFINE.GameDefine.eDEPARTURE_SIDE.Friend);
		_cellY = NrTSingleton<User>.Instance.Field_Pos_Y(FieldType.LOCAL_MAP, DEFINE.GameDefine.eDEPARTURE_SIDE.Friend);

		float	time = 0.0f;
		while (IsValidCell() == false && time < 30.0f)
		{
			time += Time.deltaTime;
			yield return null;
		}

		if (time > 30.0f)
		{
			GameCameraController.Instance.StopMoveForce();
			GameMain.Instance.ChangeStage(typeof(TerritoryStage));
			NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
			yield break;
		}

		yield return ProcessResponse();
	}

	bool Response()
	{
		return IsValidCell();
	}

	/// <summary>
	/// A non-zero Result resets the current guide but the cell is still copied. An out-of-map cell
	/// also resets the guide, and the polling loop then keeps waiting.
	/// </summary>
	void FindObjectCallback(Table table)
	{
		GS_FIELD_OBJECT_FIND_ACK	response = table as GS_FIELD_OBJECT_FIND_ACK;
		if (response == null)
		{
			return;
		}

		if (response.Result != 0)
		{
			NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
		}

		_cellX = response.CellX;
		_cellY = response.CellY;

		if (FieldMapManager.Get(FieldType.LOCAL_MAP).fMap.IsValidCoord(new PathFind.Point(_cellX, _cellY)) == false)
		{
			NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
		}
	}

	/// <summary>
	/// After the camera arrives, and only if the stage is still FieldStage, the field manager is
	/// asked for the object at the cell each frame for up to 30 seconds. A 0.2 second pause follows
	/// before the guide is attached.
	/// </summary>
	IEnumerator ProcessResponse()
	{
		yield return MoveCamToTarget();

		if (GameMain.Instance.mainStage.Equals("FieldStage"))
		{
			FieldMapMono fieldmap = FieldMapManager.Get(FieldType.LOCAL_MAP);
			float waitLimit = 30.0f;
			float processTime = 0.0f;
			while (_fieldObject == null && processTime < waitLimit)
			{
				processTime += Time.deltaTime;
				_fieldObject = fieldmap.fManager.GetFieldObject(_cellX, _cellY);
				yield return null;
			}

			if (_fieldObject != null)
			{
				yield return YieldInstructionCache.WaitForSeconds(0.2f); // wait for cam movement settled down
				AttachGuideArrow(_fieldObject);
			}
			else
			{
				// If no object appeared in time, the player is sent back to TerritoryStage, the
				// guide is reset and an error is logged.
				GameCameraController.Instance.StopMoveForce();
				GameMain.Instance.ChangeStage(typeof(TerritoryStage));
				NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
				WDebug.FLogError("Field Object Is Null at Tutorial");
			}
		}
	}

	/// <summary>
	/// A variant that creates a clickable dummy at the cell instead of looking up a field object.
	/// The dummy gets a flat 2x2 box collider, and clicking it clears the step.
	/// </summary>
	IEnumerator ProcessResponse_test()
	{
		yield return MoveCamToTarget();
		
		if (GameMain.Instance.mainStage.Equals("FieldStage"))
		{
			_dummyObject = new GameObject("dummy");
			Vector3 position = new Vector3(_cellX, 0.5f, _cellY);
			_dummyObject.transform.position = position;
			_dummyObject.layer = 12;
			BoxCollider	collider = _dummyObject.AddComponent<BoxCollider>();
			collider.size = new Vector3(2.0f, 0.06f, 2.0f);
			UIEventListener.Get(_dummyObject).onClick += OnClick;

			AttachGuideArrow(_dummyObject);
		}
	}

	/// <summary>
	/// Reports the FIELDOBJECTGUILDE step type to TutorialManager when the dummy is clicked.
	/// </summary>
	void OnClick(GameObject sender)
	{
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep_Type.FIELDOBJECTGUILDE, string.Empty, string.Empty);
	}

	/// <summary>
	/// Blocks input and gives the field camera a 0.3 second smooth time for the move. It targets
	/// world position (cellX, 0, cellY), waits for OnStopCam and then writes the saved
	/// ControllStock back. ChangingSceneForTutorial is cleared whether or not the stage was
	/// FieldStage.
	/// </summary>
	IEnumerator MoveCamToTarget()
	{
		if (GameMain.Instance.mainStage.Equals("FieldStage"))
		{

			PublicUIMethod.BlockInput(true);

			var restore_controllStock = GameCameraController.Instance.GetComponent<CamComponent_Field>().ControllStock;

			DCamComponent.CamControllStock controllStock = new DCamComponent.CamControllStock();
			controllStock = restore_controllStock;
			controllStock._moveSmoothTime = 0.3f;
			GameCameraController.Instance.GetComponent<CamComponent_Field>().ControllStock = controllStock;

			_camMoving = true;

			GameCameraController.Instance.SetTargetPos(GameCameraController.CamComponentType.Field, new Vector3(_cellX, 0, _cellY),
			  0.3f, true, OnStopCam, true, true);

			while (_camMoving)
			{
				yield return null;
			}

			GameCameraController.Instance.GetComponent<CamComponent_Field>().ControllStock = restore_controllStock;
		}

		GameCameraController.Instance.ChangingSceneForTutorial = false;
	}

	void OnStopCam()
	{
		_camMoving = false;
	}
		
	/// <summary>
	/// Cells still at -1, or cells outside the local map, fail this check, and that keeps the
	/// polling loops waiting.
	/// </summary>
	bool IsValidCell()
	{
		return FieldMapManager.Get(FieldType.LOCAL_MAP).fMap.IsValidCoord(new PathFind.Point(_cellX, _cellY));
	}

	/// <summary>
	/// Besides the tracking spot guide and ring, this sets QuestHelper so the field object holds a
	/// reference to this step.
	/// </summary>
	void AttachGuideArrow(FieldObject fieldObject)
	{
		if (fieldObject == null)
		{
			return;
		}

		if (_spot)
		{
			NrTSingleton<TutorialManager>.Instance.SpotGuide(fieldObject.gameObject, SpotGuide.FOLLOW_TYPE.TRACKING, true, null);
		}

		fieldObject.AttachGuideRingEffect();
		fieldObject.QuestHelper = this;        
	}

	/// <summary>
	/// Used for plain GameObjects such as the dummy; instead of a ring it acquires a guide FX whose
	/// particle start size is set to 4.
	/// </summary>
	void AttachGuideArrow(GameObject target)
	{
		if (target == null)
		{
			return;
		}

		if (_spot)
		{
			NrTSingleton<TutorialManager>.Instance.SpotGuide(target, SpotGuide.FOLLOW_TYPE.TRACKING, true, null);
		}

		GameObject guideEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_FIELD_GUIDE, target, false, -1);
		if (guideEffect)
		{
			ParticleSystem ps = guideEffect.GetComponentInChildren<ParticleSystem>();
			if (ps != null)
			{
				ParticleSystem.MainModule main = ps.main;
				main.startSize = 4;
			}
		}
	}

	void DetachGuideArrow()
	{
		if (_fieldObject != null)
		{
			_fieldObject.DettachGuideRingEffect(true);
		}
	}

	/// <summary>
	/// Registers the window-info handler, waits until it reports a non-null ack, then unregisters
	/// it and attaches the guide.
	/// </summary>
	IEnumerator WaitForWindowAck()
	{
		FlatBufferReceiver.Add<GS_FIELD_WINDOW_INFO_ACK>(FieldWindowAck);

		while (ResponseWindowAck() == false)
		{
			yield return null;
		}

		FlatBufferReceiver.Remove<GS_FIELD_WINDOW_INFO_ACK>(FieldWindowAck);
		yield return ProcessWindowAck();
	}

	void FieldWindowAck(Table table)
	{
		GS_FIELD_WINDOW_INFO_ACK	response = table as GS_FIELD_WINDOW_INFO_ACK;
		if (response == null)
		{
			_responseWindowAck = false;
			return;
		}

		_responseWindowAck = true;
	}

	/// <summary>
	/// Checks about once per second that an object is still at the target cell. If it is gone, the
	/// guide is reset and the player returns to TerritoryStage. Otherwise the check runs until
	/// Release kills _objectCheckRoutine.
	/// </summary>
	IEnumerator CheckObjectRemain()
	{
		float time = 0.0f;

		while (true)
		{
			time += Time.deltaTime;

			if (time > 1.0f)
			{
				time= 0.0f;

				if (CheckRemain() == false)
				{
					NrTSingleton<TutorialManager>.Instance.ResetCurrentGuide();
					GameCameraController.Instance.StopMoveForce();
					GameMain.Instance.ChangeStage(typeof(TerritoryStage));
					yield break;
				}
			}

			yield return null;
		}
	}

	/// <summary>
	/// Returns false both when the local map is missing and when the cell is empty.
	/// </summary>
	bool CheckRemain()
	{
		FieldMapMono	fieldmap = FieldMapManager.Get(FieldType.LOCAL_MAP);
		if (fieldmap == null)
		{
			return false;
		}

		return fieldmap.fManager.GetFieldObject(_cellX, _cellY) != null;
	}

	bool ResponseWindowAck()
	{
		return _responseWindowAck;
	}

	/// <summary>
	/// Waits one second, then attaches the ring only if an object is found at the cell.
	/// </summary>
	IEnumerator ProcessWindowAck()
	{
		yield return YieldInstructionCache.WaitForSeconds(1.0f);

		FieldMapMono	fieldmap = FieldMapManager.Get(FieldType.LOCAL_MAP);
		FieldObject		fieldObject = fieldmap.fManager.GetFieldObject(_cellX, _cellY);

		if (fieldObject != null)
		{
			AttachGuideArrow(fieldObject);
		}
	}
	#endregion
}

using System;
using System.Collections;
using UnityEngine;
using FlatBuffers;

/// <summary>
/// The single allied support unit in the territory. The live one is held in instance.
/// </summary>
public class TerritoryUnit_MilitarySupport : TerritoryUnit
{
	/// <summary>
	/// Begin returns this while it is set. Only DestroyMilitorySupport clears it.
	/// </summary>
	public static TerritoryUnit_MilitarySupport instance = null;    // 서버에서 받아오는 애들
	public MilitarySupportHeadupDlg headupDlg;      // HeadupDlg

	/// <summary>
	/// 0~5
	/// </summary>
	/// <returns></returns>
	public static TerritoryUnit_MilitarySupport Begin()
	{
		Recycler.KIND_OBJ kind = Recycler.KIND_OBJ.MILITARY_SUPPORT_OBJ;
		// The kind must lie strictly between MILITARY_SUPPORT_T and MILITARY_SUPPORT_N.
		if (kind <= Recycler.KIND_OBJ.MILITARY_SUPPORT_T)
		{
			return null;
		}
		if (kind >= Recycler.KIND_OBJ.MILITARY_SUPPORT_N)
		{
			return null;
		}

		TerritoryUnit_MilitarySupport instance = TerritoryUnit_MilitarySupport.Begin(kind);
		return instance;
	}

	// 0~5, 내부 풀링됨
	public static TerritoryUnit_MilitarySupport Begin(Recycler.KIND_OBJ kindObj)
	{
		if (instance != null)
		{
			return instance;
		}

		int index = (int)kindObj;
		int ModelRecyclerID = Recycler.KindId.GetKindValue(Recycler.RecycleType.HANGAR_OBJ, index);

		GameObject newGo = RecycleManager.Instance.AcquireInstance(ModelRecyclerID);
		if (newGo == null)
		{
			return null;
		}

		newGo.name = string.Format("{0}", kindObj.ToString());

		// 머리 위에 아이콘을 비활성화 시킨다.
		PublicMethod.VisibleHeadUpIcon(newGo, false);

		newGo.SetActive(true);
		// Parented without keeping world values, then given a fixed local scale and position.
		newGo.transform.SetParent(TerritoryController.Instance.territoryUnitRoot, false);
		newGo.transform.localScale = Vector3.one;
		newGo.transform.localPosition = Vector3.one;

		var unitScript = newGo.SetComponent<TerritoryUnit_MilitarySupport>();
		var unitMovement = unitScript.gameObject.SetComponent<TerritoryUnitMovement3D>();

		/// TerritoryUnit 에 Awake 에서 이미 초기화 한다.
		unitScript.enabled = true;
		unitScript.BindComponents();

		unitScript.recycleKind = ModelRecyclerID;
		unitScript.VisibleModel(true);

		// 위치 고정.
		unitScript.transform.position = Vector3.zero;
		// If the spawn point is missing, the unit stays at world zero.
		Transform spawnPoint = TerritoryController.Instance.SpawnPoints.GetSpawnPoint("SpawnPoint_T_Support_01");
		if (spawnPoint != null)
		{
			unitScript.transform.position = spawnPoint.position;
			unitScript.transform.rotation = spawnPoint.rotation;
		}

		// Set before CreateHeadupDlg, so later calls to Begin reuse this unit.
		instance = unitScript;
		instance.CreateHeadupDlg();
		return unitScript;
	}

	#region TerritoryUnit OverrideMethod
	
	protected override void OnEnable()
	{
		base.OnEnable();
	}

	/// <summary>
	/// 유닛 비활성화
	/// </summary>
	protected override void OnDisable()
	{
		base.OnDisable();
	}

	public override void Hide()
	{
	}

	public override void Show()
	{
	}
	#endregion

	#region 지원비 관련
	public static void OnSupportChange(bool _isSupport)
	{
		// 대륙일때만!
		if (GameMain.IsTerritoryStage)
		{
			// Captured before the callback so the request uses the player's FIRST field cell as of
			// now.
			short posX = NrTSingleton<User>.Instance.Field_Pos_X(GameLogic.Field.FieldType.FIRST);
			short posY = NrTSingleton<User>.Instance.Field_Pos_Y(GameLogic.Field.FieldType.FIRST);

			// 대륙 갔을 때 한번 받아옴
			Func<object> process = () =>
			{
				return PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_TROOP_GET_REQ.CreateGS_FLEET_SUPPORT_TROOP_GET_REQ(NFlatBufferBuilder.FBB, posX, posY);
			};
			NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_TROOP_GET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_FLEET_SUPPORT_TROOP_GET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_FLEET_SUPPORT_TROOP_GET_REQ, process);

		}
	}
	#endregion

	#region 컴파일 시 함수
	/// <summary>
	/// 컴포넌트 멤버 변수 컴파일 시 바인딩을 한다.
	/// </summary>
	protected override void BindComponents()
	{
	}
	#endregion


	#region MPD 전용 병력 Task로 불러오는 코드
	/// <summary>
	/// 군사지원 Task로 불러오는 Wrapper
	/// </summary>
	/// <returns></returns>
	public static IEnumerator UpdateMilitarySupportRoutine()
	{
		// Waits one frame before spawning.
		yield return null;
		TerritoryUnit_MilitarySupport.Begin();
	}

	/// <summary>
	/// MPD 지원 병력 제거
	/// </summary>
	private static void DestroyMilitorySupport()
	{
		if (instance != null)
		{
			TerritoryUnit_MilitarySupport unitSupport = TerritoryUnit_MilitarySupport.instance;       // 지원군만 받아옴

			unitSupport.DestroyUnit();
			// Removes only this component; the GameObject itself is not destroyed here.
			UnityEngine.Object.DestroyImmediate(unitSupport);      // LTD 제거 전에 Destroy해버림
			TerritoryUnit_MilitarySupport.instance = null;
		}
	}
	#endregion

	// 클릭
	public void OnClick()
	{
	}

	// HeadupDlg 생성
	private void CreateHeadupDlg()
	{
		if (headupDlg != null)
			return;

		headupDlg = UIFormManager.Instance.InstantiateUIForm3D<MilitarySupportHeadupDlg>("HeadupDlg", this.gameObject, "UI Root");   // UI 참조 변경
		if (headupDlg != null)
			headupDlg.SetControl();       
	}

	// 파이팅 캡 업데이트 하려면 파이팅 캡 몇개 들어왔는지도 확인해야 함
	public void UpdateHeadupDlg(PROTOCOL.FLATBUFFERS.GS_FLEET_SUPPORT_TROOP_GET_ACK ack)
	{
		// An empty troop list switches the panel to Empty and closes it.
		int length = ack.TroopLength;
		if (length > 0)
		{
			short targetPosX = NrTSingleton<User>.Instance.Field_Pos_X(GameLogic.Field.FieldType.FIRST);
			short targetPosY = NrTSingleton<User>.Instance.Field_Pos_Y(GameLogic.Field.FieldType.FIRST);

			// 지원 병력 위치가 현재 위치와 같다면 업데이트 하지 않는다
			if( ack.GetTroop(0).CellX == targetPosX && ack.GetTroop(0).CellY == targetPosY )
			{
				return;
			}
			
			short loadID = ack.GetTroop(0).LordImageID;      // 파일 로딩 시 사용
			string profilePath = TKString.BytesStringDiscard0(ack.GetTroop(0).GetProfilePathBytes());		// 포트레이트 번들경로

			// 싱글 병력
			if (length == 1)
			{
				UpdateHeadupDlg(MilitarySupportHeadupDlg.MilitarySupportState.Single, profilePath, loadID);
			}
			// 멀티 병력. 파이팅캡 계산해서 프로필 최대인 애 띄워준다
			else
			{
				// Shows the troop with the highest unit + ship + squadron power. Ties keep the
				// earlier troop, and if every total is 0 the first troop's portrait stays. For
				// example, totals 100, 250, 250 pick the second troop.
				long maxPower = 0;
				for (int i = 0; i < ack.TroopLength; ++i)
				{
					PROTOCOL.FLATBUFFERS.TROOP_USER troop = ack.GetTroop(i);

					long power = troop.UnitBattlePower + troop.ShipBattlePower + troop.SquadronBattlePower;
					if (maxPower < power)
					{
						maxPower = power;   // 파이팅 캡 갱신
						loadID = troop.LordImageID;     // 파일 로딩 시 사용
						profilePath = TKString.BytesStringDiscard0(troop.GetProfilePathBytes());		// 포트레이트 번들경로
					}
				}

				UpdateHeadupDlg(MilitarySupportHeadupDlg.MilitarySupportState.Multi, profilePath, loadID);
			}
		}
		// 출력 지원 병력은 있는데 서버에 없다면?
		else
		{
			// 지원 해제 처리.
			instance.UpdateHeadupDlg(MilitarySupportHeadupDlg.MilitarySupportState.Empty, string.Empty, 1);

			// Closed after the Empty state has been applied.
			if(headupDlg)
				headupDlg.Close();
		}
	}

	/// <summary>
	/// 헤드업 상태 갱신
	/// </summary>
	/// <param name="state"></param>
	private void UpdateHeadupDlg(MilitarySupportHeadupDlg.MilitarySupportState state, string profilePath, short loadID = 1)
	{
		// 타입에 맞는 함수 요청
		if (!headupDlg)
		{
			// Created lazily if no panel exists yet.
			CreateHeadupDlg();
		}

		// Checked again because creation can fail.
		if (headupDlg)
		{
			headupDlg.ChangeState(state, profilePath, loadID);
		}
	}
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Pooled reward box that drifts along its own path. All live boxes sit in unitList, with at most
/// one box per boxId.
/// </summary>
public class TerritoryUnit_LightHouseBox : TerritoryUnit
{
	public int boxId = 0;			// 서버 상 상자 ID

	private bool isPlay = false;
	private TerritoryUnitMovement unitMovement;		// 이동담당

	private ParticleSystem[] psWaveList = null;		// 수면 파동 파티클

	/// <summary>
	/// Shared by every box. Entries must leave only through DestroyBox or DestroyAllBox, so the
	/// pool release and the list stay in step.
	/// </summary>
	private static List<TerritoryUnit_LightHouseBox> unitList = new List<TerritoryUnit_LightHouseBox>();


	#region TerritoryUnit OverrideMethod


	void Awake()
	{
		this.BindComponents();
	}

	void Update()
	{
		if (unitMovement != null && psWaveList != null)
		{
			// While the current state is FieldStage, emission rates are left as they were.
			if (GameMain.Instance.GetCurCoState() != null
				&& GameMain.Instance.GetCurCoState().GetType() == typeof(FieldStage))
			{
				return;
			}

			for (int i = 0; i < psWaveList.Length; ++i)
			{
				var emission = psWaveList[i].emission;
				emission.rateOverTime = new ParticleSystem.MinMaxCurve(unitMovement.IsPlay ? 2 : 0);	// 이동 중일 때만 파티클 방출
			}
		}
	}

	#region For Staging

	[ContextMenu("TestPlay")]
	private void Play(int boxId, float delay = 0f)
	{
		this.boxId = boxId;
		StartCoroutine(this.PlayAsync(this.boxId, 0f));
	}

	// 상자 고유 경로 셋팅 (딱히 경로를 바꿀 필요가 없을 거 같아서 경로 이름만 바꿔 보았습니다)
	private void SetPath(int boxId)
	{
		if (this.unitMovement != null)
		{
			var path = string.Format("Path_LightHouseBox_{0}", boxId);
			this.unitMovement.SetPath(path, DG.Tweening.PathType.CatmullRom);
		}
	}

	// 상자 마지막 이벤트 실행
	private void MoveToFinish()
	{
		this.isPlay = false;
		this.unitMovement.MoveToFinish();
	}

	// 패스를 지나가는 상자
	private IEnumerator PlayAsync(int boxId, float delay = 0f)
	{
		if (this.unitMovement == null)
		{
			yield break;
		}

		// Stops a second call from queuing another path run while one is waiting.
		if (this.isPlay)
		{
			yield break;
		}

		this.isPlay = true;

		yield return YieldInstructionCache.WaitForSeconds(delay);
		// Checked again after the wait because MoveToFinish clears isPlay, which cancels the
		// pending run.
		if (this.isPlay)
		{
			var path = string.Format("Path_LightHouseBox_{0}", boxId);
			this.unitMovement.Play(path, true);
		}

		this.isPlay = false;
	}

	/// <summary>
	/// 터치 막기
	/// </summary>
	public void EnableCollider(bool value)
	{
		var collider = base.GetComponent<BoxCollider>();
		if (collider != null)
		{
			collider.enabled = value;
		}
	}

	/// <summary>
	/// NGUI 및 3D 터치 시 보상 패킷 날림
	/// </summary>
	public void OnClick()
	{
		// Taps are ignored while the box is still moving along its path.
		if (this.unitMovement.IsPlay == true)
		{
			return;
		}

		// A boxId of 0 or less never sends a reward request.
		if (this.boxId > 0)
		{
			// 연타 방지 (터치 막기)
			EnableCollider(false);
			// The collider comes back after 5 seconds whether or not a reward reply has arrived.
			DG.Tweening.DOVirtual.DelayedCall(5f, delegate
			{
				EnableCollider(true);
			});

			// 보상패킷 보냄
			NrTSingleton<User>.Instance.SendGS_LIGHTHOUSE_REWARD_REQ(boxId);
		}
	}

	#endregion


	/// <summary>
	/// 컴포넌트 멤버 변수 컴파일 시 바인딩을 한다.
	/// </summary>
	protected override void BindComponents()
	{
		this.unitMovement = gameObject.SetComponent<TerritoryUnitMovement>();
		// 수면 파동 파티클 획득
		this.psWaveList = null;
		var fxWave = gameObject.transform.FindChildRecursive("FX_Wave");
		if (fxWave != null)
		{
			this.psWaveList = fxWave.GetComponentsInChildren<ParticleSystem>();
		}
	}
	
	/// <summary>
	/// TerritoryUnit 을 활성화 시킨다.
	/// </summary>
	public override void Show()
	{
	}

	/// <summary>
	/// 이 TerritoryUnit 을 비활성화 시킨다.
	/// </summary>
	public override void Hide()
	{
	}
	
	#endregion
	



	#region 생성, 제거 로직
	
	/// <summary>
	///	내부 풀링됨
	/// </summary>
	/// <param name="kindObj"></param>
	/// <param name="id"></param>
	/// <param name="delay"></param>
	/// <returns></returns>
	private static TerritoryUnit_LightHouseBox Begin(Recycler.KIND_OBJ kindObj, int id, float delay = 0f)
	{
		// Init 되기 전엔 실행하지 않는다.
		var inst = TerritoryController.Instance;
		// Returns null until TerritoryController exists, so callers must accept null.
		if (inst == null)
		{
			return null;
		}

		// 메모리가 할당된 줄
		#region 메모리를 할당한다.
		int index = (int)kindObj;
		int ModelRecyclerID = Recycler.KindId.GetKindValue(Recycler.RecycleType.HANGAR_OBJ, index);

		GameObject newGO = RecycleManager.Instance.AcquireInstance(ModelRecyclerID);
		#endregion

		// 초기화 줄
		if (newGO != null)
		{
			newGO.SetActive(true);
			newGO.transform.SetParent(inst.territoryUnitRoot);
			
			var unitScript = newGO.SetComponent<TerritoryUnit_LightHouseBox>();

			var unitMovement = newGO.SetComponent<TerritoryUnitMovement>();

			unitScript.BindComponents();
			
			unitScript.recycleKind = ModelRecyclerID;
			unitScript.unitMovement.recycleKind = ModelRecyclerID;
			
			// Each box gets its own speed, from 0.6 to 0.9.
			unitScript.unitMovement.moveSpeed = UnityEngine.Random.Range(0.6f, 0.9f);
			var path = string.Format("Path_LightHouseBox_{0}", id);
			unitScript.unitMovement.SetPath(path, DG.Tweening.PathType.CatmullRom);

			// 플레이
			unitScript.Play(id, delay);

			float rt = Random.Range(1f, 3f);
			// Starts at a random yaw from 0 to 180, then swings to another random yaw and back
			// forever. SetSpeedBased makes rt a speed in degrees per second. For example, from 30
			// to 120 at 2 takes 45 s per leg.
			float rlocY = Random.Range(0, 180);
			float rRY = Random.Range(0, 180);
			
			newGO.transform.localRotation = Quaternion.Euler(0, rlocY, 0);
			var vec = new Vector3(0, rRY, 0);
			newGO.transform.DOLocalRotate(vec, rt).SetSpeedBased().SetLoops(-1, LoopType.Yoyo);

			unitScript.EnableCollider(true);

			return unitScript;
		}
		return null;
	}
	
	/// <summary>
	///		0~ 상자 최대 갯수
	/// </summary>
	/// <returns></returns>
	private static TerritoryUnit_LightHouseBox Begin(int id, float delay = 0f)
	{
		TerritoryUnit_LightHouseBox instance = Begin(Recycler.KIND_OBJ.RECOVERY_BOX_OBJ, id, delay);
		return instance;
	}
	
	/// <summary>
	/// 해당 boxId의 유닛이 존재하는가?
	/// </summary>
	/// <param name="boxId"></param>
	/// <returns></returns>
	public static bool Contains(int boxId)
	{
		// Ids start at 1, so 0 and negatives never count as present.
		if (boxId <= 0)
		{
			return false;
		}

		foreach (var box in unitList)
		{
			if (box.boxId == boxId)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// boxId에 부합하는 박스 index를 출력한다.
	/// </summary>
	/// <param name="boxId"></param>
	/// <returns></returns>
	public static int GetIndex(int boxId)
	{
		for (int i = 0; i < unitList.Count; ++i)
		{
			if (unitList[i].boxId == boxId)
			{
				return i;
			}
		}
		return -1;
	}

	public static TerritoryUnit_LightHouseBox GetBoxByID(int boxID) {
		int index = GetIndex(boxID);
		return GetBox(index);
	}
	
	/// <summary>
	/// index에 부합하는 박스를 출력한다.
	/// </summary>
	/// <param name="index"></param>
	/// <returns></returns>
	public static TerritoryUnit_LightHouseBox GetBox(int index)
	{
		if (index < 0)
		{
			return null;
		}
		
		if (index >= unitList.Count)
		{
			return null;
		}

		return unitList[index];
	}

	public static int GetCount()
	{
		return unitList.Count;
	}

	/// <summary>
	/// 갯수에 따른 처리
	/// </summary>
	public static void CreateBox(bool moveToFinish = false)
	{
		// 부족한점 채우기. 총 갯수가 많다면 최대 갯수 만큼 랜덤으로 제거 한다.

		int removeCount = TerritoryUnit_LightHouseBox.unitList.Count - NrTSingleton<User>.Instance.lightHouse_RewardBoxCount;
		// Example: 5 live boxes and a server count of 3 give 2 random boxes to remove.
		if (removeCount > 0)
		{
			List<int> randomIds = new List<int>();

			for (int i = 0; i < unitList.Count; ++i)
			{
				randomIds.Add(unitList[i].boxId);
			}
			randomIds.Shuffle();

			for (int i = 0; i < removeCount; ++i)
			{
				if (i < randomIds.Count)
				{
					TerritoryUnit_LightHouseBox.DestroyBox(randomIds[i]);
				}
			}
		}

		// 추가해야 될게 있는가?
		int addCount = NrTSingleton<User>.Instance.lightHouse_RewardBoxCount - TerritoryUnit_LightHouseBox.unitList.Count;
		// Computed after removal. Free ids are 1..LighthouseMaxRewardboxCount minus the live ones.
		// With a max of 6, live {2,5} and a target of 4, it picks 2 of {1,3,4,6}. If there are
		// fewer free ids than needed, the i < Count check stops early.
		if (addCount > 0)
		{
			List<int> randomIds = new List<int>();

			// 가능한 아이디를 모두 추가한다.
			for (int i = 0; i < Datas.ConstInfo.LighthouseMaxRewardboxCount; ++i)
			{
				randomIds.Add(i + 1);
			}

			// 이미 들어가 있는 건 삭제 한다.
			for (int i = 0; i < unitList.Count; ++i)
			{
				randomIds.Remove(unitList[i].boxId);
			}

			randomIds.Shuffle();

			for (int i = 0; i < addCount; ++i)
			{
				if (i < randomIds.Count)
				{
					TerritoryUnit_LightHouseBox.CreateBox(randomIds[i], moveToFinish);
				}
			}
		}
	}

	// 갯수에 따른 처리 코루틴 판
	public static System.Collections.IEnumerator CreateBox_co(bool moveToFinish = false)
	{
		// 부족한점 채우기. 총 갯수가 많다면 최대 갯수 만큼 랜덤으로 제거 한다.

		int removeCount = TerritoryUnit_LightHouseBox.unitList.Count - NrTSingleton<User>.Instance.lightHouse_RewardBoxCount;
		// Same rules as CreateBox, but one create or destroy per frame.
		if (removeCount > 0)
		{
			List<int> randomIds = new List<int>();

			for (int i = 0; i < unitList.Count; ++i)
			{
				randomIds.Add(unitList[i].boxId);
			}
			randomIds.Shuffle();

			for (int i = 0; i < removeCount; ++i)
			{
				if (i < randomIds.Count)
				{
					TerritoryUnit_LightHouseBox.DestroyBox(randomIds[i]);
					yield return null;
				}
			}
		}

		// 추가해야 될게 있는가?
		int addCount = NrTSingleton<User>.Instance.lightHouse_RewardBoxCount - TerritoryUnit_LightHouseBox.unitList.Count;
		if (addCount > 0)
		{
			List<int> randomIds = new List<int>();

			// 가능한 아이디를 모두 추가한다.
			for (int i = 0; i < Datas.ConstInfo.LighthouseMaxRewardboxCount; ++i)
			{
				randomIds.Add(i + 1);
			}

			// 이미 들어가 있는 건 삭제 한다.
			for (int i = 0; i < unitList.Count; ++i)
			{
				randomIds.Remove(unitList[i].boxId);
			}

			randomIds.Shuffle();

			for (int i = 0; i < addCount; ++i)
			{
				if (i < randomIds.Count)
				{
					TerritoryUnit_LightHouseBox.CreateBox(randomIds[i], moveToFinish);
					yield return null;
				}
			}
		}
	}
	/// <summary>
	/// 박스를 생성한다.
	/// </summary>
	/// <returns>생성에 성공하면 true, 같은 아이디가 있기에 실패하면 false</returns>
	public static bool CreateBox(int boxId, bool moveToFinish = false)
	{
		// A duplicate id is rejected before any pooled object is taken.
		if (TerritoryUnit_LightHouseBox.GetIndex(boxId) != -1)
		{
			return false;
		}

		var unit = Begin(boxId);
		if (unit != null)
		{
			unit.SetPath(boxId);
			if (moveToFinish)
			{
				// Clears isPlay, so the path run queued in Begin is skipped when its wait ends.
				unit.MoveToFinish();
			}

			unitList.Add(unit);
		}

		return true;
	}

	public static void DestroyBox(int boxId, bool applyEffect = false)
	{
		var index = TerritoryUnit_LightHouseBox.GetIndex(boxId);
		if (index == -1)
		{
			return;
		}

		var unit = unitList[index];
		if (applyEffect == true)
		{
			// The effect is placed at the box's position before the box returns to the pool.
			var effFX = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.SHIP_S_SPECIAL_EFFECT_OBJ, TerritoryController.Instance.gameObject);
			if (effFX != null)
			{
				// 해당 위치로
				effFX.transform.position = unit.transform.position;
			}
		}

		// Released before RemoveAt while the index from GetIndex still matches.
		RecycleManager.Instance.ReleaseInstance(unit.recycleKind, unit.gameObject);
		unitList.RemoveAt(index);
	}
	
	public static void DestroyAllBox()
	{
		for (int i = 0; i < unitList.Count; ++i)
		{
			RecycleManager.Instance.ReleaseInstance(unitList[i].recycleKind, unitList[i].gameObject);
		}

		unitList.Clear();
	}
	#endregion
}

/*
 * Turns touch input into ship selection, drag-to-target and button taps for a manual battle, and
 * turns a two-finger pinch into zoom in the cinematic view. Update reads the first touch each
 * frame, stores its position on Began and Ended, and passes the press and release flags to either
 * the top-view or the cine-view handler, depending on the scene data's cine camera flag. Each
 * handler runs a press, hold and release cycle. On press it raycasts and remembers an own ship or
 * a collider. While held it draws an attack line or zooms, and on release it asks the battle
 * manager to set the enemy under the finger as the target. Between frames they share the pressed
 * ship, pressed collider, press time and pressed flag, and InitTouchValue clears the touch state
 * after each release.
 */
using UnityEngine;
using System.Collections.Generic;

public class ManualBattleInputManager : MonoBehaviour
{
	/// <summary>
	/// Seconds after the press that separate a tap from a drag: a release on the same ship within
	/// this window counts as a click, and while the manual battle has started, hold frames inside
	/// it draw nothing.
	/// </summary>
	const float m_fDragStartTime = 0.2f;
	/// <summary>
	/// Screen positions of up to two touches. Slot 0 holds the Began or Ended position that both
	/// handlers read, and slot 1 is filled only for the pinch distance in the cine view.
	/// </summary>
	public Vector2[] m_touchPos = new Vector2[2];
	
	private Vector3 _dragStartPos = Vector3.zero;
	private Vector3 _touchStartPos = Vector3.zero;

	/// <summary>
	/// Own (attacker) ship under the finger at press, or null; it is dropped at release if it died
	/// during the drag.
	/// </summary>
	private ReplayScenePhase2Ship m_PressedShipObject			= null;
	/// <summary>
	/// Living enemy (non-attacker) ship under the finger at release; it becomes the attack target
	/// for the pressed ship.
	/// </summary>
	private ReplayScenePhase2Ship m_ReleaseShipObject			= null;
	/// <summary>
	/// Enemy the drag last snapped to, so the snap sound plays once per newly hovered enemy instead
	/// of every frame.
	/// </summary>
	private ReplayScenePhase2Ship m_BeforeHitShipObject			= null;
	private ReplayScenePhase2Ship m_BeforeClickMyShip			= null;
	/// <summary>
	/// Collider hit by the press raycast; a UI button only gets OnClick if the release raycast hits
	/// this same collider.
	/// </summary>
	private Collider m_PressedCollider							= null;
	/// <summary>
	/// True from a handled press until the next Ended; it stops a second Began from being handled
	/// and gates all hold processing.
	/// </summary>
	private bool m_bSetPressedStart 							= false;
	public BezierPathRenderer m_lineRenderer;
	ManualBattleGroup			m_PressedGroup					= null;
	/// <summary>
	/// Time.time at the press, compared with m_fDragStartTime to tell a tap from a drag.
	/// </summary>
	float						m_fDragTime						= 0.0f;
	Vector2						m_beforeTouchPos				= Vector2.zero;	

	// Camera Move & Zoom
	public static ManualBattleInputManager Instance				{ get; set; }
	/// <summary>
	/// Scales pinch pixel distances to a 720-wide reference, e.g. 720 / 1080 = 0.667, so zoom speed
	/// matches across screen widths.
	/// </summary>
	private float				_deviceSizeRatio				= 0f;
	/// <summary>
	/// Finger distance from the previous pinch frame; zero means no baseline yet, so the first
	/// pinch frame only records it.
	/// </summary>
	private float				_zoomDistance					= 0;
	/// <summary>
	/// MoveCamera clamps world x between m_RangeXPos.x and m_RangeXPos.z, and world z between
	/// m_RangeZPos.x and m_RangeZPos.z.
	/// </summary>
	public Vector3				m_RangeXPos						= Vector3.zero;
	public Vector3				m_RangeYPos						= Vector3.zero;
	public Vector3				m_RangeZPos						= Vector3.zero;
	/// <summary>
	/// ZoomTopView clamps the orthographic size between x (minimum) and y (maximum).
	/// </summary>
	public Vector2				m_RangeCameraSize				= Vector2.zero;
	public float				m_fMoveCameraRate				= 0;
	/// <summary>
	/// Orthographic size captured at Start; MoveCamera divides the current size by it, so at size
	/// 160 against 80 panning is twice as fast.
	/// </summary>
	private float 				m_fOriginOthoSize				= 80.0f;
	/// <summary>
	/// ZoomTopView shows replay icons above this size and hides them at or below it; m_isShowIcon
	/// keeps the last state so ShowReplayIcon is only called when it changes.
	/// </summary>
	public float				m_fShowIconOthoSize				= 85.0f;
	private bool 				m_isShowIcon					= false;
	/// <summary>
	/// Camera right and up vectors with y zeroed, captured at Start, so panning moves across the
	/// ground plane without changing height.
	/// </summary>
	private Vector3 			m_VecCamX						= Vector3.zero;
	private Vector3 			m_VecCamY						= Vector3.zero;

	bool						m_bBlockInput					= false;	// 컷씬 중에는 입력을 막는다.

	ManualBattleSceneData m_ManualBattleSceneData;

	void Awake()
	{
		Instance			= this;
		m_PressedShipObject				= null;
		m_ReleaseShipObject				= null;
		m_BeforeHitShipObject			= null;
		m_PressedCollider				= null;
		m_bSetPressedStart				= false;
		m_PressedGroup					= null;

		// Scene data must sit on the same GameObject; Start and Update dereference it without a
		// null check.
		m_ManualBattleSceneData			= gameObject.GetComponent<ManualBattleSceneData>();
	}

	/// <summary>
	/// Called after every release so the next gesture starts with no pinch baseline and zeroed
	/// touch positions.
	/// </summary>
	void InitTouchValue()
	{
		m_beforeTouchPos = Vector2.zero;
		_zoomDistance  = 0.0f;
		for( int n=0; n < m_touchPos.Length; n++ )
		{
			m_touchPos[n] = Vector2.zero;
		}
	}

	public void Start()
	{
		_deviceSizeRatio = 720f / Screen.width;
		
		// The pan axes follow the camera's rotation as it is at Start.
		m_VecCamX = new Vector3(m_ManualBattleSceneData.m_CurCamera.transform.right.x, 0f, m_ManualBattleSceneData.m_CurCamera.transform.right.z);
		m_VecCamY = new Vector3(m_ManualBattleSceneData.m_CurCamera.transform.up.x, 0f, m_ManualBattleSceneData.m_CurCamera.transform.up.z);
		m_fOriginOthoSize = m_ManualBattleSceneData.m_CurCamera.orthographicSize;
		m_isShowIcon = false;
	}

	void Update()
	{
		if( m_ManualBattleSceneData.m_CurCamera == null )
			return;

		if( ManualBattleManager.Instance != null )
		{

			// Input is only read while the player gives manual orders: not auto battle, not ended,
			// and the fight ship turn has started.
			if( 	ManualBattleManager.Instance.manualBattle.m_isAutoBattle 
				||	ManualBattleManager.Instance.manualBattle.m_isManualBattleEnd
				||	ManualBattleManager.Instance.manualBattle.m_isManualBattleFightShipTurnStart == false )
			{
				return;
			}

			if( m_bBlockInput )
			{
				return;
			}

			// Only touch 0 drives press and release. A frame where it is neither Began nor Ended
			// reaches the handlers with both flags false, which they treat as a hold.
			if( Input.touches.Length <= 0 )
				return;

			bool bTouchDown = false;
			bool bTouchEnd = false;
			bool bIsDown = false;
			Touch touch = Input.GetTouch(0);
					
			if(touch.phase == TouchPhase.Began)
			{
				bTouchDown = true;
				m_touchPos[0] = new Vector2(touch.position.x,touch.position.y);
			}
			if(touch.phase == TouchPhase.Ended)
			{
				bTouchEnd = true;
				m_touchPos[0] = new Vector2(touch.position.x,touch.position.y);
			}

			if( m_ManualBattleSceneData.m_bActiveCineCam )
				UpdateCineViewInput(bTouchDown, bTouchEnd);
			else
				UpdateTopViewInput(bTouchDown, bTouchEnd);
		}
	}

	bool IsMultiTouch
	{
		get
		{
			return 1 < Input.touchCount;
		}
	}

	Vector2 Position
	{
		get
		{
			return Input.GetTouch(0).position;
		}
	}

	/// <summary>
	/// Projects a world position onto the ground plane (x, z) as the line's end point.
	/// </summary>
	void ShipGroupLineRenderShow(ReplayScenePhase2Ship startPosShip, Vector3 targetPos)
	{
		ShipGroupLineRenderShow(startPosShip, new Vector2(targetPos.x, targetPos.z));
	}

	/// <summary>
	/// The end point is a ground-plane (x, z) coordinate, not a screen position. If the selected
	/// group is not the pressed ship's group, the selection is force-cleared first. Lines are then
	/// drawn from every group member with the pressed ship's group index, or from the pressed ship
	/// alone when no group is selected.
	/// </summary>
	void ShipGroupLineRenderShow(ReplayScenePhase2Ship startPosShip, Vector2 touchPos)
	{
		ManualBattleGroup selectedGroup = ManualBattleManager.Instance.manualBattle.m_CurSelectedGroup;

		if( selectedGroup != null )
		{
			if( selectedGroup.m_iGroupIndex != startPosShip.m_iManualBattleGroupIndex )
			{
				ClearSelectedManualBattleGroup(true);
			}
		}

		// Read again because the clear above goes through the battle manager, and the selection it
		// leaves decides the branch below.
		selectedGroup = ManualBattleManager.Instance.manualBattle.m_CurSelectedGroup;
		if( selectedGroup != null )
		{
			for( int n=0; n < selectedGroup.m_GroupShipList.Count; n++ )
			{
				ReplayScenePhase2Ship groupShip = selectedGroup.m_GroupShipList[n];

				if( groupShip.m_iManualBattleGroupIndex == startPosShip.m_iManualBattleGroupIndex )
				{
					groupShip.SetAttackLine(touchPos, false);
				}
			}
		}
		else
		{
			startPosShip.SetAttackLine(touchPos, false);	
		}
	}

	/// <summary>
	/// Mirrors the show method but clears lines; a null ship is ignored.
	/// </summary>
	void ShipGroupLineRenderHide(ReplayScenePhase2Ship startPosShip)
	{
		if( startPosShip == null ) return;
		
		ManualBattleGroup selectedGroup = ManualBattleManager.Instance.manualBattle.m_CurSelectedGroup;

		if( selectedGroup != null )
		{
			if( selectedGroup.m_iGroupIndex != startPosShip.m_iManualBattleGroupIndex )
			{
				ClearSelectedManualBattleGroup(true);
			}
		}

		selectedGroup = ManualBattleManager.Instance.manualBattle.m_CurSelectedGroup;
		if( selectedGroup != null )
		{
			for( int n=0; n < selectedGroup.m_GroupShipList.Count; n++ )
			{
				ReplayScenePhase2Ship groupShip = selectedGroup.m_GroupShipList[n];

				if( groupShip.m_iManualBattleGroupIndex == startPosShip.m_iManualBattleGroupIndex )
				{
					groupShip.ClearAttackLine(true);
				}
			}
		}
		else
		{
			startPosShip.ClearAttackLine(true);
		}
	}

	/// <summary>
	/// Runs after a release that still has a pressed ship. Outside the cine view, each living
	/// attacker with a living target redraws its target line if it is in the selected group or is
	/// the pressed ship, and the others get their lines cleared. Picking is then turned off on
	/// every ship of both sides and the selection is cleared without force. A tap on an own ship is
	/// finally handed to ClickMyShip.
	/// </summary>
	void ReleasePressedShipGroup(bool bSetTargetShip, bool bClickMyShip)
	{
		int iSelectedGroupID = -1;
		if( ManualBattleManager.Instance.manualBattle.m_CurSelectedGroup != null )
		{
			iSelectedGroupID = ManualBattleManager.Instance.manualBattle.m_CurSelectedGroup.m_iGroupIndex;
		}
		
		List<ReplayScenePhase2Ship> arrTarget = new List<ReplayScenePhase2Ship>();
		foreach( KeyValuePair<long, ReplayScenePhase2Ship> pair in ManualBattleManager.Instance.m_CurManualBattleSceneData.m_AttackerData.m_ShipObjects )
		{
			ReplayScenePhase2Ship ship = pair.Value;

			if( ManualBattleManager.Instance.manualBattle.m_isManualBattleStart && m_ManualBattleSceneData.m_bActiveCineCam == true )
			{
				if( ship != null && ship.IsAlive() && ManualBattleManager.Instance.manualBattle.m_isWaitNextTurn )
				{
					// 선택된 타겟들 모두 리스트에 추가
					if(		ship.m_CurTargetShip != null 
						&&	ship.m_CurTargetShip.IsAlive() )
					{
						arrTarget.Add(ship.m_CurTargetShip);
					}
				}
			}
			else
			{
				if( ship != null && ship.IsAlive() )
				{
					if( ship.m_CurTargetShip != null && ship.m_CurTargetShip.IsAlive() == true )
					{
						// 선택된 타겟들 모두 리스트에 추가
						arrTarget.Add(ship.m_CurTargetShip);
							
						// Callers only invoke this with m_PressedShipObject set, and this
						// comparison relies on that.
						if( iSelectedGroupID == ship.m_iManualBattleGroupIndex || ship.GetUID() == m_PressedShipObject.GetUID() )
						{
							ship.SetTargetAttackLine(ship.m_CurTargetShip, false);
						}
					}
					else
					{
						ship.ClearAttackLine(true);
					}
				}
			}

			if( ship != null )
			{
				ship.SetActivePicking(false);
			}
		}
		
		foreach( KeyValuePair<long, ReplayScenePhase2Ship> pair in ManualBattleManager.Instance.m_CurManualBattleSceneData.m_DefenderData.m_ShipObjects )
		{
			ReplayScenePhase2Ship ship = pair.Value;

			if( ship != null )
			{
				ship.SetActivePicking(false);
			}
		}

		// Non-forced clear, unlike the forced clears made during press handling.
		ClearSelectedManualBattleGroup();

		if( bClickMyShip )
		{
			ReplayManager_2Phase.ClickMyShip(m_PressedShipObject,
				ManualBattleManager.Instance.m_CurManualBattleSceneData.m_AttackerData,
				ManualBattleManager.Instance.m_CurManualBattleSceneData.m_DefenderData );
		}
	}

	/// <summary>
	/// Deselects the living members of the selected group, or the pressed ship alone when there is
	/// no group. Returns true only when it did so, and the release path passes that on as
	/// bClickMyShip. It returns false with no pressed ship or before the manual battle has started.
	/// </summary>
	bool ClearSelected()
	{
		if( m_PressedShipObject == null ) return false;

		//메뉴얼 배틀 시작 전이면 선택 취소하지 않는다.
		if( ManualBattleManager.Instance.manualBattle.m_isManualBattleStart == false )
			return false;

		ManualBattleGroup selectedGroup = ManualBattleManager.Instance.manualBattle.m_CurSelectedGroup;

		if( selectedGroup != null )
		{
			for( int n=0; n < selectedGroup.m_GroupShipList.Count; n++ )
			{
				if( selectedGroup.m_GroupShipList[n].IsAlive() )
				{
					selectedGroup.m_GroupShipList[n].SetShipSelected(false);
				}
			} 
		}
		else
		{
			m_PressedShipObject.SetShipSelected(false);
		}

		return true;
	}

	/// <summary>
	/// Returns -1 when no ship is pressed.
	/// </summary>
	public int GetPressedShipGroupIndex()
	{
		if( m_PressedShipObject == null ) return -1;
	
		return m_PressedShipObject.m_iManualBattleGroupIndex;
	}
	
	/// <summary>
	/// Shows the enemy under the drag. The matching living defender gets its plate arrow and
	/// picking on, and every other living defender gets picking off; a null ship turns picking off
	/// for all. The attacker loop gathers the targets shown for the current phase: the current
	/// target before start, the next target while not waiting for the next turn, otherwise the
	/// current target.
	/// </summary>
	public void SetActiveEnemyPlateArrow(ReplayScenePhase2Ship hitShip)
	{
		List<ReplayScenePhase2Ship> arrTarget = new List<ReplayScenePhase2Ship>();
		foreach( KeyValuePair<long, ReplayScenePhase2Ship> pair in ManualBattleManager.Instance.manualBattle.m_CurManualBattleSceneData.m_AttackerData.m_ShipObjects )
		{
			ReplayScenePhase2Ship ship = pair.Value;

			if( ship == null ) continue;
			if( ship.IsAlive() == false ) continue;
				
			if( ManualBattleManager.Instance.manualBattle.m_isManualBattleStart == false )
			{
				if(		ship.m_CurTargetShip != null )
				{
					// 선택된 타겟들 모두 리스트에 추가
					arrTarget.Add(ship.m_CurTargetShip);
				}
			}
			else
			{
				if( ManualBattleManager.Instance.manualBattle.m_isWaitNextTurn == false )
				{
					if( ship.m_NextTargetShip != null )
					{
						// 선택된 타겟들 모두 리스트에 추가
						arrTarget.Add(ship.m_NextTargetShip);
					}
				}
				else
				{
					if( ship.m_CurTargetShip != null )
					{
						// 선택된 타겟들 모두 리스트에 추가
						arrTarget.Add(ship.m_CurTargetShip);
					}	
				}
			}
		}

		foreach( KeyValuePair<long, ReplayScenePhase2Ship> pair in ManualBattleManager.Instance.manualBattle.m_CurManualBattleSceneData.m_DefenderData.m_ShipObjects )
		{
			ReplayScenePhase2Ship ship = pair.Value;
				
			if( ship == null ) continue;
			if( ship.IsAlive() == false ) continue;
				
			if( hitShip == null )
			{
				ship.SetActivePicking(false);
			}
			else
			{
				if( ship.GetUID() == hitShip.GetUID() )
				{
					ship.SetActiveEnemyPlateArrow(true, true);
					ship.SetActivePicking(true);
				}
				else
				{
					ship.SetActivePicking(false);
				}
			}
		}
	}

	/// <summary>
	/// Forwards to the battle manager; a forced clear is what the press handlers use on empty or
	/// non-ship hits.
	/// </summary>
	public void ClearSelectedManualBattleGroup(bool bForceClear = false)
	{
		ManualBattleManager.Instance.manualBattle.ClearSelectedManualBattleGroup(bForceClear);
	}

	public void ShowDealAdvantage(ReplayScenePhase2Ship pressedShip)
	{
		ManualBattleManager.Instance.manualBattle.ShowDealAdvantage(pressedShip);
	}

	public void HideDealAdvantage()
	{
		ManualBattleManager.Instance.manualBattle.HideDealAdvantage();
	}

	/// <summary>
	/// While true, Update returns before reading touches, so neither handler sees a press or
	/// release made during the block.
	/// </summary>
	public void BlockInput(bool bBlock)
	{
		m_bBlockInput = bBlock;
	}

	/// <summary>
	/// Top view: press selects an own ship and starts its attack line, hold drags the line and
	/// snaps it to enemies, and release sets the target, clicks a button or treats a quick
	/// same-ship release as a tap.
	/// </summary>
	public void UpdateTopViewInput(bool bTouchDown, bool bTouchEnd)
	{
		Vector2 touchPos = m_touchPos[0];

		if (bTouchDown == true) 
		{
			m_fDragTime = Time.time;
			m_PressedShipObject = null;
			m_ReleaseShipObject = null;
			m_BeforeHitShipObject = null;
			m_PressedCollider = null;

			// Only the first Began after a release is handled.
			if( m_bSetPressedStart == false )
			{
				m_bSetPressedStart = true;
				RaycastHit hit;
				Ray ray = m_ManualBattleSceneData.m_CurCamera.ScreenPointToRay(touchPos);
				bool bHit  = Physics.Raycast(ray, out hit, 2000f);

				if( bHit == true )
				{
					ReplayScenePhase2Ship ship = null;
					ship =  hit.collider.gameObject.GetComponent<ReplayScenePhase2Ship>();
					if( ship != null && ship.IsAlive() )
					{
						// The battle manager can refuse this press; the flag is reset so the next
						// Began is handled again.
						if( ManualBattleManager.Instance.manualBattle.IsPassClickMyShip(ship) == true )
						{
							m_bSetPressedStart = false;
							return;
						}

						if( ship.m_isAttacker == true )
						{
							m_PressedShipObject = ship;
							PublicSoundMethod.Play_ManualBattleDrag(AudioManager.ePlayType.FORCE);
						}
					}
					else
					{
						// The ship here may be null (a non-ship collider) or dead, and that value
						// is what IsPassClickMyShip receives.
						if( ManualBattleManager.Instance.manualBattle.IsPassClickMyShip(ship) == true )
						{
							m_bSetPressedStart = false;
							return;
						}

						ClearSelectedManualBattleGroup(true);
					}
					// Kept for ship hits too, so a press on an enemy still reaches the release
					// handling.
					m_PressedCollider = hit.collider;

					// A UI button gets OnPress, and the press ends without drawing a line.
					UIButton button = hit.collider.gameObject.GetComponent<UIButton>();
					if( button != null )
					{
						button.SendMessage("OnPress", true);
						ClearSelectedManualBattleGroup(true);
						return;
					}
				}
				else
				{
					ClearSelectedManualBattleGroup(true);
				}

				// The line starts at the point under the finger. Enemy picking plates are hidden
				// during the drag and restored on release by ShowPickingPlateClickedEnemy.
				if( m_PressedShipObject != null )
				{
					ShipGroupLineRenderShow(m_PressedShipObject, new Vector2(hit.point.x, hit.point.z));
					ShowDealAdvantage(m_PressedShipObject);
					HidePickingPlateClickedEnemy();
				}
			}
		}
		else if(bTouchEnd == true)
		{
			m_bSetPressedStart = false;

			bool bSetTargetShip = false;
			bool bClickMyShip = false;

			// A ship that died during the drag is dropped, so no target is assigned from it.
			if( m_PressedShipObject != null )
			{
				if( m_PressedShipObject.IsAlive() == false )
				{
					m_PressedShipObject = null;
				}
			}

			// 눌려진 우주선이 있었다면 처리
			if( m_PressedShipObject != null || m_PressedCollider != null )
			{
				RaycastHit hit;
				Ray ray = m_ManualBattleSceneData.m_CurCamera.ScreenPointToRay(touchPos);
				bool bHit  = Physics.Raycast(ray, out hit, 2000f);

				if( bHit == true )
				{
					ReplayScenePhase2Ship ship = null;
					ship =  hit.collider.gameObject.GetComponent<ReplayScenePhase2Ship>();
					if( ship != null && ship.IsAlive() )
					{
						// 이것이 적이라면 선택된 우주선들의 타겟을 설정하자.
						if( ship.m_isAttacker == false )
						{
							m_ReleaseShipObject = ship;
						}

						//마우스 클릭 업이벤트까지 같은 배일때 선택이 된것으로 본다.
						if( m_PressedShipObject != null && Time.time - m_fDragTime <= m_fDragStartTime && ship.GetUID() == m_PressedShipObject.GetUID() )
						{
							if( ManualBattleManager.Instance.manualBattle.IsPassClickEnemyShip(null) == false )
							{
								bClickMyShip = ClearSelected();
								ClearSelectedManualBattleGroup(true);
							}
						}
					}	
					else if( m_PressedCollider == hit.collider )
					{
						// A button only gets OnClick when press and release hit the same collider.
						UIButton button = hit.collider.gameObject.GetComponent<UIButton>();
						if( button != null )
						{
							button.SendMessage("OnClick");
						}
					}
				}

				// The battle manager can refuse this release. The line and enemy plate are then
				// hidden and the state reset, and it returns before any target is assigned or
				// ReleasePressedShipGroup runs.
				if( ManualBattleManager.Instance.manualBattle.IsPassClickEnemyShip(m_ReleaseShipObject) == true )
				{
					ShipGroupLineRenderHide(m_PressedShipObject);
					if( m_ReleaseShipObject != null )
						m_ReleaseShipObject.SetActivePicking(false, true);

					m_PressedCollider		= null;
					m_PressedShipObject		= null;

					HideDealAdvantage();
					InitTouchValue();
					return;
				}

				// A drag from an own ship that ends on a living enemy assigns that enemy as its
				// target.
				if( m_PressedShipObject != null && m_ReleaseShipObject != null && m_ReleaseShipObject.IsAlive() )
				{
					ManualBattleManager.Instance.manualBattle.SelectAttackTarget(m_PressedShipObject, m_ReleaseShipObject);
					bSetTargetShip = true;
				}
			}

			if( m_PressedShipObject != null )
			{
			    ReleasePressedShipGroup(bSetTargetShip, bClickMyShip);
            }

			HideDealAdvantage();
			// Restores the enemy plates hidden at press.
			ShowPickingPlateClickedEnemy();

			m_PressedCollider = null;
			m_PressedShipObject = null;
			InitTouchValue();
		}
		else
		{
			// Hold is only handled while a press on an own ship is live.
			if( m_bSetPressedStart == true && m_PressedShipObject != null )
			{
				// During the manual battle, the first 0.2 s of a hold draws nothing, so a tap does
				// not flash the line.
				if( ManualBattleManager.Instance.manualBattle.m_isManualBattleStart
					&& Time.time - m_fDragTime <= m_fDragStartTime )
				{
					return;
				}

				{
					if( Input.touchCount > 0 )
					{
						// Uses the live finger position, since m_touchPos[0] only changes on Began
						// and Ended.
						touchPos = Input.GetTouch(0).position;
					}

					RaycastHit hit;
					Ray ray = m_ManualBattleSceneData.m_CurCamera.ScreenPointToRay(touchPos);
					bool bHit  = Physics.Raycast(ray, out hit, 2000f);

					ReplayScenePhase2Ship hitEnemyShip = null;
					if( bHit )
					{
						hitEnemyShip = hit.collider.gameObject.GetComponent<ReplayScenePhase2Ship>();
						if( hitEnemyShip != null )
						{
							// Own and dead ships are not snap targets, so the line follows the
							// ground instead.
							if( hitEnemyShip.m_isAttacker == true || hitEnemyShip.IsAlive() == false )
							{
								hitEnemyShip = null;
							}
						}
					}

					Vector2 pos = Vector2.zero;
					if( hitEnemyShip != null )
					{
						pos.x = hitEnemyShip.transform.position.x;
						pos.y = hitEnemyShip.transform.position.z;
						SetActiveEnemyPlateArrow(hitEnemyShip);

						// Plays the snap sound once for each newly hovered enemy.
						if( m_BeforeHitShipObject == null ||  m_BeforeHitShipObject.GetUID() != hitEnemyShip.GetUID())
						{
							m_BeforeHitShipObject = hitEnemyShip;
							PublicSoundMethod.Play_ManualBattleSnap(AudioManager.ePlayType.FORCE);
						}
					}
					else
					{
						pos.x = hit.point.x;
						pos.y = hit.point.z;
						SetActiveEnemyPlateArrow(null);
					}
					
					ShipGroupLineRenderShow(m_PressedShipObject, pos);
				}
			}
        }
	}

	/// <summary>
	/// Cine view: same release handling as the top view, but a press on an enemy ship cancels the
	/// press and no line, deal advantage or plate change happens at press. A hold with no own ship
	/// pressed pinch-zooms.
	/// </summary>
	public void UpdateCineViewInput(bool bTouchDown, bool bTouchEnd)
	{
		Vector2 touchPos = m_touchPos[0];
	
		if(bTouchDown == true)
		{
			m_fDragTime = Time.time;
			m_PressedShipObject = null;
			m_ReleaseShipObject = null;
			m_BeforeHitShipObject = null;
			m_PressedCollider = null;

			if( m_bSetPressedStart == false )
			{
				m_bSetPressedStart = true;
				RaycastHit hit;
				Ray ray = m_ManualBattleSceneData.m_CurCamera.ScreenPointToRay(touchPos);
				bool bHit = Physics.Raycast(ray, out hit, 2000f);

				if (bHit)
				{
					ReplayScenePhase2Ship ship = null;
					ship =  hit.collider.gameObject.GetComponent<ReplayScenePhase2Ship>();

					if( ship != null && ship.IsAlive() )
					{
						if( ManualBattleManager.Instance.manualBattle.IsPassClickMyShip(ship) == true )
						{
							m_bSetPressedStart = false;
							return;
						}

						if( ship.m_isAttacker == true )
						{
							m_PressedShipObject = ship;
							PublicSoundMethod.Play_ManualBattleDrag(AudioManager.ePlayType.FORCE);
						}
						else
						{
							// Returns before storing the collider, so the following release does
							// nothing.
							m_bSetPressedStart = false;
							return;
                        }
					}
					else
					{
						if( ManualBattleManager.Instance.manualBattle.IsPassClickMyShip(ship) == true )
						{
							m_bSetPressedStart = false;
							return;
						}

						ClearSelectedManualBattleGroup(true);
					}
					m_PressedCollider = hit.collider;

					UIButton button = hit.collider.gameObject.GetComponent<UIButton>();
					if( button != null )
					{
						button.SendMessage("OnPress", true);
						ClearSelectedManualBattleGroup(true);
						return;
					}
				}
				else 
				{
					ClearSelectedManualBattleGroup(true);
				}
			}

		}
		else if(bTouchEnd == true)
		{
			m_bSetPressedStart = false;

			bool bSetTargetShip = false;
			bool bClickMyShip = false;
			
			if( m_PressedShipObject != null )
			{
				if( m_PressedShipObject.IsAlive() == false )
				{
					m_PressedShipObject = null;
				}
			}

			// 눌려진 우주선이 있었다면 처리
			if( m_PressedShipObject != null || m_PressedCollider != null )
			{
				RaycastHit hit;
				Ray ray = m_ManualBattleSceneData.m_CurCamera.ScreenPointToRay(touchPos);
				bool bHit  = Physics.Raycast(ray, out hit, 2000f);

				if( bHit == true )
				{
					ReplayScenePhase2Ship ship = null;
					ship =  hit.collider.gameObject.GetComponent<ReplayScenePhase2Ship>();
					if( ship != null && ship.IsAlive() )
					{
						if( ship.m_isAttacker == false )
						{
							m_ReleaseShipObject = ship;
						}

						//마우스 클릭 업이벤트까지 같은 배일때 선택이 된것으로 본다.
						if( m_PressedShipObject != null && Time.time - m_fDragTime <= m_fDragStartTime && ship.GetUID() == m_PressedShipObject.GetUID() )
						{
							if( ManualBattleManager.Instance.manualBattle.IsPassClickEnemyShip(null) == false )
							{
								bClickMyShip = ClearSelected(); 
								ClearSelectedManualBattleGroup(true);
							}
						}
					}	
					else if( m_PressedCollider == hit.collider )
					{
						UIButton button = hit.collider.gameObject.GetComponent<UIButton>();
						if( button != null )
						{
							button.SendMessage("OnClick");
						}
					}
				}

				// Refused release; deal advantage was never shown in this view, so only the line
				// and plate are cleared.
				if( ManualBattleManager.Instance.manualBattle.IsPassClickEnemyShip(m_ReleaseShipObject) == true )
				{
					ShipGroupLineRenderHide(m_PressedShipObject);
					if( m_ReleaseShipObject != null )
						m_ReleaseShipObject.SetActivePicking(false, true);

					m_PressedCollider = null;
					m_PressedShipObject = null;

					InitTouchValue();
					return;
				}

				if( m_PressedShipObject != null && m_ReleaseShipObject != null && m_ReleaseShipObject.IsAlive() )
				{
					ManualBattleManager.Instance.manualBattle.SelectAttackTarget(m_PressedShipObject, m_ReleaseShipObject);
					bSetTargetShip = true;
				}
			}

			if( m_PressedShipObject != null )
			{
				ReleasePressedShipGroup(bSetTargetShip, bClickMyShip);
			}

			m_PressedCollider = null;
			m_PressedShipObject = null;
			InitTouchValue();
		}
		else
		{
			if( m_bSetPressedStart == true )
			{
				// A held own ship draws nothing in this view; only the empty-press branch below
				// acts.
				if( m_PressedShipObject != null )
				{
					if( ManualBattleManager.Instance.manualBattle.m_isManualBattleStart 
						&& Time.time - m_fDragTime <= m_fDragStartTime )
					{
						return;
					}
				}
				else
				{
					bool bSingleTouch = true;
					bool bMultiTouch  = false;

					float fZoomBetweenDistance = 0;

					if( Input.touchCount > 0 )
					{
						// Copies at most two touch positions; extra fingers are ignored.
						for( int i = 0; i < Input.touchCount; i++ )
						{
							if( i < 2 )
							{
								m_touchPos[i] = Input.GetTouch (i).position;
							}
						}
					}
					else
					{
						m_touchPos[0].x = Input.mousePosition.x;
						m_touchPos[0].y = Input.mousePosition.y;
					}

					if( Input.touchCount > 1 )
					{
						fZoomBetweenDistance = Vector2.Distance(m_touchPos[0],m_touchPos[1]);
						bMultiTouch = true;
					}


					if( bMultiTouch == true )
					{						
						// A positive difference means the fingers moved closer, e.g. from 300 to
						// 280 px is 20 > 2. On a 1080-wide screen the factor is 20 × 0.667 × 0.15
						// = 2.0. Changes of 2 px or less are ignored.
						float fDisDiff = _zoomDistance - fZoomBetweenDistance;
						if( _zoomDistance != 0 && Mathf.Abs(fDisDiff) > 2.0f )
						{
							bSingleTouch = false;							
							float fFactor = fDisDiff * _deviceSizeRatio * 0.15f;

							ZoomCineView(fFactor);
						}
						// The baseline is updated on every two-finger frame, so zoom follows
						// frame-to-frame change.
						_zoomDistance = fZoomBetweenDistance;
					}
				}

			}
		}
	}

	/// <summary>
	/// Turns picking plates back on for the current targets of living attackers flagged
	/// m_bClickShip; HidePickingPlateClickedEnemy below is its counterpart at press.
	/// </summary>
	public void ShowPickingPlateClickedEnemy()
	{
		foreach( KeyValuePair<long, ReplayScenePhase2Ship> pair in ManualBattleManager.Instance.manualBattle.m_CurManualBattleSceneData.m_AttackerData.m_ShipObjects )
		{
			ReplayScenePhase2Ship ship = pair.Value;

			if( ship == null ) continue;
			if( ship.IsAlive() == false ) continue;
			if( ship.m_bClickShip == false ) continue;
				
			if( ship.m_CurTargetShip != null )
			{
				ship.m_CurTargetShip.SetActivePicking(true, true);
			}
		}
	}

	public void HidePickingPlateClickedEnemy()
	{
		foreach( KeyValuePair<long, ReplayScenePhase2Ship> pair in ManualBattleManager.Instance.manualBattle.m_CurManualBattleSceneData.m_AttackerData.m_ShipObjects )
		{
			ReplayScenePhase2Ship ship = pair.Value;

			if( ship == null ) continue;
			if( ship.IsAlive() == false ) continue;
			if( ship.m_bClickShip == false ) continue;
				
			if( ship.m_CurTargetShip != null )
			{
				ship.m_CurTargetShip.SetActivePicking(false, true);
			}
		}
	}

	/// <summary>
	/// Adds to the orthographic size, clamps it, and toggles replay icons on crossing the
	/// threshold, e.g. 84 + 3 = 87 &gt; 85 shows them once.
	/// </summary>
	void ZoomTopView(float fAddSize)
	{
		m_ManualBattleSceneData.m_CurCamera.orthographicSize += fAddSize;
		m_ManualBattleSceneData.m_CurCamera.orthographicSize = Mathf.Clamp(m_ManualBattleSceneData.m_CurCamera.orthographicSize, m_RangeCameraSize.x, m_RangeCameraSize.y);

		if( m_isShowIcon == false && m_ManualBattleSceneData.m_CurCamera.orthographicSize > m_fShowIconOthoSize )
		{
			m_isShowIcon = true;
			ReplayManager.Instance.replayManager_2Phase.ShowReplayIcon(m_isShowIcon);
		}
		else if( m_isShowIcon == true && m_ManualBattleSceneData.m_CurCamera.orthographicSize <= m_fShowIconOthoSize )
		{
			m_isShowIcon = false;
			ReplayManager.Instance.replayManager_2Phase.ShowReplayIcon(m_isShowIcon);
		}
	}

	/// <summary>
	/// Only acts with the cine camera active and its controller present. It subtracts the factor
	/// from the local z offset and clamps it between CamZoomMin and CamZoomMax, so pinching in
	/// lowers z.
	/// </summary>
	void ZoomCineView(float fAddSize)
	{
		if( m_ManualBattleSceneData == null ) return;
		if( m_ManualBattleSceneData.m_bActiveCineCam == false || m_ManualBattleSceneData.m_ReplayCineCamCon == null  )
			return;

		m_ManualBattleSceneData.m_ReplayCineCamCon.camLocalPosOffset.z -= fAddSize;
		m_ManualBattleSceneData.m_ReplayCineCamCon.camLocalPosOffset.z = Mathf.Clamp(m_ManualBattleSceneData.m_ReplayCineCamCon.camLocalPosOffset.z, 
		                                                                                                            m_ManualBattleSceneData.m_ReplayCineCamCon.CamZoomMin, 
		                                                                                                            m_ManualBattleSceneData.m_ReplayCineCamCon.CamZoomMax);
				
	}

	/// <summary>
	/// Pans along the flattened camera axes at a speed scaled by zoom, e.g. rate 2 at size 80 of 80
	/// moves 2 units per input unit; height is unchanged.
	/// </summary>
	void MoveCamera(float fAddX, float fAddZ)
	{
		float moveSpeed = m_fMoveCameraRate * (m_ManualBattleSceneData.m_CurCamera.orthographicSize / m_fOriginOthoSize);
		Vector3 camPos = m_ManualBattleSceneData.m_CurCamera.transform.position;
		camPos += fAddX * m_VecCamX * moveSpeed + fAddZ * m_VecCamY * moveSpeed;
		camPos.x = Mathf.Clamp(camPos.x, m_RangeXPos.x, m_RangeXPos.z);
		camPos.z = Mathf.Clamp(camPos.z, m_RangeZPos.x, m_RangeZPos.z);
		m_ManualBattleSceneData.m_CurCamera.transform.position = camPos;
	}
}

/*
 * Runs one guild member unit in the territory view: it wanders on its own, can be picked up and
 * dragged with the pointer, and reacts when a move finishes. Only one member can be held at a
 * time, through the static currentPick; PickUp sets it and ClearPickUp or DestroyUnit clears it.
 * PickUp also subscribes to the camera controller's drag events, and ClearPickUp and DestroyUnit
 * unsubscribe them. Update makes the held unit follow the pointer. Releasing the press or ending a
 * drag calls PickOff, which raycasts for a building or NavMesh drop point and hands it to the
 * movement component. OnCompleteMovement then harvests, requests work acceleration or raises an
 * item reward icon.
 */
using System.Collections.Generic;
using System.Collections;

using UnityEngine;


public partial class TerritoryUnit_GuildMember : TerritoryUnit
{
	/// <summary>
	/// The unit currently held by the pointer, shared by all guild member units; null when none is
	/// held.
	/// </summary>
	private static TerritoryUnit_GuildMember currentPick = null;
	public  static TerritoryUnit_GuildMember CurrentPick { get { return currentPick; } }
	
	private long									memberUID = 0;
	private int										slotIndex = -1;
	private TerritoryUnitMovement3D					unitMovement = null;
	private Transform								cameraStore = null;
	private bool									hasItemReward = false;
	private float									nextMoveCheckTime = 0.0f;
	/// <summary>
	/// Face character kind copied from the member info in Begin; 0 means no lord voice is played.
	/// </summary>
	private int										characterKind = 0;

	/// <summary>
	/// Static, so one rotating cursor is shared by every unit and by both voice lists.
	/// </summary>
	private static int lordSoundIndex = 0;
	private List<string> maleSoundList = new List<string>()
	{
		"select_T_Lord_Best01m",
		"select_T_Lord_Best02m",
		"select_T_Lord_Best03m",
	};

	private List<string> femaleSoundList = new List<string>()
	{
		"select_T_Lord_Best01f",
		"select_T_Lord_Best02f",
		"select_T_Lord_Best03f",
	};
	

	private void Awake()
	{
		unitMovement		= gameObject.SetComponent<TerritoryUnitMovement3D>();
		// Every finished move of this unit is routed to OnCompleteMovement.
		unitMovement.onComplete = OnCompleteMovement;

		cameraStore			= transform.FindChildRecursive("Camera_Store");
		if ( null != cameraStore )
		{
			// The store camera child is kept hidden for guild member units.
			cameraStore.gameObject.SetActive(false);
		}
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		// Zero lets the first Update after enabling start a wander move at once if the unit can
		// move.
		nextMoveCheckTime = 0.0f;
	}
	
	private void Start()
	{
		base.Start();
	}

	private void Update()
	{
		base.Update();

		if ( null != unitMovement ) 
		{
			if ( null != unitMovement.Animator )
			{
				// While the animator is inactive, both the pointer following and the wandering
				// below are skipped.
				if (unitMovement.Animator.isActiveAndEnabled == false)
				{
					return;
				}
			}
		}
		
		// The held unit tracks the pointer at a fixed 20 units along the ray through the mouse
		// position; the earlier placement along the camera's forward axis is overwritten by this.
		if ( currentPick == this )
		{
			Camera camera = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C1);
			if ( null != camera )
			{
				Vector3 forward = camera.transform.forward; 
				forward.Normalize();

				float distance = 20.0f;
				Vector3 position = camera.transform.position + forward * distance;
				transform.position = position;


				Ray ray = camera.ScreenPointToRay(Input.mousePosition);
			
				Vector3 dragPosition = ray.origin + ray.direction * distance;


				transform.position = dragPosition;
			}
		}
		
		
		if ( null != unitMovement )
		{
			// Wandering only resumes once CanMove allows it; Random.Range with integers excludes
			// the upper bound, so the next check comes 1 to 4 whole seconds later.
			if ( unitMovement.CanMove() && nextMoveCheckTime <= Time.time )
			{
				unitMovement.MoveRandomPositon();
				
				var randomTime = UnityEngine.Random.Range(1, 5);
				nextMoveCheckTime = Time.time + randomTime;
			}
		}
	}

	/// <summary>
	/// Stops movement before the base teardown, drops the drag subscriptions and any hold on this
	/// unit, then disables the component so Update no longer runs.
	/// </summary>
	public override void DestroyUnit()
	{
		if ( null != unitMovement )
		{
			unitMovement.Stop();
		}

		base.DestroyUnit();
		GameCameraController.OnDragProcEvent -= OnDragProcEvent;
		GameCameraController.OnDragEndProcEvent.Remove(OnDragEnd);

		if ( currentPick == this )
		{
			currentPick = null;
		}
		
		this.enabled = false;
	}

	public void Reset()
	{
		if ( null != unitMovement )
		{
			unitMovement.Reset();
		}
	}


	public void EnableCollider(bool value)
	{
		Collider 		collider	= gameObject.GetComponent<Collider>();
		if ( null != collider )
		{
			collider.enabled		= value;
		}
	}

	private void OnCompleteMovement()
	{
		if ( null == unitMovement )
			return;

		// Reaching a building ends this unit's visit: it harvests if the building allows it and
		// otherwise sends an acceleration request for that building, then its own slot is
		// destroyed.
		if ( unitMovement.IsEnterBuilding )
		{
			if ( null != unitMovement.enterBuildingController )
			{
				if ( null != unitMovement.enterBuildingController.BuildingData )
				{
					if ( unitMovement.enterBuildingController.CanHarvest() )
					{
						unitMovement.enterBuildingController.Harvest(slotIndex, memberUID);	
					}
					else
					{
						RequestAccelerationWork(unitMovement.enterBuildingController.BuildingData.posIndex, slotIndex, memberUID);
					}
				}
			}

			unitMovement.PlayEffect_Acceleration(true);
			unitMovement.IsEnterBuilding	= false;
			DestroyGuildMember(slotIndex);
		}
		else
		if ( unitMovement.IsActionWaterToGround )
		{
			unitMovement.Stop();
			
			// Going from water to ground stops the unit and marks a pending reward, so the next
			// press on it claims the reward instead of picking it up.
			hasItemReward = true;
			this.CreateHeaupIcon(10102);
			
			if ( null != Workinfo )
			{
				Workinfo.SetGuildMemeber_SlotIndex(slotIndex);
			}
		}
		else
		{
			
		}
	}

	/// <summary>
	/// Guards run in order: inactive, no movement, entering a building, or saying goodbye all
	/// ignore the press. A pending reward then takes priority over picking. A press on a unit in
	/// water only shows an alert, and a release only drops the unit if this unit is the one held.
	/// </summary>
	public void OnPress(bool isPressed)
	{
		if (isActiveAndEnabled == false)
			return;
		
		if ( null == unitMovement )
		{
			return;
		}

		if ( unitMovement.IsEnterBuilding )
		{
			return;
		}

		if ( unitMovement.IsGoodBye )
		{
			return;
		}
		
		
		if ( hasItemReward )
		{
			RequestItemReward(slotIndex, 1);
			return;
		}

		if ( isPressed )
		{
			if ( unitMovement.IsWater )
			{
				// 드래그 금지 연출 시작
				if ( !unitMovement.IsPicking && isPressed ) 
				{
					PopUpAlarmDlg.SetPoupAlramDlg(ValtaNix.NTextManager.Instance.GetText("ERROR_TERRITORY_NPC_CLICK"));
				}
				return;
			}

			if ( CurrentPick == null )
			{
				PickUp();
			}
		}
		else
		{
			if ( CurrentPick == this )
			{
				PickOff();
			}
		}
	}

	/// <summary>
	/// Picking succeeds only when nothing else is held and the movement component accepts the
	/// pickup; the unit then shows its name, takes over drag events, centres the drag helper on
	/// itself and plays a lord voice line.
	/// </summary>
	public void PickUp()
	{
		if ( null != currentPick ) 
		{
			return;
		}
	
		if ( null != unitMovement )
		{
			if ( unitMovement.PickUp() )
			{
				currentPick = this;

				ShowName(true);
			
				GameCameraController.OnDragProcEvent += OnDragProcEvent;
				GameCameraController.OnDragEndProcEvent.Add(OnDragEnd);

				TerritoryObjectDrag drag = gameObject.SetComponent<TerritoryObjectDrag>();
				if ( null != drag )
				{
					drag.enabled	= true;
					drag.target		= this.transform;
					drag.TargetToCenter();
				}
				
				PlayLordSound(characterKind, this.gameObject);
			}
		}
	}

	/// <summary>
	/// Returns true only when a drop point was found and the movement component accepted it. On any
	/// failure the unit stays held and an alert is shown.
	/// </summary>
	public bool PickOff()
	{
		if ( currentPick != this )
		{
			return false;
		}


		Camera camera = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C1);
		if ( null != camera )
		{
			Ray ray				= camera.ScreenPointToRay(Input.mousePosition);
			float maxDistance	= 1000.0f;
			// Only the C1 and NavMesh layers are tested, up to 1000 units away.
			int layermask 		= 0
								| 1 << LayerMask.NameToLayer("C1")
								| 1 << LayerMask.NameToLayer("NavMesh")
								;
		
			// A default RaycastHit has no collider, which is what the later check uses to mean no
			// drop point was found.
			RaycastHit hit		= new RaycastHit();
			
			RaycastHit[] hits = Physics.RaycastAll( ray, maxDistance, layermask);
			if ( null != hits )
			{
				foreach( RaycastHit item in hits )
				{
					Collider uiCollider = item.collider;
					if ( null != uiCollider && null != uiCollider.gameObject )
					{
						TerritoryBuildingController buildingController = uiCollider.gameObject.GetComponent<TerritoryBuildingController>();
						if ( null != buildingController )
						{
							// A building hit wins at once; otherwise the last NavMesh hit in the
							// array order is kept.
							hit	= item;
							break;
						}
						else
						if ( uiCollider.gameObject.layer == LayerMask.NameToLayer("NavMesh") )
						{
							hit	= item;
							// 여러 타일의 DropTarget을 계속 체크함.
						}

					}
				}
			}

			

			if ( null != hit.collider )
			{
				if ( null != unitMovement )
				{
					if ( unitMovement.PickOff(hit.point) )
					{
						if ( currentPick == this )
						{
							ClearPickUp();
							
							return true;
						}

					}
				}
			}
		}
		
		if ( currentPick == this )
		{
			PopUpAlarmDlg.SetPoupAlramDlg(ValtaNix.NTextManager.Instance.GetText("ERROR_TERRITORY_NPC_LORD_DIALOGUE"));
		}

		return false;
	}

	/// <summary>
	/// Only the held unit can clear the hold; calls from other units, or with nothing held, do
	/// nothing.
	/// </summary>
	public void ClearPickUp()
	{
		if ( null == currentPick )
		{
			return;
		}

		if ( currentPick != this )
		{
			return;
		}

		ShowName(false);

		GameCameraController.OnDragProcEvent -= OnDragProcEvent;
		GameCameraController.OnDragEndProcEvent.Remove(OnDragEnd);

		TerritoryObjectDrag drag = gameObject.SetComponent<TerritoryObjectDrag>();
		if ( null != drag )
		{
			drag.enabled	= false;
		}
		
		currentPick = null;
	}

	private void OnDragEnd()
	{
		if ( false == isActiveAndEnabled )
			return;


		if ( null == unitMovement )
		{
			return;
		}

		if ( unitMovement.IsEnterBuilding )
		{
			return;
		}

		if ( unitMovement.IsGoodBye )
		{
			return;
		}

		if ( CurrentPick == this )
		{
			// A successful drop at the end of a drag shows the castle info dialog again.
			if ( PickOff() )
			{
				if ( null != CastleInfoDlg )
				{
					CastleInfoDlg.gameObject.SetActive(true);
				}
			}
		}
	}

	private bool OnDragProcEvent(Vector2 delta)
	{
		return true; // 카메라이동 막기 위해 무조건 true 리턴
	}

	public void PlayGoodBye(int rewardItemKind = 0, int rewardItemCount = 0)
	{
		StartCoroutine(PlayGoodByeAsync(rewardItemKind, rewardItemCount));
	}

	/// <summary>
	/// Does nothing without movement or if a goodbye is already playing. Otherwise it removes the
	/// head-up icon, waits for the movement goodbye sequence, shows the reward, and then tears the
	/// unit down.
	/// </summary>
	public IEnumerator PlayGoodByeAsync(int rewardItemKind = 0, int rewardItemCount = 0)
	{
		if (unitMovement == null) yield break;
		if (unitMovement.IsGoodBye) yield break;
		
		DestroyHeaupIcon();

		yield return StartCoroutine(unitMovement.PlayGoodByeAsync(null, 2.0f));
		
		PlayRewardIcon(rewardItemKind, rewardItemCount);
		
		DestroyUnit();
	}
	
	public void PlayRewardIcon(int rewardItemKind, int rewardItemCount)
	{
		// Reward icons are only shown while the game is on the territory stage.
		if ( GameMain.IsTerritoryStage )
		{
			N3DRewardItemDlg.Begin(gameObject, rewardItemKind, rewardItemCount);
		}
	}

	/// <summary>
	/// Hide, Show and BindComponents are overridden with empty bodies, so for this unit they do
	/// nothing at this level.
	/// </summary>
	public override void Hide()
	{
	}

	public override void Show()
	{
	}

	protected override void BindComponents()
	{
	}

	public void PlayLordSound(int characterKind, GameObject speaker)
	{
		if (characterKind == 0)
			return;
		
		if (speaker == null)
			return;
		
		var data = Datas.LordCharacterInfo.Find(characterKind);
		if (data == null)
			return;
		
		List<string> voiceLines = null;
		// Gender 1 uses the male lines and 2 the female lines; any other value leaves the list
		// null and nothing is played.
		if (data.Gender == 1)
		{
			voiceLines = maleSoundList;
		}
		else if (data.Gender == 2)
		{
			voiceLines = femaleSoundList;
		}

		string soundName = string.Empty;
		if (voiceLines != null && voiceLines.Count > 0)
		{
			// Cycles through the list: with the cursor at 2 the third line plays, the cursor
			// becomes 3, and it wraps back to 0.
			soundName = voiceLines[lordSoundIndex++];
		
			if (lordSoundIndex >= voiceLines.Count)
			{
				lordSoundIndex = 0;
			}		
		}

		if (string.IsNullOrEmpty(soundName) == false)
		{
			// The sound plays at the camera position, not at the speaker object.
			AudioManager.Instance.PlaySFX(GameCameraController.Instance.CamPosition, soundName, AudioManager.ePlayType.OVERLAP, 0F, 1F, true);
		}
	}
	
	private void OnDrawGizmos()
	{
		if ( null == GameCameraController.Instance )
			return;

		Camera camera = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C1);
		if ( null != camera )
		{
			Vector3 forward = camera.transform.forward; 
			forward.Normalize();

			float distance = 100.0f;
			Vector3 position = camera.transform.position + forward * distance;
			
			Gizmos.DrawLine(camera.transform.position, position);
		}
	}
}

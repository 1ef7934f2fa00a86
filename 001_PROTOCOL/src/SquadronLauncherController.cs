/*
 * Plays a one-shot animation that moves a squadron's aircraft object between a launch prefab or
 * the territory's squadron plate and a slot on the territory, one route per call. LaunchStart
 * (routes 1, 3 and 4) creates the launch prefab and parents the caller's object under its "Object"
 * child. HideStart (route 2) animates the plate returned by TerritoryController.GetSquadronPlate
 * and shows a pooled instance on the slot dummy instead. PlayRoute sets the animator parameters
 * and raises isLaunchStart or isHideStart. FixedUpdate then polls until layer 0 reaches "Base
 * Layer.End", places the object and calls ReleaseResources. Each start first calls StopAnimating,
 * so a new start ends the previous route immediately.
 */
using UnityEngine;

public class SquadronLauncherController : MonoBehaviour
{
	#region field
	/// <summary>
	/// Caller-supplied aircraft for routes 1, 3 and 4; this class reparents it but never hands it
	/// to RecycleManager.
	/// </summary>
	private GameObject RecyclerObject = null;
	/// <summary>
	/// Pooled instance acquired for route 2 with RecycleKindForHide. ReleaseResources returns it
	/// under that kind, and a kind of 0 means there is nothing to return.
	/// </summary>
	private GameObject RecyclerForHideObject = null;
	private int RecycleKindForHide = 0;
	
	private GameObject LaunchObject = null;
	private Animator LaunchAniMator = null;

	private GameObject HideObject = null;
	private Animator HideAnimator = null;

	private const float TEST_SPEED = 4.0f;
	private bool UseTestSpeed = false;
	private int PosIndex = 0;
	
	/// <summary>
	/// Selects the branch in PlayRoute, UpdateLaunchAnimation and StopAnimating: 1, 3 and 4 use
	/// LaunchObject, and 2 uses the squadron plate. The 0 that CleanUp sets makes all three
	/// switches do nothing.
	/// </summary>
	private int Route = 0;
	#endregion field

	/// <summary>
	/// isAnimating is true from a start until ReleaseResources runs, and StopAnimating acts only
	/// while it is set. The two start flags are raised only after PlayRoute has finished its setup,
	/// and they gate the per-step polling.
	/// </summary>
	public bool isAnimating = false;
	public bool isLaunchStart = false;
	public bool isHideStart = false;

	#region UnityFunction
	void Start()
	{

	}

	void Update()
	{
	}
	
	// Update when physic time
	void FixedUpdate()
	{
		// Polls the active route every physics step and tears it down once its animator reaches
		// the End state.
		UpdateLaunchAnimation();
	}
	#endregion UnityFunction
	
	#region private
	/// <summary>
	/// Only clears references and flags and frees nothing itself; ReleaseResources calls it after
	/// destroying and releasing.
	/// </summary>
	private void CleanUp()
	{
		RecyclerObject = null;
		RecyclerForHideObject = null;

		LaunchObject = null;
		LaunchAniMator = null;

		HideObject = null;
		HideAnimator = null;
		RecycleKindForHide = 0;
		Route = 0;

		isAnimating = false;
		isLaunchStart = false;
		isHideStart = false;
	}

	/// <summary>
	/// Destroying LaunchObject also destroys its children, so routes 1 and 3 move RecyclerObject
	/// under a slot dummy, and a finished route 4 moves it out to the scene root, before calling this.
	/// </summary>
	private void ReleaseResources()
	{
		if(HideAnimator != null)
		{
			HideAnimator.enabled = false;
		}		

		if(LaunchObject != null)
		{
			GameObject.DestroyImmediate(LaunchObject);
		}

		// Both a kind and an instance are required. Only HideStart sets a non-zero kind, so routes
		// 1, 3 and 4 never return an object to the pool here.
		if(RecycleKindForHide != 0 && RecyclerForHideObject != null)
			RecycleManager.Instance.ReleaseInstance(RecycleKindForHide, RecyclerForHideObject);

		CleanUp();
	}
	#endregion private

	#region public
	/// <summary>
	/// Returns false when rcObject is null or when the launch prefab or its Animator cannot be
	/// obtained; isAnimating then stays false and nothing plays. For route, 1 and 3 end on the slot
	/// dummy at posIndex, and 4 ends at the scene root.
	/// </summary>
	public bool LaunchStart(GameObject rcObject, int posIndex, int route)
    {
		StopAnimating();
		
		if(null == rcObject)
			return false;

		// Each call makes a new copy of the prefab. ReleaseResources destroys it together with
		// anything still parented beneath it.
		LaunchObject = GameObject.Instantiate<GameObject>(Assets.Bundles.Load<GameObject>("Assets/Bundles/Char/AirCraft/Ani/T_AirCraftLaunching/AirCraft_Launching.prefab"));
		if(null == LaunchObject)
			return false;

		LaunchAniMator = LaunchObject.GetComponentInChildren<Animator>();
		if(null == LaunchAniMator)
			return false;
		
		LaunchAniMator.enabled= true;
		
		RecyclerObject = rcObject;
		PosIndex = posIndex;
		Route = route;
		isAnimating = true;

		PlayRoute();

		return true;
	}

	/// <summary>
	/// Starts route 2 without the launch prefab. The squadron plate animates for posIndex, and a
	/// pooled aircraft of hideRecyclerKind is placed on that slot's dummy.
	/// </summary>
	public void HideStart(int posIndex, int hideRecyclerKind)
	{
		StopAnimating();
		PosIndex = posIndex;
		Route = 2;
		RecycleKindForHide = hideRecyclerKind;
		isAnimating = true;

		PlayRoute();
	}

	/// <summary>
	/// Reads Route and PosIndex set by the caller. Routes 1, 3 and 4 dereference LaunchObject and
	/// LaunchAniMator, which only LaunchStart sets up.
	/// </summary>
	private void PlayRoute()
	{
		switch( Route )
		{
		case 1: // retreat
			{						
				// The aircraft is snapped to the origin of the "Object" child with unit scale, so
				// the animation of that child alone moves it.
				Transform parentTransform = LaunchObject.transform.Find("Object");
				RecyclerObject.transform.parent = parentTransform;
				RecyclerObject.transform.localPosition = new Vector3( 0, 0, 0 );
				RecyclerObject.transform.localRotation = Quaternion.identity;
				RecyclerObject.transform.localScale = new Vector3( 1, 1, 1 );
				RecyclerObject.SetActive(true);

				// Only route 1 passes Route itself. Route 3 sends StartIndex 2, and route 4 sends
				// 3 and no PositionIndex.
				LaunchAniMator.SetInteger("StartIndex", Route );
				LaunchAniMator.SetInteger("PositionIndex", PosIndex);
				if(UseTestSpeed)
					LaunchAniMator.speed = TEST_SPEED;				

				isLaunchStart = true;
			}
			break;
		case 2: // complete
			{				
				// An early return below leaves isHideStart false, so the polling never completes
				// route 2. Because isAnimating stays true, the next StopAnimating undoes whatever
				// was already set up.
				HideObject = TerritoryController.Instance.GetSquadronPlate();
				if(HideObject == null)
					return;

				HideObject.SetActive(true);

				HideAnimator = HideObject.GetComponentInChildren<Animator>();
				if(HideAnimator == null)
					return;
				
				HideAnimator.enabled = true;

				// Rebind resets the plate animator, so a plate that is used again starts from its
				// default state.
				HideAnimator.Rebind();

				RecyclerForHideObject = RecycleManager.Instance.AcquireInstance(RecycleKindForHide);
				if( null == RecyclerForHideObject )
					return;

				SquadronPlate dummyPlate = TerritoryController.Instance.GetSquadronPositionDummy(PosIndex);
				if( null == dummyPlate)
					return;

				RecyclerForHideObject.transform.parent = dummyPlate.gameObject.transform;
				RecyclerForHideObject.transform.localPosition = new Vector3( 0, 0, 0 );
				RecyclerForHideObject.transform.localRotation = Quaternion.identity;
				RecyclerForHideObject.transform.localScale = new Vector3( 1, 1, 1 );
				RecyclerForHideObject.SetActive(true);
				
				// The plate animator receives only Index; unlike the launch animator, it is given
				// no StartIndex.
				HideAnimator.SetInteger("Index", PosIndex );
				isHideStart = true;

			}
			break;
		case 3: //gauge
			{						
				Transform parentTransform = LaunchObject.transform.Find("Object");
				RecyclerObject.transform.parent = parentTransform;
				RecyclerObject.transform.localPosition = new Vector3( 0, 0, 0 );
				RecyclerObject.transform.localRotation = Quaternion.identity;
				RecyclerObject.transform.localScale = new Vector3( 1, 1, 1 );
				RecyclerObject.SetActive(true);

				LaunchAniMator.SetInteger("StartIndex", 2 );
				LaunchAniMator.SetInteger("PositionIndex", PosIndex);
				if(UseTestSpeed)
					LaunchAniMator.speed = TEST_SPEED;				

				isLaunchStart = true;
			}
			break;
		case 4: // city
			{						
				Transform parentTransform = LaunchObject.transform.Find("Object");
				RecyclerObject.transform.parent = parentTransform;
				RecyclerObject.transform.localPosition = new Vector3( 0, 0, 0 );
				RecyclerObject.transform.localRotation = Quaternion.identity;
				RecyclerObject.transform.localScale = new Vector3( 1, 1, 1 );
				RecyclerObject.SetActive(true);

				LaunchAniMator.SetInteger("StartIndex", 3 );
				if(UseTestSpeed)
					LaunchAniMator.speed = TEST_SPEED;				

				isLaunchStart = true;
			}
			break;
		default:
			break;
		}
	}

    /// <summary>
    /// Each route finishes when layer 0 reaches the state named "Base Layer.End". Routes 1 to 3
    /// finish the same way as in StopAnimating. Route 4 here keeps the aircraft active at the scene
    /// root, while StopAnimating hides it instead.
    /// </summary>
    void UpdateLaunchAnimation()
    {
		switch( Route )
		{
		case 1:
			// 출진
			{
				if(isLaunchStart == false)
					break;

				// Comparing with false uses the bool conversion of UnityEngine.Object, so this
				// also stops on an animator that was destroyed while the reference remains.
				if(LaunchAniMator == false)
					break;

				if(LaunchAniMator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.End") == true)
				{
					SquadronPlate posDummyPlate = TerritoryController.Instance.GetSquadronPositionDummy(PosIndex);
					if(posDummyPlate != null)
					{
						RecyclerObject.transform.parent = posDummyPlate.gameObject.transform;
						RecyclerObject.transform.localPosition = Vector3.zero;
						RecyclerObject.transform.localRotation = Quaternion.identity;
						RecyclerObject.transform.localScale = new Vector3( 1, 1, 1 );
						RecyclerObject.SetActive(true);
					}
					ReleaseResources();
				}
			}
			break;
		case 2: 
			// 배치
			{
				if(isHideStart == false)
					break;

				if(HideAnimator == false)
					break;

				if(HideAnimator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.End") == true)
				{					
					SquadronPlate hidePlate = TerritoryController.Instance.GetSquadronPositionDummy(PosIndex);
					if(hidePlate != null)
					{				
						// The pooled instance is hidden and parked on the slot dummy before
						// ReleaseResources returns it to RecycleManager.
						RecyclerForHideObject.SetActive(false);
						RecyclerForHideObject.transform.parent = hidePlate.gameObject.transform;
						RecyclerForHideObject.transform.localPosition = new Vector3( 0, 0, 0 );
						RecyclerForHideObject.transform.localRotation = Quaternion.identity;
						RecyclerForHideObject.transform.localScale = new Vector3( 1, 1, 1 );
					}					

					// The advance request goes out when the plate animation ends. StopAnimating
					// also sends it when it cuts route 2 short after an instance was acquired.
					NrTSingleton<User>.Instance.Send_GS_SQUADRON_ADVANCE_POSITION_REQ();
					ReleaseResources();
				}
			}
			break;
		case 3:
			// 게이지
			{
				if(isLaunchStart == false)
					break;

				if(LaunchAniMator == false)
					break;

				if(LaunchAniMator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.End") == true)
				{
					SquadronPlate posDummyPlate = TerritoryController.Instance.GetSquadronPositionDummy(PosIndex);
					if(posDummyPlate != null)
					{
						RecyclerObject.transform.parent = posDummyPlate.gameObject.transform;
						RecyclerObject.transform.localPosition = Vector3.zero;
						RecyclerObject.transform.localRotation = Quaternion.identity;
						RecyclerObject.transform.localScale = new Vector3( 1, 1, 1 );
						RecyclerObject.SetActive(true);
					}
					ReleaseResources();
				}
			}
			break;
		case 4:
			// 도시
			{
				if(isLaunchStart == false)
					break;

				if(LaunchAniMator == false)
					break;

				if(LaunchAniMator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.End") == true)
				{
					RecyclerObject.transform.parent = null;
					RecyclerObject.SetActive(true);
					ReleaseResources();
				}
			}
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Ends the live route at once instead of waiting for the End state. It does nothing while
	/// isAnimating is false, and ReleaseResources clears that flag, so a second call is a no-op.
	/// </summary>
	public void StopAnimating()
	{
		if( isAnimating == true )
		{
			switch( Route )
			{
			case 1:
				{
					if( LaunchAniMator != null )
					{
						LaunchAniMator.enabled = false;
					}

					SquadronPlate posDummyPlate = TerritoryController.Instance.GetSquadronPositionDummy(PosIndex);
					if(posDummyPlate != null)
					{
						RecyclerObject.transform.parent = posDummyPlate.gameObject.transform;
						RecyclerObject.transform.localPosition = Vector3.zero;
						RecyclerObject.transform.localRotation = Quaternion.identity;
						RecyclerObject.transform.localScale = new Vector3( 1, 1, 1 );
						RecyclerObject.SetActive(true);
					}
					ReleaseResources();
				}
				break;
			case 2:
				{
					if( HideAnimator != null )
					{
						// Rebinding before disabling resets the plate animator to its default
						// state rather than leaving it mid-clip.
						HideAnimator.Rebind();
						HideAnimator.enabled = false;
					}

					// This check covers a route 2 whose PlayRoute returned before an instance was
					// acquired; in that case no request is sent.
					if(RecyclerForHideObject != null)
					{
						SquadronPlate hidePlate = TerritoryController.Instance.GetSquadronPositionDummy(PosIndex);
						if(hidePlate != null)
						{				
							RecyclerForHideObject.SetActive(false);
							RecyclerForHideObject.transform.parent = hidePlate.gameObject.transform;
							RecyclerForHideObject.transform.localPosition = new Vector3( 0, 0, 0 );
							RecyclerForHideObject.transform.localRotation = Quaternion.identity;
							RecyclerForHideObject.transform.localScale = new Vector3( 1, 1, 1 );
						}					

						NrTSingleton<User>.Instance.Send_GS_SQUADRON_ADVANCE_POSITION_REQ();
					}

					ReleaseResources();
				}
				break;
			case 3:
				{
					if( LaunchAniMator != null )
					{
						LaunchAniMator.enabled = false;
					}

					SquadronPlate posDummyPlate = TerritoryController.Instance.GetSquadronPositionDummy(PosIndex);
					if(posDummyPlate != null)
					{
						RecyclerObject.transform.parent = posDummyPlate.gameObject.transform;
						RecyclerObject.transform.localPosition = Vector3.zero;
						RecyclerObject.transform.localRotation = Quaternion.identity;
						RecyclerObject.transform.localScale = new Vector3( 1, 1, 1 );
						RecyclerObject.SetActive(true);
					}
					ReleaseResources();
				}
				break;
			case 4:
				{
					if( LaunchAniMator != null )
					{
						LaunchAniMator.enabled = false;
					}

					// The aircraft is hidden here instead of being moved to the scene root as the
					// polled finish does.
					RecyclerObject.SetActive(false);
					ReleaseResources();
				}
				break;
			default:
				break;
			}
		}
	}
	#endregion public
}

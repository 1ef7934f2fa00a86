/*
 * Loads one model for an object type and a 1-based kind from asset bundles and parents it under
 * objectRoot. Paths come from the static path lists, whose counts are cached in Start. GetPath
 * wraps kind into range before reading a path. Load stops any running load coroutine, starts a new
 * one and clears the old children, so only the latest request produces a model.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

public class HangarViewer : MonoBehaviour {
    public enum ObjectType {
        Aircraft,
        Vehicle,
        Ship,
        Carrier,
    }

    /// <summary>
    /// Counts cached in Start; they stay at zero until Start has run.
    /// </summary>
    private int kindMax = 0;
    private int aircraftKindMax = 0;
    private int vehicleKindMax = 0;
    private int shipKindMax = 0;
    private int carrierKindMax = 0;

    public Transform objectRoot = null;

    private int kind = 1;

    private ObjectType objectType = ObjectType.Aircraft;

    /// <summary>
    /// Kept so that a new Load can stop a coroutine that hasn't finished.
    /// </summary>
    private Coroutine loadRoutine = null;

    public string AircraftPath {
        // kind is 1-based here, so kind 1 reads element 0.
        get { return ReplayObjectManager.aircraftPaths[kind - 1]; }
    }

    public string VehiclePath {
        get { return ReplayObjectManager.armyPaths[kind - 1]; }
    }

    public string ShipPath {
        // Indexes shipPaths with kind unchanged.
        get { return ShipInfoDataExtensions.shipPaths[kind]; }
    }

    public string CarrierPath
    {
        get { return Datas.CarrierInfo.GetCinematicPath(kind); }
    }

	public string GetPath() {
		
		// Wraps kind first, so each getter reads an in-range kind.
		VerifyKind ();

		switch(objectType) {
		
		case ObjectType.Aircraft: return AircraftPath;
		case ObjectType.Vehicle: return VehiclePath;
		case ObjectType.Ship: return ShipPath;
		case ObjectType.Carrier : return CarrierPath;
		default:
			break;
		}

		return string.Empty;
	}

	/// <summary>
	/// Shifts to 0-based and adds kindMax before the modulo, so one step below range wraps to the
	/// end. With kindMax 18, kind 0 gives -1, then 17, then 18, and kind 19 gives 18, then 0, then
	/// 1. With kindMax 0 the % throws DivideByZeroException.
	/// </summary>
	private void VerifyKind() {
		switch(objectType) {
		case ObjectType.Aircraft:
			kindMax = aircraftKindMax;
			break;
		case ObjectType.Vehicle:
			kindMax = vehicleKindMax;
			break;
		case ObjectType.Ship:
			kindMax = shipKindMax;
			break;
        case ObjectType.Carrier:
            kindMax = carrierKindMax;
            break;
		default:
			break;
		}

		kind -= 1;
		kind = (kind + kindMax) % kindMax;
		kind += 1;
	}

    void Awake() {
        if (objectRoot == null) {
            // Falls back to this object's own transform when nothing is assigned.
            objectRoot = transform;
        }
    }

    void Start() {
        // Read once, so later changes to the path lists are not seen.
        aircraftKindMax = ReplayObjectManager.aircraftPaths.Count;
        vehicleKindMax = ReplayObjectManager.armyPaths.Count;
        shipKindMax = ShipInfoDataExtensions.shipPaths.Count;
        carrierKindMax = Datas.CarrierInfo.cinematicPaths.Count;
    }

	public void Load(ObjectType type, int kind) {
		objectType = type;
		this.kind = kind;
		Load();
	}

    public void Load(int kind) {
		this.kind = kind;
		Load();
	}

	/// <summary>
	/// StartCoroutine runs LoadAsync up to its first yield and then returns; DeleteChildren
	/// therefore clears the old model before the new one is instantiated.
	/// </summary>
	public void Load() {
		if (loadRoutine != null) {
			StopCoroutine (loadRoutine);
		}
		loadRoutine = StartCoroutine (LoadAsync (objectType, kind));
		DeleteChildren();
	}

    public IEnumerator LoadAsync(ObjectType type, int kind) {
		// The arguments are written back into the fields, so GetPath reads this request's type and
		// kind.
		objectType = type;
		this.kind = kind;
		var request = Assets.Bundles.LoadAsync<GameObject>(GetPath());
		yield return request;
		 
		var model = Instantiate(request.asset as GameObject);
		// With SetParent's worldPositionStays false, this zero local position holds under
		// objectRoot; only carriers get their scale reset.
		model.transform.localPosition = Vector3.zero;

        if (objectType == ObjectType.Carrier)
        {
            model.transform.localScale = Vector3.one;
        }

		model.transform.SetParent (objectRoot, false);

        model.SetActive(true);

        var animators = model.GetComponentsRecursive<Animator>();

        // Turns off every Animator returned, so the model is shown without playing its animations.
        animators.ForEach(p => p.enabled = false);
    }

    internal Camera Camera { get; set; }

    public void DeleteChildren() {
        if (objectRoot != null) {
            NGUITools.DestroyChildren(objectRoot);
        }
    }

    public void IncreaseKind() {
        // Nothing is clamped here; VerifyKind wraps the value during Load.
        ++kind;

        Load();
    }

    public void DecreaseKind() {
        --kind;

        Load();
    }

    public void SetAircraft() {
        // Reloads only when the type changes; kind is kept and wrapped into the new type's range.
        if (objectType != ObjectType.Aircraft) {
            objectType = ObjectType.Aircraft;

            Load();
        }
    }

    public void SetVehicle() {
        if (objectType != ObjectType.Vehicle) {
            objectType = ObjectType.Vehicle;

            Load();
        }
    }

    public void SetShip() {
        if (objectType != ObjectType.Ship) {
            objectType = ObjectType.Ship;

            Load();
        }
    }

    public void SetCarrier()
    {
        if (objectType != ObjectType.Carrier)
        {
            objectType = ObjectType.Carrier;

            Load();
        }
    }
}

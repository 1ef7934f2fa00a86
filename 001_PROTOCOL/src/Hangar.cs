/*
 * HangarManager is a lazily created, scene-persistent singleton that shows one model in a hangar.
 * An ICameraOwner lends the camera, the current IHangar gives the object root and camera
 * controller, and the HangarViewer added beside the manager loads the model. Each Start*View call
 * sets the type tag, picks the AircraftHangar registered for the current mode, attaches the camera
 * through StartView and then asks the viewer to load. EndView hands the camera back, ends the
 * hangar and clears the loaded objects. HangarTest registers itself as camera owner and drives
 * these calls from buttons.
 */
using System.Collections.Generic;
using UnityEngine;

public class HangarManager : MonoBehaviour {
    public interface IHangar {
        void StartView();

        void EndView();

        HangarCameraController GetCameraController();

        Transform GetObjectRoot();
    }

    public interface ICameraOwner {
        Camera StartHangarView();

        void EndHangarView();
    }

    /// <summary>
    /// Cast to int, these values key aircraftHangars: Mode1 to Mode4 are 0 to 3, and second is 4.
    /// </summary>
    public enum Mode {
        Mode1,
        Mode2,
        Mode3,
        Mode4,
        second = 4,
    }

    public enum ObjectType {
        Aircraft,
        Vehicle,
        Ship,
        Carrier,

        /// <summary>
        /// Max is the starting value of currentHangarType, before any Start*View call has set a
        /// real type.
        /// </summary>
        Max,
    }

    private static HangarManager instance = null;

    /// <summary>
    /// instance is assigned only here, so the first use of any static member creates the holder, a
    /// HangarManager and its HangarViewer; DontDestroyOnLoad keeps them across scene loads.
    /// </summary>
    public static HangarManager Instance {
        get {
            if (instance == null) {
                var holder = new GameObject("@HangarManager");
                instance = holder.AddComponent<HangarManager>();
                instance.hangarViewer = holder.AddComponent<HangarViewer>();

                DontDestroyOnLoad(holder);
            }

            return instance;
        }
    }

    public IHangar currentHangar = null;

    public ICameraOwner cameraOwner = null;

    public ObjectType currentHangarType = ObjectType.Max;

    /// <summary>
    /// Static and shared, so SetMode changes which registered hangar the AircraftHangar property
    /// returns for every caller.
    /// </summary>
    static private Mode mode = Mode.Mode1;

    private Dictionary<int, AircraftHangar> aircraftHangars = 
        new Dictionary<int, AircraftHangar>();
    internal HangarViewer hangarViewer = null;

    /// <summary>
    /// The getter returns the hangar stored under the current mode, or null if none is stored. The
    /// setter stores the value only if it isn't already stored under some mode: a hangar set in
    /// Mode1 and set again in Mode2 stays only under key 0, so the getter returns null in Mode2.
    /// </summary>
    public AircraftHangar AircraftHangar {
        get {
            if (aircraftHangars.ContainsKey((int)mode)) {
                aircraftHangar = aircraftHangars[(int)mode];
            } else {
                return null;
            }

            return aircraftHangar;
        }

        set { 
            if (!aircraftHangars.ContainsValue(value)) {
                aircraftHangars[(int)mode] = value;
            }

            aircraftHangar = value;
        }
    }

    private AircraftHangar aircraftHangar;

    void Awake() {
    }

    /// <summary>
    /// The cast is unchecked, so any int becomes a key, including values with no named member.
    /// </summary>
    public static void SetMode(int index) {
        HangarManager.mode = (Mode)index;
    }

    /// <summary>
    /// Returns null until a view has set currentHangar; otherwise it returns the hangar's camera
    /// controller as the drag target.
    /// </summary>
    public static IDragEventReceiver GetDragEventReceiver() {
        if (Instance.currentHangar != null) {
            return Instance.currentHangar.GetCameraController();
        }
        
        return null;
    }

    public static void ToggleAutoSpin() {
        if (Instance.currentHangar != null) {
            Instance.currentHangar.GetCameraController().ToggleAutoSpin();
        }
    }

    public static void InitCameraTransform() {
        if (Instance.currentHangar != null) {
            Instance.currentHangar.GetCameraController().InitCameraTransform();
        }
    }

    /// <summary>
    /// StartView must run before Load, because it points the viewer's objectRoot at this hangar,
    /// where the loaded model will be parented.
    /// </summary>
    public static void StartAircraftView(int kind) {
        Instance.currentHangarType = ObjectType.Aircraft;
        Instance.currentHangar = Instance.AircraftHangar;
        Instance.StartView();

        Instance.hangarViewer.Load(HangarViewer.ObjectType.Aircraft, kind);
    }

    /// <summary>
    /// Like the ship view, this uses the same AircraftHangar and differs only in the type tags.
    /// </summary>
    public static void StartArmyView(int kind) {
        Instance.currentHangarType = ObjectType.Vehicle;
        Instance.currentHangar = Instance.AircraftHangar;
        Instance.StartView();

        Instance.hangarViewer.Load(HangarViewer.ObjectType.Vehicle, kind);
    }

    public static void StartShipView(int kind) {
        Instance.currentHangarType = ObjectType.Ship;
        Instance.currentHangar = Instance.AircraftHangar;
        Instance.StartView();

        Instance.hangarViewer.Load(HangarViewer.ObjectType.Ship, kind);
    }

    /// <summary>
    /// Reloads without StartView, so it keeps the current objectRoot and camera.
    /// </summary>
    public static void ChangeAircraft(int kind) {
        Instance.hangarViewer.Load(HangarViewer.ObjectType.Aircraft, kind);
    }

    /// <summary>
    /// Does nothing without a camera owner, and then the viewer's objectRoot stays as it was.
    /// </summary>
    void StartView() {
        if (cameraOwner != null) {
            var camera = cameraOwner.StartHangarView();
            hangarViewer.objectRoot = currentHangar.GetObjectRoot();

            currentHangar.StartView();

            currentHangar.GetCameraController().camera = camera;

            // Zeroing the local pose before SetParent with worldPositionStays false puts the
            // camera exactly at cameraTransform's origin with its rotation.
            camera.transform.localPosition = Vector3.zero;
            camera.transform.localRotation = Quaternion.Euler(Vector3.zero);
            camera.transform.SetParent(currentHangar.GetCameraController().cameraTransform, false);
            currentHangar.GetCameraController().SetFov();
        }
    }

    /// <summary>
    /// The owner is told first, then the hangar ends, then the viewer's children are destroyed.
    /// </summary>
    public static void EndView() {
        if (Instance.cameraOwner != null) {
            Instance.cameraOwner.EndHangarView();
        }
        Instance.currentHangar.EndView();
        instance.hangarViewer.DeleteChildren();
    }
}

/// <summary>
/// Test component that registers as the camera owner and switches models by kind and type.
/// </summary>
public class HangarTest : ButtonMonoBehaviour, HangarManager.ICameraOwner {
    public HangarViewer.ObjectType hangarType;

    public NGUIDragEventReceiver dragEventObject;

    public Camera camera;

    private int kind;

    private List<string> buttons = new List<string>() { "ReduceResolution", "RewindResolution" };
    public override List<string> Buttons { get { return buttons; } }

    public int width;

    public int height;

    /// <summary>
    /// Saves the current size and sets one eighth of it in fullscreen, e.g. 1920x1080 becomes
    /// 240x135; RewindResolution restores the saved values, which stay at their inspector values
    /// until this has run.
    /// </summary>
    public void ReduceResolution() {
        width = Screen.width;
        height = Screen.height;
        Screen.SetResolution(width / 8, height / 8, true);
    }

    public void RewindResolution() {
        Screen.SetResolution(width, height, true);
    }

    /// <summary>
    /// Awake runs before Start, so the owner is registered before Start calls StartAircraftView.
    /// </summary>
    void Awake() {
        HangarManager.Instance.cameraOwner = this;
    }

    void Start() {
        kind = 1;

        // Only Aircraft starts a view; the other types leave the hangar untouched.
        switch (hangarType) {
            case HangarViewer.ObjectType.Aircraft:
                SetAircraft(kind);
                break;
            case HangarViewer.ObjectType.Vehicle:
                break;
            case HangarViewer.ObjectType.Ship:
                break;
            case HangarViewer.ObjectType.Carrier:
                break;
        }
    }

    public void SetAircraft(int kind) {
        HangarManager.StartAircraftView(kind);

        // Added after StartAircraftView so that currentHangar is already set when the receiver is
        // read.
        dragEventObject.AddReceiver(HangarManager.GetDragEventReceiver());
    }

    public void SetOther(int kind) {
        // Loads straight into the viewer and changes no HangarManager state.
        HangarManager.Instance.hangarViewer.Load(hangarType, kind);
    }

    public void ToggleAutoSpin() {
        HangarManager.ToggleAutoSpin();
    }

    public void InitCameraTransform() {
        HangarManager.InitCameraTransform();
    }

    public Camera StartHangarView() {
        return camera;
    }

    public void EndHangarView() {

    }

    public void OnLeft() {
        // Decrements, then clamps: at kind 1 it becomes 0 and is clamped back to 1, so it doesn't
        // wrap.
        --kind;
        SetOther(GetKindApplyRange());
    }

    /// <summary> 격납고 키인드보정처리 </summary>
    public int GetKindApplyRange() {
        if (kind < 1) {
            kind = 1;
        } else {
            int max = 1;
            
            switch (hangarType) {
                case HangarViewer.ObjectType.Aircraft: max = 18; break;
                case HangarViewer.ObjectType.Vehicle: max = 12; break;
                case HangarViewer.ObjectType.Ship: max = 12; break;
                case HangarViewer.ObjectType.Carrier: max = Datas.CarrierInfo.cinematicPaths.Count; break;
                default: break;
            }

            if (kind> max)
            {
                kind = max;
            }

        }
        return kind;
    }

    public void OnRight() {
        ++kind;
        SetOther(GetKindApplyRange());
    }

    public void OnAircraft() {
        // The kind is kept and isn't clamped to the new type's range; an Aircraft kind of 18
        // passed on as a Ship is wrapped by HangarViewer.VerifyKind instead.
        hangarType = HangarViewer.ObjectType.Aircraft;
        SetOther(kind);
    }

    public void OnShip() {
        hangarType = HangarViewer.ObjectType.Ship;
        SetOther(kind);
    }

    public void OnVehicle() {
        hangarType = HangarViewer.ObjectType.Vehicle;
        SetOther(kind);
    }

    public void OnCarrier() {
        hangarType = HangarViewer.ObjectType.Carrier;
        SetOther(kind);
    }
}

/*
 * Orbits a hangar camera around a root transform. A one-finger drag pitches and yaws the root, and
 * a two-finger pinch moves the camera along its local z axis and rescales the field of view. When
 * neither gesture is active, the root yaws slowly by itself. OnEnable routes input that falls
 * through the NGUI UI to this object, saves the starting camera pose and unlocks rotation after a
 * delay; OnDisable restores both. Every rotation passes through RotateCamera, which clamps the
 * pitch.
 */
using UnityEngine;

public class HangarCameraController : MonoBehaviour, IDragEventReceiver
{
    private bool isDragging = false;
    private bool isLockRotate = false;
    private Vector2 dragBegin = Vector2.zero;
    public float xRevision = 0.1f;
    public float yRevision = 0.3f;
    public float xMax = 40;
    public float xMin = -20;

    public Camera camera;
    public Transform cameraTransform;

     //모델링 매니저가 가진 카메라 최소 000거리
    public float cameraDistanceMin = 7.0f;
    //모델링 매니저가 가진 카메라 최대 000거리
    public float cameraDistanceMax = 20.0f;

    //모델링 매니저가 가진 카메라 최소 FOV
    public float FOV_Min = 25.0f;
    //모델링 매니저가 가진 카메라 최대 FOV
    public float FOV_Max = 45.0f;

    public Transform root;
    private Vector3 rootBaseDirection;

    public float yUnder = 1;
    Vector2 velocity = Vector2.zero;

    public float zoomRevision = 0.01f;

    private bool isLockAutoSpin = false;
    private bool isAutoSpin = false;
    public float autoSpinSpeed = -5.0f;

    void OnEnable()
    {
        // The previous fallThrough target is kept so OnDisable can hand input back to it.
        fallThroughBackup = UICamera.fallThrough;
        UICamera.fallThrough = this.gameObject;
        isLockRotate = true;
        isAutoSpin = true;
        isLockAutoSpin = false;
        isDragging = false;
        zoomData.isStart = false;
        // Drags are ignored until this delayed call, with delay 1, unlocks rotation.
        MonoBehaviourInvoke.Invoke(this, () =>
        {
            isLockRotate = false;
            rootBaseDirection = root.forward;
        }, 1);

        // Captured on every enable, so InitCameraTransform returns to the pose the hangar had when
        // it was last shown.
        defaultCameraPosition = cameraTransform.localPosition;
        defaultCameraRotation = root.eulerAngles;
    }

    void OnDisable()
    {
        UICamera.fallThrough = fallThroughBackup;
        InitCameraTransform();
    }

    void Update()
    {
        // Any drag or pinch pauses the spin. Otherwise, with autoSpinSpeed -5, the root yaws by -5
        // degrees per second.
        isLockAutoSpin = isDragging || zoomData.isStart;

        //드래그가 진행 중이 아닐 때 자동 회전을 진행한다. (카메라 고정시도 회전하지 않는다.)
        if (!isLockAutoSpin && isAutoSpin)
        {

            float y = Time.deltaTime * autoSpinSpeed;
            RotateCamera(0, y);
        }
    }

    public void InitCameraTransform()
    {
        cameraTransform.localPosition = defaultCameraPosition;
        root.eulerAngles = defaultCameraRotation;
        SetFov();
    }

    void RotateCamera(float x, float y)
    {
        var eulerAngles = root.eulerAngles;
        // x is the new pitch. Unity reports euler x in 0 to 360, so values above 180 stand for
        // negative pitch.
        x = eulerAngles.x + x;

        // Positive pitch is capped at xMax: with xMax 40, 35 + 10 = 45 becomes 40.
        if (x < 180 && x > xMax)
        {
            x = xMax;
        }
        else
        {
            // Lower limit: deg comes from yUnder and the root-to-camera distance (at least 1). For
            // example, yUnder 1 and distance 10 give about -5.7. The larger of deg and xMin wins,
            // and any pitch below it, whether negative or between 180 and 360 + min, is set to 360
            // + min, about 354.3 here.
            var deg = -Mathf.Tan(yUnder / Mathf.Max(1, Util.Distance(root.position, cameraTransform.position))) * Mathf.Rad2Deg;
            var min = Mathf.Max(xMin, deg);
            if (x < min || x > 180 && x < 360 + min)
                x = 360 + min;
        }
        // Yaw is not limited.
        y = eulerAngles.y + y;
        root.eulerAngles = new Vector3(x, y);
    }
    public void ToggleAutoSpin()
    {
        isAutoSpin = !isAutoSpin;
    }

    #region Interface Methods
    public void OnDragStart(Vector2 start)
    {
        if (!isLockRotate)
        {
            isDragging = true;
            dragBegin = start;
        }
    }

    public void OnDrag(Vector2 delta)
    {
        if (!isLockRotate)
        {
            // Vertical drag pitches and horizontal drag yaws. With the default factors, delta (10,
            // 20) gives x = -2 and y = 3.
            var x = -delta.y * xRevision;
            var y = delta.x * yRevision;

            RotateCamera(x, y);
            this.velocity = delta;
        }
    }

    public void OnDragEnd()
    {
        isDragging = false;
        if (!isLockRotate)
        {
        }
    }

    public void OnDoubleTouchStart(Vector2 touch1, Vector2 touch2)
    {
        //더블터치 한 경우는 회전을 잠궈둔다.
        isLockRotate = true;
        zoomData.isStart = true;
        zoomData.startPos1 = touch1;
        zoomData.startPos2 = touch2;
        zoomData.lastPos1 = touch1;
        zoomData.lastPos2 = touch2;
    }

    public void OnDoubleTouch(Vector2 delta1, Vector2 delta2)
    {
        if (zoomData.isStart)
        {
            // dist is the finger spacing before this step and zoomData.Distance is the spacing
            // after it, so spreading the fingers gives a negative zoom and moves the camera
            // closer. Going from 200 to 300 with zoomRevision 0.01 brings the distance from 10 to
            // 9.
            var dist = Util.Distance(zoomData.lastPos1, zoomData.lastPos2);
            zoomData.lastPos1 += delta1;
            zoomData.lastPos2 += delta2;

            var zoom = dist - zoomData.Distance;
            var delta = zoom * zoomRevision;

            // Camera distance is read from the local z, clamped to
            // cameraDistanceMin..cameraDistanceMax and written back on the z axis only.
            float distance = -cameraTransform.localPosition.z + delta;
            if(distance < cameraDistanceMin)
            {
                distance = cameraDistanceMin;
            }
            else if(distance > cameraDistanceMax)
            {
                distance = cameraDistanceMax;
            }

            cameraTransform.localPosition = new Vector3(0, 0, -distance);
            SetFov();

            // Re-applies the pitch limit, whose lower bound depends on the new distance.
            RotateCamera(0, 0);
        }
    }

    //카메라 거리에 따른 FOV를 입히는 함수
    public void SetFov()
    {
        // Maps the root-to-camera distance linearly onto FOV_Min..FOV_Max, clamped by InverseLerp.
        // With the defaults, a distance of 13.5 gives rate 0.5 and 35 degrees.
        float distance = Util.Distance(root.position, cameraTransform.position);

        // 예외처리
        if (camera == null)
            return;

        //rate로 보간함수를 이요해 00거리와 레퍼런스 FOV의 FOV값을 계산
        float rate = Mathf.InverseLerp(cameraDistanceMin, cameraDistanceMax, distance);
        float newFOV = Mathf.Lerp(FOV_Min, FOV_Max, rate);

        //FOV 적용
        camera.fieldOfView = newFOV;
    }

    public void OnDoubleTouchEnd()
    {
        isLockRotate = false;
        zoomData.isStart = false;

    }
    #endregion

    #region ZoomData
    /// <summary>
    /// A struct stored in a field, so assignments such as zoomData.isStart change it in place.
    /// </summary>
    ZoomData zoomData;

    struct ZoomData
    {
        public bool isStart;
        public Vector2 startPos1;
        public Vector2 startPos2;

        public Vector2 lastPos1;
        public Vector2 lastPos2;

        public float Distance
        {
            get { return Util.Distance(lastPos1, lastPos2) ; }
        }
    }
    #endregion

    GameObject fallThroughBackup;
    Vector3 defaultCameraPosition;
    Vector3 defaultCameraRotation;
}

/*
 * Implements a draggable floating debug button that parks half off the nearest screen edge and
 * opens a small menu of debug actions. Init measures the button, computes the allowed area in
 * world space and restores the last saved position. Presses and drags arrive from NGUI listeners
 * and from GameCameraController events. A press that hits the button moves it to a fully visible
 * spot, drags move it inside that area, and release saves the position and snaps it back to an
 * edge. Clicking the button toggles the menu, and closing the menu snaps the button back to its
 * edge.
 */
using UnityEngine;
using NDream;

public class FloatingMenuDlg : UIForm
{
    public enum Components
    {
        back,
        TopWindow,
        Tween,
        RecButton,
        PlayButton,

        Rec,

        Mem,
        DebugLog,
        Coupon,
        Copy,
        Profile,
        Reconnect,
    }

    private enum EdgeSide
    {
        eLeftSide,
        eTopSide,
        eRightSide,
        eBottomSide
    }

    public Transform target;

    /// <summary>
    /// Plane through the origin facing Vector3.back; press and drag rays are intersected with it to
    /// get world points at z = 0.
    /// </summary>
    Plane   mPlane;
    Vector3 mLastPos;
    bool    mStarted;
    bool    mPressed;

    /// <summary>
    /// Finger id recorded at press; _OnDrag ignores drags from any other finger. It is -1 for mouse
    /// input or when more than one touch is active.
    /// </summary>
    int     _touchID;
    /// <summary>
    /// Half of the back sprite's size, scaled by the root transform, in world units.
    /// </summary>
    Vector2 mBackHalfSize;
    float mHalfWidthPosition;
    /// <summary>
    /// World positions of the four screen corners, each inset by mBackHalfSize so a button centred
    /// there is fully on screen. Index 0 is bottom-left, 1 top-left, 2 top-right and 3
    /// bottom-right, as filled by RecalcCornor.
    /// </summary>
    Vector2[] mCornor = new Vector2[4];
    /// <summary>
    /// Set once the button has been pulled out from its edge, so OnTouch does not shift it again.
    /// Cleared on release and by CloseMenu.
    /// </summary>
    bool _touchToggle;
    bool _initCallback;

    Vector3 _leftRecLocalPosition = new Vector3(17f, 14f, 7f);
    Vector3 _rightRecLocalPosition = new Vector3(-12f, 14f, 7f);

    private float mFloatingMenuAlpha = 0.5f;

    bool _isShowMenu = false;
    /// <summary>
    /// Edge the button was last snapped to; OnTouch reads it to know which axis to pull the button
    /// out along.
    /// </summary>
    EdgeSide    _edgeSide = EdgeSide.eLeftSide;
    bool _enablePlayButton = false;

    //===================================================

    public FloatingMenuDlg()
    {
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        UIEventListener.Get(GetGameObject(Components.back)).onPress     = OnPress;
        UIEventListener.Get(GetGameObject(Components.back)).onDrag      = OnDrag;
        UIEventListener.Get(GetGameObject(Components.back)).onClick     = OnClick;

        UIEventListener.Get(GetGameObject(Components.Tween)).onClick            = OnClickBackground;
        UIEventListener.Get(GetGameObject(Components.RecButton)).onClick        = OnClickRec;
        UIEventListener.Get(GetGameObject(Components.PlayButton)).onClick       = OnClickPlay;
        UIEventListener.Get(GetGameObject(Components.Mem)).onClick              = OnClickMemLog;
        UIEventListener.Get(GetGameObject(Components.DebugLog)).onClick         = OnClickDebugLog;
        UIEventListener.Get(GetGameObject(Components.Coupon)).onClick           = OnClickCoupon;
        UIEventListener.Get(GetGameObject(Components.Copy)).onClick             = OnClickCopy;
        UIEventListener.Get(GetGameObject(Components.Profile)).onClick          = OnClickProfile;
        UIEventListener.Get(GetGameObject(Components.Reconnect)).onClick        = OnClickReconnect;

    }

    void RecalcCornor()
    {
        // Falls back to a GameCameraController camera when NGUI has no main camera yet.
        var cameraForUI = UICamera.mainCamera != null ? UICamera.mainCamera : GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C4);
        // lb
        mCornor[0] = cameraForUI.ScreenToWorldPoint(new Vector3(0, 0));
        mCornor[0].x += mBackHalfSize.x;
        mCornor[0].y += mBackHalfSize.y;

        // lt
        mCornor[1] = cameraForUI.ScreenToWorldPoint(new Vector3(0, Screen.height));
        mCornor[1].x += mBackHalfSize.x;
        mCornor[1].y -= mBackHalfSize.y;

        // rt
        mCornor[2] = cameraForUI.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height));
        mCornor[2].x -= mBackHalfSize.x;
        mCornor[2].y -= mBackHalfSize.y;

        // rb
        mCornor[3] = cameraForUI.ScreenToWorldPoint(new Vector3(Screen.width, 0));
        mCornor[3].x -= mBackHalfSize.x;
        mCornor[3].y += mBackHalfSize.y;

        // mid
        mHalfWidthPosition = mCornor[0].x + (mCornor[3].x - mCornor[0].x) * 0.5f;
    }

    public override void Init()
    {
        base.Init();

        // The plane must exist before the first press, because _OnPress and _OnDrag raycast
        // against it.
        mPlane  = new Plane(Vector3.back, Vector3.zero);

        IsStatic    = true;
        target      = this.transform;


        // The sprite size is in local units, so it is scaled by the root's scale to match the
        // world-space corner positions.
        Vector2 relativeScale = new Vector2(transform.root.localScale.x, transform.root.localScale.y);
        mBackHalfSize   = this.GetControl<UISprite>(Components.back).localSize * 0.5f;
        mBackHalfSize.x *= relativeScale.x; mBackHalfSize.y *= relativeScale.y;

        // Corners need mBackHalfSize, so this call must come after the size is computed.
        RecalcCornor();

        // last pos
        Vector3 pos = transform.position;
        // Restores the position saved on the last release, keeping the current position when no
        // value is stored.
        pos.x       = PlayerPrefs.GetFloat("FloatingMenuDlg.x", pos.x);
        pos.y       = PlayerPrefs.GetFloat("FloatingMenuDlg.y", pos.y);
        transform.position  = pos;

        // Debug 전용 버튼
        SetActive(Components.Mem, WDebug.isDebugBuild);
        SetActive(Components.DebugLog, WDebug.isDebugBuild);
        SetActive(Components.Coupon, WDebug.isDebugBuild);
        SetActive(Components.Copy, WDebug.isDebugBuild);
        SetActive(Components.Profile, WDebug.isDebugBuild);
        SetActive(Components.Reconnect, WDebug.isDebugBuild);

        // Each label is set only when the button has a UILabel child, so buttons without one are
        // skipped.
        if (GetGameObject(Components.Mem).GetComponentInChildren<UILabel>() != null)
            GetGameObject(Components.Mem).GetComponentInChildren<UILabel>().text = "Mem";
        if (GetGameObject(Components.DebugLog).GetComponentInChildren<UILabel>() != null)
            GetGameObject(Components.DebugLog).GetComponentInChildren<UILabel>().text = "Log";
        if (GetGameObject(Components.Coupon).GetComponentInChildren<UILabel>() != null)
            GetGameObject(Components.Coupon).GetComponentInChildren<UILabel>().text = "Coup";
        if (GetGameObject(Components.Copy).GetComponentInChildren<UILabel>() != null)
            GetGameObject(Components.Copy).GetComponentInChildren<UILabel>().text = "Copy";
        if (GetGameObject(Components.Profile).GetComponentInChildren<UILabel>() != null)
            GetGameObject(Components.Profile).GetComponentInChildren<UILabel>().text = "Profile";
        if (GetGameObject(Components.Reconnect).GetComponentInChildren<UILabel>() != null)
            GetGameObject(Components.Reconnect).GetComponentInChildren<UILabel>().text = "Dis";



    }

    public override void Open()
    {
        base.Open();

        // Snaps the restored position to its nearest edge each time the dialog opens.
        GoToEdge();
    }

    public override void Close()
    {
        base.Close();
    }

    private void OnEnable()
    {
        // Camera-controller input is routed to the same handlers as the NGUI listeners, and only
        // while the component is enabled.
        GameCameraController.OnPressProcEvent += OnPress;
        GameCameraController.OnDragProcEvent  += OnDrag;

    }

    private void OnDisable()
    {
        // Drag state is reset because a release that happens while disabled is never seen, which
        // would otherwise leave mPressed set.
        mStarted    = false;
        mPressed = false;

        GameCameraController.OnPressProcEvent -= OnPress;
        GameCameraController.OnDragProcEvent  -= OnDrag;
    }

    bool SetErrorCallback()
    {
        return _initCallback;
    }

    void OnPress(GameObject go, bool isPressed)
    {
        _OnPress(isPressed);
    }
    void OnPress(bool pressed)
    {
        _OnPress(pressed);
    }

    void OnDrag(GameObject go, Vector2 delta)
    {
        _OnDrag(delta);
    }

    void OnClick(GameObject go)
    {
        // Toggles the menu; this sets _isShowMenu before OnTouch so a later GoToEdge returns early
        // while the menu is open.
        _isShowMenu = !_isShowMenu;
        if (_isShowMenu)
        {
            // DontRequireReceiver avoids an error when nothing on TopWindow handles the message.
            GetGameObject(Components.TopWindow).SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            OnTouch();
            // The Play button is drawn grey unless _enablePlayButton is set; OnClickPlay checks
            // the same flag.
            if (_enablePlayButton)
                GetControl<UISprite>(Components.PlayButton).gray = false;
            else
                GetControl<UISprite>(Components.PlayButton).gray = true;
        }
        else
        {
            CloseMenu();
        }
    }

    void CloseMenu()
    {
        // The flag is cleared before GoToEdge, because GoToEdge does nothing while the menu is
        // shown.
        _isShowMenu = false;
        _touchToggle = false;
        this.GetControl<UIPlayTween>(Components.TopWindow).Play(true);
        GoToEdge();
    }

    public void SetVisible(bool bVisilble)
    {
        SetActive(Components.back, bVisilble);
    }

    void OnClickBackground(GameObject go)
    {
        CloseMenu();
    }

    bool OnDrag(Vector2 delta)
    {
        if (mPressed == true && this.enabled == true)
            return true;
        
        return false;
    }

    bool _OnDrag(Vector2 delta)
    {
        // A drag only counts while a press started on the button is held, and only for the finger
        // that started it.
        if (mPressed == true && this.enabled == true && NGUITools.GetActive(this.gameObject) && target != null && _touchID == _GetTouchID())
        {
            
            var cameraForUI = UICamera.mainCamera != null ? UICamera.mainCamera : GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C2);
            Ray     ray         = cameraForUI.ScreenPointToRay(_GetInputPoint());
            float   time        = 0f;
            if(mPlane.Raycast(ray, out time))
            {
                Vector3 pos     = ray.GetPoint(time);
                Vector3 move    = pos - mLastPos;
                mLastPos        = pos;

                // The first drag after a press yields no movement; it only re-reads the point, so
                // the button does not jump.
                if (mStarted == false)
                {
                    mStarted    = true;
                    move        = Vector3.zero;
                }

                // 이동금지!
                move.z = 0;
                Move(move);
                return true;
            }
        }

        return false;
    }

    void _OnPress(bool pressed)
    {
        // Presses are ignored while the time scale is positive but below 0.01; a time scale of
        // exactly zero still allows them.
        float LocalTimeScale = Time.timeScale;
        if (LocalTimeScale < 0.01f && LocalTimeScale != 0f)
        {
            return;
        }

        if (this.enabled == true && NGUITools.GetActive(this.gameObject) && target != null)
        {
            if (pressed == true)
            {
                {
                    // A new press starts only if the ray hits the button and no press is already
                    // active. This check also rejects it while the menu is open.
                    if (this.CheckDragble() == true && mPressed == false)
                    {
                        OnTouch();
                        _touchID    = _GetTouchID();
                        mPressed    = true;
                        mStarted    = false;

                        var cameraForUI = UICamera.mainCamera != null ? UICamera.mainCamera : GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C4);
                        Ray     ray = cameraForUI.ScreenPointToRay(_GetInputPoint());
                        float   time = 0f;
                        // The press point seeds mLastPos so the first drag delta is measured from
                        // where the finger went down.
                        if (mPlane.Raycast(ray, out time))
                        {
                            Vector3 pos = ray.GetPoint(time);
                            mLastPos    = pos;
                        }
                    }
                }
            }
            else if (mPressed == true)
            {
                mPressed = false;

                // Clearing the flag lets the next touch pull the button out again after it is
                // snapped back below.
                _touchToggle = false;
                PlayerPrefs.SetFloat("FloatingMenuDlg.x", transform.position.x);
                PlayerPrefs.SetFloat("FloatingMenuDlg.y", transform.position.y);
                GoToEdge();
            }
        }
    }

    void Move(Vector3 worldDelta)
    {
        // Clamps the centre to the inset rectangle, x between corners 0 and 3 and y between
        // corners 0 and 1, so the whole button stays on screen while dragged.
        Vector3 pos = target.position + worldDelta;
        pos.x = Mathf.Max(pos.x, mCornor[0].x);
        pos.x = Mathf.Min(pos.x, mCornor[3].x);
        pos.y = Mathf.Max(pos.y, mCornor[0].y);
        pos.y = Mathf.Min(pos.y, mCornor[1].y);
        target.position = pos;
    }

    void SetButtonAngle(float y)
    {
        // A 180 degree turn about Y cancels the horizontal mirror that GoToEdge applies with a -1
        // x scale, so these buttons are not drawn reversed.
        Vector3 angle = new Vector3(0, y, 0);
        this.GetControl<Transform>(Components.RecButton).localEulerAngles = angle;
        this.GetControl<Transform>(Components.PlayButton).localEulerAngles = angle;
        this.GetControl<Transform>(Components.Mem).localEulerAngles = angle;
        this.GetControl<Transform>(Components.DebugLog).localEulerAngles = angle;
        this.GetControl<Transform>(Components.Coupon).localEulerAngles = angle;
        this.GetControl<Transform>(Components.Copy).localEulerAngles = angle;
    }

    void GoToEdge()
    {
        // While the menu is open the button stays where it is.
        if (_isShowMenu)
            return;

        Vector3 pos = target.position;
        _edgeSide = CheckClosedSide();

        switch(_edgeSide)
        {
            case EdgeSide.eLeftSide:
                // The inset bound minus half the size puts the button's centre on the screen edge,
                // so half of it hangs off screen. The other cases do the same on their axis.
                pos.x = mCornor[0].x - mBackHalfSize.x;
                // The tween's x scale of 1 or -1 sets which way the menu opens, away from the
                // right edge or toward the screen centre for top and bottom.
                this.GetControl<TweenScale>(Components.Tween).to.x = 1;
                this.GetControl<Transform>(Components.Rec).localPosition = _leftRecLocalPosition;
                SetButtonAngle(0);
                break;
            case EdgeSide.eTopSide:
                pos.y = mCornor[1].y + mBackHalfSize.y;
                // On top and bottom edges the side is chosen by the half of the screen. For
                // example, with bounds -1 to 1 the midpoint is 0, so x = 0.3 gives a -1 scale and
                // a 180 degree angle.
                if (pos.x > mHalfWidthPosition)
                {
                    this.GetControl<TweenScale>(Components.Tween).to.x = -1;
                    SetButtonAngle(180);
                }
                else
                {
                    this.GetControl<TweenScale>(Components.Tween).to.x = 1;
                    SetButtonAngle(0);
                }
                break;
            case EdgeSide.eRightSide:
                pos.x = mCornor[2].x + mBackHalfSize.x;
                this.GetControl<TweenScale>(Components.Tween).to.x = -1;
                this.GetControl<Transform>(Components.Rec).localPosition = _rightRecLocalPosition;
                SetButtonAngle(180);
                break;
            case EdgeSide.eBottomSide:
                pos.y = mCornor[0].y - mBackHalfSize.y;
                if (pos.x > mHalfWidthPosition)
                {
                    this.GetControl<TweenScale>(Components.Tween).to.x = -1;
                    SetButtonAngle(180);
                }
                else
                {
                    this.GetControl<TweenScale>(Components.Tween).to.x = 1;
                    SetButtonAngle(0);
                }
                break;
        }

        target.position = pos;
        // A parked button is drawn at mFloatingMenuAlpha, which is 0.5, and OnTouch restores full
        // opacity.
        this.GetControl<UISprite>(Components.back).alpha = mFloatingMenuAlpha;
    }

    void OnTouch()
    {
        // Corners are recomputed because screen size or camera may have changed since Init.
        RecalcCornor();
        if (_touchToggle == false)
        {
            _touchToggle = true;
            Vector3 pos = target.position;
            switch (_edgeSide)
            {
                case EdgeSide.eLeftSide:
                    // Moves the parked button from the screen edge back to the inset bound on the
                    // axis of its edge, making it fully visible. The other axis is kept.
                    pos.x = mCornor[0].x;
                    break;
                case EdgeSide.eTopSide:
                    pos.y = mCornor[1].y;
                    break;
                case EdgeSide.eRightSide:
                    pos.x = mCornor[2].x;
                    break;
                case EdgeSide.eBottomSide:
                    pos.y = mCornor[0].y;
                    break;
            }
            target.position = pos;
        }
        this.GetControl<UISprite>(Components.back).alpha = 1f;
    }

    EdgeSide CheckClosedSide()
    {
        Vector3 pos = target.position;
        float distLeft, distTop, distRight, distBottom;
        // Each value is the distance from the button to one inset bound. It is positive while the
        // button is inside the area.
        distLeft = pos.x - mCornor[0].x;
        distTop = mCornor[1].y - pos.y;
        distRight = mCornor[3].x - pos.x;
        distBottom = pos.y - mCornor[3].y;
        
        EdgeSide retix = EdgeSide.eLeftSide;
        float calc = distLeft;
        // Strict comparisons make ties go to the earlier side in the order left, top, right,
        // bottom. For example, with bounds x -1..1 and y -0.5..0.5 and the button at (0.8, 0), the
        // distances 1.8, 0.5, 0.2 and 0.5 select the right side.
        if (calc > distTop)
        {
            retix = EdgeSide.eTopSide;
            calc = distTop;
        }
        if (calc > distRight)
        {
            retix = EdgeSide.eRightSide;
            calc = distRight;
        }
        if (calc > distBottom)
        {
            retix = EdgeSide.eBottomSide;
            calc = distBottom;
        }
        return retix;
    }
    
    bool CheckDragble()
    {
        if (_isShowMenu == true)
            return false;

        bool bDrag          = false;

        var cameraForUI = UICamera.mainCamera != null ? UICamera.mainCamera : GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C4);
        Ray ray             = cameraForUI.ScreenPointToRay(_GetInputPoint());
        // The raycast looks only at the NGUI_2D layer within 200 units, and a hit on any collider
        // named "back" lets the drag start.
        RaycastHit[] hits   = UnityEngine.Physics.RaycastAll(ray, 200.0f, 1 << LayerMask.NameToLayer("NGUI_2D"));
        if (hits != null)
        {
            for (int i = 0; i < hits.Length; ++i)
            {
                if(hits[i].collider.name == "back")
                {
                    bDrag = true;
                    break;
                }
            }
        }

        return bDrag;
    }

    Vector3 _GetInputPoint()
    {
        // With exactly one touch its position is used; otherwise the mouse position is used,
        // including when several fingers are down.
        if (Input.touchCount == 1)
            return Input.GetTouch(0).position;

        return Input.mousePosition;
    }

    int _GetTouchID()
    {
        if (Input.touchCount == 1)
            return Input.touches[0].fingerId;

        return -1;
    }

    void OnClickRec(GameObject go)
    {
        if (SetErrorCallback() == false)
        {
            return;
        }

        bool isRecording = false;

        isRecording = true;

        if (isRecording == true)
        {
            // Shows an alarm popup with a fixed message instead of starting a recording.
            var PopUpForm = UIFormManager.Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root");
            PopUpForm.Add("동영상 레코딩을 지원하지 않습니다.", "Round_Alarm", "Atlas_Common", false);
        }

    }

    void OnClickPlay(GameObject go)
    {
        if (SetErrorCallback() == false)
        {
            return;
        }

        if (_enablePlayButton)
            CloseMenu();
    }

    void OnClickMemLog(GameObject go)
    {
        // Logs the textures currently in use, then closes the menu.
        PublicMethod.Log_CurrentUsing_Texture2D();

        CloseMenu();
    }

    void OnClickDebugLog(GameObject go)
    {
        var DebugForm = UIFormManager.Instance.GetUIForm<DebugDlg>("DebugDlg", "UI Root");
        // The reporter is shown only when the DebugDlg form was obtained.
        if (DebugForm)
            DebugForm.ShowReporter(true);
        CloseMenu();
    }

    void OnClickCoupon(GameObject go)
    {
        CloseMenu();
    }

    void OnClickCopy(GameObject go)
    {
        CloseMenu();
    }

    void OnClickProfile(GameObject go)
    {
    }

    void OnDisconnect()
    {
    }

    void OnClickReconnect(GameObject go)
    {
    }
}

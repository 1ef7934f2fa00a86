/*
 * Masks the screen around one highlighted spot with four edge colliders, and forwards input on the
 * center collider to a target object. OpenWith opens the dialog at a fixed panel depth, sizes the
 * colliders through AdjustCollider and stores the target in _procGo. Click_Center and Drag_Center
 * send OnClick and OnDrag messages to that target. Drag, scroll and long-press input also go out
 * through OnDragProc, OnScrollProc and OnLongPressProc, and Close clears the target along with the
 * drag and long-press handlers. While enabled, the dialog locks camera dragging and takes over the
 * camera controller's drag event.
 */
using UnityEngine;
using System;
using System.Collections;

public class SpotGuideDlg : UIForm
{
    public enum DIRECTION
    {
        TOP,
        RIGHT,
        BOTTOM,
        LEFT,
        MAX
    }

    public enum Components
    {
        Anchor_center,
        Anchor_Top,
        Anchor_Right,
        Anchor_Bottom,
        Anchor_Left,
        Back_Top,
        Back_Right,
        Back_Bottom,
        Back_Left,
        Back_Center,
    }

    GameObject _procGo;
    public event Action<Vector2> OnDragProc;
    public UIEventListener.FloatDelegate OnScrollProc;
    public UIEventListener.BoolDelegate OnLongPressProc;
    /// <summary>
    /// Both arrays are indexed by DIRECTION, so each holds exactly four slots, TOP to LEFT; the MAX
    /// member only supplies the length.
    /// </summary>
    BoxCollider[] _colliders = new BoxCollider[(int)DIRECTION.MAX];
    GameObject[] _anchors = new GameObject[(int)DIRECTION.MAX];
    private Coroutine _pressRoutine;
    /// <summary>
    /// Half-extent used on the axis where an edge collider is not trimmed, so each strip is 1500 UI
    /// units long on that axis.
    /// </summary>
    private float _halfmaxsize = 750f;

    public override void BindUIControls()
    {
        base.BindUIControls();

        this.BindControl<Components>();

        // The four anchors mark the screen edges in UI space, and AdjustCollider measures the
        // screen size from their local positions, so all four must be bound before OpenWith runs.
        _anchors[(int)DIRECTION.TOP] = GetGameObject(Components.Anchor_Top);
        _anchors[(int)DIRECTION.RIGHT] = GetGameObject(Components.Anchor_Right);
        _anchors[(int)DIRECTION.BOTTOM] = GetGameObject(Components.Anchor_Bottom);
        _anchors[(int)DIRECTION.LEFT] = GetGameObject(Components.Anchor_Left);

        _colliders[(int)DIRECTION.TOP] = this.GetControl<BoxCollider>(Components.Back_Top);
        _colliders[(int)DIRECTION.RIGHT] = this.GetControl<BoxCollider>(Components.Back_Right);
        _colliders[(int)DIRECTION.BOTTOM] = this.GetControl<BoxCollider>(Components.Back_Bottom);
        _colliders[(int)DIRECTION.LEFT] = this.GetControl<BoxCollider>(Components.Back_Left);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        // All four handlers sit on Back_Center, the collider over the spot; OpenWith can
        // deactivate it, and then none of them fire.
        UIEventListener.Get(GetGameObject(Components.Back_Center)).onClick = Click_Center;
        UIEventListener.Get(GetGameObject(Components.Back_Center)).onDrag = Drag_Center;
        UIEventListener.Get(GetGameObject(Components.Back_Center)).onScroll = Scroll_Center;
        UIEventListener.Get(GetGameObject(Components.Back_Center)).onPress = Press_Center;
    }
    

    /// <summary>
    /// Paired with OnDisable: the subscription and the drag lock are set and undone together, and
    /// both are skipped when no camera controller instance exists at that moment.
    /// </summary>
    void OnEnable()
    {
        if (GameCameraController.Instance != null)
        {
            GameCameraController.OnDragProcEvent += OnDrag;
            GameCameraController.Instance.LockDrag = true;
        }
    }

    void OnDisable()
    {
        if (GameCameraController.Instance != null)
        {
            GameCameraController.OnDragProcEvent -= OnDrag;
            GameCameraController.Instance.LockDrag = false;
        }
    }

    /// <summary>
    /// Ignores the delta and returns true for every call; it is subscribed only while the dialog is
    /// enabled.
    /// </summary>
    bool OnDrag(Vector2 delta)
    {
        return true;
    }


    public override void Init()
    {
        base.Init();
        IsStatic = true;
    }

    public override void Open()
    {
        base.Open();

        NDream.WDebug.FLog("SPOTGUIDEDLG OPEN!");
    }

    /// <summary>
    /// Drops the target and the drag and long-press handlers so nothing from an earlier guide step
    /// is forwarded after closing; OnScrollProc keeps its value.
    /// </summary>
    public override void Close()
    {
        base.Close();
        _procGo = null;
        OnDragProc = null;
        OnLongPressProc = null;
    }

    public override void Close_End()
    {
        base.Close_End();
    }

    /// <summary>
    /// Can be called again while visible: only the first call opens the dialog and sets depth 3000,
    /// and later calls just resize the colliders, replace the target and toggle Back_Center.
    /// </summary>
    public void OpenWith(Vector3 size, Vector3 position, GameObject go, bool enableBox = true)
    {
        if (Visible == false)
        {
            Open();
            SetPanelDepth(3000); 
        }
        AdjustCollider(size, position, go);
        _procGo = go;
        // With enableBox false the center collider is inactive, so the spot area gets none of the
        // click, drag, scroll or press forwarding below.
        SetActive(Components.Back_Center, enableBox);
    }

    void AdjustCollider(Vector3 size, Vector3 position, GameObject go)
    {
        // The screen extent in UI units comes from the anchors; for example, left at -640 and
        // right at 640 give ScreenWidth 1280.
        float ScreenWidth = _anchors[(int)DIRECTION.RIGHT].transform.localPosition.x - _anchors[(int)DIRECTION.LEFT].transform.localPosition.x;
        float ScreenHeight = _anchors[(int)DIRECTION.TOP].transform.localPosition.y - _anchors[(int)DIRECTION.BOTTOM].transform.localPosition.y;

        float rateWidth = 0f;
        float rateHeight = 0f;
        float offsetY = 0;

        // The rates turn pixel coordinates into UI units: with ScreenWidth 1280 and a 1920-pixel
        // screen, rateWidth is about 0.667, so position.x 960 becomes posOffset.x 640. A target on
        // a layer that has a camera is measured against that camera's pixel size instead of the
        // screen's.
        if (go != null)
        {
            Camera cam = SpotGuide.GetCamera(go.layer);

            if (cam == null)
            {
                rateWidth = ScreenWidth / Screen.width;
                rateHeight = ScreenHeight / Screen.height;
            }
            else
            {
                rateWidth = ScreenWidth / cam.pixelWidth;
                rateHeight = ScreenHeight / cam.pixelHeight;
                // Half the gap between screen height and camera height is taken off y before
                // scaling; a 1080-pixel screen with a 960-pixel camera gives offsetY 60.
                offsetY = (Screen.height - cam.pixelHeight) * 0.5f;
            }
        }
        else
        {
            rateWidth = ScreenWidth / Screen.width;
            rateHeight = ScreenHeight / Screen.height;
        }

        // position is treated as pixels from the bottom-left, so posOffset is the spot center's
        // distance from the left and bottom edges in UI units.
        Vector3 posOffset = new Vector3(position.x * rateWidth, (position.y - offsetY) * rateHeight, 0);
        // halfSize is shared by the four blocks below, and each block sets both x and y before
        // use, so no value carries over from one edge to the next.
        Vector3 halfSize = new Vector3(_halfmaxsize, _halfmaxsize, 0);

        // top
        if(_colliders[(int)DIRECTION.TOP] != null)
        {
            halfSize.x = _halfmaxsize;
            // The top strip covers the distance from the spot's top edge to the screen top,
            // clamped at zero; ScreenHeight 720, posOffset.y 300 and size.y 100 give 370, so the
            // collider is 1500 by 740.
            halfSize.y = Mathf.Max(0f, ScreenHeight - (posOffset.y + size.y * 0.5f));
            _colliders[(int)DIRECTION.TOP].size = halfSize * 2;
        }

        // right
        if(_colliders[(int)DIRECTION.RIGHT] != null)
        {
            // In fixed-size mode the width comes from projecting a screen x through the UI camera
            // into its local space rather than from posOffset, and it is not clamped at zero.
            if (UIAnchor.UseFiexedSize)
            {
                float half = Screen.width * 0.5f;
                UIRoot uiRoot = NGUITools.FindInParents<UIRoot>(gameObject);
                float xx = UIAnchor.GetStartScreenX(uiRoot) + UIAnchor.GetWidth(uiRoot) - position.x;
                Vector3 v = UICamera.mainCamera.ScreenToWorldPoint(new Vector3((half + xx), 0));
                v = UICamera.mainCamera.transform.InverseTransformPoint(v);
                halfSize.x = v.x - size.x * 0.5f;
            }
            else
            {
                // Distance from the spot's right edge to the screen's right edge, clamped at zero.
                halfSize.x = Mathf.Max(0f, ScreenWidth - (posOffset.x + size.x * 0.5f));
            }
            halfSize.y = _halfmaxsize;
            _colliders[(int)DIRECTION.RIGHT].size = halfSize * 2;
        }

        // bottom
        if(_colliders[(int)DIRECTION.BOTTOM] != null)
        {
            halfSize.x = _halfmaxsize;
            // The bottom strip height is the distance from the spot's lower edge down to the
            // screen bottom, clamped at zero.
            halfSize.y = Mathf.Max(0f, posOffset.y - size.y * 0.5f);
            _colliders[(int)DIRECTION.BOTTOM].size = halfSize * 2;
        }

        // left
        if(_colliders[(int)DIRECTION.LEFT])
        {
            if (UIAnchor.UseFiexedSize)
            {
                float half = Screen.width * 0.5f;
                UIRoot uiRoot = NGUITools.FindInParents<UIRoot>(gameObject);
                float xx = position.x - UIAnchor.GetStartScreenX(uiRoot);
                Vector3 v = UICamera.mainCamera.ScreenToWorldPoint(new Vector3((half + xx), 0));
                v = UICamera.mainCamera.transform.InverseTransformPoint(v);
                halfSize.x = v.x - size.x * 0.5f;
            }
            else
            {
                halfSize.x = Mathf.Max(0f, posOffset.x - size.x * 0.5f);
            }
            halfSize.y = _halfmaxsize;
            _colliders[(int)DIRECTION.LEFT].size = halfSize * 2;
        }
    }

    #region Collider event
    private void Click_Center(GameObject sender)
    {
        if (_procGo != null)
        {
            // The target's UIButton has calledOnClick cleared before OnClick is sent to it.
            UIButton btn = _procGo.GetComponent<UIButton>();
            if(btn != null)
            {
                btn.calledOnClick = false;
            }
            // SendMessage uses Unity's default RequireReceiver option, so a target with no OnClick
            // method logs an error.
            _procGo.SendMessage("OnClick");
        }
    }

    private void Drag_Center(GameObject sender, Vector2 delta)
    {
        if(_procGo != null)
        {
            // The drag is forwarded twice: first as an OnDrag message to the target, then to any
            // OnDragProc subscribers.
            _procGo.SendMessage("OnDrag", delta);
        }

        if(OnDragProc != null)
        {
            OnDragProc(delta);
        }
    }

    private void Scroll_Center(GameObject sender, float delta)
    {
        if(OnScrollProc != null)
        {
            OnScrollProc(sender, delta);
        }
    }

    /// <summary>
    /// Only one timer runs per hold: a second press while the handle is set starts nothing, and
    /// release stops the timer and clears the handle.
    /// </summary>
    private void Press_Center(GameObject sender, bool press)
    {
        if(press)
        {
            if(_pressRoutine == null)
            {
                _pressRoutine = StartCoroutine(StartPress(sender, press));
            }
        }
        else
        {
            if(_pressRoutine != null)
            {
                StopCoroutine(_pressRoutine);
                _pressRoutine = null;
            }
        }
    }

    /// <summary>
    /// Adds up frame time until 0.5 seconds have passed (about 30 frames at 60 fps), then calls
    /// OnLongPressProc once; press is always true here because the routine only starts on press.
    /// The handle is not cleared when the routine finishes, so another long press needs a release
    /// first.
    /// </summary>
    IEnumerator StartPress(GameObject sender, bool press)
    {
        const float pressTime = 0.5f;
        float time = 0f;

        while (time < pressTime)
        {
            time += Time.deltaTime;
            yield return null;
        }

        if(OnLongPressProc != null)
        {
            OnLongPressProc(sender, press);
        }
    }
    #endregion
}

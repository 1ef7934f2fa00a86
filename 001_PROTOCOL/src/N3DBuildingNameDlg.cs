/*
 * Shows a floating name label for a building, ship, carrier or squadron: the label appears while
 * the camera is dragged and fades out shortly after the drag stops. Init starts UpdateName
 * repeating every 0.1 s. That tick reads the drag state from GameCameraController, keeps a hide
 * deadline in _moveNameTime and fades the label out once the deadline passes. Hiding moves the
 * transform to a far-off position instead of deactivating the object, so the repeating tick and
 * the drag callbacks keep running. TurnOn pins a label visible, and the static prevOne keeps at
 * most one label pinned across all instances. The text key is stored so that a language change or
 * a ship rename can rebuild the text.
 */
using UnityEngine;
using ValtaNix;
using DEFINE;

/// <summary>
/// 건물이름 윈도우
/// 굳이 UIController에 등록할필요가 없다.
/// 화면에 안보이도록 하면 된다.
/// </summary>
public class N3DBuildingNameDlg : UIForm
{
    public enum Components
    {
        Label_BuildingInfo,
    }
    /// <summary>
    /// Serves both as the period of the repeating UpdateName tick and as the delay between a drag
    /// ending and the label hiding.
    /// </summary>
    public const float UNDRAG_NAME_DELAY = 0.1f;

    [SerializeField]
    private bool isLock = false;
    [SerializeField]
    private bool turnOn = false;

    public void UnLock()
    {
        isLock = false;
    }

    /// <summary>
    /// The label pinned most recently by TurnOn; it is shared by every instance.
    /// </summary>
    static private N3DBuildingNameDlg prevOne = null;

    public static void TurnOffLastNameDlg( N3DBuildingNameDlg newOne )
    {
        // Passing the label that is already pinned does nothing, so it is not switched off and on
        // again.
        if (prevOne == newOne)
            return;

        if (prevOne)
            prevOne.TurnOff();

        // A null argument turns the previous label off but leaves it recorded in prevOne, so a
        // later call will call TurnOff on it again.
        if( newOne != null )
            prevOne = newOne;

    }

    public override void Awake()
    {
        base.Awake();
        // Both option dialogs raise a language-change event and both are routed to the same
        // handler. OnDestroy removes the handlers so the static events do not keep a destroyed
        // dialog alive.
        OptionMainDlg.OnChangeLanguage += OptionLanguageDlg_OnChangeLanguage;
        OptionLanguageDlg.OnChangeLanguage += OptionLanguageDlg_OnChangeLanguage;
    }
    void OnDestroy()
    {
        OptionMainDlg.OnChangeLanguage -= OptionLanguageDlg_OnChangeLanguage;
        OptionLanguageDlg.OnChangeLanguage -= OptionLanguageDlg_OnChangeLanguage;
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
    }

    public override void Init()
    {
        // SetActiveDlg moves myTransform, so it must be cached before any show or hide call.
        myTransform = transform;

        myTransform.localPosition = Vector3.zero;

        base.Init();

        IsStatic = true;
        gameObject.SetActive(true);

        // Cancelling first means that running Init again does not stack a second repeating
        // UpdateName or leave an earlier pending hide in place.
        CancelInvoke("UpdateName");
        CancelInvoke("TweenAlaphOnFinished");

        InvokeRepeating("UpdateName", 0f, UNDRAG_NAME_DELAY);

        // Close_End removes this handler, which pairs each Init with one Close_End.
        NrTSingleton<User>.Instance.onChangeShipName += OnChangeShipName;
    }

    void OptionLanguageDlg_OnChangeLanguage()
    {
        SetBuildingInfoName( curNameTextKey );
    }

    public override void Close_End()
    {
        base.Close_End();

        CancelInvoke("UpdateName");

        NrTSingleton<User>.Instance.onChangeShipName -= OnChangeShipName;
    }

    public void UpdateName()
    {
        // The base update runs on every tick, even when the label is locked or pinned.
        base.UIUpdate();

        if( isLock )
            return;

        // A pinned label skips the drag timing, so it stays visible until TurnOff or the start of
        // a drag.
        if (!turnOn)
        {
            UpdateNameOfTime(); 
        }
    }

    void UpdateNameOfTime()
    {
        
        if( null == GameCameraController.Instance )
            return;

        // A deadline of 0 means no hide is pending. For example, a drag seen at t=5.0 sets the
        // deadline to 6.0, and the first tick at or after 6.0 with no further drag fades the label
        // out.
        if( _moveNameTime > 0 && Time.time >= _moveNameTime){
            ShowNameTween(false);
            _moveNameTime = 0;
            _beforeCameraMoveFlag = false;
        }
        // Scrolling (zoom) does not count as a drag. Each drag tick pushes the deadline to one
        // second ahead, so the label stays up for the whole drag.
        if (GameCameraController.Instance.IsDragging && !GameCameraController.Instance.IsScrolling)
        {
            _moveNameTime = Time.time + 1;
            // The label fades in only on the first tick of a drag, when the previous flag is still
            // false. Ship labels (shipUID nonzero) never fade in here and rely on
            // ShowNameTweenForced instead.
            if (_beforeCameraMoveFlag == false && shipUID == 0)
            {
                CancelInvoke("TweenAlaphOnFinished");
                ShowNameTween(true);
            }

        }

        // Remembers this tick's drag state so the next tick can tell a new drag from one that is
        // still going on.
        _beforeCameraMoveFlag = GameCameraController.Instance.IsDragging;
    }

    float _moveNameTime = 0;
    bool _beforeCameraMoveFlag = false;

    /// <summary>
    /// Hidden labels are parked here instead of being deactivated.
    /// </summary>
    Vector3 disablePosition = new Vector3(-1000,-1000,-1000);

    /// <summary>
    /// Shows the label now and sets the deadline time seconds ahead; the UpdateName tick then hides
    /// it. A pinned label skips that tick, so it is not hidden until it is unpinned.
    /// </summary>
    public void ShowNameTweenForced(float time)
    {
        _moveNameTime = Time.time + time;
        ShowNameTween(true);
    }

    public void ShowNameTween(bool show)
    {
        // A locked label can still be faded out but can never be faded in.
        if (show && isLock)
            return;
        // Drops a pending off-screen move left by an earlier fade-out. Without this, a label shown
        // again within 0.3 s would be moved away just after appearing.
        CancelInvoke("TweenAlaphOnFinished");
        if (show)
        {
            SetActiveDlg(true);
            // Showing brings the label back to the origin and sets full alpha at once, while
            // hiding fades over 0.3 s.
            TweenAlpha.Begin(gameObject, 0f, 1f, 0f);
        }
        else
        {
            // Hiding also unpins the label and clears any pending deadline.
            turnOn = false;
            _moveNameTime = 0;
            TweenAlpha.Begin(gameObject, 0.3f, 0f, 0f);
            // The delay matches the 0.3 s fade, so the label leaves the screen only after it has
            // become transparent.
            Invoke("TweenAlaphOnFinished", 0.3f);
        }
    }

    void TweenAlaphOnFinished()
    {
        SetActiveDlg(false);
    }

    /// <summary>
    /// Pins the label visible and makes it the single pinned label, which turns off the one pinned
    /// before it.
    /// </summary>
    public void TurnOn()
    {
        if (isLock)
            return;

        ShowNameTween(true);
        turnOn = true;

        TurnOffLastNameDlg( this );

    }

    /// <summary>
    /// ShowNameTween(false) already clears turnOn; clearing it again here keeps the intent plain.
    /// </summary>
    public void TurnOff()
    {
        ShowNameTween(false);
        turnOn = false;
    }

    public void OnEnable()
    {
        // Registered on enable and removed on disable. Because hiding only moves the object, a
        // hidden label still gets these callbacks.
        GameCameraController._onDragStart.Add(OnDragStart);
        GameCameraController.OnDragEndProcEvent.Add(OnMoveEnd);
    }

    public void OnDisable()
    {
        GameCameraController._onDragStart.Remove(OnDragStart);
        GameCameraController.OnDragEndProcEvent.Remove(OnMoveEnd);
    }

    void OnDragStart()
    {
        // Starting a drag unpins and fades out a pinned label.
        if( turnOn )
            TurnOff();
    }

    void OnMoveEnd()
    {
        // After a drag or move ends, the next tick that is at least 0.1 s later hides the label.
        _moveNameTime = Time.time + UNDRAG_NAME_DELAY;
    }

    /// <summary>
    /// A nonzero value marks this label as a ship label: it stops the drag fade-in and lets rename
    /// events through. userShipName, when set, adds a second line to the text.
    /// </summary>
    long shipUID = 0;
    string userShipName = string.Empty;

    string curNameTextKey = string.Empty;
    int debug_kind = 0;
    /// <summary>
    /// Closes the dialog if the ship or its data row is missing. Otherwise it records the ship id
    /// and its custom name, sets the class-name text and shows the label for 2 s.
    /// </summary>
    public void SetInitShipName(long shipID)
    {
        Ship newShip = NrTSingleton<User>.Instance.GetShipInfo(shipID);
        if (newShip == null)
        {
            Close();
            return;
        }
        Datas.ShipInfoData shipData = Datas.ShipInfo.Find(newShip.ShipKind);
        if (shipData == null)
        {
            Close();
            return;
        }
        shipUID = shipID;
        userShipName = newShip.ShipName;
        SetBuildingInfoName(shipData.Name);

        ShowNameTweenForced(2);
    }

    public void SetInitBuildingName( int _buildKind, string buildinginfoName, TerritoryBuildingController _buildingController = null )
    {
        this.debug_kind = _buildKind;

        // With a controller, the label starts hidden and takes its lock state from the building.
        // Without one, isLock keeps whatever value it already had.
        if (_buildingController != null)
        {
            SetActiveDlg(false);
            
            isLock = _buildingController.IsBuildingLock();
        }
        
        SetBuildingInfoName(buildinginfoName);
    }

    public void SetInitCarrierName(int carrierKind)
    {
        Datas.CarrierInfoData carrierData = Datas.CarrierInfo.Find(carrierKind);
        if( carrierData == null )
        {
            Close();
            return;
        }
        SetBuildingInfoName(carrierData.Name);

        ShowNameTweenForced(2);
    }
    public void SetInitSquadronName(int iSquadronPosition)
    {
        // The localized format text gets the squadron position as its {0} argument.
        SetBuildingInfoName(string.Format(NTextManager.Instance.GetText("UI_SQUADRON_NAME"), iSquadronPosition));

        ShowNameTweenForced(2);
    }

    public void SetName(string nameKey)
    {
        SetBuildingInfoName(nameKey);
        ShowNameTweenForced(2);
    }

    void OnChangeShipName(long shipid, string shipname)
    {
        // Reacts only if this is a ship label and the rename is for its own ship. The text is
        // rebuilt only when the ship and its data row both still exist.
        if (shipUID != 0 && shipUID == shipid)
        {
            Ship newShip = NrTSingleton<User>.Instance.GetShipInfo(shipid);
            if (newShip != null)
            {
                Datas.ShipInfoData shipData = Datas.ShipInfo.Find(newShip.ShipKind);
                if (shipData != null)
                {
                    userShipName = shipname;
                    SetBuildingInfoName(shipData.Name);
                }
            }
        }
    }

    void SetBuildingInfoName(string textKey)
    {
        // The key is kept so that a language change can look the text up again.
        curNameTextKey = textKey;
        // With no custom ship name, the label shows only the localized name. With one, it shows
        // two lines, for example "Swift" over "(Frigate)".
        if (string.IsNullOrEmpty(userShipName))
            SetText(Components.Label_BuildingInfo, NTextManager.Instance.GetText(textKey));        
        else
            SetText(Components.Label_BuildingInfo, string.Format("{0}\r\n({1})", userShipName, NTextManager.Instance.GetText(textKey)));
    }

    void SetActiveDlg(bool bActive)
    {
        // The object stays active while hidden, so the repeating tick and the event handlers keep
        // working.
        if (!bActive)
        {
            myTransform.localPosition = disablePosition;
        }else{
            myTransform.localPosition = Vector3.zero;
        }
    }
}

/*
 * A menu dialog placed in the 3D world over a tapped field cell. It works out which kind of field
 * object was picked, hands setup to a matching helper object, and shows up to seven ring buttons
 * plus two bookmark buttons. Open picks the helper, hides nearby headup icons and plays an opening
 * animation; Close undoes the same steps, either directly or through a closing-animation
 * coroutine. ShowFieldObjectButton and SetSelectedFieldObject store the target cell and rebind
 * buttons 2, 3 and 5 for that cell, and may start repeating cooldown timers. The Selector value
 * indexes _listSelector, so the order of the Add calls in Init has to match the enum order. Button
 * handlers either send FlatBuffers requests (a reconnaissance move, a guild chat coordinate share)
 * or open follow-up dialogs.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using UnityEngine;
using ValtaNix;
using GameLogic.Field;
using PROTOCOL.GAME.ID;
using Recycler;
using DEFINE;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using Datas;
using PROTOCOL.GAME;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

public class MainFieldSelectDlg : UIForm
{
    /// <summary>
    /// The click handlers pass this same text as a literal to UIFormManager.CloseUIForm, so a
    /// rename has to change those strings as well.
    /// </summary>
    public const string NAME = "MainFieldSelectDlg";
    // Common
    private UIButton _Button_Menu1;
    private UIButton _Button_Menu2;
    private UIButton _Button_Menu3;
    private UIButton _Button_Menu4;
    private UIButton _Button_Menu5;
    private UIButton _Button_Menu6;
    private UIButton _Button_Menu7;
    private Animator animator;
    /// <summary>
    /// Holds Button_Menu1 through Button_Menu7 in that order. Index i is paired with
    /// Components.Label_Menu1 + i and with _listBtnSprite[i], so SetButtonActive, SetButtonEvent
    /// and AttachQuestEffect all depend on this order.
    /// </summary>
    private List<UIButton> _ButtonList = new List<UIButton>();
    /// <summary>
    /// Filled in Init from Sprite_Menu1 through Sprite_Menu7, in the same order as _ButtonList.
    /// AttachQuestEffect matches quest highlight names against each entry's spriteName.
    /// </summary>
    private List<UISprite> _listBtnSprite = new List<UISprite>();
    /// <summary>
    /// Editor-placed local positions recorded in BindUIControls. The right list gets buttons 1 to 4
    /// and the left list gets buttons 5 to 7. SetButtonActive puts visible buttons back into these
    /// slots in order.
    /// </summary>
    private List<Vector3> _ButtonPositionListRight = new List<Vector3>();
    private List<Vector3> _ButtonPositionListLeft = new List<Vector3>();

    /// <summary>
    /// Index into _listSelector. It is set by OpenFieldSelector and read by Close, OnClickButton_8,
    /// GetFieldSelector and ReOpen. Until something sets it, it holds the enum's zero value,
    /// TradeCity.
    /// </summary>
    public MainFieldSelectDlg.Selector selector;
    /// <summary>
    /// Set to true by OpenFieldSelector when nothing is picked. While it is true, OnClickButton_8
    /// does not look up a port name for the bookmark.
    /// </summary>
    private bool isSelectEmptyField = true;
    /// <summary>
    /// Open stops early while this is false. It becomes true again when Open_Animator or
    /// Close_Animator finishes, or at once when Close runs without an animation.
    /// </summary>
    public bool AllowOpenDlg;
    /// <summary>
    /// Rotation recorded in Open. UIUpdate writes it back every frame, so the menu keeps the
    /// orientation it opened with even if its transform gets rotated.
    /// </summary>
    public Quaternion createQuaternan;
    /// <summary>
    /// The pooled glow effect currently attached to one button, or null. Only one is kept at a
    /// time; ReleaseButtonEffect returns it to FXManager.
    /// </summary>
    private GameObject _effect;
    /// <summary>
    /// Widgets found by InitUIWiget. Open sets their alpha to 0, and Open_Animator invalidates them
    /// every frame while the start animation runs.
    /// </summary>
    protected List<UIWidget> _listUIWiget = new List<UIWidget>();
    /// <summary>
    /// The N3DWorkInfoDlg most recently opened by the move-isle, forward-deploy or carrier-move
    /// handlers. It is exposed read-only through WorkinfoDlg.
    /// </summary>
    private N3DWorkInfoDlg _workingInfoDlg;
    /// <summary>
    /// Whether bookmark buttons 8 and 9 are showing. OnClickNameBack flips it, and Open resets it
    /// to false.
    /// </summary>
    private bool _bActiveBookmarkButtons = false;

    /// <summary>
    /// Glow sprites keyed by component, filled by InitUITexture_Glow for Fx_Sprite_Glow01 through
    /// Fx_Sprite_Glow04.
    /// </summary>
    private Dictionary<Components, UISprite> _dictGlow = new Dictionary<Components, UISprite>();
    /// <summary>
    /// Close invokes this on every call, before the current selector's OnClose.
    /// </summary>
    public Action onClose;
    public N3DWorkInfoDlg WorkinfoDlg { get { return _workingInfoDlg; } }

    /// <summary>
    /// Signature of UIUpdaterFunc, which UIUpdate calls once per frame while it is set.
    /// </summary>
    public delegate void VoidDelegate();

    /// <summary>
    /// Looks up the seven menu buttons and records their start positions. It has to run before
    /// SetButtonActive, because that method reads the position lists by slot.
    /// </summary>
    public override void BindUIControls()
    {
        base.BindUIControls();

        // Clearing first means a second bind does not append duplicate buttons or positions.
        _ButtonList.Clear();
        _ButtonPositionListLeft.Clear();
        _ButtonPositionListRight.Clear();
        _listBtnSprite.Clear();

        // Registers the Components enum with the form; the GetControl lookups below depend on it.
        this.BindControl<Components>();

        _Button_Menu1 = this.GetControl<UIButton>(Components.Button_Menu1);
        _ButtonList.Add(_Button_Menu1);
        // The local position is read before any SetButtonActive call moves the button, so it is
        // the position set in the layout.
        _ButtonPositionListRight.Add(_Button_Menu1.transform.localPosition);

        _Button_Menu2 = this.GetControl<UIButton>(Components.Button_Menu2);
        _ButtonList.Add(_Button_Menu2);
        _ButtonPositionListRight.Add(_Button_Menu2.transform.localPosition);

        _Button_Menu3 = this.GetControl<UIButton>(Components.Button_Menu3);
        _ButtonList.Add(_Button_Menu3);
        _ButtonPositionListRight.Add(_Button_Menu3.transform.localPosition);

        _Button_Menu4 = this.GetControl<UIButton>(Components.Button_Menu4);
        _ButtonList.Add(_Button_Menu4);
        _ButtonPositionListRight.Add(_Button_Menu4.transform.localPosition);

        _Button_Menu5 = this.GetControl<UIButton>(Components.Button_Menu5);
        _ButtonList.Add(_Button_Menu5);
        // Button 5 is the first left-side entry, so it takes left slot 0.
        _ButtonPositionListLeft.Add(_Button_Menu5.transform.localPosition);

        _Button_Menu6 = this.GetControl<UIButton>(Components.Button_Menu6);
        _ButtonList.Add(_Button_Menu6);
        _ButtonPositionListLeft.Add(_Button_Menu6.transform.localPosition);

        _Button_Menu7 = this.GetControl<UIButton>(Components.Button_Menu7);
        _ButtonList.Add(_Button_Menu7);
        _ButtonPositionListLeft.Add(_Button_Menu7.transform.localPosition);
    }

    /// <summary>
    /// Binds the default 3D click handlers. SetButtonEvent and MainFieldSelector.BindUIEvents later
    /// bind other handlers to some of these same buttons (1, 2, 3 and 5).
    /// </summary>
    public override void BindUIEvents()
    {
        base.BindUIEvents();

        // Common
        this.BindEvent_3DButton<UIButton>(Components.Button_Menu1, OnClickButton_1);
        this.BindEvent_3DButton<UIButton>(Components.Button_Menu2, OnClickButton_2);
        this.BindEvent_3DButton<UIButton>(Components.Button_Menu3, OnClickButton_3);
        this.BindEvent_3DButton<UIButton>(Components.Button_Menu4, OnClickButton_4);
        this.BindEvent_3DButton<UIButton>(Components.Button_Menu5, OnClickButton_5);
        this.BindEvent_3DButton<UIButton>(Components.Button_Menu6, OnClickButton_6);
        this.BindEvent_3DButton<UIButton>(Components.Button_Menu7, OnClickButton_7);
        this.BindEvent_3DButton<UIButton>(Components.Button_NameBack, OnClickNameBack);
        // Buttons 8 and 9 are the bookmark create and share actions, shown only through
        // ToggleBookmarkButtons.
        this.BindEvent_3DButton<UIButton>(Components.Button_Menu8, OnClickButton_8);
        this.BindEvent_3DButton<UIButton>(Components.Button_Menu9, OnClickButton_9);
    }

    /// <summary>
    /// One helper per Selector value, reached by (int)selector. The list is filled in Init, so any
    /// use before Init throws on indexing.
    /// </summary>
    private List<MainFieldSelectDlg.MainFieldSelector> _listSelector = new List<MainFieldSelectDlg.MainFieldSelector>();

    /// <summary>
    /// Values 0 to 12 are positions in _listSelector, so a new entry needs a matching Add in Init
    /// at the same position, placed before __Count__.
    /// </summary>
    public enum Selector
    {
        TradeCity,  // 무역항
        Resource,   // 무진장
        Monster,    // 몬스터
        Isle,       // 섰
        Fotress,    // 망루
        Depot,      // 창고
        Cannon,     // 대포
        Buoy,       // 부표
        Fence,      // 펜스
        Carrier,    // 항공모함
        Mine,
		Radar,
        IntroFotress,
        /// <summary>
        /// Equal to the number of real entries (13 here), because it comes last.
        /// </summary>
        __Count__
    };

	/// <summary>
	/// Initializes a new instance of the <see cref="MainFieldSelectDlg"/> class.
	/// </summary>
	public MainFieldSelectDlg()
    {
    }

    /// <summary>
    /// Order matters here. The widget list and glow dictionary are built first, then the thirteen
    /// selectors in enum order, then the button sprites, and finally every button is hidden.
    /// </summary>
    public override void Init()
    {
        IsStatic = true;
        base.Init();

        animator = GetComponent<Animator>();
        InitUIWiget();
        // Glow
        InitUITexture_Glow();
		//FieldSelect항목 ui대상의 구성요소
		_listSelector.Add(new MainFieldSelector_TradeCity(this));
		_listSelector.Add(new MainFieldSelector_Resource(this));
		_listSelector.Add(new MainFieldSelector_Monster(this));
		_listSelector.Add(new MainFieldSelector_Isle(this));
		_listSelector.Add(new MainFieldSelector_Fotress(this));
		_listSelector.Add(new MainFieldSelector_Depot(this)); 
		_listSelector.Add(new MainFieldSelector_Cannon(this));
		_listSelector.Add(new MainFieldSelector_Buoy(this));
		_listSelector.Add(new MainFieldSelector_Fence(this));		
		_listSelector.Add(new MainFieldSelector_Carrier(this));		
		_listSelector.Add(new MainFieldSelector_Mine(this));
		_listSelector.Add(new MainFieldSelector_Radar(this));		
		_listSelector.Add(new MainFieldSelector_IntroFotress(this));		
        //추가정보를 돌려주는 버튼xml세팅
        for (int i = (int)Components.Sprite_Menu1; i <= (int)Components.Sprite_Menu7; i++)
        {
            _listBtnSprite.Add(GetControl<UISprite>((Components)i));
        }

        // Hides every ring button; the button positions are not changed because bValue is false.
        SetButtonActive(false);
        SetActive(Components.Resource_label, false);
         
        // Starts unlocked so the first Open goes ahead.
        AllowOpenDlg = true;
        UIUpdaterFunc = null;
    }

    public override void SetControl()
    {
        base.SetControl();
    }
    /// <summary>
    /// Optional per-frame callback. It is cleared at the start of each Open and on a Close that has
    /// no animation.
    /// </summary>
    public VoidDelegate UIUpdaterFunc = null;

    /// <summary>
    /// OpenFieldSelector runs before the AllowOpenDlg check. A tap during an animation therefore
    /// still changes and opens the selector, but skips the bookmark reset, base.Open, the glow
    /// reset and the animation.
    /// </summary>
    public override void Open()
    {
        UIUpdaterFunc = null;
        OpenFieldSelector();

        if (AllowOpenDlg == false)
        {
            return;
        }
        // Stays false until Open_Animator finishes. If no animation starts because the animator is
        // missing or the object is inactive, it stays false until Close resets it.
        AllowOpenDlg = false;

        _bActiveBookmarkButtons = false;
        ToggleBookmarkButtons(false);

        // 다른 UI Open 할 수 없게.
        base.Open();
        Open_UITexture_Glow();

        // Recorded after base.Open so UIUpdate keeps this orientation.
        createQuaternan = gameObject.transform.rotation;
        if (animator != null && gameObject.activeInHierarchy)
        {
            // Zero alpha stops the widgets from flashing fully drawn before the first animation
            // frame.
            for (int i = 0; i < _listUIWiget.Count; i++)
            {
                _listUIWiget[i].alpha = 0f;
            }

            StartCoroutine(Open_Animator());
        }


        // Hides headup icons around the stored cell. Close shows them again, and didHideHeadup
        // keeps the two calls paired.
        SetActiveHeadupNearby(false);
    }

    /// <summary>
    /// Headups are restored first, while _posX and _posY still name the cell they were hidden
    /// around. isPositionSet is then cleared, so the next SetPos stores its coordinates directly
    /// instead of going through ChangePosition.
    /// </summary>
    public override void Close()
    {
        // 주권표시 원상 복귀.
        SetActiveHeadupNearby(true);
        //--------------------------------
        // 2D, 3D UI를 같이 관리하기 위해 기본으로 ㅗ관리하는것도 되돌린다.
        isPositionSet = false;

        // With an animation, base.Close and the AllowOpenDlg reset wait inside Close_Animator. The
        // effect release, onClose and selector OnClose below still run at once.
        if (animator != null && gameObject.activeInHierarchy)
        {
            StartCoroutine(Close_Animator());
        }
        else
        {
            base.Close();

            UIUpdaterFunc = null;
            AllowOpenDlg = true;
        }

        // The quest glow is returned to the pool right away, even while the closing animation is
        // still playing.
        ReleaseButtonEffect();

        if (onClose != null)
            onClose();

        // The selector that was current when Close started is notified last, on both paths.
        _listSelector[(int)selector].OnClose();
    }

    public void OnDisable()
    {
    }

	/// <summary>
	/// 매프레임마다UI갱신
	/// </summary>
    public override void UIUpdate()
    {
        base.UIUpdate();

        // Writes back the rotation recorded in Open whenever it has changed.
        if (createQuaternan != this.transform.rotation)
            this.transform.rotation = createQuaternan;

        if (UIUpdaterFunc != null)
            UIUpdaterFunc();
    }

    /// <summary>
    /// Plays a sound and lights the first glow. It does not close the dialog;
    /// MainFieldSelector.BindUIEvents also binds Click_Button1 to this button, and that handler
    /// does close it.
    /// </summary>
    private void OnClickButton_1(GameObject pSender)
    {
        PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);

        SetUITextureGlow(Components.Fx_Sprite_Glow01);
    }
    /// <summary>
    /// Reads targetFieldObjectBuildInfo, so SetSelectedFieldObject must have run first. Cells at or
    /// above MONSTER_FORT_2 open the storage detail dialog. Lower cells build a fleet description
    /// from the user's position to the target. The dialog closes on both paths.
    /// </summary>
    private void OnClickButton_2(GameObject pSender)
    {
        PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);

        // 창고 이외의 경우 터치 이후 행동이 없어 경우 체크함.
        if (targetFieldObjectBuildInfo.cell.occupancy >= GameLogic.Field.Field.Occupancy.MONSTER_FORT_2)
        {
            // 창고 이하. 창고 자리는 관련정보만 표시. 상세정보창엔 정보를 넘김.
            GuildStorageDetailDlg dlg = UIFormManager.Instance.GetUIForm<GuildStorageDetailDlg>("GuildStorageDetailDlg"); 
            // Sends the storage type with two zero values, then the target's level and x, y
            // coordinates.
            dlg.SetInfo(DEFINE.GameDefine.eGUILDTYPE.STORAGE_EXIST, 0, 0, targetFieldObjectBuildInfo.level, targetFieldObjectBuildInfo.x, targetFieldObjectBuildInfo.y );
            dlg.Open();
        }
        else
        {
            SetUITextureGlow(Components.Fx_Sprite_Glow02);

            FieldFleetBuilder fNew = new FieldFleetBuilder();
            fNew.xOrigin = NrTSingleton<User>.Instance.Field_Pos_X(NrTSingleton<User>.Instance.Field_Type);
            fNew.yOrigin = NrTSingleton<User>.Instance.Field_Pos_Y(NrTSingleton<User>.Instance.Field_Type);

            // The target footprint size is chosen from occupancy. MONSTER_FORT_3 gives 3, anything
            // else at or above MILITARY_ISLAND gives 2, and everything lower gives 1.
            if (targetFieldObjectBuildInfo.cell.occupancy == Field.Occupancy.MONSTER_FORT_3)
                fNew.sizeTarget = 3;
            else if (targetFieldObjectBuildInfo.cell.occupancy >= Field.Occupancy.MILITARY_ISLAND)
                fNew.sizeTarget = 2;
            else
                fNew.sizeTarget = 1;
            fNew.xTarget = targetFieldObjectBuildInfo.x;
            fNew.yTarget = targetFieldObjectBuildInfo.y;
            fNew.acceleration = 1.0f;
            fNew.occTarget = targetFieldObjectBuildInfo.cell.occupancy;

            // The origin is offset by one cell on each axis, and the target point is the centre of
            // the target's footprint: corner plus half the size.
            Vector2 o = new Vector2(fNew.xOrigin + 1, fNew.yOrigin + 1);
            Vector2 t = new Vector2(targetFieldObjectBuildInfo.x + fNew.sizeTarget * 0.5f, targetFieldObjectBuildInfo.y + fNew.sizeTarget * 0.5f);
            fNew.state = FleetState.RUN;
            // Travel time is the straight distance times 1.25. Example: origin (10,10) gives o =
            // (11,11); a size-2 target at (14,14) gives t = (15,15); the distance is about 5.657,
            // so both times are about 7.07.
            fNew.timeToComplete = fNew.timeRemains = Vector2.Distance(o, t) * 1.25f;
        }

        UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
    }
    /// <summary>
    /// Buttons 3 to 7 share one pattern: a forced select sound, one glow sprite, then closing the
    /// dialog through UIFormManager.
    /// </summary>
    private void OnClickButton_3(GameObject pSender)
    {
        PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
        SetUITextureGlow(Components.Fx_Sprite_Glow03);
        UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
    }
    private void OnClickButton_4(GameObject pSender)
    {
        PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);

        SetUITextureGlow(Components.Fx_Sprite_Glow04);
        UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
    }
    private void OnClickButton_5(GameObject pSender)
    {
        PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);

        SetUITextureGlow(Components.Fx_Sprite_Glow05);

        UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
    }
    private void OnClickButton_6(GameObject pSender)
    {
        PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);

        SetUITextureGlow(Components.Fx_Sprite_Glow04);
        UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
    }
    private void OnClickButton_7(GameObject pSender)
    {
        PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);

        SetUITextureGlow(Components.Fx_Sprite_Glow04);
        UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
    }
    /// <summary>
    /// Writes the selected coordinates into the User singleton as a bookmark draft with an empty
    /// name, fills the name in from the port when a port was picked, then opens BookmarkEditDlg and
    /// passes it the same coordinates.
    /// </summary>
    private void OnClickButton_8(GameObject pSender)
    {
		//즐겨찾기 생성, 좌표지정
		if (NrTSingleton<User>.Instance != null)
        {
            NrTSingleton<User>.Instance.BookmarkCoordX = _posX;
            NrTSingleton<User>.Instance.BookmarkCoordY = _posY;
            NrTSingleton<User>.Instance.BookmarkName = string.Empty;
        }

        // A name is only filled in when an object was picked and the selector is TradeCity; in
        // every other case the name stays empty.
        if (!isSelectEmptyField)
        {
            switch (selector)
            {
                case MainFieldSelectDlg.Selector.TradeCity:
                    {
                        // If the TradeCity slot does not hold a MainFieldSelector_TradeCity, the
                        // as-cast gives null and the next line throws.
                        MainFieldSelector_TradeCity selected = _listSelector[(int)selector] as MainFieldSelector_TradeCity;
                        NrTSingleton<User>.Instance.BookmarkName = selected.GetPortName();
                    }
                    break;
            }
        }

        BookmarkEditDlg bDlg = UIFormManager.Instance.OpenUIForm<BookmarkEditDlg>("BookmarkEditDlg");
        if (null != bDlg)
        {
            bDlg.SetCoord(_posX, _posY);
        }
    }

    /// <summary>
    /// Writes the same bookmark draft as button 8, then checks the coordinates. Invalid coordinates
    /// show an alarm popup. Valid ones show a two-button confirm box: guild members can share the
    /// coordinates into guild chat, and players without a guild are sent to the guild list. Both
    /// choices close this dialog.
    /// </summary>
    private void OnClickButton_9(GameObject pSender)
    {
        //북마크 공유
        //즐겨찾기 생성, 좌표지정
        if (NrTSingleton<User>.Instance != null)
        {
            NrTSingleton<User>.Instance.BookmarkCoordX = _posX;
            NrTSingleton<User>.Instance.BookmarkCoordY = _posY;
			NrTSingleton<User>.Instance.BookmarkName = string.Empty;
        }

        // The User bookmark fields above are already written before this check, so they keep the
        // coordinates even when they are rejected here.
        if (!PublicMethod.IsValidCoordPosition(_posX, _posY))
        {
            //[복원]좌표 변경 시 유효하지 않은 좌표로 변경되지 않도록 수정
            PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
            dlg.Set(NTextManager.Instance.GetText("ERROR_COORDINATE_NONVALID"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
            return;
        }

        if (NrTSingleton<User>.Instance.HasGuild())
        {
            PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), NTextManager.Instance.GetText("UI_BOOKMARK_SHARE_CONFIRM_MESSAGE"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), () =>
            {
                // The chat packet is built from _posX and _posY before Close runs.
                SendChat_ShareCoord();
                Close();
            }, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO"), null, MessageBoxDlg.DlgTypeFlag.TwoButton);
        }
        else 
        {
            PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), NTextManager.Instance.GetText("UI_BOOKMARK_SHARE_FAIL_NOT_JOIN_GUILD"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), () =>
            {
                PublicMethod.Find_GuildList();
                Close();
            }, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO"), null, MessageBoxDlg.DlgTypeFlag.TwoButton);
        }
    }

    /// <summary>
    /// Flips the bookmark flag and shows or hides buttons 8 and 9 to match.
    /// </summary>
    private void OnClickNameBack(GameObject go)
    {
        PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);

        _bActiveBookmarkButtons = _bActiveBookmarkButtons ? false : true;
        ToggleBookmarkButtons(_bActiveBookmarkButtons);
    }

    private void ToggleBookmarkButtons(bool active)
    {
        SetActive(Components.Button_Menu8, active);
        SetActive(Components.Button_Menu9, active);
    }

    /// <summary>
    /// Set by SetSelectedFieldObject. OnClickButton_2 reads its cell occupancy, level and
    /// coordinates, so it has to be set before that handler, or OnClickButtonDetailinfo, fires.
    /// </summary>
    public GameLogic.Field.FieldObjBuilder targetFieldObjectBuildInfo;

    /// <summary>
    /// Stores the target, then sets up the buttons from its cell occupancy and coordinates through
    /// ShowFieldObjectButton.
    /// </summary>
    public void SetSelectedFieldObject(GameLogic.Field.FieldObjBuilder cInfo, GameLogic.Field.FleetState state)
    {
        targetFieldObjectBuildInfo = cInfo;
        ShowFieldObjectButton(targetFieldObjectBuildInfo.cell.occupancy, state, cInfo.x, cInfo.y);
    }

    /// <summary>
    /// Occupancy passed to the latest ShowFieldObjectButton call. OnClickButtonGoRecon checks it,
    /// and it is passed on as the path request type.
    /// </summary>
    private Field.Occupancy _occupancy;
    /// <summary>
    /// Target cell coordinates shared by the bookmark, share, camera-move and packet-building
    /// handlers. Close does not reset them, so handlers can still read them after closing the
    /// dialog.
    /// </summary>
    private short _posX;
    private short _posY;
    public Vector2 GetPos()
    {
        return new Vector2(_posX, _posY);
    }
    /// <summary>
    ///pos기준 visible여부 판단 및 자리에 대한 숫자를 표시해주기위함
    /// </summary>
    /// <param name="i_posX"></param>
    /// <param name="i_posY"></param>
    public void SetPos(short i_posX, short i_posY)
    {
        if (isPositionSet)
        {
            ChangePosition(i_posX, i_posY);
        }
        else
        {
            isPositionSet = true;
            _posX = i_posX;
            _posY = i_posY;
        }

        // Shows the coordinates, for example "X: 12 Y: 34".
        SetText(Components.Label_BuildingInfo, string.Format("X: {0} Y: {1}", _posX, _posY));

        SetActiveHeadupNearby(false);
    }

    /// <summary>
    /// Cleared by Close and set by SetPos and ChangePosition. SetActiveHeadupNearby(bool) does
    /// nothing while it is false.
    /// </summary>
    private bool isPositionSet = true;
    /// <summary>
    /// True while headups around the current cell are hidden. It keeps hide and show calls paired,
    /// so a second hide or show does nothing.
    /// </summary>
    private bool didHideHeadup = false;

    /// <summary>
    /// 위치 변경시 
    /// </summary>
    /// <param name="posX"></param>
    /// <param name="posY"></param>
    private void ChangePosition(short posX, short posY)
    {
        isPositionSet = true;

        if (didHideHeadup)
        {
            SetActiveHeadupNearby(true);

            _posX = posX;
            _posY = posY;

            SetActiveHeadupNearby(false);
        }
        else
        {
            _posX = posX;
            _posY = posY;
        }
    }

    /// <summary>
    /// 주변 필드 객체가 갖는 헤드업 아이콘을 숨김.
    /// 
    /// 2 거리는 선택범위가 주변 3×3 전체라지만 그중 가운데만 숨기면 됨.
    ///
    /// </summary>
    /// <param name="active"></param>
    public void SetActiveHeadupNearby(bool active)
    {
        if (isPositionSet)
        {
            if (active == didHideHeadup)
            {
                didHideHeadup = !active;
                // The flag is updated before the scan, so it changes even when the overload below
                // returns early.
                SetActiveHeadupNearby(active, 2, _posX - 1, _posY - 1);
            }
        }
    }

    /// <summary>
    /// 현재 오브젝트 헤드업 숨김.
    /// </summary>
    /// <param name="active"></param>
    /// <param name="distance"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    private void SetActiveHeadupNearby(bool active, int distance, int x, int y)
    {
        // 상대 필드에선 발생하지 않도록. Carrier 되살아나는 문제.
        if (!FieldMapManager.isPvpField) return;

        // Uses the manager for the FieldType whose value is 0, not the user's current Field_Type.
        FieldType fieldType = 0;
        FieldManager fManager = FieldMapManager.Get(fieldType).fManager;
        if (GameMain.Instance.mainStage.Equals("FieldStage"))
        {
            for (int i = -distance; i <= distance; i++)
            {
                for (int j = -distance; j <= distance; j++)
                {
                    // Empty cells return null and are skipped; coordinates are passed to the icon
                    // calls as short.
                    FieldObject fieldObj = fManager.GetFieldObject(x + i, y + j);
                    if (fieldObj != null)
                    {
                        fieldObj.ShowCarrierHeadupIcon(active, (short)(x + i), (short)(y + j));
                        fieldObj.UpdataIsleHeadupIcon(active, (short)(x + i), (short)(y + j));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hides only the seven ring buttons; bookmark buttons 8 and 9 are left as they are.
    /// </summary>
    public void AllButtonInactive()
    {
        for (int i = 0; i < _ButtonList.Count; i++)
        {
            if (_ButtonList[i] == null)
            {
                continue;
            }

            _ButtonList[i].transform.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides all ring buttons, then sets each to bValue. A positive showIndex stops the loop at
    /// that index, so showIndex 3 handles only indices 0 to 2; -1 or 0 handles all seven. A
    /// non-empty name in pButtonNames sets that button's label, and an empty name keeps the button
    /// hidden. When showing, visible buttons are moved back to their recorded slots.
    /// </summary>
    public void SetButtonActive(bool bValue, int showIndex = -1, params string[] pButtonNames)
    {
        AllButtonInactive();

        int right = 0;
        int left = 0;

        for (int i = 0; i < _ButtonList.Count; i++)
        {
            // The return leaves the whole method, so every button at or after showIndex stays
            // hidden from AllButtonInactive.
            if (showIndex > 0 && i >= showIndex)
                return;

            if (_ButtonList[i] == null)
            {
                continue;
            }

            _ButtonList[i].transform.gameObject.SetActive(bValue);

            // Label_Menu1 + i depends on the seven labels being consecutive enum values right
            // after the buttons.
            if (pButtonNames != null && pButtonNames.Length > 0 && !string.IsNullOrEmpty(pButtonNames[i]))
            {
                SetText(Components.Label_Menu1 + i, pButtonNames[i]);
            }
            else if (pButtonNames != null && pButtonNames.Length > 0 && pButtonNames[i].Equals(string.Empty))
            {
                _ButtonList[i].transform.gameObject.SetActive(false);
            }

            if (bValue == true)
            {
                // Indices 0 to 3 go to right slots; indices 4 to 6 go to left slots starting at 0.
                // The counters only move for non-null buttons, so a missing button lets the next
                // one take its slot.
                if (i + 1 <= 4)
                {
                    _ButtonList[i].transform.localPosition = _ButtonPositionListRight[right];

                    GetControl<UILabel>(Components.Label_Menu1 + i).alpha = 1.0f;

                    right++;
                }
                else
                {
                    _ButtonList[i].transform.localPosition = _ButtonPositionListLeft[left];

                    GetControl<UILabel>(Components.Label_Menu1 + i).alpha = 1.0f;

                    left++;
                }
            }
        }
    }

    /// <summary>
    /// Only PORT and EMPTY are handled; for any other occupancy this method changes nothing. The
    /// caller has already hidden every button, so only the buttons turned on here are visible.
    /// </summary>
    private void SetButtonEvent(GameLogic.Field.Field.Occupancy fieldType, GameLogic.Field.FleetState state)
    {
        switch (fieldType)
        {
            // A port always gets button 2 for occupation. In reconnaissance state it also gets
            // button 3 for scouting and button 5 for details; otherwise it gets only button 5.
            case Field.Occupancy.PORT:
                _ButtonList[1].transform.gameObject.SetActive(true);
                BindEvent_3DButton<UIButton>(Components.Button_Menu2, OnClickButtonGoOccupation);
                if (_Button_Menu2.GetComponentInChildren<UILabel>())
                    _Button_Menu2.GetComponentInChildren<UILabel>().text = NTextManager.Instance.GetText("UI_FIELD_MENU_OCCUPY");
                GetControl<UISprite>(Components.Sprite_Menu2).spriteName = "icon_Occupy";

                if (state == FleetState.RECONNAISSANCE) 
                {
                    _ButtonList[2].transform.gameObject.SetActive(true);
                    _ButtonList[4].transform.gameObject.SetActive(true);
                    BindEvent_3DButton<UIButton>(Components.Button_Menu3, OnClickButtonGoRecon);
                    if (_Button_Menu3.GetComponentInChildren<UILabel>())
                        _Button_Menu3.GetComponentInChildren<UILabel>().text = NTextManager.Instance.GetText("UI_FIELD_MENU_SCOUT");
                    GetControl<UISprite>(Components.Sprite_Menu3).spriteName = "icon_Scout";
                    BindEvent_3DButton<UIButton>(Components.Button_Menu5, OnClickButtonDetailinfo);
                    if (_Button_Menu5.GetComponentInChildren<UILabel>())
                        _Button_Menu5.GetComponentInChildren<UILabel>().text = NTextManager.Instance.GetText("UI_COMMON_EXPLANATION");
                    GetControl<UISprite>(Components.Sprite_Menu5).spriteName = "icon_detail";
                }
                else
                {
                    //정보
                    _ButtonList[4].transform.gameObject.SetActive(true);
                    BindEvent_3DButton<UIButton>(Components.Button_Menu5, OnClickButtonDetailinfo);
                    if (_Button_Menu5.GetComponentInChildren<UILabel>())
                        _Button_Menu5.GetComponentInChildren<UILabel>().text = NTextManager.Instance.GetText("UI_COMMON_EXPLANATION");
                    GetControl<UISprite>(Components.Sprite_Menu5).spriteName = "icon_detail";
                }
                break;
            // An empty cell shows buttons 2 and 3. Button 2 depends on the carrier: hidden when
            // the carrier is locked, a deploy action when no forward base exists, and a carrier
            // move when one exists and is not already moving.
            case Field.Occupancy.EMPTY:
                _ButtonList[1].transform.gameObject.SetActive(true);

                _ButtonList[2].transform.gameObject.SetActive(true);

                // Timer
                SetActive(Components.Label_Time2, false);
                SetActive(Components.Label_Move_Title2, false);
                SetActive(Components.Label_Move_Time2, false);

                // When the carrier is locked, button 2 stays hidden and no cooldown timer starts.
                if (!NrTSingleton<Territory>.Instance.IsCarrierUnlock())
                {
                    SetActive(Components.Button_Menu2, false);
                }
                else
                {
                    if (NrTSingleton<Territory>.Instance.IsForwardDeploying() == false)
                    {
                        BindEvent_3DButton<UIButton>(Components.Button_Menu2, OnClickButtonForwardDeploy);
                        SetActive(Components.Button_Menu2, true);

                        UILabel labelMenu2 = GetControl<UILabel>(Components.Label_Menu2);
                        if (labelMenu2 != null)
                            labelMenu2.text = NTextManager.Instance.GetText("UI_FIELD_MENU_ASSAULT");

                        GetControl<UISprite>(Components.Sprite_Menu2).spriteName = "icon_Assault";

                        UILabel label = GetControl<UILabel>(Components.Label_Move_Title2);
                        if (label != null)
                            label.text = NTextManager.Instance.GetText("UI_COOLTIME_DEPLOY_CARRIER");

                        SetActive(Components.Label_Time2, false);
                        SetActive(Components.Label_Move_Title2, true);
                        SetActive(Components.Label_Move_Time2, true);

                        // InvokeRepeating and CancelInvoke find the method by name, so renaming
                        // UpdateTimerForwardDeploy also means changing every one of these strings.
                        // The first tick runs straight away.
                        InvokeRepeating("UpdateTimerForwardDeploy", 0.0f, 1.0f);
                    }
                    else
                    {
                        //--이미 전진기지가 설치되어 있다면 전진기지 설치 버튼을 보이지 않도록 조정
                        SetActive(Components.Button_Menu2, false);
                        
                        //--전진기지 이동중이 아닌 경우 전진기지 이동 버튼을 보여 줌
                        if (NrTSingleton<Territory>.Instance.IsForwardMoving() == false)
                        {
                            // While the forward base is moving, button 2 stays hidden and no timer
                            // starts.
                            BindEvent_3DButton<UIButton>(Components.Button_Menu2, OnClickButtonCarrierMove);
                            SetActive(Components.Button_Menu2, true);
                            
                            UILabel labelMenu2 = GetControl<UILabel>(Components.Label_Menu2);
                            if (labelMenu2 != null)
                                labelMenu2.text = NTextManager.Instance.GetText("UI_CARRIER_MOVE");
                            
                            GetControl<UISprite>(Components.Sprite_Menu2).spriteName = "icon_Assault";

                            UILabel label = GetControl<UILabel>(Components.Label_Move_Title2);
                            if (label != null)
                                label.text = NTextManager.Instance.GetText("UI_COOLTIME_MOVE_CARRIER");
                            
                            SetActive(Components.Label_Time2, false);
                            SetActive(Components.Label_Move_Title2, true);
                            SetActive(Components.Label_Move_Time2, true);

                            // Both branches use the same timer method, because it only updates
                            // Label_Move_Time2.
                            InvokeRepeating("UpdateTimerForwardDeploy", 0.0f, 1.0f);
                        }
                    }
                }

                // Button 3 is always the teleport action on an empty cell; the cooldown is checked
                // again when it is clicked.
                BindEvent_3DButton<UIButton>(Components.Button_Menu3, OnClickButtonMoveIsle);
                if (_Button_Menu3.GetComponentInChildren<UILabel>())
                    _Button_Menu3.GetComponentInChildren<UILabel>().text = NTextManager.Instance.GetText("UI_FIELD_MENU_TELEPORT");
                GetControl<UISprite>(Components.Sprite_Menu3).spriteName = "icon_Teleport";

                // 쿨타임 표시...
                long coolTime = 0;
                // Returns false while the move is still cooling down; coolTime then holds the
                // remaining time shown in the label.
                if (NrTSingleton<User>.Instance.IsMoveIsleCoolTimeEnable(out coolTime) == false)
                {
                    SetActive(Components.Label_Time3, false);
                    SetActive(Components.Label_Move_Title3, true);
                    SetActive(Components.Label_Move_Time3, true);

                    UILabel label1 = GetControl<UILabel>(Components.Label_Move_Title3);
                    if (label1 != null)
                        label1.text = NTextManager.Instance.GetText("UI_COOLTIME_MOVE_BASE");

                    UILabel label2 = GetControl<UILabel>(Components.Label_Move_Time3);
                    if (label2 != null)
                        label2.text = PublicMethod.TimeToString(coolTime);

                    // Ticks every second until UpdateTimerMoveIsle sees the cooldown has ended and
                    // cancels itself.
                    InvokeRepeating("UpdateTimerMoveIsle", 0.0f, 1.0f);
                }
                else
                {
                    SetActive(Components.Label_Time3, false);
                    SetActive(Components.Label_Move_Title3, false);
                    SetActive(Components.Label_Move_Time3, false);
                }

                break;
        }
    }

    /// <summary>
    /// 항공모함 전진기지 배치 버튼 쿨타임을 표시한다
    /// </summary>
    private void UpdateTimerForwardDeploy()
    {
        long lastCarrierMove_Time = NrTSingleton<User>.Instance.GetUserLimitRefreshTime(4000);
        long sec = ConstInfo.AssaultCooltimeSec;
        int bufftype = 1601;
        sec = PublicMethod.REVISE_WAITINGTIME(NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal(bufftype, sec));

        float UTCLeftTime = PublicMethod.leftUTCDueDay(lastCarrierMove_Time + sec);
        // A stored time of 0 counts as having no previous move, so the timer hides the labels on
        // its first tick.
        if (UTCLeftTime > 0 && lastCarrierMove_Time != 0)
        {
            UILabel label = GetControl<UILabel>(Components.Label_Move_Time2);
            if (label != null)
                label.text = PublicMethod.TimeToString((long)(UTCLeftTime));
        }
        else
        {
            UILabel label = GetControl<UILabel>(Components.Label_Move_Time2);
            if (label != null)
                label.text = string.Empty;

            SetActive(Components.Label_Move_Title2, false);
            SetActive(Components.Label_Move_Time2, false);

            // Stops the repeat started in SetButtonEvent; ShowFieldObjectButton and
            // OpenFieldSelector also cancel it.
            CancelInvoke("UpdateTimerForwardDeploy");
        }
    }

    /// <summary>
    /// Refreshes the teleport cooldown label once a second. When the cooldown ends, the move labels
    /// are hidden and the repeat is cancelled.
    /// </summary>
    private void UpdateTimerMoveIsle()
    {
        long coolTime = 0;
        if (NrTSingleton<User>.Instance.IsMoveIsleCoolTimeEnable(out coolTime) == false)
        {
            UILabel label2 = GetControl<UILabel>(Components.Label_Move_Time3);
            if (label2 != null)
                label2.text = PublicMethod.TimeToString(coolTime);
        }
        else
        {
            SetActive(Components.Label_Move_Title3, false);
            SetActive(Components.Label_Move_Time3, false);

            CancelInvoke("UpdateTimerMoveIsle");
        }
    }

    /// <summary>
    /// 필드 선택 다이얼로그 필드 오브젝트 버튼 처리.
    /// </summary>
    /// <param name="fieldType"></param>
    /// <param name="state"></param>
    /// <param name="posX"></param>
    /// <param name="posY"></param>
    public void ShowFieldObjectButton(GameLogic.Field.Field.Occupancy fieldType, GameLogic.Field.FleetState state, short posX, short posY)
    {
        _occupancy = fieldType;
        SetPos(posX, posY);

        // An empty list means BindUIControls has not run, so the button setup is skipped and only
        // an error is logged.
        if (_ButtonList.Count <= 0)
        {
            NDream.WDebug.FLogError("ShowFieldObjectButton() _ButtonList Count 0");
            return;
        }

        SetButtonActive(false);
        CancelInvoke("UpdateTimerForwardDeploy");
        CancelInvoke("UpdateTimerMoveIsle");


        SetButtonEvent(fieldType, state);

        SetFieldObjectState(fieldType);
    }

    private void SetFieldObjectState(GameLogic.Field.Field.Occupancy fieldType)
    {
    }

    /// <summary>
    /// 점령 버튼
    /// </summary>
    /// <param name="pSender"></param>
    public void OnClickButtonGoOccupation(GameObject pSender)
    {
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE );

        AttackOrganizationDlg.OpenUI((GameDefine.eDEPARTURE_SIDE side, AttackOrganizationData data) =>
        {
            AttackOrganizationDlg_Resource dlg = UIFormManager.Instance.OpenUIForm<AttackOrganizationDlg_Resource>("AttackOrganizationDlg");
            if (dlg != null)
            {
                dlg.SetUI_Resource(data, side);
            }
        }, new AttackOrganizationData(Datas.eATTACK_MODE.ATTACK_MODE_OCCUPATION));
        
        UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
    }

    /// <summary>
    /// 자원지정보 보기 버튼
    /// </summary>
    /// <param name="pSender"></param>
    public void OnClickButtonDetailinfo(GameObject pSender)
    {
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE );
        OnClickButton_2(pSender);
    }

    /// <summary>
    /// 정찰 버튼
    /// </summary>
    /// <param name="pSender"></param>
    public void OnClickButtonGoRecon(GameObject pSender)
    {
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE );

        if (this._occupancy != Field.Occupancy.MILITARY_ISLAND && this._occupancy != Field.Occupancy.PORT)
        {
            return;
        }

        // Zero-filled arrays of 5 ship and 7 squadron indices, and an empty army list, go into the
        // packet as given.
        long[] ShipIDXArray = new long[5]; // MAX가 정해져있음.
        long[] SquadronIDXArray = new long[7];

        List<FlatBuffers.Offset<ARMY>> tempArmyVector = new List<FlatBuffers.Offset<ARMY>>();
        tempArmyVector.Clear();

        // 정찰을 이동으로 대체
        System.Func<object> funcCreate = () =>
        {
            FlatBufferBuilder FBB = NFlatBufferBuilder.FBB;

            VectorOffset ShipIDX = GS_FIELD_COMMAND_REONNAISSANCE_REQ.CreateShipIDXVector(FBB, ShipIDXArray);
            VectorOffset SquadronIDX = GS_FIELD_COMMAND_REONNAISSANCE_REQ.CreateSquadronIDXVector(FBB, SquadronIDXArray);
            VectorOffset tArmy = GS_FIELD_COMMAND_REONNAISSANCE_REQ.CreateArmyFreightVector(FBB, tempArmyVector.ToArray());

            FieldType curFieldType = NrTSingleton<User>.Instance.Field_Type;

            // The route from the user's position to the target comes from the map for the user's
            // current field type, using the stored occupancy.
            List<Offset<VECTOR2>> paths = FieldMapManager.Get(curFieldType).GetPaths4Protocol
                (NrTSingleton<User>.Instance.Field_Pos_X(curFieldType), NrTSingleton<User>.Instance.Field_Pos_Y(curFieldType), _posX, _posY, _occupancy);
            VectorOffset pathsVec = GS_FIELD_COMMAND_REONNAISSANCE_REQ.CreatePathsVector(FBB, paths.ToArray());

            return GS_FIELD_COMMAND_REONNAISSANCE_REQ.CreateGS_FIELD_COMMAND_REONNAISSANCE_REQ(FBB,
                                                                            (byte)FIELD_COMMAND.FIELD_COMMAND_RECONNAISSANCE,
                                                                            (byte)PROTOCOL.GAME.eCOMMANDTYPE.eCOMMAND_MOVE,
                                                                            ShipIDX,
                                                                            SquadronIDX,
                                                                            tArmy,
                                                                            NrTSingleton<User>.Instance.Field_Pos_X(curFieldType),
                                                                            NrTSingleton<User>.Instance.Field_Pos_Y(curFieldType),
                                                                            _posX,
                                                                            _posY,
                                                                            0,
                                                                            0,
                                                                            0,
																		    0,
                                                                            pathsVec,
                                                                            false, // 20161107 - 추가. 박스타고 이동처리
                                                                            0);
        };
        // The request and its acknowledgement IDs are passed as a pair.
        NFlatBufferBuilder.SendBytes<GS_FIELD_COMMAND_REONNAISSANCE_REQ>(
                                                         ePACKET_ID.GS_FIELD_COMMAND_REONNAISSANCE_REQ,
                                                         ePACKET_ID.GS_FIELD_COMMAND_REONNAISSANCE_ACK,
                                                         funcCreate
                                                         );
    }

    /// <summary>
    /// 되돌아가기 버튼
    /// </summary>
    /// <param name="pSender"></param>
    public void OnClickButtonReturn(GameObject pSender)
    {
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE );
    }

    /// <summary>
    /// 기지 이동 버튼
    /// </summary>
    /// <param name="pSender"></param>
    public void OnClickButtonMoveIsle(GameObject pSender)
    {
        // 쿨타임 처리...
        long coolTime = 0;

        if (NrTSingleton<User>.Instance.IsMoveIsleCoolTimeEnable(out coolTime) == false)
        {
            PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
			dlg.Set(string.Format(NTextManager.Instance.GetText("ERROR_TELEPORT_COOLTIME"), PublicMethod.TimeToString(coolTime)), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
            return;
        }
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE );

		// The stored coordinates remain readable after closing, because Close does not reset them.
		UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");
		GameCameraController.Instance.SetTargetPos(new Vector3(_posX, 0,_posY), true);

        N3DWorkInfo cInfo = new N3DWorkInfo(N3DWorkInfoDlg.WorkInfoFlag.IsleMove);

		FieldType curFieldType = NrTSingleton<User>.Instance.Field_Type;
        _workingInfoDlg = UIFormManager.Instance.OpenUIForm3DPosition<N3DWorkInfoDlg>("N3DWorkInfoDlg", FieldMapManager.Get(curFieldType).gameObject, new Vector3(_posX, 0, _posY), "UI Root");
        _workingInfoDlg.SetWorkInfo(cInfo);
        // The building kind is 1000 plus the castle level; castle level 7 gives kind 1007.
        _workingInfoDlg.SetBuildingInfo(Recycler.KindId.GetKindValue(Recycler.RecycleType.BUILDING, 1000 + NrTSingleton<Territory>.Instance.GetCastleLevel()), (int)NPCBubbleVoice.USER_MOVING, 0, false);

    }

    /// <summary>
    /// 항공모함 전진기지 배치 버튼 핸들러
    /// </summary>
    /// <param name="pSender"></param>
    public void OnClickButtonForwardDeploy(GameObject pSender)
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");

        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.FIELD_DEPLOY, string.Empty, string.Empty);

        Carrier carrier = NrTSingleton<User>.Instance.GetCarrierInfo(NrTSingleton<User>.Instance.CARRIERID);
        // A durability of 0 or less is rejected the same way as having no carrier at all.
        if (carrier == null || 0 >= carrier.m_iCarrierDuability.Value)
        {
            NrTSingleton<TutorialManager>.Instance.CompleteCurrentGuide();

            PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
            dlg.Set(NTextManager.Instance.GetText("ERROR_CARRIER_NOT_ENOUGH_DURABILITY"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
            return;
        }

        if (NrTSingleton<Territory>.Instance.IsForwardDeploying())
        {
            NrTSingleton<TutorialManager>.Instance.CompleteCurrentGuide();

            return;
        }

        GameCameraController.Instance.SetTargetPos(new Vector3(_posX, 0, _posY), true);
        
        FieldType curFieldType = NrTSingleton<User>.Instance.Field_Type;
        _workingInfoDlg = UIFormManager.Instance.OpenUIForm3DPosition<N3DWorkInfoDlg>("N3DWorkInfoDlg", FieldMapManager.Get(curFieldType).gameObject, new Vector3(_posX, 0, _posY), "UI Root");
        N3DWorkInfo cInfo = new N3DWorkInfo(N3DWorkInfoDlg.WorkInfoFlag.CarrierForwardDeploy);

        _workingInfoDlg.SetWorkInfo(cInfo);
        // The building kind is 2500 plus the carrier tier; tier 3 gives 2503.
        int kindIDX = 2500 + NrTSingleton<Territory>.Instance.GetMyCarrierTier();
        _workingInfoDlg.SetBuildingInfo(Recycler.KindId.GetKindValue(Recycler.RecycleType.BUILDING, kindIDX), (int)NPCBubbleVoice.USER_MOVING, 0, false);    //항공모함
    }

    /// <summary>
    /// 부유기지 이동 버튼 핸들러
    /// </summary>
    /// <param name="pSender"></param>
    public void OnClickButtonCarrierMove(GameObject pSender)
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);

        UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");

        // 전진기지 설치 까지 완료 하지 않은 경우 전진기지 이동 처리 실패 처리
        if (NrTSingleton<Territory>.Instance.IsForwardDeploying() == false)
        {
            return;
        }

        GameCameraController.Instance.SetTargetPos(new Vector3(_posX, 0, _posY), true);
        
        FieldType curFieldType = NrTSingleton<User>.Instance.Field_Type;
        _workingInfoDlg = UIFormManager.Instance.OpenUIForm3DPosition<N3DWorkInfoDlg>("N3DWorkInfoDlg", FieldMapManager.Get(curFieldType).gameObject, new Vector3(_posX, 0, _posY), "UI Root");
        N3DWorkInfo cInfo = new N3DWorkInfo(N3DWorkInfoDlg.WorkInfoFlag.Carrier_MoveField);
        _workingInfoDlg.SetWorkInfo(cInfo);

        int kindIDX = 2500 + NrTSingleton<Territory>.Instance.GetMyCarrierTier();
        _workingInfoDlg.SetBuildingInfo(Recycler.KindId.GetKindValue(Recycler.RecycleType.BUILDING, kindIDX), (int)NPCBubbleVoice.USER_MOVING, 0, false);    //항공모함
    }

    /// <summary>
    /// Requires a free assault or at least one ticket. If either is available, it centres the
    /// camera and opens an assault-move panel using the castle building kind; if not, it shows an
    /// alarm.
    /// </summary>
    public void OnClickButtonAssault(GameObject pSender)
    {
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE );

        UIFormManager.Instance.CloseUIForm<MainFieldSelectDlg>("MainFieldSelectDlg");

        // [급습 시스템] 급습 처리 구현부
        if (AssaultUtil.IsAvailableFreeAssault() || AssaultUtil.GetAssaultTicketCount() > 0)
        {
            GameCameraController.Instance.SetTargetPos(new Vector3(_posX, 0 , _posY), true);
            N3DWorkInfo cInfo = new N3DWorkInfo(N3DWorkInfoDlg.WorkInfoFlag.AssaultIsleMove);
			FieldType curFieldType = NrTSingleton<User>.Instance.Field_Type;
            N3DWorkInfoDlg dlg = UIFormManager.Instance.OpenUIForm3DPosition<N3DWorkInfoDlg>("N3DWorkInfoDlg", FieldMapManager.Get(curFieldType).gameObject, new Vector3(_posX, 0, _posY), "UI Root");
            dlg.SetWorkInfo(cInfo);
            dlg.SetBuildingInfo(Recycler.KindId.GetKindValue(Recycler.RecycleType.BUILDING, 1000 + NrTSingleton<Territory>.Instance.GetCastleLevel()), (int)NPCBubbleVoice.USER_MOVING, 0, false);
        }
        else
        {
            PopUpAlarmDlg dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
            dlg.Set(NTextManager.Instance.GetText("ERROR_NO_ASSAULT_ITEM"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common");
        }
    }

    public void OnClickButtonHelp(GameObject pSender)
    {
    }


    /// <summary>
    /// Resets the animator and plays the start clip, makes the labels opaque and the button sprites
    /// transparent, and invalidates every tracked widget each frame until layer 0 reaches the end
    /// of the clip. Then it unlocks Open.
    /// </summary>
    private IEnumerator Open_Animator()
    {
        animator.Rebind();
        animator.Play("MainFieldSelectDlg_Start");

        // 처음에 텍스트 보이게.
        GetControl<UILabel>(Components.Label_Menu1).alpha = 1f;
        GetControl<UILabel>(Components.Label_Menu2).alpha = 1f;
        GetControl<UILabel>(Components.Label_Menu3).alpha = 1f;
        GetControl<UILabel>(Components.Label_Menu4).alpha = 1f;
        GetControl<UILabel>(Components.Label_Menu5).alpha = 1f;
        GetControl<UILabel>(Components.Label_Menu6).alpha = 1f;
        GetControl<UILabel>(Components.Label_Menu7).alpha = 1f;

        // 바리 버튼 알파.
        GetControl<UISprite>(Components.Button_Menu1).alpha = 0f;
        GetControl<UISprite>(Components.Button_Menu2).alpha = 0f;
        GetControl<UISprite>(Components.Button_Menu3).alpha = 0f;
        GetControl<UISprite>(Components.Button_Menu4).alpha = 0f;
        GetControl<UISprite>(Components.Button_Menu5).alpha = 0f;
        GetControl<UISprite>(Components.Button_Menu6).alpha = 0f;
        GetControl<UISprite>(Components.Button_Menu7).alpha = 0f;

        // normalizedTime reaches 1.0 at the end of the clip's first loop, which ends the wait.
        while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f)
        {
            for (int i = 0; i < _listUIWiget.Count; i++)
            {
                _listUIWiget[i].Invalidate(true);
            }

            yield return null;
        }

        AllowOpenDlg = true;
    }

    /// <summary>
    /// Does nothing if the end clip is already playing, so a second Close does not restart it. That
    /// close is left to finish on its own.
    /// </summary>
    private IEnumerator Close_Animator()
    {
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("MainFieldSelectDlg_End"))
        {
            yield break;
        }

        animator.Rebind();
        animator.Play("MainFieldSelectDlg_End");

        while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f)
        {
            yield return null;
        }

        // base.Close runs only if the end clip is still current. If something else replaced the
        // state during the wait, the form stays open, but Open is unlocked either way.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("MainFieldSelectDlg_End"))
        {//클로즈
            base.Close();
        }

        AllowOpenDlg = true;
    }

    /// <summary>
    /// Collects the widgets at component indices 0 to Sprite_NameBack, which covers the seven
    /// buttons, seven labels and the two name-back entries (16 indices). Components without a
    /// widget are skipped.
    /// </summary>
    private void InitUIWiget()
    {
        _listUIWiget.Clear();

        for (int i = 0; i <= (int)Components.Sprite_NameBack; i++)
        {
            UIWidget widget = GetControl<UIWidget>((Components)i);

            if (widget == null)
            {
                continue;
            }

            _listUIWiget.Add(widget);
        }
    }

    /// <summary>
    /// The order is fixed. The code loops over ranges (Sprite_Menu1 to 7, Fx_Sprite_Glow01 to 04,
    /// Label_Time1 to 9, 0 to Sprite_NameBack) and adds offsets (Button_Menu1 + i, Label_Menu1 +
    /// i), so an inserted value would move those lookups.
    /// </summary>
    public enum Components : int
    {
        //	Button
        Button_Menu1,
        Button_Menu2,
        Button_Menu3,
        Button_Menu4,
        Button_Menu5,
        Button_Menu6,
        Button_Menu7,

        //Label
        Label_Menu1,
        Label_Menu2,
        Label_Menu3,
        Label_Menu4,
        Label_Menu5,
        Label_Menu6,
        Label_Menu7,

        Button_NameBack,
        Sprite_NameBack,

        Fx_Sprite_Glow01,
        Fx_Sprite_Glow02,
        Fx_Sprite_Glow03,
        Fx_Sprite_Glow04,
        Fx_Sprite_Glow05,
        Fx_Sprite_Glow06,
        Fx_Sprite_Glow07,

        CoinCountLabel,
        Slider_Hire,
        Label_BuildingInfo,

        Sprite_Menu1,
        Sprite_Menu2,
        Sprite_Menu3,
        Sprite_Menu4,
        Sprite_Menu5,
        Sprite_Menu6,
        Sprite_Menu7,

        Resource_label,
        Label_TotalShip,
        Label_Amount,
        Sprite_Resource,
        Button_Menu8,
        Button_Menu9,

        Label_Time1,
        Label_Time2,
        Label_Time3,
        Label_Time4,
        Label_Time5,
        Label_Time6,
        Label_Time7,
        Label_Time8,
        Label_Time9,

        Label_Move_Title2,
        Label_Move_Time2,

        Label_Move_Title3,
        Label_Move_Time3,
        /// <summary>
        /// An alias with the same integer value as Sprite_Menu7; it adds no entry of its own.
        /// </summary>
        Label_Count1 = Sprite_Menu7,
    }

    // Common
    public class MainFieldSelector
    {
        /// <summary>
        /// The owning dialog, given at construction. Every helper method acts on its controls and
        /// transform.
        /// </summary>
        protected MainFieldSelectDlg _dlg;

        public MainFieldSelector(MainFieldSelectDlg i_dlg)
        {
            _dlg = i_dlg;
        }

        /// <summary>
        /// Binds Button_Menu1 through BindEvent, not the 3D variant used in the dialog's own
        /// BindUIEvents, to Click_Button1.
        /// </summary>
        public virtual void BindUIEvents()
        {
            _dlg.BindEvent<UIButton>(Components.Button_Menu1, Click_Button1);
        }

        /// <summary>
        /// Resets the parts that every selector shares: the nine time labels are hidden, button 5
        /// is shown with the detail text, and the resource and move-cooldown labels are hidden. The
        /// offset below is added to the current position, so it builds up over repeated calls, for
        /// example through ReOpen.
        /// </summary>
        public virtual void Open()
        {
            for (Components i = Components.Label_Time1; i <= Components.Label_Time9; i++)
            {
                _dlg.SetActive(i, false);
            }

            _dlg.GetControl<UIButton>(Components.Button_Menu5).gameObject.SetActive(true);
            _dlg.GetControl<UILabel>(Components.Label_Menu5).text = NTextManager.Instance.GetText("UI_COMMON_DETAIL_INFO");
			_dlg.SetActive(Components.Resource_label, false);
			_dlg.SetActive(Components.Label_Move_Time2, false);
			_dlg.SetActive(Components.Label_Move_Title2, false);
			_dlg.SetActive(Components.Label_Move_Time3, false);
			_dlg.SetActive(Components.Label_Move_Title3, false);

            _dlg.transform.localPosition = _dlg.transform.localPosition + new Vector3(0f, -0.2f, 0);
        }

        /// <summary>
        /// Forwards to the dialog's Close, which then calls OnClose on the current selector.
        /// </summary>
        public virtual void Close()
        {
			_dlg.Close();
        }

        /// <summary>
        /// 필드 팝업창이 닫혀지기 전에 호출되는 함수.
        /// 
        /// 버튼 리스너에서의 UIForm.Close 시에 넘어오지 않고 필드 터치에 의해 
        /// 바뀌는 경우 알맞은 예외처리가 필요할 수 있다.
        /// 
        /// </summary>
        public virtual void OnClose()
        {
        }

        /// <summary>
        /// Reports a tutorial click using the button object's name, plays the select sound, and
        /// closes.
        /// </summary>
        protected void Click_Button1(GameObject pSender)
        {
            NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, _dlg.GetControl<UIButton>(Components.Button_Menu1).gameObject.name, "Button_Menu1");
            PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
            Close();
        }

        /// <summary>
        /// By default, a language change closes the dialog.
        /// </summary>
        public virtual void OnLanguageChange()
        {
            Close();
        }

        /// <summary>
        /// Collects the highlight sprite names from the guide info of the progress quest, then the
        /// recommended quest, with no duplicates. It then puts the glow effect on the first active
        /// and enabled ring button whose icon sprite name matches, and stops there.
        /// </summary>
        public void AttachQuestEffect()
        {
            Action<List<string>, QuestGuideInfoData> actionCheckSprite = delegate (List<string> list, QuestGuideInfoData questGuideInfo)
            {
                if (list != null && questGuideInfo != null)
                {
                    // Green -> Blue : 색상 변경의 편의성을 위해 SetColor 대신 SetSprite 방식으로 변경
                    for (int i = 0; i < questGuideInfo.HighlightRingMenuSpriteLength; i++)
                    {
                        string highlightSprite = questGuideInfo.GetHighlightRingMenuSprite(i);
                        if (string.IsNullOrEmpty(highlightSprite) == false)
                        {
                            // Find returns null when the name is not in the list yet, so a name is
                            // only added once.
                            if (string.IsNullOrEmpty(list.Find((string s) => { return s.Equals(highlightSprite); })))
                            {
                                list.Add(highlightSprite);
                            }
                        }
                    }
                }
            };
            
            // If the progress guide was already started, progress is reset before the guides are
            // read; the flag is set again below when there is a progress quest.
            if (NrTSingleton<QuestManager>.Instance.IsStartProgressQuestGuide)
            {
                NrTSingleton<QuestManager>.Instance.ResetProgressQuest();
            }
            List<string> listTargetSprite = new List<string>();
            actionCheckSprite(listTargetSprite, NrTSingleton<QuestGuideManager>.Instance.GetQuestGuideInfo(NrTSingleton<QuestManager>.Instance.ProgressQuest));
            actionCheckSprite(listTargetSprite, NrTSingleton<QuestGuideManager>.Instance.GetQuestGuideInfo(NrTSingleton<QuestManager>.Instance.RecommandQuest));
            if (NrTSingleton<QuestManager>.Instance.ProgressQuest != null)
            {
                NrTSingleton<QuestManager>.Instance.IsStartProgressQuestGuide = true;
            }

            // Targets are tried in the order they were collected, so progress-quest sprites come
            // before recommended ones; the first match ends the method.
            for (int l = 0; l < listTargetSprite.Count; l++)
            {
                for (int i = 0; i < _dlg._listBtnSprite.Count; i++)
                {
                    UISprite iconSprite = _dlg._listBtnSprite[i];
                    if (listTargetSprite[l] == iconSprite.spriteName)
                    {
                        UIButton button = _dlg.GetControl<UIButton>(Components.Button_Menu1 + i);
                        if (button != null && button.isActiveAndEnabled)
                        {
                            _dlg.AttachButtonEffect(Components.Button_Menu1 + i);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the dialog's local position outright, replacing the offsets added by Open.
        /// </summary>
        public void PositionMove(float x, float y, float z)
            => _dlg.transform.localPosition = new Vector3(x, y, z);
    }

	/// <summary>
	/// These overloads cast the enum to System.Enum and forward to the UIForm versions, so the
	/// dialog and nested selectors can pass Components values directly.
	/// </summary>
	public void BindEvent<T>(Components i_index, UIEventListener.VoidDelegate i_func) where T : Component
	{ this.BindEvent<T>((System.Enum)i_index, i_func); }
	public T GetControl<T>(Components i_index) where T : Component
	{ return GetControl<T>((System.Enum)i_index); }
	public GameObject GetGameObject(Components i_index)
	{ return GetGameObject((System.Enum)i_index); }

	public void SetActive(Components i_index, bool pValue)
	{ this.SetActive((System.Enum)i_index, pValue); }

	public void SetText(Components i_index, string pText)
	{ this.SetText((System.Enum)i_index, pText); }

	public void SetSprite(Components i_index, string pSpritename)
	{ this.SetSprite((System.Enum)i_index, pSpritename); }

    private MainFieldSelectDlg.MainFieldSelector _MainFieldSelector;
	/// <summary>
	/// A direct cast, so asking for a type that does not match the current selector's helper throws
	/// InvalidCastException.
	/// </summary>
	public T GetFieldSelector<T>() where T : MainFieldSelectDlg.MainFieldSelector { return (T)_listSelector[(int)selector]; }
	/// <summary>
	/// Same as above, but by explicit index; the index must be below _listSelector.Count.
	/// </summary>
	public T GetFieldSelector<T>(int selector) where T : MainFieldSelectDlg.MainFieldSelector { return (T)_listSelector[selector]; }

    // 개국당시에 인터페이스를 갖는 필드객체의 위치가 좌표값을 잃지 않도록 이부분 예외처리 해줌.
    public override void OnLanguageChange()
    {
        base.OnLanguageChange();
        if (_MainFieldSelector != null)
        {
            _MainFieldSelector.OnLanguageChange();
        }
        if (_listSelector == null)
            return;
        // The count is read once into i before the loop starts.
        for (int i = _listSelector.Count, j = 0; j < i; j++)
        {
            if (_listSelector[j] == null)
                continue;
            _listSelector[j].OnLanguageChange();
        }
    }
	// Glow
	private void InitUITexture_Glow()
	{
		// Only Glow01 to Glow04 are collected. Each one found is switched off; missing sprites are
		// skipped.
		_dictGlow.Clear();
		for(int i = (int)Components.Fx_Sprite_Glow01; i <= (int)Components.Fx_Sprite_Glow04; i++)
		{
			UISprite glow = GetControl<UISprite>((Components)i);
			if(glow == null)
			{
				continue;
			}
			_dictGlow.Add((Components)i, glow);
            glow.enabled = false;           
		}
	}
	/// <summary>
	/// Switches off all four glows when the dialog opens, so a glow lit by an earlier click does
	/// not carry over.
	/// </summary>
	private void Open_UITexture_Glow()
	{
		if(_dictGlow == null || _dictGlow.Values.Count == 0)
		{
			return;
		}

		for(int i = (int)Components.Fx_Sprite_Glow01; i <= (int)Components.Fx_Sprite_Glow04; i++)
		{
			_dictGlow[(Components)i].enabled = false;
		}
	}
	/// <summary>
	/// Lights the glow for the given component if it is in the dictionary; a component that is not
	/// there leaves nothing lit. It stays lit until the next Open.
	/// </summary>
	private void SetUITextureGlow(Components pEnum)
	{
		if(_dictGlow == null || _dictGlow.Values.Count == 0)
		{
			return;
		}

		if(_dictGlow.ContainsKey(pEnum))
		{
			_dictGlow[pEnum].enabled = true;	
		}
	}

	/// <summary>
	/// Closes the previous Cannon, Mine or Radar helper, then chooses the new selector from the
	/// picked object. A resource range comes first, then occupancy, then a port fixture, then a
	/// MainFieldSelectDlgSelector component. The chosen helper binds and opens, and cooldown timers
	/// are cancelled.
	/// </summary>
	private void OpenFieldSelector()
	{
		//기존 셀렉트 대상 타입이 중립계열에 해당할때 닫아준다
		if(selector == MainFieldSelectDlg.Selector.Cannon ||selector == MainFieldSelectDlg.Selector.Mine || selector == MainFieldSelectDlg.Selector.Radar)
		{
			if (_listSelector[(int)selector] != null)
				_listSelector[(int)selector].Close();
		}

        // With nothing picked, this returns before the helper is bound or opened and before the
        // timers are cancelled, and the selector keeps its old value.
        if (UIFormManager.Instance.GetPickedGameObject() == null)
        {
            isSelectEmptyField = true;
            return;
        }

        isSelectEmptyField = false;
        FieldObject fieldObject = UIFormManager.Instance.GetPickedGameObject().GetComponent<FieldObject>();
        // Looked up on this dialog's own parents, not on the picked object.
        FieldFixturePort fixturePort = gameObject.GetComponentInParent<FieldFixturePort>();
        if (fieldObject != null)
        {
            // A resource type whose byte value lies from MITHRIL to OIL makes this a Resource pick
            // regardless of occupancy.
            if ((byte)fieldObject.foBuild.resourceType >= (byte)PublicMethod.EXTRAS.MITHRIL &&
                (byte)fieldObject.foBuild.resourceType <= (byte)PublicMethod.EXTRAS.OIL)
            {

                selector = MainFieldSelectDlg.Selector.Resource;

            }
            else if (fieldObject.occupancy == GameLogic.Field.Field.Occupancy.MONSTER_FORT_3)
            {
                selector = MainFieldSelectDlg.Selector.Monster;
            }
            else if (fieldObject.occupancy == GameLogic.Field.Field.Occupancy.MILITARY_ISLAND)
            {
                selector = MainFieldSelectDlg.Selector.Isle;
            }
            else if (fieldObject.occupancy == GameLogic.Field.Field.Occupancy.MONSTER_FORT_1)
            {
                // The same occupancy maps to IntroFotress on the intro stage and to Fotress
                // anywhere else.
                if (GameMain.Instance.mainStage.Equals("IntroStage"))
                {
                    selector = MainFieldSelectDlg.Selector.IntroFotress;
                }
                else
                {
                    selector = MainFieldSelectDlg.Selector.Fotress;
                }
            }
            else if (fieldObject.occupancy == GameLogic.Field.Field.Occupancy.MONSTER_FORT_2)
            {
                selector = MainFieldSelectDlg.Selector.Depot;
            }
            else if (fieldObject.occupancy == GameLogic.Field.Field.Occupancy.INDIGENOUS_CANNO_FORT) //지역 방어 포 ( 해외 수비함 )
            {
                selector = MainFieldSelectDlg.Selector.Cannon;
            }
            else if (fieldObject.occupancy == GameLogic.Field.Field.Occupancy.INDIGENOUS_BUOY)    //지역개방시스템 부표
            {
                selector = MainFieldSelectDlg.Selector.Buoy;
            }
            else if (fieldObject.occupancy == GameLogic.Field.Field.Occupancy.INDIGENOUS_FENCE_FORT) //공공의적지역 > PvP불가지역 > 펜스
            {
                selector = MainFieldSelectDlg.Selector.Fence;
            }
            else if (fieldObject.occupancy == GameLogic.Field.Field.Occupancy.CARRIER)    //항공모함
            {
                selector = MainFieldSelectDlg.Selector.Carrier;
            }
            else if (fieldObject.occupancy == GameLogic.Field.Field.Occupancy.NATIONAL_MINE) //지역개방 시스템 > 지뢰
            {
                selector = MainFieldSelectDlg.Selector.Mine;
            }
            else if (fieldObject.occupancy == GameLogic.Field.Field.Occupancy.NATIONAL_RADER) //지역개방 시스템 > 레이더
            {
                selector = MainFieldSelectDlg.Selector.Radar;
            }
        }
        else if (fixturePort != null)
        {
            selector = MainFieldSelectDlg.Selector.TradeCity;
        }

        else
        {
            // Fallback for picked objects that carry an explicit selector component.
            MainFieldSelectDlgSelector selectorClass = UIFormManager.Instance.GetPickedGameObject().GetComponent<MainFieldSelectDlgSelector>();
            if (selectorClass != null)
            {
                selector = selectorClass.selector;
            }
        }

        // If nothing above matched, the previous selector's helper binds and opens again.
        _listSelector[(int)selector].BindUIEvents();
        _listSelector[(int)selector].Open();

        CancelInvoke("UpdateTimerForwardDeploy");
        CancelInvoke("UpdateTimerMoveIsle");
    }

	/// <summary>
	/// Re-runs the current helper's Open without binding its events again.
	/// </summary>
	public void ReOpen()
	{
		if (_listSelector.Count >= (int) selector && _listSelector[(int)selector] != null)
			_listSelector[(int)selector].Open();
	}

    /// <summary>
    /// Releases any existing glow first, then starts the coroutine that attaches a new one after a
    /// delay.
    /// </summary>
    public void AttachButtonEffect(Components buttonEnum)
    {
        if (_effect != null)
        {
            ReleaseButtonEffect();
        }
        StartCoroutine(CoAttacthBtnEffect(buttonEnum));
    }

    /// <summary>
    /// Moves the effect back to the NGUI_2D layer before returning it to the pool, undoing the C4
    /// layer set when it was attached.
    /// </summary>
    private void ReleaseButtonEffect()
    {
        if (_effect != null)
        {
            _effect.transform.SetLayersRecursively("NGUI_2D");
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FXUI_GLOW_YELLOW, _effect);
            _effect = null;
        }
    }

    //40311 프리스트 최초 퀘스트 실행 시 에러 픽스
    public bool IsActiveButtonEffect()
    {
        return (_effect != null);
    }

    /// <summary>
    /// Waits 0.4 seconds, then checks _effect again. If another call attached an effect during the
    /// wait, nothing is acquired, so only one effect exists at a time.
    /// </summary>
    private IEnumerator CoAttacthBtnEffect(Components buttonEnum)
    {
        if (_effect != null)
        {
            yield break;
        }

        yield return YieldInstructionCache.WaitForSeconds(0.4f);

        if (_effect == null)
        {
            // The effect is acquired on the button's game object, put on the C4 layer and given
            // zero local rotation.
            _effect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FXUI_GLOW_YELLOW, GetGameObject(buttonEnum));
            _effect.transform.SetLayersRecursively("C4");
            _effect.transform.localEulerAngles = Vector3.zero;
        }
    }

    /// <summary>
    /// Sends a guild chat request of type COORD with an empty message and the coordinates as a
    /// parameter, for example "12&amp;34".
    /// </summary>
    private void SendChat_ShareCoord()
    {
        FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;

        StringBuilder shareCoordBuilder = new StringBuilder();
        shareCoordBuilder.AppendFormat("{0}&{1}", _posX, _posY);

        System.Func<object> funcCreate = () =>
        {
            VectorOffset message = GS_CHAT_GUILD_SEND_REQ.CreateMessageVector(fbb, TKString.StringBytes(string.Empty));
            VectorOffset paramVector = GS_CHAT_GUILD_SEND_REQ.CreateParamVector(fbb, TKString.StringBytes(shareCoordBuilder.ToString()));

            return GS_CHAT_GUILD_SEND_REQ.CreateGS_CHAT_GUILD_SEND_REQ(fbb, (byte)CHAT_MSGTYPE.COORD, message, paramVector);
        };
        NFlatBufferBuilder.SendBytes<GS_CHAT_GUILD_SEND_REQ>(ePACKET_ID.GS_CHAT_GUILD_SEND_REQ, ePACKET_ID.GS_CHAT_GUILD_SEND_ACK, funcCreate);
    }
}

/*
 * A HUD dialog shows a find-monster button only while the main stage is "FieldStage", and rechecks
 * this on every UIUpdate. Clicking the button plays a click sound, reports the click to the
 * tutorial manager and opens the first-kill list dialog. A second class holds one fleet's UI
 * widgets, progress times and camera-move positions. InitData resets only its progress and camera
 * fields. Clear runs on both init and release; it also drops widget references and returns the
 * attack alarm effect to the FX manager.
 */
using UnityEngine;

public class MainFindMonsterDlg : UIForm {

    public enum Components
    {
        Button_FindMonster
    }


    /// <summary>
    /// Stays null until BindUIControls runs, and VerifingButtonActivation returns early while it is
    /// null.
    /// </summary>
    private UIButton _btnFind = null;

    public MainFindMonsterDlg()
    {
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        // The component enum must be bound before GetControl, which looks the button up by that
        // enum value.
        BindControl<MainFindMonsterDlg.Components>();

        _btnFind = GetControl<UIButton>(MainFindMonsterDlg.Components.Button_FindMonster);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(MainFindMonsterDlg.Components.Button_FindMonster, OnClick_FindMonster);
    }

    public override void Init()
    {
        base.Init();

        IsStatic = true;
    }

    public override void Open()
    {
        base.Open();
    }

    public override void UIUpdate()
    {
        base.UIUpdate();

        VerifingButtonActivation();
    }

    
    #region UI event delegate callback

    void OnClick_FindMonster(UnityEngine.GameObject sender)
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0.0f, 0.0f, 1.0f);
        // Passes the dialog object's name and the button's name so the tutorial manager can clear
        // a pending DLGCLICK step.
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, base.gameObject.name, sender.name);

        UIFormManager.Instance.OpenUIForm<FirstKillListDlg>("FirstKillListDlg", "UI Root", true);
    }

    #endregion

    void VerifingButtonActivation()
    {
        if (_btnFind == null)
            return;

        bool bActive = GameMain.Instance.mainStage.Equals("FieldStage");
        // SetActive is called only when the wanted state differs from the button's current
        // activeInHierarchy.
        if(bActive != _btnFind.gameObject.activeInHierarchy)
        {
            _btnFind.gameObject.SetActive(bActive);
        }
    }

    /// <summary>
    /// Toggles the whole dialog object, while VerifingButtonActivation toggles only the button.
    /// </summary>
    public void SetActive(bool bActive)
    {
        gameObject.SetActive(bActive);
    }
}

public class OperateFleetController
{
    public int storyID = 0;
    public long shipGroupID;
    public GameLogic.Field.FleetState _state = 0;
    public UnityEngine.GameObject parentObject = null;
    public UIButton _ButtonFleet = null;
    public UnityEngine.GameObject _OffObject = null; // 점령 완료 이미지 (맵에는 없는 상태)
    public UISprite _SpriteGage = null; // 진행 게이지 스프라이트
    public UISprite _SpriteBg;
    public UnityEngine.GameObject _Sprite_Affiliation_Bg1;
    public UISprite _Sprite_Affiliation1;
    public UISprite _SpriteIcon = null;
    public UILabel _LabelGoal = null;
    public UILabel _LabelTime = null;
    public long ProgressCompleateTime = 0;
    public long ProgressStartTime = 0;
    public System.TimeSpan timeSpan;
    public float totalSecond;
    public byte commandType;
    public byte state;

    public string stTitle = string.Empty;
    public string stRemainTime = string.Empty;
    public string stActTitle = string.Empty;

    /// <summary>
    /// Vector2.zero converts implicitly to a Vector3 with every component at zero.
    /// </summary>
    public UnityEngine.Vector3 vCameraMoveStartPosition = UnityEngine.Vector2.zero;
    public UnityEngine.Vector3 vCameraMoveEndPosition = UnityEngine.Vector2.zero;

    public bool _setCamMovePosition = false;

    public int cityKind = -1;

    public long value1;

    public EventDelegate.Callback _TutorialCallback = null;

    public UnityEngine.GameObject _FX_DM = null;

    public UnityEngine.GameObject _attackAlarmIconItem = null;


    public void InitOperateFleetController()
    {
        Clear();
    }

    public void Release()
    {
        Clear();
    }

    /// <summary>
    /// Widget references, parentObject and the alarm effect are kept here, unlike in Clear.
    /// </summary>
    public void InitData()
    {
        storyID = 0;
        _state = 0;
        ProgressCompleateTime = 0;
        ProgressStartTime = 0;

        vCameraMoveStartPosition = UnityEngine.Vector2.zero;
        vCameraMoveEndPosition = UnityEngine.Vector2.zero;

        _setCamMovePosition = false;
    }

    private void Clear()
    {
        storyID = 0;
        _state = 0;
        parentObject = null;
        _ButtonFleet = null;
        _OffObject = null;
        _SpriteIcon = null;
        _LabelGoal = null;
        _LabelTime = null;
        ProgressCompleateTime = 0;
        ProgressStartTime = 0;

        vCameraMoveStartPosition = UnityEngine.Vector2.zero;
        vCameraMoveEndPosition = UnityEngine.Vector2.zero;

        _setCamMovePosition = false;
        _FX_DM = null;

        // The alarm icon is handed back to the FX manager under RK_FX_UI_SHAPE_14 before its
        // reference is cleared, and the release is skipped when no icon exists.
        if (_attackAlarmIconItem != null)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.RK_FX_UI_SHAPE_14, _attackAlarmIconItem);
            _attackAlarmIconItem = null;
        }
    }
}

/*
 * Runs the top strip of the main screen. It shows the lord portrait with level, experience and
 * stamina gauges, the combat power total with a slide-out breakdown by category, the resource
 * bars, a skill-point badge and a buff icon. BindUIControls wraps the bound widgets in the nested
 * TopPortrait and TopBattleDetail helpers, and the lifecycle methods (Awake, OnEnable, Open,
 * Close, OnDisable, OnDestroy) refresh them and add or remove event subscriptions in matching
 * pairs. A four-state cycle (HIDE, SHOWING, SHOW, HIDING) tweens two anchor objects in and out,
 * and each state change is broadcast through the static OnChangeDlgState event. Most data is read
 * from the User and Territory singletons, and UpdateData is the shared refresh entry, also
 * reachable through UpdateDataStatic.
 */
using Datas;
using DEFINE;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// Needs an Animator on the same GameObject for the show and hide path, and gets a TopResourceBar
/// there, adding one during binding if none exists.
/// </summary>
public class MainTopDlg : UIForm
{
    public const string DLG_NAME = "MainTopDlg";
    /// <summary>
    /// Keys passed to BindControl, GetControl, GetGameObject, SetActive and SetText, so a member is
    /// only usable if the form's bound controls include a matching entry. Sprite_Detail_Window_Back
    /// and Panel_CombatPowerUp are bound to the detail toggle rather than read for values.
    /// </summary>
    public enum Components
    {
        //button
        Label_Combatpower,

        Button_PGS,
        TopWindow,
        Tween,
        LoginOutButton,
        AchievementButton,
        Pgs_back,
        RecButton,
        
        Button_UserPortrait,         // 유저 초상화 
        Label_Level,
        User_Portrait,       // 유저 이미지
        Texture_Portrait,   // 이미지 텍스처
        Sprite_Greengaege,           // 경험치 게이지
        Sprite_Bluegaege,            // 경험치 게이지

        Notice_Number,
        Label_Noticel_Number,

        Panel_CombatPowerUp,        // 전투력 상승 상세보기 패널
        Sprite_Detail_Window_Back,  // 투명한 백버튼
        Label_Ship_Power,           // 함정
        Label_Aircraft_Power,       // 함재기
        Label_Equip_Power,          // 장비
        Label_Vehicle_Power,        // 병력
        Label_Reserch_Power,        // 연구소
        Label_Lord_Power,           // 원수
        Label_House_Power,          // 건물
        Label_Carrier_Power,        // 항공모함

        Animation_Anchor_Top,
        Animation_Anchor_TopRight,

        Ani_Battle_Detail_Info,

        Label_Ship_Power_name,    
        Label_Aircraft_Power_name,
        Label_Equip_Power_name,
        Label_Vehicle_Power_name,
        Label_Reserch_Power_name,
        Label_Lord_Power_name,
                               
        Label_House_Power_name,
        Label_Carrier_Power_name
        , Buff
        , Btn_Buff01
    }

    #region Serializable Class
    /// <summary>
    /// Plain holder for the PGS popup widgets; the constructor only copies its arguments into the
    /// public fields.
    /// </summary>
    [Serializable]
    public class TopPGS
    {
        public GameObject Button_PGS;
        public GameObject TopWindow;
        public UIWidget Tween;
        public UISprite AchievementButton;
        public UISprite Pgs_back;
        public UILabel LoginOutButton;
        public UISprite RecButton;

        public TopPGS(GameObject button_PGS, GameObject topWindow, UIWidget tween, UISprite achievementButton, UISprite pgs_back, UILabel loginOutButton, UISprite recButton)
        {
            Button_PGS = button_PGS;
            TopWindow = topWindow;
            Tween = tween;
            AchievementButton = achievementButton;
            Pgs_back = pgs_back;
            LoginOutButton = loginOutButton;
            RecButton = recButton;
        }
    }

    /// <summary>
    /// Owns the portrait widgets and turns lord level, experience, stamina and profile image data
    /// into what they display.
    /// </summary>
    [Serializable]
    public class TopPortrait
    {
        private UIButton Button_UserPortrait;
        private UILabel Label_Level;
        private UISprite User_Portrait; 
        private UITexture Texture_Portrait;  
        private UISprite Sprite_Greengaege;         
        private UISprite Sprite_Bluegaege;  

        public TopPortrait(UIButton button_UserPortrait, UILabel label_Level, UISprite user_Portrait, UITexture texture_Portrait, 
                                    UISprite sprite_Greengaege, UISprite sprite_Bluegaege)
        {
            Button_UserPortrait = button_UserPortrait;
            Label_Level = label_Level;
            User_Portrait = user_Portrait;
            Texture_Portrait = texture_Portrait;
            Sprite_Greengaege = sprite_Greengaege;
            Sprite_Bluegaege = sprite_Bluegaege;
            // The texture view starts hidden, so only the sprite portrait can show until
            // OnMyProfileChange decides which view to use.
            Texture_Portrait.gameObject.SetActive(false);
        }

        internal void SetPortrait(short userLevel, string portName)
        {
            // The level text is read from the User singleton's lord, not from the userLevel
            // argument.
            Label_Level.text = string.Format("{0}", NrTSingleton<User>.Instance.LORD.GetLevel());
        }

        public void SetExp(float i_value)
        {
            const float ofFillAmountMaxLoop = 1.28f;
            // A value of zero or below gives an empty gauge, and any positive value starts at
            // 0.22. Example: i_value 0.5 gives 0.5 / 1.28 = 0.390625, plus 0.22 = 0.610625.
            float fFillAmount = 0 >= i_value ? 0 : ((i_value / ofFillAmountMaxLoop) + 0.22f);
            Sprite_Greengaege.fillAmount = fFillAmount;
        }

        public void SetStamina(float i_value)
        {
            const float ofFillAmountMaxLoop = 1.28f;
            // Same mapping as SetExp, applied to the blue gauge: for example, 0.25 gives 0.25 /
            // 1.28 + 0.22 = 0.4153125.
            float fFillAmount = 0 >= i_value ? 0 : ((i_value / ofFillAmountMaxLoop) + 0.22f);
            Sprite_Bluegaege.fillAmount = fFillAmount;
        }

        public void SetProfileImage()
        {         
            // The result comes back through OnMyProfileChange, the same handler Open registers
            // with AddChangeEvent, so the first load and later profile changes share one display
            // path.
            UserProfile.ProfileImageManager image = new UserProfile.ProfileImageManager();
            image.GetMyProfileImage(new System.Action<UserProfile.ProfileImage>(OnMyProfileChange));
        }

        public void OnMyProfileChange(UserProfile.ProfileImage profile)
        {
            // Both views are switched off first, so each branch below ends with exactly one of
            // them active.
            User_Portrait.gameObject.SetActive(false);
            Texture_Portrait.gameObject.SetActive(false);
            // A nonzero image ID with a downloaded texture shows the texture; a nonzero ID without
            // one shows the matching small sprite; ID 0 shows the default sprite entry.
            if (profile.imageID != 0)
            {
                if(profile.profileTexutre != null)
                {
                    Texture_Portrait.mainTexture = profile.profileTexutre;
                    Texture_Portrait.gameObject.SetActive(true);
                }
                else
                {
                    User_Portrait.spriteName = UserProfile.Common.GetSmallImageName2(profile.imageID);
                    User_Portrait.gameObject.SetActive(true);
                }
            }
            else
            {
                User_Portrait.spriteName = UserProfile.Common.GetSmallImageName2((int)UserProfile.PROFILE_IMAGE_ID.ENUM_PROFILE_IMAGE_0000_無し);
                User_Portrait.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Controls the combat power breakdown panel and its eight category labels plus the total shown
    /// in the strip.
    /// </summary>
    public class TopBattleDetail
    {
        public UILabel Label_Ship_Power;
        public UILabel Label_Aircraft_Power;
        public UILabel Label_Equip_Power;
        public UILabel Label_Vehicle_Power;
        public UILabel Label_Reserch_Power;
        public UILabel Label_Lord_Power;
        public UILabel Label_House_Power;
        public UILabel Label_Carrier_Power;

        public UILabel Label_Combatpower;

        public GameObject Ani_Battle_Detail_Info;

        TweenPosition battleDetailPosition;
        TweenAlpha battleDetailAlpha;
        TweenScale battleDetailScale;
        private object tp;

        public TopBattleDetail(UILabel label_Ship_Power, UILabel label_Aircraft_Power, UILabel label_Equip_Power, UILabel label_Vehicle_Power,
            UILabel label_Reserch_Power, UILabel label_Lord_Power, UILabel label_House_Power, UILabel label_Carrier_Power,
            GameObject ani_Battle_Detail_Info, UILabel label_Combatpower)
        {
            Label_Ship_Power = label_Ship_Power;
            Label_Aircraft_Power = label_Aircraft_Power;
            Label_Equip_Power = label_Equip_Power;
            Label_Vehicle_Power = label_Vehicle_Power;
            Label_Reserch_Power = label_Reserch_Power;
            Label_Lord_Power = label_Lord_Power;
            Label_House_Power = label_House_Power;
            Label_Carrier_Power = label_Carrier_Power;

            Ani_Battle_Detail_Info = ani_Battle_Detail_Info;
            Label_Combatpower = label_Combatpower;

            // PlayDetailTween and both click handlers use these three tweens, so the detail object
            // has to carry TweenPosition, TweenAlpha and TweenScale components.
            battleDetailPosition = Ani_Battle_Detail_Info.GetComponent<TweenPosition>();
            battleDetailAlpha = Ani_Battle_Detail_Info.GetComponent<TweenAlpha>();
            battleDetailScale = Ani_Battle_Detail_Info.GetComponent<TweenScale>();
        }

        /// <summary>
        /// The three tweens are always started together, so position, fade and scale stay in step;
        /// true plays forward and false plays in reverse.
        /// </summary>
        public void PlayDetailTween(bool bForward)
        {
            battleDetailPosition.Play(bForward);
            battleDetailAlpha.Play(bForward);
            battleDetailScale.Play(bForward);
        }

        public void UpdateBattlePower()
        {
            User user = NrTSingleton<User>.Instance;
            if (user == null)
                return;

            // "N0" prints whole numbers with group separators, for example 1234567 becomes
            // "1,234,567" under a culture that uses commas.
            Label_Ship_Power.text = user.LORD.GetShipBattlePower().ToString("N0");
            Label_Aircraft_Power.text = user.LORD.GetSquadronBattlePower().ToString("N0");
            Label_Carrier_Power.text = user.LORD.GetCarrierBattlePower().ToString("N0");
            Label_Lord_Power.text = user.LORD.GetLordBattlePower().ToString("N0");
            Label_House_Power.text = user.LORD.GetHouseBattlePower().ToString("N0");
            Label_Reserch_Power.text = user.LORD.GetReserchBattlePower().ToString("N0");
            Label_Equip_Power.text = user.LORD.GetMakingBattlePower().ToString("N0");
            Label_Vehicle_Power.text = user.LORD.GetStrikingBattlePower().ToString("N0");
            // "{0:n0}" is the same grouped whole-number format as the category labels.
            Label_Combatpower.text = string.Format("{0:n0}", NrTSingleton<User>.Instance.LORD.GetBattlePower());
            // Re-runs the label's anchor layout at once, after the text length has changed.
            Label_Combatpower.UpdateAnchors();
        }

        internal void OnClick_Button_DetailInfo()
        { 
            // The position tween's factor decides the direction. At 0 (closed) or mid-way below
            // 0.5, for example 0.3, the panel plays forward and its numbers are refreshed. At 0.5
            // or above it plays back without a refresh.
            if (battleDetailPosition.tweenFactor < 0.5f)
            {
                PlayDetailTween(true);
                UpdateBattlePower();
            }
            else
            {
                PlayDetailTween(false);
            }
        }

        /// <summary>
        /// Subscribed to UICamera.onClick in OnEnable, so any click on the screen can close the
        /// panel. Only a mostly open panel (factor above 0.8) reacts; one caught at 0.6 during its
        /// animation is left alone.
        /// </summary>
        public void Hide_DetailInfo(GameObject go)
        {
            if (battleDetailPosition.tweenFactor > 0.8f)
            {
                PlayDetailTween(false);
            }
        }
    }
    #endregion

    /// <summary>
    /// Stays NONE until SetStage is called; GetMainTopStage returns it unchanged.
    /// </summary>
    public enum eMAINTOP_STAGE
    {
        eMAINTOP_STAGE_NONE = -1,
        eMAINTOP_STAGE_TERRITORY = 0,
        eMAINTOP_STAGE_FIELD,
        eMAINTOP_STAGE_STORY,
    }

    /// <summary>
    /// Static event: every subscriber hears each state change, whichever MainTopDlg instance raises
    /// it.
    /// </summary>
    public delegate void ChangeMainMenuState(eMainDlgState state);
    public static event ChangeMainMenuState OnChangeDlgState;

    private delegate void InvokedFunc();

    #region Vaeiables
    // PGS버튼
    public TopPGS mPgs;

    /// <summary>
    /// Found on this GameObject or added to it in BindUIControls, then initialised there.
    /// </summary>
    public TopResourceBar _topResourceBar;

    // 전투력 상승 상세보기
    public TopBattleDetail mBattleDetail;
    public TopPortrait mPortrait;

    private MainTopDlg.eMAINTOP_STAGE eMainTopStage = eMAINTOP_STAGE.eMAINTOP_STAGE_NONE;
    /// <summary>
    /// Switched on when the menu shows and off when it hides, but only if it has been set.
    /// </summary>
    private GameObject _goldBoxEffect;
    /// <summary>
    /// Shown or hidden by offBattlePowerMission and returned to the FX pool in OnDestory.
    /// </summary>
    private GameObject mainBttPwrRewardEff;

    /// <summary>
    /// Returned to the FX pool and nulled by both Open and HideShipLauncherEffect; nulling it means
    /// the second call finds nothing to release.
    /// </summary>
    public GameObject FestivalEffectObject;

    public GameObject _eff_UI_Shine;

    public GameObject _bottomParent;
    public GameObject _bottomRightParent;

    /// <summary>
    /// Handles to the latest tweens, kept so StopTween can halt them when a show is interrupted.
    /// </summary>
    private TweenPosition _tweenMove;
    private TweenPosition _tweenLeftMove;
    private TweenPosition _tweenRightMove;
    private TweenAlpha _tweenAlpha;
    private TweenAlpha _tweenLeftAlpha;
    private TweenAlpha _tweenRightAlpha;
    /// <summary>
    /// Touch-triggered shows reset topBottomTimer to this 5 seconds, automatic shows set it to 0,
    /// and ShowMenu refreshes it to 5 again only while it is still above 0.
    /// </summary>
    private const float topBottomMaxTime = 5.0f;
    private Animator _ani;

    /// <summary>
    /// Makes UpdateData skip the resource bar refresh on its first run only.
    /// </summary>
    private bool _firstUpdate = true;

    /// <summary>
    /// Local offset the anchors slide to when hiding: 300 units up, back to zero when shown.
    /// </summary>
    public Vector3 _hideTarget = new Vector3(0f, 300f, 0f);

    public Vector3 _showTarget = Vector3.zero;
    /// <summary>
    /// Duration of the move tweens; the fades take half of it, 0.1 s with this default.
    /// </summary>
    public float _playtime = 0.2f;
    private float topBottomTimer = topBottomMaxTime;

    /// <summary>
    /// Delay that CoStartHide waits before it starts the hide tweens.
    /// </summary>
    public float _readtime = 0.2f;

    /// <summary>
    /// Starts as SHOW, so ShowMenu keeps the strip shown until a state change moves it to HIDE.
    /// </summary>
    private eMainDlgState dlgState = eMainDlgState.SHOW;
    private bool _bDisplayUIGuide = false;
    /// <summary>
    /// Count of guide touches for the current user, kept in PlayerPrefs under a key made from
    /// UI_GUIDE_CNT_FORMAT and the user's UID. Once it reaches UI_GUIDE_CNT (10), _bDisplayUIGuide
    /// is cleared.
    /// </summary>
    private int _iUIGuideCnt = 0;
    private bool _bhasUIGuideKey = false;
    private long _iPrevUID = 0;
    private readonly string UI_GUIDE_CNT_FORMAT = "READ_UI_GUIDE_CNT_{0}";
    private readonly int UI_GUIDE_CNT = 10;
    private string _strUI_GUIDE_KEY = string.Empty;
    public float _autoAppearTime = 2.0f;

    #endregion Variables

    public eMAINTOP_STAGE GetMainTopStage()
    {
        return eMainTopStage;
    }

    /// <summary>
    /// The setter only stores the value; ChangeDlgState is the path that also raises
    /// OnChangeDlgState.
    /// </summary>
    public eMainDlgState DlgState
    {
        get
        {
            return dlgState;
        }

        set
        {
            dlgState = value;
        }
    }

    #region Monobehavior - Awake, Start, Enable, Disable

    public override void Awake()
    {
        base.Awake();
       
        // Both language events are removed again in OnDestory, so the handlers do not outlive this
        // form.
        OptionMainDlg.OnChangeLanguage += OptionLanguageDlg_OnChangeLanguage;
        OptionLanguageDlg.OnChangeLanguage += OptionLanguageDlg_OnChangeLanguage;
    }

    public override void Show()
    {
        base.Show();
        // The fleet dialog follows this form onto the screen only in the field stage.
        if (GameMain.Instance != null && GameMain.IsFieldStage)
        {
            MainFleetDlg fleet = UIFormManager.Instance.FindUIForm<MainFleetDlg>("MainFleetDlg");
            if (fleet != null)
            {
                fleet.Show();
            }
        }
    }

    public override void Hide()
    {
        base.Hide();

        // Collapses the combat power breakdown so it is not left open when the form returns.
        mBattleDetail.PlayDetailTween(false);

        // Unlike Show, this hides the fleet dialog in every stage.
        MainFleetDlg fleet = UIFormManager.Instance.FindUIForm<MainFleetDlg>("MainFleetDlg");
        if (fleet != null)
        {
            fleet.Hide();
        }
    }
    
    public void HideMenu()
    {
        // Re-sends the current state through OnChangeDlgState without changing it or starting any
        // tween.
        ChangeDlgState(DlgState);
    }

    public void ShowMenu_Auto()
    {
        // Automatic show: CoStartShow's finish callback sets topBottomTimer to 0.
        ShowMenu(false);
    }

    private void ShowMenu_Touch()
    {
        // Touch show: subscribed to DCamComponent.OnHitGround, and the finish callback sets
        // topBottomTimer to the full 5 seconds.
        ShowMenu(true);
    }

    private void OnChangeDepth(int depth)
    {
        // Only a depth of exactly 100 triggers the main UI refresh; every other depth is ignored.
        if (depth == 100)
        {
            PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
        }
    }

    private void ShowMenu(bool bTouch)
    {
        // A show already in progress is stopped and the state forced to HIDE, so the next check
        // restarts it from scratch. Trace: SHOWING becomes HIDE, then a new CoStartShow starts.
        if (DlgState == eMainDlgState.SHOWING)
        {
            StopTween();
            ChangeDlgState(eMainDlgState.HIDE);
        }
        if (DlgState == eMainDlgState.HIDE || DlgState == eMainDlgState.SHOWING)
        {
            StartCoroutine(CoStartShow(bTouch));
        }
        else
        {
            // Already SHOW or HIDING: no new tween starts, and a running timer is only pushed back
            // to 5 seconds.
            if (topBottomTimer > 0.0f)
            {
                topBottomTimer = topBottomMaxTime;
            }
        }
    }

    private void StopTween()
    {
        // Each tween is stopped only if it was created; they stay null until the first show or
        // hide.
        if (_tweenMove != null)
            _tweenMove.StopAllCoroutines();
        if (_tweenLeftMove != null)
            _tweenLeftMove.StopAllCoroutines();
        if (_tweenRightMove != null)
            _tweenRightMove.StopAllCoroutines();
    }

    private IEnumerator CoStartShow(bool bTouch = false)
    {
        // SHOWING is broadcast before any tween starts, so listeners learn about the transition at
        // once.
        ChangeDlgState(eMainDlgState.SHOWING);
        CheckReadUIGuide(bTouch);
        
        if(null != _goldBoxEffect)
            _goldBoxEffect.SetActive(true);

        // The Animator is turned off while the tweens move the anchors and turned back on in the
        // finish callback.
        _ani.enabled = false;
        
        _tweenMove = TweenPosition.Begin(_bottomParent, _playtime, _showTarget);
        // Fade to alpha 1 over half the move time, 0.1 s with the default _playtime of 0.2.
        _tweenAlpha = TweenAlpha.Begin(_bottomParent, _playtime * 0.5f, 1f, 0f);

        _tweenRightMove = TweenPosition.Begin(_bottomRightParent, _playtime, _showTarget);
        _tweenRightAlpha = TweenAlpha.Begin(_bottomRightParent, _playtime * 0.5f, 1f, 0f);

        // Only the main anchor's move tween carries the callback, so the state becomes SHOW when
        // that tween ends.
        _tweenMove.SetOnFinished(() =>
        {
            ChangeDlgState(eMainDlgState.SHOW);
            if (bTouch)
            {
                topBottomTimer = topBottomMaxTime;
            }
            else{
                topBottomTimer = 0;
            }

            _ani.enabled = true;
        });

        // All the work is done before this single yield; the coroutine ends one frame later and
        // the tween callback completes the show.
        yield return null;
    }

    private IEnumerator CoStartHide()
    {
        // Waits _readtime (0.2 s by default) before anything moves, so the strip stays readable
        // for that time.
        yield return YieldInstructionCache.WaitForSeconds(_readtime);
        if(null != _goldBoxEffect)
            _goldBoxEffect.SetActive(false);
        ChangeDlgState(eMainDlgState.HIDING);
        _ani.enabled = false;
        _tweenMove = TweenPosition.Begin(_bottomParent, _playtime, _hideTarget);
        _tweenRightMove = TweenPosition.Begin(_bottomRightParent, _playtime, _hideTarget);
        // Both anchors fade to alpha 0 over half the move time while they slide to _hideTarget.
        _tweenAlpha = TweenAlpha.Begin(_bottomParent, _playtime * 0.5f, 0f, 0f);
        _tweenRightAlpha = TweenAlpha.Begin(_bottomRightParent, _playtime * 0.5f, 0f, 0f);

        // HIDE is broadcast only when the main anchor's move tween finishes; until then the state
        // stays HIDING.
        _tweenMove.SetOnFinished(() =>
        {
            ChangeDlgState(eMainDlgState.HIDE);
        }
        );
    }

    void ChangeDlgState(eMainDlgState state)
    {
        // The single place that both stores the state and notifies OnChangeDlgState listeners.
        DlgState = state;
        if (OnChangeDlgState != null)
        {
            OnChangeDlgState(state);
        }
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        this.BindControl<Components>();

        // mPortrait and mBattleDetail are built here, and BindUIEvents, OnEnable and Open all
        // dereference them, so binding has to run before those.
        mPortrait = new TopPortrait(
            GetControl<UIButton>(Components.Button_UserPortrait),
             GetControl<UILabel>(Components.Label_Level),
            GetControl<UISprite>(Components.User_Portrait),
            GetControl<UITexture>(Components.Texture_Portrait),
            GetControl<UISprite>(Components.Sprite_Greengaege),
            GetControl<UISprite>(Components.Sprite_Bluegaege));


        // 전투력 상승 상세보기
        mBattleDetail = new TopBattleDetail(
            GetControl<UILabel>(Components.Label_Ship_Power),
            GetControl<UILabel>(Components.Label_Aircraft_Power),
            GetControl<UILabel>(Components.Label_Equip_Power),
            GetControl<UILabel>(Components.Label_Vehicle_Power),
            GetControl<UILabel>(Components.Label_Reserch_Power),
            GetControl<UILabel>(Components.Label_Lord_Power),
            GetControl<UILabel>(Components.Label_House_Power),
            GetControl<UILabel>(Components.Label_Carrier_Power),
            GetGameObject(Components.Ani_Battle_Detail_Info),
            GetControl<UILabel>(Components.Label_Combatpower)
            );

        // The two anchors that the show and hide tweens move and that OnDisable resets to zero.
        _bottomParent = GetGameObject(Components.Animation_Anchor_Top);
        _bottomRightParent = GetGameObject(Components.Animation_Anchor_TopRight);

        _ani = GetComponent<Animator>();

        // An existing TopResourceBar is reused; only a missing one is added, then both cases are
        // initialised with this GameObject.
        _topResourceBar = gameObject.GetComponent<TopResourceBar>();
        if (_topResourceBar == null)
        {
            _topResourceBar = gameObject.AddComponent<TopResourceBar>();
        }
        _topResourceBar.Init(gameObject);
    }

    public void ShowFieldCommandControllers(GameDefine.eDEPARTURE_SIDE type, int index, bool bShow)
    {
        // Change a part
        MainFleetDlg main_fleet = UIFormManager.Instance.FindUIForm<MainFleetDlg>("MainFleetDlg");
        // FindUIForm only looks up an existing fleet dialog; GetUIForm is the fallback when none
        // is found, and the call is skipped if both give null.
        if (main_fleet == null)
        {
            main_fleet = UIFormManager.Instance.GetUIForm<MainFleetDlg>("MainFleetDlg");
        }
        if (main_fleet != null)
        {
            main_fleet.ShowOperateFleetController(type, index, bShow);
        }
    }

    public void offBattlePowerMission()
    {
        // The reward effect is hidden while the Mission content state is on and shown otherwise;
        // nothing happens when the effect is not set.
        if (GameFramework.Instance.IsContentStateOn(DEFINE.GameDefine.DisableMenu1.Mission))
        {
            if (mainBttPwrRewardEff != null)
            {
                mainBttPwrRewardEff.SetActive(false);
            }
        }
        else
        {
            if (mainBttPwrRewardEff != null)
            {
              
                mainBttPwrRewardEff.SetActive(true);
            }
        }
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        this.BindEvent<UIButton>(Components.Button_UserPortrait, OnClick_Portrait);
        // Both the transparent back sprite and the panel itself toggle the breakdown through the
        // same handler.
        this.BindEvent<UIButton>(Components.Sprite_Detail_Window_Back, mBattleDetail.OnClick_Button_DetailInfo);
        this.BindEvent<UIButton>(Components.Panel_CombatPowerUp, mBattleDetail.OnClick_Button_DetailInfo);
        this.BindEvent<UIButton>(Components.Btn_Buff01, OnBuffButton);

        // These assignments replace any onClick handler already on the listener rather than adding
        // to it.
        UIEventListener.Get(GetGameObject(Components.AchievementButton)).onClick = OnClick_Achivement;
        UIEventListener.Get(GetGameObject(Components.Button_PGS)).onClick = OnClick_PGS;
        UIEventListener.Get(GetGameObject(Components.LoginOutButton)).onClick = OnClick_LoginOut;
        UIEventListener.Get(GetGameObject(Components.Tween)).onClick = OnClick_Background;
        UIEventListener.Get(GetGameObject(Components.RecButton)).onClick = OnClick_Recoding;
    }

    private void OnClick_Achivement(GameObject go)
    {
        // Opens the social platform's achievement view, then closes the popup like the other PGS
        // buttons.
        SocialManager.Instance.ShowAchievements();

        ClosePGS();
    }

    private void OnClick_Recoding(GameObject go)
    {
        ClosePGS();
    }

    private void OnClick_PGS(GameObject go)
    {
        // The PGS button only shows the not-developed alarm popup.
        PopUpAlarmDlg.SetPoupAlram_NotDevelop();
    }

    private void OnClick_LoginOut(GameObject go)
    {
        SocialManager.Instance.AuthenticateUser();

        ClosePGS();
    }

    private void OnClick_Background(GameObject go)
    {
        ClosePGS();
    }

    private void ClosePGS()
    {
        // Plays the TopWindow's UIPlayTween forward; every PGS button handler except OnClick_PGS
        // ends here.
        GetControl<UIPlayTween>(Components.TopWindow).Play(true);
    }

    private void OnClick_Button_DetainInfo()
    {
        // Plays the common click sound before toggling the breakdown panel.
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        mBattleDetail.OnClick_Button_DetailInfo();
    }

    public override void Init()
    {
        base.Init();
        // Marks the form static and starts with the PGS button hidden.
        IsStatic = true;
        SetActive(Components.Button_PGS, false);
    }
    
    void OnEnable()
    {
        // Binds controls first if needed, because the subscription below dereferences
        // mBattleDetail.
        if (!isBindControl)
        {
            BindUIControls();
        }

        // Each subscription here is removed in OnDisable, so repeated enable and disable cycles do
        // not stack handlers.
        DCamComponent.OnHitGround += ShowMenu_Touch;

        UIFormManager.OnChangeDepth += OnChangeDepth;

        UICamera.onClick += mBattleDetail.Hide_DetailInfo;

        // Every enable starts an automatic show, so the timer ends at 0 rather than 5 seconds.
        ShowMenu_Auto();

        UpdateData();
        UpdateLordExp();
        UpdateLordStamina();
        // The handle check stops a second stamina loop from starting when one is already running,
        // for example when Open started it first.
        if (m_hCoUpdateLordStamina == null)
        {
            m_hCoUpdateLordStamina = StartCoroutine(CoUpdateLordStamina(1f));
        }
    }

    void OnDisable()
    {
        DCamComponent.OnHitGround -= ShowMenu_Touch;

        UIFormManager.OnChangeDepth -= OnChangeDepth;

        UICamera.onClick -= mBattleDetail.Hide_DetailInfo;

        if (_bottomParent != null)
        {
            // The anchors are put back at their shown position so the next enable starts from the
            // shown layout.
            _bottomParent.transform.localPosition = Vector3.zero;
        }
        if (_bottomRightParent != null)
        {
            _bottomRightParent.transform.localPosition = Vector3.zero;
        }
        // A zero-length alpha tween sets the whole form back to full opacity at once.
        TweenAlpha.Begin(gameObject, 0f, 1f, 0f);
        if (m_hCoUpdateLordStamina != null)
        {
            StopCoroutine(m_hCoUpdateLordStamina);
        }
        // Clearing the handle also ends the loop condition inside CoUpdateLordStamina.
        m_hCoUpdateLordStamina = null;
    }
    #endregion Monobehavior

    private void OnDestroy()
    {
        // Unity's OnDestroy forwards to the public OnDestory, which can also be called directly.
        OnDestory();
    }

    public void OnDestory()
    {
        OptionMainDlg.OnChangeLanguage -= OptionLanguageDlg_OnChangeLanguage;
        OptionLanguageDlg.OnChangeLanguage -= OptionLanguageDlg_OnChangeLanguage;

        if (null != mainBttPwrRewardEff)
        {
            // The reward effect goes back to the recycler pool under its kind and the field is
            // cleared, so a second call releases nothing.
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.MAIN_BTT_PWR_REWRAD, mainBttPwrRewardEff);
            mainBttPwrRewardEff = null;
        }
    }

    public void UpdateResourceSlider()
    {
        if (_topResourceBar == null)
            return;

        // Each of the five resource types is pushed with 0 as the second argument and the user's
        // current amount as the third.
        _topResourceBar.OnChangeResources(GameDefine.eRESOURCE_TYPE.FOOD, 0L, NrTSingleton<User>.Instance.Food);
        _topResourceBar.OnChangeResources(GameDefine.eRESOURCE_TYPE.IRON, 0L, NrTSingleton<User>.Instance.Iron);
        _topResourceBar.OnChangeResources(GameDefine.eRESOURCE_TYPE.OIL, 0L, NrTSingleton<User>.Instance.Oil);
        _topResourceBar.OnChangeResources(GameDefine.eRESOURCE_TYPE.SILVER, 0L, NrTSingleton<User>.Instance.Silver);
        _topResourceBar.OnChangeResources(GameDefine.eRESOURCE_TYPE.GOLD, 0L, NrTSingleton<User>.Instance.Gold); 
    }

    public override void Open()
    {
        base.Open();

        // Every open starts with the breakdown panel collapsed.
        mBattleDetail.PlayDetailTween(false);

        if (FestivalEffectObject != null)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FESTIVAL_EFFECT, FestivalEffectObject);
            FestivalEffectObject = null;
        }

        TerritoryBuildingController mainBuilding = TerritoryController.Instance.GetBuildingController_ByKind(GameDefine.KIND_BUILD_CASTLE);
        if (mainBuilding != null)
        {
            // The resource bar is registered for castle level changes and then given the current
            // level at once, so it is correct before any change happens.
            mainBuilding.RegistCallbackBuildingLevelChange(_topResourceBar.OnCallbackBuildingLevelChange);
            _topResourceBar.OnCallbackBuildingLevelChange(mainBuilding.BuildingData.Level);
        }

        UpdateData();
        UpdateLordExp();
        UpdateLordStamina();
        // Same guarded start as in OnEnable; whichever of the two runs first starts the loop.
        if (m_hCoUpdateLordStamina == null)
        {
            m_hCoUpdateLordStamina = StartCoroutine(CoUpdateLordStamina(1f));
        }
        SetValuesForTouchGuide();
        UpdateResourceSlider();

        // Close removes this handler again; SetProfileImage then loads the current image through
        // the same handler.
        UserProfile.ProfileImageManager.AddChangeEvent(mPortrait.OnMyProfileChange);
        mPortrait.SetProfileImage();

        // Localised category names are also set again from OptionLanguageDlg_OnChangeLanguage when
        // the language changes.
        SetBattleDetailName();
    }

    public override void Close()
    {
        base.Close();

        UserProfile.ProfileImageManager.RemoveChangeEvent(mPortrait.OnMyProfileChange);
    }

    void OptionLanguageDlg_OnChangeLanguage()
    {
        SetBattleDetailName();
    }

    void SetBattleDetailName()
    {
        // Each name label gets the NTextManager text for its key, so the labels follow the current
        // language.
        SetText(Components.Label_Ship_Power_name, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_SHIP"));
        SetText(Components.Label_Aircraft_Power_name, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_AIRCRAFT"));
        SetText(Components.Label_Equip_Power_name, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_EQUIPMENT"));
        SetText(Components.Label_Vehicle_Power_name, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_VEHICLE"));
        SetText(Components.Label_Reserch_Power_name, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_RESEARCH"));
        SetText(Components.Label_Lord_Power_name, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_ADMIRAL"));
        SetText(Components.Label_House_Power_name, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_BUILDING"));
        SetText(Components.Label_Carrier_Power_name, ValtaNix.NTextManager.Instance.GetText("UI_COMMON_CARRIER"));
    }

    public override void Close_End()
    {
        base.Close_End();

        // Cancels every pending Invoke on this component once closing has finished.
        CancelInvoke();
    }

    #region 버튼 이벤트
    public void OnClick_Portrait(GameObject sender)
    {
        // Reports the portrait click to the tutorial system before anything else happens.
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, gameObject.name, "Button_UserPortrait");

        GuideArrowDlg guide = UIFormManager.Instance.FindUIForm<GuideArrowDlg>("GuideArrowDlg");
        // A visible guide arrow is told that the lord was clicked, which may close it.
        if (guide != null && guide.Visible)
        {
            guide.Click(GuideArrowDlg.CloseCondition.CLICK_LORD);
        }
        
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        // GetUIForm is used rather than FindUIForm, and the result is used without a null check
        // before SetLord and Open.
        LordInfoDlg dlg = UIFormManager.Instance.GetUIForm<LordInfoDlg>("LordInfoDlg");
        dlg.SetLord(NrTSingleton<User>.Instance.LORD, 0);
        dlg.Open();

        // In the territory stage, an open building selection dialog is closed so it does not stay
        // over the lord info.
        if (GameMain.IsTerritoryStage)
        {
            MainBuildSelectDlg mainBuildSelectDlg = UIFormManager.Instance.GetUIForm<MainBuildSelectDlg>("MainBuildSelectDlg");
            if (mainBuildSelectDlg.Visible)
            {
                mainBuildSelectDlg.Close();
            }
        }
    }
    #endregion

    public void UpdateLordExp()
    {
        // Nothing is updated during the start stage, which leaves the gauge at its last value.
        if (GameMain.IsStartStage)
        {
            return;
        }

        mPortrait.SetExp(NrTSingleton<User>.Instance.LORD.expRate);
    }

    public void UpdateLordStamina()
    {
        if (GameMain.IsStartStage) return;

        mPortrait.SetStamina(NrTSingleton<User>.Instance.LORD.staminaRate);
    }

    /// <summary>
    /// Holds the running stamina coroutine; a non-null value also keeps its loop going.
    /// </summary>
    Coroutine m_hCoUpdateLordStamina;

    System.Collections.IEnumerator CoUpdateLordStamina(float intervalsec)
    {
        // StartCoroutine runs the body up to the first yield before it returns, so this yield lets
        // the caller store the handle before the while check reads it; without it the loop would
        // see null and end at once.
        yield return null;
        if (GameMain.IsStartStage)
        {
            // In the start stage the handle is cleared, so a later OnEnable or Open can start the
            // loop again.
            m_hCoUpdateLordStamina = null;
            yield break;
        }
        WaitForSeconds wfs = YieldInstructionCache.WaitForSeconds(intervalsec);
        // Refreshes stamina every intervalsec seconds (1 s from both callers) until OnDisable
        // stops the coroutine and clears the handle.
        while (m_hCoUpdateLordStamina != null)
        {
            UpdateLordStamina();
            yield return wfs;
        }
    }

    public void UpdateData()
    {
        // The implicit bool on GameMain.Instance treats a missing or destroyed object as false, so
        // the refresh is skipped then and during the start stage.
        if (!GameMain.Instance || GameMain.IsStartStage) return;

        mPortrait.SetPortrait(NrTSingleton<User>.Instance.LORD.GetLevel(), UserProfile.Common.GetSmallImageName2(UserProfile.ProfileImageManager.GetMyProfileImageID()));
        
        // 커맨더에 처음 들어오면, _topResourceBar 이 없을 수 있기때문에, 업데이트 호출하면 userManager 에 의해서 강제 호출됨.
        if(false == _firstUpdate)
            _topResourceBar.UpdateResource();
        _firstUpdate = false;

        mBattleDetail.UpdateBattlePower();

        if (NrTSingleton<Territory>.Instance.GetCastleLevel() < Datas.ConstInfo.LordskillUnlockLevel)
        {
            // Below the lord skill unlock castle level the badge is hidden whatever the skill
            // point count is.
            SetActive(Components.Notice_Number, false);
        }
        else
        {
            UpdateNewSkillCount(NrTSingleton<User>.Instance.LORD.RemainSkillPoint());
        }

        // The buff icon is shown only while BuffActivePopupDlg reports an active buff.
        SetActive(Components.Buff, BuffActivePopupDlg.HasActiveBuff());
    }

    private void ShowPGSButton(bool bShow)
    {
        SetActive(Components.Button_PGS, false); //PS4에서 실제 보이는 PGS 버튼 없애기
    }

    public void SetStage(eMAINTOP_STAGE eStage)
    {
        // The stage is stored first, so GetMainTopStage reports the new value even while the
        // switch below runs.
        this.eMainTopStage = eStage;

        switch (eStage)
        {
            case eMAINTOP_STAGE.eMAINTOP_STAGE_TERRITORY:
                {
                    // Every stage hides the field command controllers of both sides, passing index
                    // -1.
                    ShowFieldCommandControllers(GameDefine.eDEPARTURE_SIDE.MY_ATK, -1, false);
                    ShowFieldCommandControllers(GameDefine.eDEPARTURE_SIDE.MY_DEF, -1, false);

                    // Hide a part
                    MainFleetDlg main_fleet = UIFormManager.Instance.FindUIForm<MainFleetDlg>("MainFleetDlg");
                    // Unity's bool conversion skips a missing or destroyed fleet dialog.
                    if (main_fleet)
                    {
                        main_fleet.Hide();
                    }

                    // The worker dialog is shown only in the territory stage and hidden in the
                    // field and story stages.
                    PublicUIMethod.ShowHideUIForm(UIFormManager.Instance.FindUIForm<MainWorkerDlg>(string.Empty), true);

                    if(!User.IsChina())
                    { 
                        ShowPGSButton(true);
                    }
                }
                break;
            case eMAINTOP_STAGE.eMAINTOP_STAGE_FIELD:
                {
                    ShowFieldCommandControllers(GameDefine.eDEPARTURE_SIDE.MY_ATK, -1, false);
                    ShowFieldCommandControllers(GameDefine.eDEPARTURE_SIDE.MY_DEF, -1, false);

                    PublicUIMethod.ShowHideUIForm(UIFormManager.Instance.FindUIForm<MainWorkerDlg>(string.Empty), false);

                    ShowPGSButton(false);
                }
                break;
            case eMAINTOP_STAGE.eMAINTOP_STAGE_STORY:
                {
                    ShowFieldCommandControllers(GameDefine.eDEPARTURE_SIDE.MY_ATK, -1, false);
                    ShowFieldCommandControllers(GameDefine.eDEPARTURE_SIDE.MY_DEF, -1, false);

                    PublicUIMethod.ShowHideUIForm(UIFormManager.Instance.FindUIForm<MainWorkerDlg>(string.Empty), false);

                    ShowPGSButton(false);
                }
                break;
        }
    }

    public void UpdateNewSkillCount(int count)
    {
        // The badge caps its text: 150 shows "99+", 7 shows "7", and 0 or any negative count hides
        // it.
        if (count > 99)
        {
            SetActive(Components.Notice_Number, true);
            SetText(Components.Label_Noticel_Number, string.Format("{0}+", 99));
        }
        else if (count > 0)
        {
            SetActive(Components.Notice_Number, true);
            SetText(Components.Label_Noticel_Number, string.Format("{0}", count));
        }
        else
        {
            SetActive(Components.Notice_Number, false);
        }
    }

    public void SetActive(bool i_active)
    {
        // Only affects the PGS button, and does nothing at all when User.IsChina() is true.
        if (User.IsChina()) return;
        GetGameObject(Components.Button_PGS).SetActive(i_active);
    }

    public void HideShipLauncherEffect()
    {
        // The festival effect is returned to the FX pool and cleared, so repeated calls release it
        // only once.
        if (FestivalEffectObject != null)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FESTIVAL_EFFECT, FestivalEffectObject);
            FestivalEffectObject = null;
        }
    }

    #region UI Guide
    private void CheckReadUIGuide(bool bTouch)
    {
        if (_bDisplayUIGuide)
        {
            UITouchDlg dlg = null;
            if (dlg != null)
            {
                var b = dlg.Visible;
                dlg.HideUI();
                if (bTouch && b)
                {
                    _iUIGuideCnt++;
                    if (_bhasUIGuideKey)
                    {
                        PlayerPrefs.SetInt(_strUI_GUIDE_KEY, _iUIGuideCnt);
                    }

                    if (UI_GUIDE_CNT <= _iUIGuideCnt)
                    {
                        _bDisplayUIGuide = false;
                    }
                }
            }
        }
    }



    private void SetValuesForTouchGuide()
    {
        // Runs once per user: a UID equal to the last one seen returns early. _iPrevUID starts at
        // 0, so a first call for UID 0 also returns early and keeps the defaults.
        if (NrTSingleton<User>.Instance.UID == _iPrevUID)
            return;

        if (NrTSingleton<User>.Instance != null)
        {
            _strUI_GUIDE_KEY = string.Format(UI_GUIDE_CNT_FORMAT, NrTSingleton<User>.Instance.UID);
        }

        if (_strUI_GUIDE_KEY.CompareTo(string.Empty) != 0 && _strUI_GUIDE_KEY.CompareTo(string.Empty) != 0)
        {
            // The count is read from PlayerPrefs under the per-UID key, which gives 0 when the key
            // has never been written.
            _iUIGuideCnt = PlayerPrefs.GetInt(_strUI_GUIDE_KEY);
            _bhasUIGuideKey = true;
        }
        else
        {
            _iUIGuideCnt = 0;
            _bhasUIGuideKey = false;
        }

        // The guide stays enabled while fewer than UI_GUIDE_CNT (10) touches have been counted,
        // for example 9 keeps it on and 10 turns it off.
        if (UI_GUIDE_CNT <= _iUIGuideCnt)
        {
            _bDisplayUIGuide = false;
        }
        else
        {
            _bDisplayUIGuide = true;
        }
        _iPrevUID = NrTSingleton<User>.Instance.UID;
    }
    #endregion UI Guide

    #region Logic Update / 매일 보상 타이머
    public void dailyTimer()
    {
        // The countdown only runs while a start value remains and the daily reward is not active;
        // each call lowers it by one.
        if (NrTSingleton<User>.Instance.m_i64DailyStartDate > 0 && NrTSingleton<User>.Instance.m_bDailyActive == false)
        {
            NrTSingleton<User>.Instance.m_i64DailyStartDate--;
            // When the countdown reaches zero the daily reward becomes active, and a count of
            // seven or more days rolls over into a new week.
            if (NrTSingleton<User>.Instance.m_i64DailyStartDate == 0)
            {
                NrTSingleton<User>.Instance.m_i64DailyStartDate = 0;
                NrTSingleton<User>.Instance.m_bDailyActive = true;

                if (NrTSingleton<User>.Instance.m_i32NumberOfDays >= 7)
                {
                    NrTSingleton<User>.Instance.m_i32NumberOfDays = 0;
                    NrTSingleton<User>.Instance.m_i32NumberOfWeeks++;
                    short iReward = NrTSingleton<User>.Instance.m_i32NumberOfWeeks;
                    // From the second week on, the bonus table chooses the week value by castle
                    // level instead of the plain increment.
                    if (iReward >= 2)
                    {
                        int iCastleLv = NrTSingleton<Territory>.Instance.GetCastleLevel();
                        for (int i = 0; i < Datas.DailybonusInfo.Length; ++i)
                        {
                            Datas.DailybonusInfoData bonusData = Datas.DailybonusInfo.Get(i);

                            // Missing entries and entries with Kind 2 or lower are skipped, and
                            // the first entry whose level range contains the castle level wins.
                            if (bonusData == null) continue;
                            if (bonusData.Kind <= 2) continue;
                            if (bonusData.MinLevel <= iCastleLv
                                && iCastleLv <= bonusData.MaxLevel)
                            {
                                // Example: castle level 15 and an entry with Kind 4, MinLevel 10,
                                // MaxLevel 20 set the week count to 3.
                                iReward = (short)(bonusData.Kind - 1);
                                NrTSingleton<User>.Instance.m_i32NumberOfWeeks = iReward;
                                break;
                            }
                        }
                    }
                    short i32TableMax = (short)Datas.DailybonusInfo.Length;
                    // The week count is capped at the table length, for example 6 with a
                    // five-entry table becomes 5.
                    if (NrTSingleton<User>.Instance.m_i32NumberOfWeeks > i32TableMax)
                    {
                        NrTSingleton<User>.Instance.m_i32NumberOfWeeks = i32TableMax;
                    }
                }
            }
        }
    }
    #endregion

    private void OnClick_ProtectConfine()
    {
    }

    public void ForceShowMenu()
    {
        // Uses the touch path, so the strip stays up with the full 5-second timer.
        ShowMenu_Touch();
    }


    public void OnBuffButton()
    {
        // Opens the active buff popup under the "UI Root" parent.
        UIFormManager.Instance.OpenUIForm<BuffActivePopupDlg>("BuffActivePopupDlg", "UI Root", true);
    }

    public static void UpdateDataStatic()
    {
        // Static entry for code without a reference to this form: it fetches the form and runs
        // UpdateData only when one comes back.
        MainTopDlg dlg = UIFormManager.Instance.GetUIForm<MainTopDlg>("MainTopDlg", "UI Root");
        if (dlg != null)
        {
            dlg.UpdateData();
        }
    }
}

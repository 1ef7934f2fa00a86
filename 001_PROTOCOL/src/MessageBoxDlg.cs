/*
 * A reusable modal message box built on UIForm. Each Set* method builds a DlgTypeFlag combination
 * and passes it to SetType, which shows or hides every button, label, content panel and sprite,
 * fills in the texts, picks button sprites and stores the callbacks. The OK and No handlers append
 * the stored callback to _closeFunc and then call Close, while Exit runs its callback at once and
 * can be vetoed by a close predicate. Static helpers open the shared instance or raise common
 * warnings, and the Check_* methods return false after showing one. BindUIControls must run before
 * any Set* call, because the setters dereference the bound fields.
 */
using DEFINE;
using Datas;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using System;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

public class MessageBoxDlg : UIForm 
{
    public const string s_strDlgFileName = "MessageBoxDlg";
    // One : 긍정 버튼
    // Two : 긍정, 부정 버튼
    // TextOnly : 글만 있는 내용 표시
    // TextAndIcon : 글과 이미지가 있는 내용 표시

    // * 숫자 순서대로 로딩 되어 있어서 수정시 버튼 로딩 순서도 변경 됩니다.
    public enum Components
    {
        /// <summary>
        /// Each member is a key for BindControl, GetControl, GetGameObject, SetText or SetSprite
        /// below, so renaming a member changes every lookup that uses it. Ani_MessageBox is used
        /// only as the parent of the craft result effect.
        /// </summary>
        Back_Collider,
        Label_Title,
        Label_Contents,
        Label_Contensts2,
        Label_Contensts3,
        Label_Contensts_event,
        Button_Confirm,
        Button_Yes,
        Button_No,
        Button_Exit,
        Button_PercentInfo,
        Button_PercentInfo_event,
        Label_Confirm,
        Label_Yes,
        Label_No,
        Sprite_ItemIcon,
        Sprite_RoundIcon,
        Sprite_Round,
        Contents_NonIcon,
        Contents_Icon,
        Contents_PercentInfo,
        Contents_PercentInfo_event,
        Button_Confirm_2,
        Sprite_Gord,
        Sprite_Item,
        Label_Confirm_2,
        Label_Confirm_1,
        Sprite_Grade,
        Ani_MessageBox,
    }

    /// <summary>
    /// Every value is a single power of two, so flags combine with | and are tested one bit at a
    /// time by CompareFlag. For example, OneButton | OnlyText is 1 + 4 = 5.
    /// </summary>
    [Flags]
    public enum DlgTypeFlag
    {
        None = 0,

        /// <summary>
        /// OneButton shows Button_Confirm and TwoButton shows Button_Yes and Button_No. If both
        /// flags are set, both sets are shown, but only the OneButton label text is filled.
        /// </summary>
        OneButton = 1,
        TwoButton = 2, 

        /// <summary>
        /// OnlyText and TextAndIcon choose the content panel. SetGuildJoinErrorPopup sets both, so
        /// both panels show, and the main contents go to the OnlyText label because that branch is
        /// tested first.
        /// </summary>
        OnlyText = 4,
        TextAndIcon = 8,
        BasicIcon = 16,
        RoundIcon = 32,

        /// <summary>
        /// ButtonItemIcon and ButtonGoldIcon pick the icon on the confirm-with-icon button.
        /// UseButtonIcon activates that button and selects its price text branch in SetType.
        /// </summary>
        ButtonItemIcon = 64,
        ButtonGoldIcon = 128,
        UseButtonIcon = 256,

        /// <summary>
        /// ProbabilityNotice without FirstPurchaseReward shows the plain percent button and panel.
        /// With both set, the event variants show instead. FirstPurchaseReward alone shows the
        /// event panel but no percent button.
        /// </summary>
        ProbabilityNotice = 512,
        FirstPurchaseReward = 1024,

        /// <summary>
        /// SetType has no branch for NoButtonGray, so it gets the same default sprite as having no
        /// color flag at all.
        /// </summary>
        NoButtonGray = 2048,
        NoButtonGold = 4096,
        NoButtonBlue = 8192,
        NoButtonRed = 16384,

        /// <summary>
        /// If both YesButtonRed and YesButtonGold are set, red wins because it is tested first.
        /// </summary>
        YesButtonRed = 32768,
        YesButtonGold = 65536
    }

    // 인터페이스 제공
    public delegate void VoidDelegate();
    /// <summary>
    /// Replaced on every SetType call, and null is allowed. _onOk and _onNo run through _closeFunc
    /// when the box closes, whereas _onExit is invoked directly by ButtonExit.
    /// </summary>
    private VoidDelegate _onOk;
    private VoidDelegate _onNo;
    private VoidDelegate _onExit;
    /// <summary>
    /// Only SetPurchasePopup assigns this, and it must do so after SetType, because SetType resets
    /// it to null.
    /// </summary>
    private VoidDelegate _onProbabilityNotice;

    public delegate bool CloseDelegate();
    /// <summary>
    /// Consulted only by ButtonExit. Neither SetType nor Close clears it, so a predicate stays
    /// attached to this instance across later uses until it is replaced.
    /// </summary>
    private CloseDelegate _onCloseCallback;

    public delegate void ContentsUpdaterDelegate(UILabel titleContents);
    /// <summary>
    /// Receives the label chosen by _flag on every UIUpdate. Close clears it but SetType does not,
    /// so a caller can set it after any Set* call.
    /// </summary>
    private ContentsUpdaterDelegate _onContentsUpdate;
    /// <summary>
    /// Filled through a ref parameter by SetIcon and returned by ReleaseEffect.
    /// </summary>
    EQUIPMENT_HIGHTIER_EFFECT _equipEffect;

    // UI 바인딩
    private UILabel _labelTitle;
    private UILabel _labelContents;
    private UILabel _labelContents2;
    private UILabel _labelContents3;
    private UILabel _labelContenstsEvent;
    private UIButton _buttonConfirm2;
    private UIButton _buttonConfirm;
    private UIButton _buttonYes;
    private UIButton _buttonNo;
    private UIButton _buttonExit;
    private UIButton _buttonPercentInfo;
    private UIButton _buttonPercentInfoEvent;
    private UILabel _labelConfirm;
    private UILabel _labelYes;
    private UILabel _labelNo;
    private UISprite _sprIcon;
    private UISprite _sprRound;
    private UISprite _sprRoundIcon;
    private UISprite _sprButtonItemIcon;
    private UISprite _sprButtonGoldIcon;
    /// <summary>
    /// Pooled effects taken from FXManager by SetEquipmentResultEffect. ReleaseEffect returns them
    /// under the same kinds and nulls the fields.
    /// </summary>
    private GameObject _uiEffect;
    private GameObject _uiEffectFrame;
    /// <summary>
    /// Bound to Label_Confirm_2; it shows either a count from SetIconButtonPopup or a formatted
    /// price from SetPurchase.
    /// </summary>
    private UILabel _labelGold;				// item price
    private UILabel _labelConfirm1;

    // Property
    public bool Mute { set { mMuteOK = value; } }
    /// <summary>
    /// Suppresses only the OK click sound. Nothing in Close or SetType resets it, so it persists
    /// for this instance until Mute is set again.
    /// </summary>
    bool mMuteOK;

    /// <summary>
    /// Written by each Set* method and read by UIUpdate to find the contents label. Close resets it
    /// to None, so an updater has no target label until the next Set* call.
    /// </summary>
    private MessageBoxDlg.DlgTypeFlag _flag;

    #region Override UIForm
    // Binding UI Controls
    public override void BindUIControls()
    {
        base.BindUIControls();

        // Registers every Components entry, so it has to come before the GetControl lookups below.
        BindControl<Components>();

        _labelTitle = GetControl<UILabel>(Components.Label_Title);
        _buttonConfirm2 = GetControl<UIButton>(Components.Button_Confirm_2);
        _buttonConfirm = GetControl<UIButton>(Components.Button_Confirm);
        _buttonYes = GetControl<UIButton>(Components.Button_Yes);
        _buttonNo = GetControl<UIButton>(Components.Button_No);
        _buttonExit = GetControl<UIButton>(Components.Button_Exit);
        _buttonPercentInfo = GetControl<UIButton>(Components.Button_PercentInfo);
        _buttonPercentInfoEvent = GetControl<UIButton>(Components.Button_PercentInfo_event);
        _labelConfirm = GetControl<UILabel>(Components.Label_Confirm);
        _labelYes = GetControl<UILabel>(Components.Label_Yes);
        _labelNo = GetControl<UILabel>(Components.Label_No);
        _labelContents = GetControl<UILabel>(Components.Label_Contents);
        _labelContents2 = GetControl<UILabel>(Components.Label_Contensts2);
        _labelContents3 = GetControl<UILabel>(Components.Label_Contensts3);
        _labelContenstsEvent = GetControl<UILabel>(Components.Label_Contensts_event);
        _sprIcon = GetControl<UISprite>(Components.Sprite_ItemIcon);
        _sprRoundIcon = GetControl<UISprite>(Components.Sprite_RoundIcon);
        _sprRound = GetControl<UISprite>(Components.Sprite_Round);
        _sprButtonItemIcon = GetControl<UISprite>(Components.Sprite_Item);
        _sprButtonGoldIcon = GetControl<UISprite>(Components.Sprite_Gord);
        _labelGold = GetControl<UILabel>(Components.Label_Confirm_2);
        _labelConfirm1 = GetControl<UILabel>(Components.Label_Confirm_1);
    }
    // Binding Event Callbacks
    public override void BindUIEvents()
    {
        // Three confirm-style buttons share ButtonOK, so whichever one SetType made visible
        // triggers _onOk. The back collider closes the box without running any callback.
        BindEvent<UIButton>(Components.Button_Confirm, ButtonOK);
        BindEvent<UIButton>(Components.Button_Confirm_2, ButtonOK);
        BindEvent<UIButton>(Components.Button_Yes, ButtonOK);
        BindEvent<UIButton>(Components.Button_No, ButtonNo);
        BindEvent<UIButton>(Components.Button_Exit, ButtonExit);
        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);
        BindEvent<UIButton>(Components.Button_PercentInfo, ButtonProbabilityNotice);
        BindEvent<UIButton>(Components.Button_PercentInfo_event, ButtonProbabilityNotice);
    }
    #region UIForm
    /// <summary>
    /// The box gets one button only when both buttonNo and onNo are null; passing either one makes
    /// it a two-button box. For example, Set("T", "C", "OK") yields OneButton | OnlyText = 5.
    /// addFlag is merged last, so a caller can add colors or icons but cannot remove the button or
    /// text flags.
    /// </summary>
    public void Set( string title, string contents, string buttonYes = null, MessageBoxDlg.VoidDelegate onOK = null, string buttonNo = null, 
        MessageBoxDlg.VoidDelegate onNo = null, MessageBoxDlg.DlgTypeFlag addFlag = DlgTypeFlag.None, MessageBoxDlg.VoidDelegate onExit = null)
    {
        _flag = DlgTypeFlag.None;

        // 버튼 갯수
        if (buttonNo == null && onNo == null)
        {
            _flag |= DlgTypeFlag.OneButton;
        }
        else
        {
            _flag |= DlgTypeFlag.TwoButton;
        }

        _flag |= DlgTypeFlag.OnlyText;
        _flag |= addFlag;



        SetType( _flag, title, contents, string.Empty, buttonYes, onOK, buttonNo, onNo, onExit , 0 , 0);
    }

    public void SetPurchase(string title, string contents, int price, GameDefine.eRESOURCE_TYPE eResourceType, string buttonYes, MessageBoxDlg.VoidDelegate onOK = null,
        MessageBoxDlg.VoidDelegate onNo = null, MessageBoxDlg.VoidDelegate onExit = null)
    {
        // No OneButton or TwoButton flag is set, so SetType hides Confirm, Yes and No and shows
        // only Button_Confirm_2. Its button branch then writes the resource sprite, the label and
        // the price formatted by ThousandSeparateString.
        _flag = DlgTypeFlag.None;
        _flag |= DlgTypeFlag.OnlyText;
        _flag |= MessageBoxDlg.DlgTypeFlag.UseButtonIcon;
        _flag |= MessageBoxDlg.DlgTypeFlag.ButtonGoldIcon;

        SetType(_flag, title, contents, string.Empty, buttonYes, onOK, string.Empty, onNo, onExit , eResourceType , price);
    }

    /// <summary>
    /// 팝업 두창 생성, 결제창에서만 사용 가능
    /// </summary>
    public void SetPurchasePopup(string title, string contents, string buttonYes, MessageBoxDlg.VoidDelegate onOK = null, string probabilityNoticeUrl = "",
        MessageBoxDlg.VoidDelegate onExit = null)
    {
        // If probabilityNoticeUrl is non-empty and no first-purchase reward is available, the flag
        // is ProbabilityNotice | OneButton = 513, and the contents go to the third label. If both
        // apply, FirstPurchaseReward takes the contents. If neither applies, OnlyText is added so
        // the plain label is used.
        _flag = DlgTypeFlag.None;

        if (string.IsNullOrEmpty(probabilityNoticeUrl) == false)
        {
            _flag |= DlgTypeFlag.ProbabilityNotice;
        }

        if (User.Instance.IsPossibleFirstPurchaseReward == true)
        {
            _flag |= DlgTypeFlag.FirstPurchaseReward;
        }

        if (_flag == DlgTypeFlag.None)
        {
            _flag |= DlgTypeFlag.OnlyText;
        }

        _flag |= DlgTypeFlag.OneButton;

        // SetType resets _onProbabilityNotice to null, so the handler below has to be assigned
        // after this call.
        SetType(_flag, title, contents, string.Empty, buttonYes, onOK, string.Empty, null, onExit , 0 , 0);

        if (string.IsNullOrEmpty(probabilityNoticeUrl) == false)
        {
            _onProbabilityNotice = delegate ()
            {
                // A string containing "http" is opened in a webview. Any other string is treated
                // as a text key, and its text is shown in a separate message box.
                if (probabilityNoticeUrl.Contains("http") == true)
                {
                    Action<Dradevo.Result> callback = null;

                    callback = delegate (Dradevo.Result result)
                    {
                        if (result.Success == true)
                        {
                            //OpenSite Success
                        }
                        else
                        {
                            //Open Site is Failed
                            int ret = result.ErrorCode.Value;
                            string errorMessage = result.ErrorMessage;
                        }
                    };

                    Dradevo.Common.ShowWebviewByUI(false, probabilityNoticeUrl, callback);
                }
                else
                {
                    // Opens another MessageBoxDlg under the form name LongMessageBoxDlg. With null
                    // buttonNo and onNo, Set makes it a one-button text box.
                    MessageBoxDlg msgBox = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("LongMessageBoxDlg", "UI Root", true);

                    if (msgBox != null)
                    {
                        msgBox.Set(NTextManager.Instance.GetText("SHOP_PROBABILITY_BUTTON"), NTextManager.Instance.GetText(probabilityNoticeUrl), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null, null, null, DlgTypeFlag.None, null);
                        msgBox.Open();
                    }
                }
            };
        }
    }

    /// <summary>
    /// Icon 있는 팝업, 길드 가입, 전직등 사용
    /// </summary>
    public void SetIconPopup(string title, string contents, string sprite, string buttonYes, MessageBoxDlg.VoidDelegate onOK = null, string buttonNo = null, MessageBoxDlg.VoidDelegate onNo = null)
    {
        // Uses the same button-count rule as Set. TextAndIcon | BasicIcon sends the contents to
        // the second label and applies the sprite name to _sprIcon, whose atlas SetAtlas can
        // change.
        _flag = DlgTypeFlag.None;

        // 버튼 갯수
        if (buttonNo == null && onNo == null)
        {
            _flag |= DlgTypeFlag.OneButton;
        }
        else
        {
            _flag |= DlgTypeFlag.TwoButton;
        }

        _flag |= DlgTypeFlag.TextAndIcon;
        _flag |= DlgTypeFlag.BasicIcon;


        SetType(_flag, title, contents, sprite, buttonYes, onOK, buttonNo, onNo, null , 0 , 0);
    }

    /// <summary>
    /// 버튼에 아이콘과 수량이 표시되는 팝업
    /// </summary>
    public void SetIconButtonPopup(string title, string contents, string buttonName, bool useItemIcon, int count, VoidDelegate onOK = null)
    {
        // Sets neither a button-count flag nor UseButtonIcon. SetType therefore hides every
        // confirm button and skips all of its button-text branches. For example, useItemIcon =
        // true with count = 3 gives ButtonItemIcon | OnlyText = 68, showing the item sprite and
        // "3".
        _flag = DlgTypeFlag.None;

        if (useItemIcon)
        {
            _flag |= DlgTypeFlag.ButtonItemIcon;
        }
        else
        {
            _flag |= DlgTypeFlag.ButtonGoldIcon;
        }

        _flag |= DlgTypeFlag.OnlyText;

        // Written before SetType and left intact, because no button-text branch in SetType matches
        // this flag set.
        _labelGold.text = count.ToString();
        _labelConfirm1.text = buttonName;

        SetType(_flag, title, contents, string.Empty, string.Empty, onOK, string.Empty, null, null , 0 , 0);

        // Needed because SetType deactivated Button_Confirm_2 when it found no UseButtonIcon flag.
        _buttonConfirm2.gameObject.SetActive(true);
    }

    public void SetGuildJoinErrorPopup(string title, string contents, string requirements , string buttonName)
    {
        // The flag is OneButton | TextAndIcon | OnlyText = 13. The contents land in the OnlyText
        // label, and the requirements text is written to the second label after SetType. onOK is
        // null, so the button only closes the box.
        _flag = DlgTypeFlag.None;

        _flag |= DlgTypeFlag.OneButton;

        _flag |= DlgTypeFlag.TextAndIcon;
        _flag |= DlgTypeFlag.OnlyText;

        SetType(_flag, title, contents, string.Empty, buttonName, null, string.Empty, null, null , 0 , 0);

        SetText(Components.Label_Contensts2, requirements);
    }

    /// <summary>
    /// 외자 구매창 오픈
    /// </summary>
    public void SetRequireSilverPopup()
    {
        // With NoButtonBlue, the No button gets "Button_Bule_04", and the Yes button gets the same
        // sprite by default. Both callbacks are queued on _closeFunc when their button is pressed.
        _flag = DlgTypeFlag.None;
        _flag |= DlgTypeFlag.TwoButton;
        _flag |= DlgTypeFlag.OnlyText;
        _flag |= DlgTypeFlag.NoButtonBlue;

        MessageBoxDlg.VoidDelegate onOK = () => 
        {
            PurchaseResourceDlg.OpenSilver(0, true);
        };

        MessageBoxDlg.VoidDelegate onNo = () =>
        {
            User.Instance.PackageShop.SendGS_SHOP_PACKAGE_LIST_GET_REQ(DEFINE.GameDefine.eSHOP_TYPE.NONE, PackageShop.PAYMENT_LOG_ENTRY_ROUTE.WARRING_GOLD_POPUP);
        };

        SetType(_flag, NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_SILVER_CONFIRM"), string.Empty,
                NTextManager.Instance.GetText("UI_SHOP_BUTTON_SILVER_BUY"), onOK, NTextManager.Instance.GetText("UI_SHOP_BUTTON_ENTER_SHOP"), onNo, null, 0, 0);
    }//void SetRequireSilverPopup()

    /// <summary>
    /// 부대 넘침 팝업
    /// </summary>
    public void SetOverflowArmyPopup(int dayindex, bool isweak)
    {
        // isweak selects notice text 02 over 01. The OK handler is empty, so that button only
        // closes the box, while No opens CorpsStatusDlg and plays a UI sound.
        _flag = DlgTypeFlag.None;
        _flag |= DlgTypeFlag.TwoButton;
        _flag |= DlgTypeFlag.OnlyText;

        MessageBoxDlg.VoidDelegate onOK = () => 
        {
            //버리기
            return;
        };

        MessageBoxDlg.VoidDelegate onNo = () =>
        {
            //팔기
            CorpsStatusDlg statedlg = CorpsStatusDlg.OpenCorpsStatusDlg();
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "Select_T_reviewingstand", AudioManager.ePlayType.OVERLAP);
        };

        string contents = string.Empty;
        if (isweak)
        {
            contents = NTextManager.Instance.GetText("UI_DAILYBONUS_CREW_NOTICE_02");
        }
        else
        {
            contents = NTextManager.Instance.GetText("UI_DAILYBONUS_CREW_NOTICE_01");
        }

        SetType(_flag, NTextManager.Instance.GetText("UI_COMMON_NOTICE"), contents, string.Empty,
                NTextManager.Instance.GetText("UI_DAILYBONUS_CREW_GIVE_UP"), onOK, NTextManager.Instance.GetText("UI_DAILYBONUS_CREW_SELL"), onNo, null, 0, 0);
    }

    /// <summary>
    /// 함선 넘침 팝업
    /// </summary>
    public void SetOverflowShipPopup(int dayindex, bool isweak)
    {
        _flag = DlgTypeFlag.None;
        _flag |= DlgTypeFlag.TwoButton;
        _flag |= DlgTypeFlag.OnlyText;

        MessageBoxDlg.VoidDelegate onOK = () =>
        {
            //버리기
            return;
        };

        // The weakest ship becomes the current controller before the camera lookup, because that
        // lookup reads it through CurTerritoryObjectController. Assigning camObj.Reset to the
        // detail dialog's _closeFunc ties the camera reset to that dialog's closing.
        MessageBoxDlg.VoidDelegate onNo = () =>
        {
            //팔기

            TerritoryObjectController shipController = TerritoryController.Instance.GetWeakestShipController();
            if (shipController != null)
            {
                shipController.Focus();
                TerritoryObjectController.CurTerritoryObjectController = shipController;
                PublicMethod.EnableTerritoryShipCamera(false);
                MainDetailShipDlg mainshipdlg = UIFormManager.Instance.OpenUIForm<MainDetailShipDlg>("MainDetailShipDlg", "UI Root", true);

                CamController_Object camObj = TerritoryObjectController.CurTerritoryObjectController.gameObject.GetComponentInChildren<CamController_Object>();
                camObj.Set();
                mainshipdlg._closeFunc = camObj.Reset;
            }
        };

        string contents = string.Empty;
        if (isweak)
        {
            contents = NTextManager.Instance.GetText("UI_DAILYBONUS_SHIP_NOTICE_02");
        }
        else
        {
            contents = NTextManager.Instance.GetText("UI_DAILYBONUS_SHIP_NOTICE_01");
        }


        SetType(_flag, NTextManager.Instance.GetText("UI_COMMON_NOTICE"), contents , string.Empty,
                NTextManager.Instance.GetText("UI_DAILYBONUS_REWARD_GIVE_UP"), onOK, NTextManager.Instance.GetText("UI_BUILDING_MENU_DOCK_SELL_SHIP"), onNo, null, 0, 0);
    }

    public void SetRequireEnchantMaterial(int itemkind)
    {
        // OK requests the package shop list for the sea jewelry starter type. No has no callback,
        // so it only closes the box.
        _flag = DlgTypeFlag.None;
        _flag |= DlgTypeFlag.TwoButton;
        _flag |= DlgTypeFlag.OnlyText;

        MessageBoxDlg.VoidDelegate onOK = () =>
        {
            User.Instance.PackageShop.SendGS_SHOP_PACKAGE_LIST_GET_REQ(GameDefine.eSHOP_TYPE.STARTER_SEAJEWELRY, PackageShop.PAYMENT_LOG_ENTRY_ROUTE.WARRING_GOLD_POPUP);
        };

        SetType(_flag, NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_SEAJEWELY"), string.Empty,
                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), onOK, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO"), null, null, 0, 0);
    }

    public void SetRequireRewardKey()
    {
        // Same layout as SetRequireEnchantMaterial, but OK requests the starter key shop type.
        _flag = DlgTypeFlag.None;
        _flag |= DlgTypeFlag.TwoButton;
        _flag |= DlgTypeFlag.OnlyText;

        MessageBoxDlg.VoidDelegate onOK = () =>
        {
            User.Instance.PackageShop.SendGS_SHOP_PACKAGE_LIST_GET_REQ(GameDefine.eSHOP_TYPE.STARTER_KEY, PackageShop.PAYMENT_LOG_ENTRY_ROUTE.WARRING_GOLD_POPUP);
        };

        SetType(_flag, NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_NOT_ARMADA_KEY"), string.Empty,
                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_YES"), onOK, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_NO"), null, null, 0, 0);
    }

    /// <summary>
    /// Every control's active state is recomputed on each call, so a reused instance does not keep
    /// visibility from an earlier call. After visibility it sets the title and contents, sprites,
    /// button labels, button sprites, and finally the callbacks.
    /// </summary>
    void SetType(DlgTypeFlag typeFlags, string title, string contents, string sprite, string buttonYes, 
        MessageBoxDlg.VoidDelegate onOK, string buttonNo, MessageBoxDlg.VoidDelegate onNo, MessageBoxDlg.VoidDelegate onExit , GameDefine.eRESOURCE_TYPE buttonResourceType , int price = 0)
    {
        // 활성화 결정
        _buttonConfirm2.gameObject.SetActive(CompareFlag(typeFlags, DlgTypeFlag.UseButtonIcon));
        _buttonConfirm.gameObject.SetActive(CompareFlag(typeFlags, DlgTypeFlag.OneButton));
        _buttonYes.gameObject.SetActive(CompareFlag(typeFlags, DlgTypeFlag.TwoButton));
        _buttonNo.gameObject.SetActive(CompareFlag(typeFlags, DlgTypeFlag.TwoButton));
        // The Exit button is always re-enabled here, so HideExitButton only takes effect if it is
        // called after the Set* method.
        _buttonExit.gameObject.SetActive(true);
        _buttonPercentInfo.gameObject.SetActive(CompareFlag(typeFlags, DlgTypeFlag.ProbabilityNotice) && !CompareFlag(typeFlags, DlgTypeFlag.FirstPurchaseReward));
        _buttonPercentInfoEvent.gameObject.SetActive(CompareFlag(typeFlags, DlgTypeFlag.ProbabilityNotice) && CompareFlag(typeFlags, DlgTypeFlag.FirstPurchaseReward));
        _labelConfirm.gameObject.SetActive(CompareFlag(typeFlags, DlgTypeFlag.OneButton));
        _labelYes.gameObject.SetActive(CompareFlag(typeFlags, DlgTypeFlag.TwoButton));
        _labelNo.gameObject.SetActive(CompareFlag(typeFlags, DlgTypeFlag.TwoButton));
        _labelTitle.gameObject.SetActive(true);
        _labelContents.gameObject.SetActive(CompareFlag(typeFlags, DlgTypeFlag.OnlyText));
        _labelContents2.gameObject.SetActive(CompareFlag(typeFlags, DlgTypeFlag.TextAndIcon));
        _labelContents3.gameObject.SetActive(CompareFlag(typeFlags, DlgTypeFlag.ProbabilityNotice) && !CompareFlag(typeFlags, DlgTypeFlag.FirstPurchaseReward));
        _labelContenstsEvent.gameObject.SetActive(CompareFlag(typeFlags, DlgTypeFlag.FirstPurchaseReward));
        GetGameObject(Components.Contents_Icon).SetActive(CompareFlag(typeFlags, DlgTypeFlag.TextAndIcon));
        GetGameObject(Components.Contents_NonIcon).SetActive(CompareFlag(typeFlags, DlgTypeFlag.OnlyText));
        GetGameObject(Components.Contents_PercentInfo).SetActive(CompareFlag(typeFlags, DlgTypeFlag.ProbabilityNotice) && !CompareFlag(typeFlags, DlgTypeFlag.FirstPurchaseReward));
        GetGameObject(Components.Contents_PercentInfo_event).SetActive(CompareFlag(typeFlags, DlgTypeFlag.FirstPurchaseReward));
        _sprIcon.gameObject.SetActive(CompareFlag(typeFlags, DlgTypeFlag.BasicIcon));
        _sprRoundIcon.gameObject.SetActive(CompareFlag(typeFlags, DlgTypeFlag.RoundIcon));
        _sprRound.gameObject.SetActive(CompareFlag(typeFlags, DlgTypeFlag.RoundIcon));
        _sprButtonItemIcon.gameObject.SetActive(CompareFlag(typeFlags, DlgTypeFlag.ButtonItemIcon));
        _sprButtonGoldIcon.gameObject.SetActive(CompareFlag(typeFlags, DlgTypeFlag.ButtonGoldIcon));
        // | on two bools evaluates both sides and yields their OR, so the count label shows for
        // either icon type.
        _labelGold.gameObject.SetActive(CompareFlag(typeFlags, DlgTypeFlag.ButtonGoldIcon) | CompareFlag(typeFlags, DlgTypeFlag.ButtonItemIcon));

        // 텍스트 설정
        _labelTitle.text = title;
       

        // Only one label receives the contents, chosen in the order OnlyText, TextAndIcon,
        // FirstPurchaseReward, ProbabilityNotice. UIUpdate uses the same order, so an updater
        // always writes to the label that got the initial text.
        if(CompareFlag(typeFlags, DlgTypeFlag.OnlyText) == true)
        {
            _labelContents.text = contents;
        }
        else if(CompareFlag(typeFlags, DlgTypeFlag.TextAndIcon) == true)
        {
            _labelContents2.text = contents;
        }
        else if (CompareFlag(typeFlags, DlgTypeFlag.FirstPurchaseReward) == true)
        {
            _labelContenstsEvent.text = contents;
        }
        else if(CompareFlag(typeFlags, DlgTypeFlag.ProbabilityNotice) == true)
        {
            _labelContents3.text = contents;
        }

        // 스프라이트 설정
        if (CompareFlag(typeFlags, DlgTypeFlag.BasicIcon))
        {
            _sprIcon.spriteName = sprite;
        }
        else if(CompareFlag(typeFlags, DlgTypeFlag.RoundIcon))
        {
            _sprRoundIcon.spriteName = sprite;
        }

        // Tested in the order OneButton, TwoButton, UseButtonIcon. When none of them is set, no
        // button text is written.
        if (CompareFlag(typeFlags, DlgTypeFlag.OneButton))
        {
            _labelConfirm.text = buttonYes;
        }
        else if (CompareFlag(typeFlags, DlgTypeFlag.TwoButton))
        {
            _labelYes.text = buttonYes;
            _labelNo.text = buttonNo;
        }
        else if(CompareFlag(typeFlags, DlgTypeFlag.UseButtonIcon))
        {
            SetSprite(Components.Sprite_Gord, buttonResourceType.GetSpriteName());
            SetText(Components.Label_Confirm_1, buttonYes);
            SetText(Components.Label_Confirm_2, PublicUIMethod.ThousandSeparateString(price));
        }

        // 버튼 칼라 설정
        string spriteName = string.Empty;

        // The No sprite is chosen as Gold "Button_Bule_03", then Blue "Button_Bule_04", then Red
        // "Button_Bule_05", and otherwise "Button_Bule_02". The first match wins if several color
        // flags are set.
        if(CompareFlag(typeFlags, DlgTypeFlag.NoButtonGold))
        {
            spriteName = "Button_Bule_03";
        }
        else if (CompareFlag(typeFlags, DlgTypeFlag.NoButtonBlue))
        {
            spriteName = "Button_Bule_04";
        }
        else if (CompareFlag(typeFlags, DlgTypeFlag.NoButtonRed))
        {
            spriteName = "Button_Bule_05";
        }
        else
        {
            spriteName = "Button_Bule_02";
        }

        // NGUI's UIButton swaps back to normalSprite when its hover or press state changes, so
        // both the button's normalSprite and the sprite itself are set.
        UIButton buttonNoObj = this.GetControl<UIButton>(Components.Button_No);
        if (buttonNoObj != null)
        {
            buttonNoObj.normalSprite = spriteName;
        }

        SetSprite(Components.Button_No, spriteName);

        string spriteYesName = string.Empty;

        // The Yes sprite is Red "Button_Bule_05", then Gold "Button_Bule_03", and otherwise
        // "Button_Bule_04".
        if(CompareFlag(typeFlags, DlgTypeFlag.YesButtonRed))
        {
            spriteYesName = "Button_Bule_05";
        }
        else if(CompareFlag(typeFlags, DlgTypeFlag.YesButtonGold))
        {
            spriteYesName = "Button_Bule_03";
        }
        else
        {
            spriteYesName = "Button_Bule_04";
        }
        
        UIButton buttonYesObj = this.GetControl<UIButton>(Components.Button_Yes);
        if (buttonYesObj != null)
        {
            buttonYesObj.normalSprite = spriteYesName;
        }

        SetSprite(Components.Button_Yes, spriteYesName);

        // 콜백 함수 설정.
        _onOk = onOK;
        _onNo = onNo;
        _onExit = onExit;

        // Clearing _closeFunc drops handlers queued by an earlier use of this instance. Anything a
        // caller attaches to it, or to _onProbabilityNotice, must come after this call.
        _closeFunc = null;
        _onProbabilityNotice = null;
    }

    /// <summary>
    /// The delegate is called on every UIUpdate until Close clears it.
    /// </summary>
    public void SetContentsUpdater(ContentsUpdaterDelegate onContentsUpeater)
    {
        _onContentsUpdate = onContentsUpeater;
    }

    /// <summary>
    /// Changes only the basic icon sprite, and a null atlas is ignored.
    /// </summary>
    public void SetAtlas(UIAtlas atlas)
    {
        if (atlas != null && _sprIcon != null)
        {
            _sprIcon.atlas = atlas;
        }
    }

    /// <summary>
    /// EventDelegate을 통해서 UIForm를 닫을 때, 특수 동작을 위해 사용되는 메서드. 반환 값이 true이면 UIForm은 닫히지 않고 false면 그대로 닫힌다.
    /// </summary>
    /// <param name="closeCallback">UIForm이 닫기 전에 호출되는 콜백 메서드</param>
    public void SetClosePredicate(CloseDelegate closeCallback)
    {
        _onCloseCallback = closeCallback;
    }

    /// <summary>
    /// SetType overwrites _onExit, so this must be called after the Set* method to take effect.
    /// </summary>
    public void SetExitDelegate(VoidDelegate onExit)
    {
        _onExit = onExit;
    }

    public void HideExitButton()
    {
        _buttonExit.gameObject.SetActive(false);
    }

    //확인
    private void ButtonOK()
    {
        // The wrapper reads the _onOk field when it runs rather than capturing the delegate now.
        // Using += keeps any handlers already on _closeFunc.
        if( !mMuteOK )
            PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (_onOk != null)
        {
            _closeFunc += delegate() { _onOk(); };
        }
                
        this.Close();
    }
    //취소
    private void ButtonNo()
    {
        // Unlike ButtonOK, this click sound ignores Mute.
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (_onNo != null)
        {
            _closeFunc += delegate() { _onNo(); };
        }

        this.Close();
    }
    //나가기
    private void ButtonExit()
    {
        // _onExit runs before the close predicate is checked, so it fires even when the predicate
        // keeps the form open. A predicate returning true cancels the close; no predicate means
        // the form closes.
        if (_onExit != null)
        {
            _onExit();
        }

        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (_onCloseCallback == null || _onCloseCallback() == false)
        {
            Close();
        }
    }

    // 배경에 다른 점을 눌렀을 때, 취소.
    private void OnClick_EmptySpace()
    {
        // Closes without running any callback or consulting the close predicate.
        Close();
    }

    private void ButtonProbabilityNotice()
    {
        // Runs the probability handler without closing this box.
        if (_onProbabilityNotice != null)
        {
            _onProbabilityNotice();
        }

        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
    }

    /// <summary>
    /// base.Close runs first, then the panel render queue goes back to Automatic and the effects
    /// are released. _flag and the updater are reset, but the stored callbacks and mMuteOK are left
    /// as they are.
    /// </summary>
    public override void Close()
    {
        base.Close();

        UIPanel panel = GetComponent<UIPanel>();
        // The bool cast uses Unity's object test, which is false for a missing or destroyed
        // component.
        if ((bool)panel)
            panel.renderQueue = UIPanel.RenderQueue.Automatic;

        ReleaseEffect();
        _flag = DlgTypeFlag.None;
        _onContentsUpdate = null;
    }
    /// <summary>
    /// Each effect is returned under the same kind it was acquired with, and the field is nulled,
    /// so a repeated call releases nothing twice.
    /// </summary>
    public void ReleaseEffect()
    {
        if (null != _uiEffect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ._MSGBOX_Craft_Result_Effectbg_QUEST, _uiEffect);
            _uiEffect = null;
        }
        if (null != _uiEffectFrame)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.FX_FRAMELAST_UNIQUE, _uiEffectFrame);
            _uiEffectFrame = null;
        }
        PublicUIMethod.ReleaseEquipmentEffect(ref _equipEffect);
    }
    #endregion // UIForm


    /// <summary>
    /// True when any bit of compare is present in org. With org = 13, compare = 8 gives 8 and so
    /// true, while compare = 2 gives 0 and so false.
    /// </summary>
    bool CompareFlag(DlgTypeFlag org , DlgTypeFlag compare)
    {
        return (org & compare) != 0;
    }
    #endregion


    #region 메시지 박스 생성 메서드
    /// <summary>
    /// Fetches the shared form registered as "MessageBoxDlg", opens it first and then configures it
    /// through Set. Returns null if the form cannot be obtained.
    /// </summary>
    public static MessageBoxDlg OpenMessageBox(string title, string contents, string buttonYes, VoidDelegate onOK = null, 
        string buttonNo = null, VoidDelegate onNo = null, MessageBoxDlg.DlgTypeFlag addFlag = MessageBoxDlg.DlgTypeFlag.None , VoidDelegate onExit = null)
    {
        MessageBoxDlg msgBox = UIFormManager.Instance.GetUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root");

        if ((msgBox != null))
        {
            msgBox.Open();	// 가장 앞으로 내놓을 때.

            msgBox.Set(title, contents, buttonYes, onOK, buttonNo, onNo, addFlag , onExit);

            return msgBox;
        }
        return null;
    }

    /// <summary> 스태미나 부족 시 출력하는 ui. </summary>
    public static void Open_LackStamina()
    {
        // 상점 창으로 이동
        VoidDelegate onOK = delegate ()
        {
            UIFormManager.Instance.OpenUIForm<PurchaseStaminaDlg>("PurchaseStaminaDlg", "UI Root", true);
        };

        VoidDelegate onNo = delegate ()
        {
        };

        PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_STAMINA"), NTextManager.Instance.GetText("UI_SHOP_BUTTON_ENTER_SHOP"), onOK,
                                     NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), onNo);
    }

    public static void Open_LackFleet()
    {
        // OK registers a one-shot onCompleteBuilding handler and then changes to TerritoryStage.
        // The handler clicks building kind 17 if it is unlocked, otherwise moves the camera to it,
        // and then unregisters itself.
        VoidDelegate onOK = delegate()
        {
            TerritoryController.onCompleteBuilding = delegate()
            {
                TerritoryBuildingController controller = TerritoryController.Instance.GetBuildingController_ByKind(17);
                if (controller != null)
                {
                    if (controller.BuildingData.status != TerritoryBuilding.Status.LOCK)
                    {
                        controller.OnClick();
                    }
                    else
                    {
                        GameCameraController.Instance.SetTargetPos(controller.transform.position, true, true);
                    }
                }

                TerritoryController.onCompleteBuilding = null;
            };

            GameMain.Instance.ChangeStage(typeof(TerritoryStage));
        };

        string title = NTextManager.Instance.GetText("ERROR_SAILING_FLEET_LIMIT_TITLE");
        // The message is formatted with the user's current fleet maximum first and
        // ConstInfo.FleetsMaxCount second.
        string description = string.Format(NTextManager.Instance.GetText("ERROR_SAILING_FLEET_LIMIT_MESSAGE_GUIDE"), User.Instance.GetFleetsMaxCount(), ConstInfo.FleetsMaxCount);
        string button = NTextManager.Instance.GetText("ERROR_SAILING_FLEET_LIMIT_BUTTON_RESEARCH");
        PublicUIMethod.SetMessageBox(title, description, button, onOK);
    }

    /// <summary> 골드 부족 시 출력하는 ui. </summary>
    public static void Open_LackGold()
    {
        PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("ERROR_NOT_ENOUGH_CASH"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
    }

    /// <summary> 재접속하여 다시 데이터를 로드하는 ui. </summary>
    public static void OpenReLogin()
    {
        VoidDelegate onOK = delegate ()
        {
            NrTSingleton<CAutoRelogin>.Instance.GoRelogin();
            for (float time = 0.0f; time <= 10.0f; time += Time.deltaTime)
            {
            }
        };

        // The energy resource name is wrapped in NGUI [b] tags so it renders bold inside the
        // message.
        string message = string.Format(NTextManager.Instance.GetText("ERROR_INMEMORY_DATA_INVALID"), "[b]" + GameDefine.eRESOURCE_TYPE.ENERGY.GetResourceTypeName2() + "[/b]");

        PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), message, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), onOK);
    }

    public static void Open_ResourceCapacityLimit()
    {
        // A level of kind 9 below 24 offers a move-to-depot button. At 24 or above, only a
        // one-button max-level notice is shown.
        int iLev = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(9);

        if (iLev < 24)
        {
            VoidDelegate onOk = delegate ()
            {
                // Closes every non-static form, switches to TerritoryStage only if it is not the
                // current stage, centers the camera on kind 9 and restores the main UI.
                UIFormManager.Instance.CloseAllNonStatic();
                if (GameMain.Instance.mainStage.Equals("TerritoryStage") == false)
                    GameMain.Instance.ChangeStage(typeof(TerritoryStage));

                PublicMethod.SetTargetCameraPos(9, 0.5f);
                PublicUIMethod.MainUI(true, true, PublicUIMethod.MAIN_UI_STATE.FREE);
                PublicUIMethod.MainUI_SetStateHIDE();
            };

            VoidDelegate onCancle = delegate ()
            {
                //Cancel
            };

            PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_RESOURCE_CAPACITY_LIMIT"),
                                            NTextManager.Instance.GetText("UI_BUTTON_MOVE_DEPOT"), onOk, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), onCancle);
        }
        else
        {
            PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_RESOURCE_CAPACITY_LIMIT_MAXLEVEL"),
                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
        }

        
    }

    /// <summary> 물량부족 </summary>
    public static void Open_ResourceCapacityLimitQuest(int result)
    {
        int iLev = NrTSingleton<Territory>.Instance.GetBuildLevelFromKind(9);

        if (iLev < 24)
        {
            VoidDelegate onCancle = delegate ()
            {
            };

            VoidDelegate onOk = delegate ()
            {
                UIFormManager.Instance.CloseAllNonStatic();
                if (GameMain.Instance.mainStage.Equals("TerritoryStage") == false)
                    GameMain.Instance.ChangeStage(typeof(TerritoryStage));

                PublicMethod.SetTargetCameraPos(9, 0.5f);
            };

            string message = string.Empty;
            // Each capacity failure code puts its resource name in bold into the same template;
            // for example, FAIL_RESOURCE_CAPACITY_OVER_WATER inserts the WATER name. Any other
            // code falls back to the generic capacity text, without formatting.
            if (result == (int)RESULT_INCREASE_ITEM.FAIL_RESOURCE_CAPACITY_OVER_FOOD)
            {
                message = string.Format(NTextManager.Instance.GetText("ERROR_RESOURCE_CAPACITY_LIMIT_QUEST"), "[b]" + GameDefine.eRESOURCE_TYPE.ENERGY.GetResourceTypeName2() + "[/b]");
            }
            else if (result == (int)RESULT_INCREASE_ITEM.FAIL_RESOURCE_CAPACITY_OVER_WATER)
            {
                message = string.Format(NTextManager.Instance.GetText("ERROR_RESOURCE_CAPACITY_LIMIT_QUEST"), "[b]" + GameDefine.eRESOURCE_TYPE.WATER.GetResourceTypeName2() + "[/b]");
            }
            else if (result == (int)RESULT_INCREASE_ITEM.FAIL_RESOURCE_CAPACITY_OVER_STEEL)
            {
                message = string.Format(NTextManager.Instance.GetText("ERROR_RESOURCE_CAPACITY_LIMIT_QUEST"), "[b]" + GameDefine.eRESOURCE_TYPE.STEEL.GetResourceTypeName2() + "[/b]");
            }
            else if (result == (int)RESULT_INCREASE_ITEM.FAIL_RESOURCE_CAPACITY_OVER_TITANIUM)
            {
                message = string.Format(NTextManager.Instance.GetText("ERROR_RESOURCE_CAPACITY_LIMIT_QUEST"), "[b]" + GameDefine.eRESOURCE_TYPE.TITANIUM.GetResourceTypeName2() + "[/b]");
            }
            else
            {
                message = NTextManager.Instance.GetText("ERROR_RESOURCE_CAPACITY_LIMIT");
            }

            // The first slot holds the confirm label with an empty handler, and move-to-depot with
            // onOk sits in the second slot, the reverse of Open_ResourceCapacityLimit.
            PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), message, NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
                                            onCancle, NTextManager.Instance.GetText("UI_BUTTON_MOVE_DEPOT"), onOk);
        }
        else
        {
            PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_RESOURCE_CAPACITY_LIMIT_QUEST_MAXLEVEL"),
                NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
        }
    }

    public static void OpenERROR_NOT_DEVELOPMENT_CONTENTS()
    {
        PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_NOTICE"), NTextManager.Instance.GetText("ERROR_NOT_DEVELOPMENT_CONTENTS"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"));
    }
    #endregion
    /// <summary>
    /// Returns true when stamina is at least the cost. For example, a cost of 10 with stamina 9
    /// shows the stamina warning and returns false. The other Check_Stamina_* methods follow the
    /// same pattern with their own cost constants.
    /// </summary>
    static public bool Check_Stamina_MonsterAttack()
    {
        if (ConstInfo.StaminaSailingForMonsterAttack > User.Instance.LORD.GetStamina())
        {
            Open_LackStamina();
            return false;
        }

        return true;
    }

    static public bool Check_Stamina_MonsterRallying()
    {
        if (ConstInfo.StaminaSailingForMonsterRallying > User.Instance.LORD.GetStamina())
        {
            Open_LackStamina();
            return false;
        }

        return true;
    }

    static public bool Check_Stamina_NPCAttack()
    {
        if (ConstInfo.StaminaSailingForNpcAttack > User.Instance.LORD.GetStamina())
        {
            Open_LackStamina();
            return false;
        }

        return true;
    }

    static public bool Check_Stamina_NPCRallying()
    {
        if (ConstInfo.StaminaSailingForNpcAttack > User.Instance.LORD.GetStamina())
        {
            Open_LackStamina();
            return false;
        }

        return true;
    }

    static public bool Check_Stamina_Scouting()
    {
        if (ConstInfo.StaminaSailingForScouting > User.Instance.LORD.GetStamina())
        {
            Open_LackStamina();
            return false;
        }

        return true;
    }

    static public bool Check_Stamina_Trading()
    {
        if (ConstInfo.StaminaSailingForTrading > User.Instance.LORD.GetStamina())
        {
            Open_LackStamina();
            return false;
        }

        return true;
    }

    /// <summary>
    /// Shows the fleet-limit box and returns false when no fleet can be created.
    /// </summary>
    static public bool Check_CreateFleet()
    {
        //플릿 슬롯 갯수를 확인.
        if (!User.Instance.CanCreateFleet())
        {
            Open_LackFleet();
            return false;
        }
        return true;
    }

    /// <summary>
    /// An unknown item kind returns false. Only items of Type 1 are checked against their shop
    /// price, and a missing price entry or any other type returns true.
    /// </summary>
    static public bool Check_ShopResourceGold(int itemKind , StoreGoldDlg.RestoreFormType restoreFormType = StoreGoldDlg.RestoreFormType.None)
    {
        ItemInfoData itemData = ItemInfo.Find(itemKind);
        if (itemData == null)
            return false;

        if(itemData.Type == 1)
        {
            ShopResourceInfoData resourceData = ShopResourceInfo.Find(itemKind);
            if (resourceData != null && User.Instance.Gold < resourceData.ItemPrice)
            {
                PublicUIMethod.WarningEnoughGold();
                return false;
            }
        }
       
        return true;
    }

    #region EQUIPMENT_MESSAGE_BOX

    /// <summary>
    /// 제작 결과 이펙트
    /// </summary>
    public void SetEquipmentResultEffect()
    {
        // Both pooled effects are parented under bound components; the frame is scaled to 0.85 on
        // each axis. Close releases them through ReleaseEffect.
        _uiEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ._MSGBOX_Craft_Result_Effectbg_QUEST, GetGameObject(Components.Ani_MessageBox), Vector3.zero, null);
        _uiEffectFrame = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_FRAMELAST_UNIQUE, GetGameObject(Components.Sprite_ItemIcon), Vector3.zero, null);
        _uiEffectFrame.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
    }

    /// <summary>
    /// 아이콘 설정
    /// </summary>
    public void SetIcon(long equipid, int image, int tier)
    {
        // If no appearance entry exists for image, nothing changes. Otherwise the icon is set from
        // the entry's atlas, and the grade sprite is activated, tinted by tier and given a tier
        // effect stored in _equipEffect.
        UISprite _sprGradeEffect = null;
       
        CraftEquipmentAppearanceInfoData appearData = CraftEquipmentAppearanceInfo.Find(image);
        if (appearData != null)
        {
            SetSprite(Components.Sprite_ItemIcon, appearData.IconAtlas, appearData.Icon);
            SetActive(Components.Sprite_Grade, true);
            _sprGradeEffect = this.GetControl<UISprite>(Components.Sprite_Grade);
        }
        if (_sprGradeEffect != null)
        {
            _sprGradeEffect.color = PublicUIMethod.GetEquipmentGradeColor(tier);
            PublicUIMethod.GetEquipmentEffectAcquire(_sprGradeEffect.gameObject, tier, ref _equipEffect);
        }
    }
    #endregion

    /// <summary>
    /// The label is chosen in the same order SetType used for contents. For example, after
    /// SetPurchasePopup with a first-purchase reward, the updater receives the event label.
    /// </summary>
    public override void UIUpdate()
    {
        base.UIUpdate();

        // 컨텐츠 업데이트 메서드가 등록되어 있을 때, 매 프레임 개신..
        if (_onContentsUpdate != null)
        {
            if (CompareFlag(_flag, DlgTypeFlag.OnlyText))
            {
                _onContentsUpdate(_labelContents);
            }
            else if (CompareFlag(_flag, DlgTypeFlag.TextAndIcon))
            {
                _onContentsUpdate(_labelContents2);
            }
            else if (CompareFlag(_flag, DlgTypeFlag.FirstPurchaseReward))
            {
                _onContentsUpdate(_labelContenstsEvent);
            }
            else if (CompareFlag(_flag, DlgTypeFlag.ProbabilityNotice))
            {
                _onContentsUpdate(_labelContents3);
            }
        }
    }
}

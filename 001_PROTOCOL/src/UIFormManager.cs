/*
 * Keeps every NGUI form the game shows: it loads prefabs from the bundle folder, adds the
 * requested UIForm component, registers the instance by runtime type and tracks which forms are
 * open, closed, world-space or pushed on a stack. Opening assigns panel depths and plays a pattern
 * or tween. Closing waits in a coroutine for the reverse tween, then moves the form to the closed
 * list and destroys most types. Each frame, registered forms are updated, and the Escape key and
 * right swipes go to one back handler that closes the top form or changes stage.
 */
using NDream;
using ValtaNix;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// UIForm를 관리하는 Manager
/// </summary>
public class UIFormManager : MonoBehaviour
{
    /// <summary>The roots a form opens under, by the name the OpenUIForm/GetUIForm calls take.</summary>
    public static class RootType { public const string UIRoot = "UI Root"; }

    /// <summary>Forms opened by their prefab name, which is the member's name.</summary>
    public enum FORMS { PopUpAlarmDlg, MessageBoxDlg, InvasionDlg, StatusDlg, MainBmButtonDlg, CarriersShipyardDlg, AttackOrganizationDlg, CarrierDetailDlg }

    /// <summary>The 3D forms the recycler keeps, by the form they hold; the value is the kind in the UI3D recycle type.</summary>
    public enum UI3DFormKIND { N3DWorkInfoDlg, N3DBuildingNameDlg }

    /// <summary>
    /// Anchor under "UI Root/Camera_NGUI/Anchor" that 2D forms are parented to; it is looked up
    /// again on every load, so the root passed to the latest load is the one kept here.
    /// </summary>
    public GameObject uiAnchor;
    /// <summary>
    /// Open forms in the order they were opened; the last entry is treated as the topmost by the
    /// Escape handling and GetKeyDown_Escape.
    /// </summary>
    private List<UIForm> list_uiOpened = new List<UIForm>();
    /// <summary>
    /// Forms that are registered but not shown; a form moves between this list and list_uiOpened
    /// when it opens and closes.
    /// </summary>
    private List<UIForm> list_uiClosed = new List<UIForm>();
    /// <summary>
    /// Snapshot of list_uiOpened taken by BackupForms and consumed by CloseAllNonBackup; null until
    /// the first backup.
    /// </summary>
    private List<UIForm> backupFormList = null;
    /// <summary>
    /// Registry of every form created through this manager or UIFormRegister, keyed by exact
    /// runtime type, so a lookup by a base type does not find subclass instances. Several forms of
    /// one type share an entry and are told apart by object name.
    /// </summary>
    public Dictionary<Type, List<UIForm>> hash_UIFormInst = new Dictionary<Type, List<UIForm>>();

    /// <summary>
    /// World-space forms made by some of the 3D and recycler helpers; they are not in the registry,
    /// but language change, refresh and the head-up and label toggles walk this list.
    /// </summary>
    private List<UIForm> list_3dui = new List<UIForm>();

    /// <summary>
    /// Host GameObject, created lazily by Instance and kept across scene loads.
    /// </summary>
    public static GameObject UIFormObject;
    static UIFormManager Inst;

    private static RecycleManager.CastleInfoBinder castleInfoBinder;
    private static Dictionary<string, int> countByName;
    /// <summary>
    /// Phase counter read and advanced by setBattleReward.
    /// </summary>
    public byte waitReward = new byte();

    /// <summary>
    /// Raised for the duration of AllClose() and cleared when it ends.
    /// </summary>
    public static bool isClosing;

    /// <summary>
    /// Bundle folder put in front of a form name by __uiForm_Load_Non_Instantiate.
    /// </summary>
    private const string UI_ROOT_PATH = "Assets/Bundles/UI/Prefabs/";

    /// <summary>
    /// Battle rewards gathered by setBattleReward, keyed by item id with summed amounts.
    /// </summary>
    public Dictionary<int, int >battleRewardBk = new Dictionary<int, int>();
    
    public UIFormManager()
    {

    }

    public static void Example()
    {
    }

    public static UIFormManager Instance
    {
        get
        {
            if (Inst != null) return Inst;

            if (UIFormObject == null)
            {
                UIFormObject = new GameObject("@UIFormManager");
                DontDestroyOnLoad(UIFormObject);

                if (UIFormObject == null)
                {
                    WDebug.FLogError("@UIFormManager GameObject Create Failed");

                    return null;
                }
            }


            Inst = UIFormObject.GetComponent<UIFormManager>();

            if (Inst == null)
            {
                Inst = UIFormObject.AddComponent<UIFormManager>();

                if (Inst == null)
                {
                    WDebug.FLogError("UIFormManager Component Create Faile");

                    return null;
                }

            }

            return Inst;

        }
    }

    /// <summary>
    /// Releases the manager and UI Root through UndoDontDestroyOnLoad and clears both static
    /// references, so the next Instance access creates a new host object and component.
    /// </summary>
    public static void PrefareDestoryOnLoad()
    {
        if (Inst != null) Inst.UndoDontDestroyOnLoad();
        Inst = null;
        UIFormObject = null;

        var uiRoot = GameObject.Find("UI Root");
        uiRoot.UndoDontDestroyOnLoad();
    }

    /// <summary>
    /// Finds the anchor under UI Root and keeps UI Root alive across scene loads only when the
    /// anchor exists. It then subscribes to the language change events and hands the font lookup
    /// and the castle info setter to other managers. Any exception is caught and dropped, so every
    /// step after a throwing one is skipped.
    /// </summary>
    void Awake()
    {
        try
        {            
            var uiRoot = GameObject.Find("UI Root");
            uiAnchor = uiRoot.transform.Find("Camera_NGUI").Find("Anchor").gameObject;

            if (null != uiAnchor)
            {
                DontDestroyOnLoad(uiRoot);
            }
            else
            {
                WDebug.FLogError("NGUI ROOT CHECK !!");
            }

            // Two handlers go on the text table change event: this manager's relay to its forms,
            // then the font manager's own handler.
            TableTextLoader._onChange += OnLanguageChange;            
            TableTextLoader._onChange += FontLocalizerManager.Instance.OnLanguageChange;

            FontLocalizerManager.Instance._getCurFont = GetCurFontType;            

            OptionMainDlg.OnChangeLanguage += OnLanguageChange;
            OptionLanguageDlg.OnChangeLanguage += OnLanguageChange;

            RecycleManager.SetCastleInfo = CastleInfoDlg.SetDlg;
        }
        catch (Exception)
        {

        }
    }

    /// <summary>
    /// Records the layer of the first NGUI camera; without it the render-layer show and hide
    /// methods do nothing.
    /// </summary>
    void Start()
    {                  
        UICamera uiCamera = UICamera.first;
        if(uiCamera)
            uiMainLayerID = uiCamera.gameObject.layer;
    }

    /// <summary>
    /// Stays -1 until Start finds a UI camera.
    /// </summary>
    int uiMainLayerID = -1;
    /// <summary>
    /// Reverses HideDrawingByRenderLayer. It unblocks input, closes every non-static form and sets
    /// the UI layer bit in the UI camera's culling mask: for layer 5 the bit is 1 &lt;&lt; 5 = 32,
    /// so a mask of 0 becomes 32. The "NGUI_3D" layer is then shown through the game camera
    /// controller.
    /// </summary>
    public void ShowDrawingByRenderLayer()
    {
        UICamera uiCamera = UICamera.first;
        if(!uiCamera || uiMainLayerID < 0)
            return;

        int uiRenderLayer = 1 << uiMainLayerID;
        
        PublicUIMethod.BlockInput(false);
        CloseAllNonStatic();

        uiCamera.cachedCamera.cullingMask = uiCamera.cachedCamera.cullingMask | uiRenderLayer;
        GameCameraController.Instance.ShowDrawingByRenderLayer("NGUI_3D");        
    }

    /// <summary>
    /// Turns UI rendering off without closing forms. It blocks input and clears the UI layer bit:
    /// for layer 5, a mask of 33 becomes 33 &amp; ~32 = 1. It then hides "NGUI_3D" on the game
    /// cameras.
    /// </summary>
    public void HideDrawingByRenderLayer()
    {
        UICamera uiCamera = UICamera.first;
        if(!uiCamera || uiMainLayerID < 0)
            return;

        int uiRenderLayer = 1 << uiMainLayerID;
        
        PublicUIMethod.BlockInput(true);
        uiCamera.cachedCamera.cullingMask = uiCamera.cachedCamera.cullingMask & ~uiRenderLayer;
        GameCameraController.Instance.HideDrawingByRenderLayer("NGUI_3D");
    }

    /// <summary>
    /// Copies list_uiOpened into the backup only when the backup is empty, so a second call before
    /// CloseAllNonBackup keeps the first snapshot.
    /// </summary>
    void BackupForms()
    {
        if (backupFormList == null)
        {
            this.backupFormList = new List<UIForm>();
        }
        if (backupFormList.Count > 0) return;

        for (int i = 0; i < list_uiOpened.Count; ++i)
        {
            backupFormList.Add(list_uiOpened[i]);
        }
    }

    /// <summary>
    /// Closes, without tweens, every open form that was not in the snapshot, then clears the
    /// snapshot; with no snapshot it does nothing. Targets are gathered first because Close can
    /// remove entries from list_uiOpened while it is being walked.
    /// </summary>
    public void CloseAllNonBackup()
    {        
        if (backupFormList == null || backupFormList.Count <= 0) return;

        List<UIForm> removeList = new List<UIForm>();
        for (int i = 0; i < list_uiOpened.Count; ++i)
        {
            UIForm form = list_uiOpened[i];
            if (null == form) continue;
            if (true == backupFormList.Exists(p => p.Equals(form))) continue;
            removeList.Add(form);
        }

        for (int i = 0; i < removeList.Count; ++i)
        {
            UIForm form = removeList[i];
            if (null == form) continue;            
            form.IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
            form.Close();
        }
        
        backupFormList.Clear();
    }

    /// <summary>
    /// Prefers the font set in the language table when it lies in the range [Normal, eMAX).
    /// Otherwise it picks Jp or Cn by language code and Normal for any other code. Without a
    /// Language singleton the result is Normal.
    /// </summary>
    FontLocalizerManager.eFONTTYPE GetCurFontType()
    {
        if( NrTSingleton<Language>.Instance != null )
        {
            short languageCode = NrTSingleton<Language>.Instance.GetLanguageCode();
            Datas.LanguageInfoData data = Datas.LanguageInfo.Find( languageCode );
            if( data != null && (int)FontLocalizerManager.eFONTTYPE.eMAX > (int)data.Font && (int)FontLocalizerManager.eFONTTYPE.Normal <= (int)data.Font ) {
                return data.Font;
            }

            switch( NrTSingleton<Language>.Instance.GetLanguageCode() )
            {
                case (short)eLANGUAGE.JAPANESE: return FontLocalizerManager.eFONTTYPE.Jp;
                case (short)eLANGUAGE.CHINESE: return FontLocalizerManager.eFONTTYPE.Cn;
                default: return FontLocalizerManager.eFONTTYPE.Normal;
            }
        }
        return FontLocalizerManager.eFONTTYPE.Normal;
    }

    /// <summary>
    /// Unhooks the handlers added in Awake. The font manager's handler is removed only while
    /// _onChange still has subscribers after this manager's own handler is gone.
    /// </summary>
    void OnDestroy()
    {
        TableTextLoader._onChange -= OnLanguageChange;

        if (TableTextLoader._onChange != null)
        {
            var delegates = TableTextLoader._onChange.GetInvocationList();
            if( delegates != null && 0 < delegates.Length ) {
                TableTextLoader._onChange -= FontLocalizerManager.Instance.OnLanguageChange;
            }            
        }

        OptionMainDlg.OnChangeLanguage -= OnLanguageChange;
        OptionLanguageDlg.OnChangeLanguage -= OnLanguageChange;
    }

    /// <summary>
    /// Passes a language change to every open 2D form and every tracked 3D form; closed forms are
    /// not told.
    /// </summary>
    private void OnLanguageChange()
    {
        //열려 있는 창에대해서 언어 업데이트 요청
        for (int i = 0; i < list_uiOpened.Count; ++i)
        {
            if (list_uiOpened[i] == null)
                continue;

            list_uiOpened[i].OnLanguageChange();
        }

        for (int i = 0; i < list_3dui.Count; ++i)
        {
            if (list_3dui[i] == null)
                continue;

            list_3dui[i].OnLanguageChange();
        }
    }

    /// <summary>
    /// Refreshes open and 3D forms. With ExcludeMailBox, MailListDlg instances among the open forms
    /// are skipped, but 3D forms are refreshed either way.
    /// </summary>
    public void Refresh(bool ExcludeMailBox = false)
    {
        for (int i = 0; i < list_uiOpened.Count; ++i)
        {
            if (list_uiOpened[i] == null)
                continue;

            if (ExcludeMailBox)
            {
                if (!(list_uiOpened[i] is MailListDlg))
                    list_uiOpened[i].Refresh();
            }
            else
            {
                list_uiOpened[i].Refresh();
            }
        }

        for (int i = 0; i < list_3dui.Count; ++i)
        {
            if (list_3dui[i] == null)
                continue;

            list_3dui[i].Refresh();
        }
    }

    /// <summary>
    /// Same walk as Refresh, calling RefreshResources on open and 3D forms.
    /// </summary>
    public void RefreshResources()
    {
        for (int i = 0; i < list_uiOpened.Count; ++i)
        {
            if (list_uiOpened[i] == null)
                continue;

            list_uiOpened[i].RefreshResources();
        }

        for (int i = 0; i < list_3dui.Count; ++i)
        {
            if (list_3dui[i] == null)
                continue;

            list_3dui[i].RefreshResources();
        }
    }
  
    /// <summary>
    /// Per-frame driver. It walks every registered form, not only open ones, and calls UIUpdate
    /// when the form's object is active in the hierarchy or the form asks for AlwaysUpdate.
    /// LastUpdate runs on every non-null form. An exception is logged and ends that frame's walk,
    /// but the Escape and swipe checks at the end still run.
    /// </summary>
    public void Update()
    {
        // Registry size before the walk; a form's update may create or delete forms, which changes
        // the dictionary under the enumerator.
        int nHashUISize = hash_UIFormInst.Count;

        try
        {
            if (0 < hash_UIFormInst.Count)
            {
                var InstenumKey = hash_UIFormInst.GetEnumerator();
                while (InstenumKey.MoveNext())
                {
                    if (InstenumKey.Current.Value == null)
                        continue;

                    UIForm form = null;
                    for (int j = 0; j < InstenumKey.Current.Value.Count; ++j)
                    {
                        form = InstenumKey.Current.Value[j];

                        if (form == null)
                            continue;
                        if (form.UIObject.activeInHierarchy || form.AlwaysUpdate)  // 이벤트 창으로 인한 자동체크 예외 처리
                            form.UIUpdate();

                        form.LastUpdate();
                    }

                    // Stops the walk once the registry size differs, so the enumerator is not
                    // moved on after the dictionary changed; the remaining types miss this frame.
                    if (hash_UIFormInst.Count != nHashUISize)
                        break;
                }
            }
        }
        catch (Exception ex)
        {
            WDebug.FLogError(ex);
        }

        Android_Escape();
        CheckSwipe();
    }

    /// <summary>
    /// Registers a form. It sets this manager as owner and appends the form to the list for its
    /// runtime type, creating the entry on first use. The form is filed as open or closed by
    /// whether its object is active, and Visible mirrors that. The four setup calls then run in
    /// order: controls are bound before events, and Init and SetControl come last.
    /// </summary>
    void __uiForm_init(UIForm form)
    {
        form.Owner = this;

        List<UIForm> lstForm = null;

        Type classType = form.GetType();

        if (hash_UIFormInst.TryGetValue(classType, out lstForm) == false)
        {
            lstForm = new List<UIForm>();
            hash_UIFormInst.Add(classType, lstForm);
        }
        else
        {
            lstForm = hash_UIFormInst[classType];
        }

        lstForm.Add(form);

        if (form.UIObject.activeInHierarchy)
            list_uiOpened.Add(form);
        else
            list_uiClosed.Add(form);

        form.Visible = form.UIObject.activeInHierarchy;

        form.BindUIControls();
        form.BindUIEvents();
        form.Init();
        form.SetControl();
    }
    
    /// <summary>
    /// Adds T to the loaded object and deactivates the object before registering it. A newly
    /// created form therefore lands in list_uiClosed with Visible false and is shown only by a
    /// later Open.
    /// </summary>
    T __uiForm_create<T>(GameObject UIObject) where T : UIForm, new()
    {
        if (UIObject == null)
            return null;

        T form = null;

        form = UIObject.AddComponent<T>();

        if (form == null)
            return null;
        
        form.gameObject.SetActive(false);

        __uiForm_init(form);

        return form;
    }


    /// <summary>
    /// Loads the prefab, instantiates it and parents the copy under the anchor of the given root.
    /// The copy takes the prefab's name, without Unity's "(Clone)" suffix, because FindUIForm
    /// matches forms by object name.
    /// </summary>
    public GameObject __uiForm_Load_Instantiate(string UIObjectName, string UIRoot = "UI Root")
    {
        GameObject original = __uiForm_Load_Non_Instantiate(UIObjectName);

        if (null == original)
        {
            return null;
        }

        var UIObject = Instantiate(original) as GameObject;
        
        // 무슨 이유에서인지 텍스트가 지워지지 않을 경우가 종종있어 아예 지워버리고 플레이하기로결정.
        if (User.IsChina())
        {
            // When User.IsChina() holds, every UILabel in the copy, inactive ones included, has
            // its text emptied.
            var labels = UIObject.GetComponentsInChildren<UILabel>(true);

            if (labels != null && labels.Length > 0)
            {
                for (int i = 0; i < labels.Length; i++)
                    labels[i].text = string.Empty;
            }
        }

        UIObject.name = original.name;

        // The anchor is found again by root name, so UIRoot decides which root this load and later
        // parenting attach to.
        uiAnchor = GameObject.Find(UIRoot).transform.Find("Camera_NGUI").Find("Anchor").gameObject;

        if (null != uiAnchor)
        {
            SetUIParent( UIObject);
        }
        else
        {
            WDebug.FLogError("NGUI ROOT CHECK !!");

            return null;
        }
                
        return UIObject;
    }

    /// <summary>
    /// Reparents under the anchor while keeping the prefab's local position, rotation and scale.
    /// Setting transform.parent keeps world values, so the local ones are saved first and restored
    /// afterwards.
    /// </summary>
    public void SetUIParent(GameObject uiObject)
    {
        if (uiAnchor == null || uiObject == null)
            return;

        TransformInfo transInfo = GetTransformInfo(uiObject.transform);
        uiObject.transform.parent = uiAnchor.transform;
        SetTransformInfo(uiObject.transform, transInfo);
    }

    /// <summary>
    /// Same parenting as __uiForm_Load_Instantiate, but the object comes from RecycleManager by
    /// kind instead of from the bundle, and no labels are cleared.
    /// </summary>
    public GameObject __uiForm_Load_Instantiate_from_recycler(int kind, string UIRoot = "UI Root")
    {        
        var UIObject = RecycleManager.Instance.AcquireInstance(kind);
       
        uiAnchor = GameObject.Find(UIRoot).transform.Find("Camera_NGUI").Find("Anchor").gameObject;

        if (null != uiAnchor)
        {
            TransformInfo transInfo = GetTransformInfo(UIObject.transform);
            UIObject.transform.parent = uiAnchor.transform;
            SetTransformInfo(UIObject.transform, transInfo);
        }
        else
        {
            WDebug.FLogError("NGUI ROOT CHECK !!");

            return null;
        }

        return UIObject;
    }

    /// <summary>
    /// Builds the bundle path and loads without instantiating; "MessageBoxDlg" becomes
    /// "Assets/Bundles/UI/Prefabs/MessageBoxDlg.prefab".
    /// </summary>
    public GameObject __uiForm_Load_Non_Instantiate(string UIObjectName)
    {
        StringBuilder stb = new StringBuilder();
        stb.Append(UI_ROOT_PATH);
        stb.Append(UIObjectName);
        stb.Append(".prefab");

        var original = Assets.Bundles.Load<GameObject>(stb.ToString());

        return original;
    }

    /// <summary>
    /// Shows a registered form. A form that is already Visible is left alone, so repeated Open
    /// calls do not stack depth or replay tweens.
    /// </summary>
    internal void __uiForm_open(UIForm form)
    {
        if (form == null) return;

        if (form.Visible) return;

        // Every open form flagged IsShowSingleUI is closed before this flagged form opens.
        if (form.IsShowSingleUI)
        {
            //싱글 UI만 열리게 되어 있을경우
            //같은 UI가 동시에 열리지 않도록 처리
            for (int i = 0; i < list_uiOpened.Count; ++i)
            {
                if (list_uiOpened[i].IsShowSingleUI)
                {
                    list_uiOpened[i].Close();
                }
            }
        }

        NGUITools.SetActive(form.UIObject, true);
        form.Visible = true;
       
        // Static forms keep the depth set in the prefab. Fixed-offset types go above the general
        // stack without moving it: with _nLastDepth 120, a PopUpAlarmDlg gets 1121 and a
        // MessageBoxDlg 1120, or 1121 when named "LongMessageBoxDlg". PopupOccupyCityDlg gets 1125
        // and ReplayStartDlg 421.
        if (!form.IsStatic)
        {
            if (form.GetType() == typeof(PopUpAlarmDlg))
            {
                form.SetPanelDepth(_nLastDepth + 1001);
            }
            else if (form.GetType() == typeof(MessageBoxDlg))
            {
                //MessageBoxDlg는 팝업 UI 최상위에 위치
                if (form.name == "LongMessageBoxDlg")
                    form.SetPanelDepth(_nLastDepth + 1001);
                else
                    form.SetPanelDepth(_nLastDepth + 1000);
            }
            else if (form.GetType() == typeof(PopupOccupyCityDlg))
            {
                //점령도시정보는 싱글 Popup이라서 
                form.SetPanelDepth(_nLastDepth + 1005);
            }
            else if (form.GetType() == typeof(ReplayStartDlg))
            {
                //리플레이 실행 UI는 Static이면서도 depth 관리해줘야 함
                form.SetPanelDepth(_nLastDepth + 301);
            }
            else if ((form.GetType() == typeof(GuideArrowDlg))
                    || (form.GetType() == typeof(OpenBuildingDlg))
                    || (form.GetType() == typeof(CastleInfoDlg))
                    || (form.GetType() == typeof(PopUpBattlePowerDlg)))
            {
                //Depth 23으로 잡히지 않도록 수정 
                //Depth 23으로 잡혀야 하는 경우가 발견되면 
                //여기에 해당 UI의 종류  form.GetType() == typeof(Dlg) 추가해주면 됨
            }
            else
            {                
                //일반 UI Open시에 새로 오픈되는 UI가 기존것을 무시하도록 변경
                //일반 UI는 내부 panel 수만큼 독립적인 depth를 계산하여 셋팅

                LastDepth += nLastDepthSize + 5;

                // Raises OnChangeDepth again with the value the setter has just reported.
                if (OnChangeDepth != null) OnChangeDepth(LastDepth);

                // Each general form reserves one depth per UIPanel it contains, plus one, and the
                // next form starts 5 past that. Starting from 100 with nLastDepthSize 0, a form
                // with 3 panels gets 105 and reserves 4; the next form gets 105 + 4 + 5 = 114.
                int nDepthSize = form.GetComponentsInChildren<UIPanel>(true).Length + 1;
                nLastDepthSize = nDepthSize;
                form.SetPanelDepth(LastDepth);
            }
        }
        

        // The form is appended at the end, so list order follows opening order; a form already in
        // list_uiOpened is not added twice.
        if (true == list_uiClosed.Contains(form))
        {
            list_uiClosed.Remove(form);
            list_uiOpened.Add(form);
        }
        else
        {
            if (false == list_uiOpened.Contains(form))
            {
                list_uiOpened.Add(form);
            }
        }

        // 어느것을 쓸건지 선택. 처음 만족하는 방식을 사용한다.
        bool bPlayTween = PlayDirection(form);

        // Forms with a pattern component get the shaded background. Forms without either pattern
        // component use the legacy UIAnimation path.
        if (bPlayTween)
        {
            SetBlackBackground( form.gameObject );
        }
        else
        {
            Deprecated_PlayDirection(form);
        }

        // A tween controller plays the forward tween unless this open was flagged SkipTween or the
        // fixed-UI option is on; in those cases it jumps to the end state. If the opening tween is
        // already playing, the method returns before the reset below.
        UICom_TweenController twController = form.gameObject.GetComponent<UICom_TweenController>();

        if (null != twController)
        {
            bool isPlayTween = (form.IsPlayTweenOpenClose == UIForm.ePlayTween.PlayTween
                && !OptionManager.Instance.IsFixedUI()) ? true : false;

            if (isPlayTween)
            {
                if (twController.IsOpening == UICom_TweenController.PlayState.PLAYING)
                    return;
                                    
                twController.PlayTweener(UICom_TweenController.PlayDirection.FORWARD);
            }
            else
            {
                twController.SkipTweener(UICom_TweenController.PlayDirection.FORWARD);
            }
        }
        

        // The skip flag applies to one open only; it is reset here so the next open tweens again.
        form.IsPlayTweenOpenClose = UIForm.ePlayTween.PlayTween;
    }

    /// <summary>
    /// Picks the open effect: an enable pattern wins, then an ordinary pattern. True means one of
    /// them ran and the caller adds the shaded layer; false means the form has neither component.
    /// </summary>
    bool PlayDirection(UIForm form)
    {
        var enablePattern = form.GetComponent<UIEnablePatternBase>();

        if(enablePattern != null)
        {
            enablePattern.PlayEnablePattern();

            return true;
        }

        // 있으면 기본 패턴. 없어서 기존 방식을 실행시킬것.
        var genericPattern = form.GetComponent<UIOrdinaryPatternBase>();

        if( genericPattern == null )
        {
            return false;
        }

        genericPattern.PlayOrdinaryPattern();

        return true; // 적어도 블랙 실행
    }
  
    /// <summary>
    /// Shades the area behind the form in black at alpha 125/256, about 0.49.
    /// </summary>
    void SetBlackBackground(GameObject uiObj)
    {
        NrTSingleton<UIShadedLayer>.Instance.SetColor(uiObj, new Color(0, 0, 0, 125.0f / 256.0f));
        NrTSingleton<UIShadedLayer>.Instance.Show(uiObj);
    }

    /// <summary>
    /// Legacy open effect, used only for forms that need it. It adds a UIAnimation on first use,
    /// checks the "open" animation and plays the IN animation only on the form's first open.
    /// </summary>
    void Deprecated_PlayDirection(UIForm form)
    {
        if (form.NeedOpenAnimation == false) return;

        if (form.UIAni == null)
        {
            form.UIAni = form.UIObject.AddComponent<UIAnimation>();
        }

        form.UIAni.UIAnimationCheck(form.UIObject, "open");
        if (form.IsFirstOpen == true)
        {
            UIAnimationController.PlayUIAnimation(form.UIObject, UIAnimationController.UIAnimationFlag.IN_ANIMATION);
            form.IsFirstOpen = false;
        }
    }
    /// <summary>
    /// Base depth of the general form stack; it goes back to 100 when no non-static form is open.
    /// </summary>
    private int _nLastDepth = 100;
    /// <summary>
    /// 타입에 해당하는  UI들만 닫는다.
    /// </summary>
    /// <param name="eType">첫번째 파라미터</param>
    public void AllCloseTypeUI(UIForm.eUIType eType)
    {
        UIForm iform = null;
        // Walks backwards because Close can remove the form from list_uiOpened; tweens are skipped
        // for each matching form.
        for (int i = list_uiOpened.Count - 1; i >= 0; i--)
        {
            iform = list_uiOpened[i];

            if (null == iform)
                continue;

            if (iform.UIType == eType)
            {
                iform.IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
                iform.Close();
            }
        }

    }
    /// <summary>
    /// Setting the depth notifies OnChangeDepth with the new value.
    /// </summary>
    public int LastDepth 
    {
        get { return _nLastDepth; } 
        set 
        {             
            _nLastDepth = value;

            if (OnChangeDepth != null) OnChangeDepth(_nLastDepth);
        } 
    }
    /// <summary>
    /// Depth span reserved by the last general form, its panel count plus one; it is added to
    /// LastDepth when the next form opens.
    /// </summary>
    int nLastDepthSize = 0; 

    public delegate void ChangeUIDepthHandler(int depth);
    /// <summary>
    /// Static, so subscribers stay attached when the manager instance is rebuilt.
    /// </summary>
    public static ChangeUIDepthHandler OnChangeDepth = null;

    /// <summary>
    /// UIForm을 Close 합니다.
    /// </summary>    
    internal void __uiForm_close(UIForm form, Action funcClose_End = null)
    {
        if (form == null) return;

        // A tween plays only when the form did not ask to skip and the fixed-UI option is off; the
        // same value later tells the coroutine whether to wait.
        bool isPlayTween = (form.IsPlayTweenOpenClose == UIForm.ePlayTween.PlayTween
                && !OptionManager.Instance.IsFixedUI()) ? true : false;

        UICom_TweenController twController = form.GetComponent<UICom_TweenController>();

        // A second Close while the closing tween is playing, or after it has ended, returns here,
        // so the form is not deleted twice.
        if (form.gameObject.activeInHierarchy && null != twController)
        {            
            if (isPlayTween)
            {
                if (twController.IsClosing == UICom_TweenController.PlayState.PLAY_END 
                    || twController.IsClosing == UICom_TweenController.PlayState.PLAYING)
                {
                    return;
                }
                twController.PlayTweener(UICom_TweenController.PlayDirection.REVERSE);                
            }
            else
            {
                twController.SkipTweener(UICom_TweenController.PlayDirection.REVERSE);                
            }
        }

        // 닫히는 애니메이션 출력을 위한 방식으로 변경.
        if ( null != twController ) {
            // With a controller, deletion waits in a coroutine run by this manager; the skip flag
            // is reset at once, before the deletion happens.
            StartCoroutine( CoStartUIForm_Close( form, funcClose_End, isPlayTween ) );

            form.IsPlayTweenOpenClose = UIForm.ePlayTween.PlayTween;
        }
        else { // 트윈 컨트롤러가 없는 경우 바로 삭제 처리
            // Without a controller, the form is deleted within this call.
            UIForm_Delete(form, funcClose_End);
        }
    }

    /// <summary>
    /// Resets the general stack to its base of 100; nLastDepthSize keeps its value.
    /// </summary>
    public void InitLastDepth()
    {
        LastDepth = 100;
    }

    /// <summary>
    /// Waits one frame at a time until the reverse tween ends, but only when the form is active and
    /// a tween was requested; then it deletes the form. Unity's overloaded equality makes a form
    /// destroyed during the wait compare equal to null at the second check.
    /// </summary>
    private IEnumerator CoStartUIForm_Close( UIForm form, Action funcClose_End = null, bool bPlayTween = true ) {
        if( null == form ) {
            yield break;
        }

                
        if( form.gameObject.activeInHierarchy && bPlayTween ) {
            UICom_TweenController twController = form.GetComponent<UICom_TweenController>();
            if( null != twController ) {
                while( !twController.IsAnimationEnd() ) {
                    yield return null;
                }
            }
        }

        // 실행되는 도중 파괴되었을 수도 있기에
        if( null == form ) {
            yield break;
        }

        UIForm_Delete(form, funcClose_End);

        yield return null;
    }

    /// <summary>
    /// Finishes a close. It runs the form's CloseProcess, marks the form hidden and moves it from
    /// open to closed. It restarts the depth stack when the last non-static form is gone, plays the
    /// disable effect and keeps or destroys the form through __uiForm_Delete. funcClose_End is
    /// called only after all of that.
    /// </summary>
    void UIForm_Delete(UIForm form, Action funcClose_End = null)
    {
        form.CloseProcess();

        form.Visible = false;

        if (list_uiOpened.Contains(form))
        {
            list_uiOpened.Remove(form);
            list_uiClosed.Add(form);

            if(!form.IsStatic)
            {
                CheckOpenForms();
            }
        }
        else
        {
            if(!list_uiClosed.Contains(form))
                list_uiClosed.Add(form);
        }

        // A disable pattern component comes first; otherwise the legacy "close" animation runs,
        // and if that fails the object is deactivated.
        bool bPlayTween = DisableDirection(form);

        if(bPlayTween == false)
        {
            Deprecated_DisableDirection(form);
        }

        __uiForm_Delete(form);

        if (funcClose_End != null) funcClose_End();
    }
    /// <summary>
    /// Counts open non-static forms. At zero the stack restarts, so the next general form opens at
    /// 100 + 0 + 5 = 105.
    /// </summary>
    void CheckOpenForms()
    {
        int opendForms = 0;
        for (int i = 0; i < list_uiOpened.Count; ++i)
        {
            if (list_uiOpened[i] != null && !list_uiOpened[i].IsStatic)
            {
                opendForms++;
            }
        }

        if(opendForms <= 0)
        {
            LastDepth = 100;
            nLastDepthSize = 0;
        }
    }

    /// <summary>
    /// 내가 열릴 때 이전에 열려있는 UI가 있는지 체크합니다.
    /// IsStatic 또는 ignoreOpenCheck 가 체크된 UI는 무시 합니다.
    /// </summary>
    /// <param name="form"></param>
    public static bool IsPrevUIFormOpen( UIForm form )
    {
        // Static entry that goes through Instance, which creates the manager if none exists.
        if( null == Instance ) return false;
        return Instance.CheckPrevUIFormOpened(form);
    }
    /// <summary>
    /// True when another form is open, active, parented directly to the anchor, and neither static
    /// nor marked ignoreOpenCheck. Forms moved under other parents, such as world-space ones, do
    /// not count. With no anchor the answer is false.
    /// </summary>
    private bool CheckPrevUIFormOpened(UIForm form)
    {
        if (null == form)
            return false;

        int listCount = list_uiOpened.Count;
        if (null == uiAnchor)
        {
            return false;
        }
                
        for (int i = 0; i < listCount; ++i)
        {
            if (null == list_uiOpened[i])
                continue;

            //연출 UI는 무시
            if (uiAnchor.transform != list_uiOpened[i].transform.parent)
                continue;
                        
            if (list_uiOpened[i] == form)
                continue;
            
            if (!list_uiOpened[i].gameObject.activeInHierarchy)
                continue;

            if (list_uiOpened[i].IsStatic || list_uiOpened[i].ignoreOpenCheck)
                continue;

            return true;
        }

        return false;
    }

    /// <summary>
    /// Plays the disable pattern if the form has one; false tells the caller to use the legacy
    /// close animation.
    /// </summary>
    bool DisableDirection(UIForm form)
    {
        var disablePattern = form.GetComponent<UIDisablePatternBase>();
        if( disablePattern == null ) return false;

        disablePattern.PlayDisablePattern();

        return true;
    }
    /// <summary>
    /// Adds a UIAnimation on first use. The object is deactivated directly only when neither the
    /// "close" check nor the OUT animation reports that it handled the close.
    /// </summary>
    void Deprecated_DisableDirection(UIForm form)
    {
        if (form.UIAni == null)
        {
            form.UIAni = form.UIObject.AddComponent<UIAnimation>();
        }

        if (!form.UIAni.UIAnimationCheck(form.UIObject, "close"))
        {
            if (!UIAnimationController.PlayUIAnimation(form.UIObject, UIAnimationController.UIAnimationFlag.OUT_ANIMATION))
            {
                NGUITools.SetActive(form.UIObject, false);
            }
        }
    }
    /// <summary>
    /// Drops the form from both lists. The listed persistent types, and chat and status forms in
    /// fixed-size layout, stay registered with their objects alive: the next GetUIForm finds the
    /// same instance, and __uiForm_open adds it back to list_uiOpened. Every other type is
    /// unregistered and destroyed, so reopening it loads the prefab again.
    /// </summary>
    internal void __uiForm_Delete(UIForm form)
    {
        if (list_uiOpened.Contains(form))
            list_uiOpened.Remove(form);

        if (list_uiClosed.Contains(form))
            list_uiClosed.Remove(form);
        if (form is MainBottomDlg || form is MainTopDlg || form is FieldNavi || form is DebugDlg ||
             form is MessageBoxDlg || form is PopUpAlarmDlg || form is PopupOccupyCityDlg || form is N3DWorkInfoDlg ||
             form is Baggage2ndDlg || form is PopUpBattlePowerDlg || form is MainBuildSelectDlg ||
             form is MainFieldSelectDlg  || form is MainWorkerDlg || form is N3DFBPresentDlg || form is ImportantMessageBoxDlg
            || form is RollingNoticeDlg || form is BlueStackDlg || form is MainBmButtonDlg)
            return;

        if (UIAnchor.UseFiexedSize)
        {
            if (form is ChatSystemDlg || form is ChatIndividualDlg || form is StatusDlg)
                return;
        }

        // Only this instance is taken out of the registry, and the type entry is removed once no
        // instance of that type is left. Only this UIObject is destroyed.
        List<UIForm> lstForm = null;
        if (hash_UIFormInst.TryGetValue(form.GetType(), out lstForm))
        {
            lstForm.Remove(form);
            if (lstForm.Count == 0)
                hash_UIFormInst.Remove(form.GetType());
        }
        GameObject.Destroy(form.UIObject);
    }

    #region transform의 부모 와 로컬 좌표계를 구하기 위한 공용 struct
    /// <summary>
    /// Local position, rotation and scale saved across a reparent.
    /// </summary>
    struct TransformInfo
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 scale;
    }

    TransformInfo GetTransformInfo(Transform trans)
    {
        TransformInfo transInfo = new TransformInfo()
        {
            position = trans.localPosition,
            rotation = trans.localRotation,
            scale = trans.localScale
        };

        return transInfo;
    }

    void SetTransformInfo(Transform trans, TransformInfo transInfo)
    {
        trans.localPosition = transInfo.position;
        trans.localRotation = transInfo.rotation;
        trans.localScale = transInfo.scale;
    }
    #endregion transform의 부모 와 로컬 좌표계를 구하기 위한 공용 struct

    //<SUMMARY>
    //UIFormInstance를 이름에 의해 검색합니다.
    //</SUMMARY>
    //<PARAM NAME="Instance 명"></PARAM>
    public UIForm FindUIForm(string UIObjectName = "")
    {
        // Compares object names across every registered type, ignoring case. The first hit in
        // dictionary enumeration order is returned, so two types with the same object name are not
        // told apart.
        string checkName = UIObjectName.ToLower();

        if (hash_UIFormInst.Count <= 0)
        {
            return null;
        }

        var InstenumKey = hash_UIFormInst.GetEnumerator();

        while (InstenumKey.MoveNext())
        {
            List<UIForm> list_Form = InstenumKey.Current.Value;

            if (list_Form == null)
                continue;

            for (int i = 0; i < list_Form.Count; ++i)
            {
                if (list_Form[i] == null)
                    continue;

                if (list_Form[i].UIObject.name.ToLower() == checkName)
                {
                    return list_Form[i];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Looks only in the entry for exactly T. Without a name, the first instance registered for T
    /// is returned; otherwise object names are compared ignoring case.
    /// </summary>
    public T FindUIForm<T>(string UIObjectName = "") where T : UIForm
    {
        List<UIForm> list_Form = null;

        if (hash_UIFormInst.TryGetValue(typeof(T), out list_Form) == false)
        {
            return null;
        }

        if (list_Form.Count == 0)
        {
            return null;
        }

        if (string.IsNullOrEmpty(UIObjectName))
            return list_Form[0] as T;

        string checkName = UIObjectName.ToLower();

        for (int i = 0; i < list_Form.Count; ++i)
        {
            if (list_Form[i] == null)
                continue;

            if (list_Form[i].UIObject.name.ToLower() == checkName)
            {
                return list_Form[i] as T;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the registry's own list, which is a reference to the stored object, or null when T
    /// has no entry.
    /// </summary>
    List<UIForm> FindUIFormList<T>() where T : UIForm
    {
        List<UIForm> list_Form = null;

        hash_UIFormInst.TryGetValue(typeof(T), out list_Form);
        return list_Form;
    }


    /// <summary>
    /// (프리팹) UIObjectName에서 로드하여 UIObject를 만들고 이것을 이름으로 찾아내어 T타입으로 리턴합니다.
    /// 결론: 리턴된 UIForm은 일반 UI입니다.
    /// </summary>    
    /// <returns></returns>
    public T GetUIForm<T>(string UIObjectName, string UIRoot = "UI Root") where T : UIForm, new()
    {
        // Reuses a registered instance of T with this object name; otherwise it loads,
        // instantiates and registers a new one, which starts hidden. A failed load returns null.
        T Form = FindUIForm<T>(UIObjectName);

        if (Form == null)
        {
            GameObject UIObject = __uiForm_Load_Instantiate(UIObjectName, UIRoot);

            if (UIObject == null)
                return Form;

            Form = __uiForm_create<T>(UIObject);
        }

        return Form;
    }
        
    /// <summary>
    /// 해당 UI를 가져옵니다. 해당 UI가 있으면 리스트에 있는것, 없으면 새로 로드
    /// 
    /// 결론: 리턴된 UIForm은 일반 UI입니다.
    /// </summary>    
    /// <returns></returns>
    public T GetUIForm<T>() where T : UIForm, new()
    {
        // The type name doubles as object name and prefab name, so GetUIForm<MessageBoxDlg>()
        // looks for an object named "MessageBoxDlg" and loads "MessageBoxDlg.prefab" from the
        // bundle folder.
        T Form = FindUIForm<T>(typeof(T).Name);

        if (Form == null)
        {
            GameObject UIObject = __uiForm_Load_Instantiate(typeof(T).Name);

            if (UIObject == null)
                return Form;

            Form = __uiForm_create<T>(UIObject);
        }

        return Form;
    }

    /// <summary>
    /// UIFormInstance를 Open합니다.
    /// 결론: 리턴된 UIForm은 일반 UI입니다.
    /// </summary>
    public T OpenUIForm<T>(string UIObjectName, string UIRoot = "UI Root", bool show = true) where T : UIForm, new()
    {
        // With show false, the form is only loaded and registered; null means the load failed, and
        // the failure has been logged.
        T form = GetUIForm<T>(UIObjectName, UIRoot);

        if (form == null)
        {
            WDebug.FLogError(string.Format("UIObject Load Failed --- {0}", UIObjectName));

            return form;
        }

        if (show)
        {
            form.Open();
        }

        return form;
    }

    // Like GetUIForm<T>(): the type name is the object name.
    public T OpenUIForm<T>() where T : UIForm, new()
    {
        // Uses the type name as object name, the default root, and shows the form.
        return OpenUIForm<T>(typeof(T).Name);
    }
    /// <summary>
    /// UIFormInstance를 Close합니다.
    /// </summary>    
    public T CloseUIForm<T>(string UIObjectName = "") where T : UIForm
    {
        // Closes the matching registered form, if there is one, and returns it; null means nothing
        // matched.
        T form = FindUIForm<T>(UIObjectName);

        if (form == null)
        {
            return null;
        }

        form.Close();

        return form;
    }

    /// <summary>
    /// 열려있는 UI_ACTIVE 중에서 스크린을 덮거나 하는 중요 UI를 제외하고 다 닫는다.
    /// </summary>
	public void CloseAllForms(bool loading = false)
	{
		// Closes every registered form except an exempt set, skipping tweens. Exemption is decided
		// per form: the listed types, the chat and status names in fixed-size layout, the spot
		// guide and fleet forms, the loading mark while loading is true, and one store package
		// form.
		List<UIForm> removeList = new List<UIForm>();
		bool bException = false;
        
        if ( hash_UIFormInst.Count <= 0) return;

		var instEnumHashKey = hash_UIFormInst.GetEnumerator();
		while (instEnumHashKey.MoveNext())
		{
			if (instEnumHashKey.Current.Value == null)
				continue;

			int i = 0;

			while (i < instEnumHashKey.Current.Value.Count)
			{
				UIForm iForm = instEnumHashKey.Current.Value[i];

				if (null == iForm || iForm.UIObject == null)
				{
					i++;
					continue;
				}

                if (iForm is MainBottomDlg || iForm is MainTopDlg || iForm is FieldNavi || iForm is DebugDlg ||
                    iForm is MessageBoxDlg || iForm is PopUpAlarmDlg ||
                    iForm is BlueStackDlg || iForm is N3DFBPresentDlg || iForm is RollingNoticeDlg || 
                    iForm is MainFieldSelectDlg || 
                    iForm is MailListDlg || iForm is Mail_BattleReportDlg || iForm is Mail_BasicPopupDlg || iForm is Mail_MariPackageDlg || iForm is Mail_TextPopupDlg || iForm is Mail_FieldScoutDlg ||
                    iForm is MainBmButtonDlg || iForm is ImportantMessageBoxDlg || iForm is ScreenTransitionDlg || iForm is AlramInfoDlg
                    )
                {
                    bException = true;
                }

                if (UIAnchor.UseFiexedSize)
				{
					if (  "ChatSystemDlg" == iForm.UIObject.name || "ChatIndividualDlg" == iForm.UIObject.name || "StatusDlg" == iForm.UIObject.name)
					{
						bException = true;
					}
				}

                if (iForm.UIObject.name == "SpotGuideDlg" || iForm.UIObject.name == "MainFleetDlg")
                {
                    bException = true;
                }

                if (loading && iForm.UIObject.name == "LoadingMarkDlg")
				{
					bException = true;
				}

                // 240138 : 튜토리얼 도중 팝업뜨면서 닫히는 버그가 있어. 이 팝업은 닫지 않도록 합니다.
                if (iForm.UIObject.name == "StoreApackageDlg")
                {
                    bException = true;
                }

                // bException is cleared after each form, so one exemption does not carry over to
                // the next form.
                if (bException)
				{
					bException = false;
				}
				else
				{
					removeList.Add(iForm);
				}

				i++;
			}
		}

		// Closing happens after the walk because a close may delete forms and change the registry
		// lists being enumerated.
		for (int i = 0; i < removeList.Count; i++)
		{
			if (null == removeList[i] || removeList[i].UIObject == null)
				continue;

            removeList[i].IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
			removeList[i].Close();
		}
    }

	/// <summary>
	/// 열려있는 UI 중 Static이 아닌 UI를 다 닫는다.
	/// </summary>
	public void CloseAllNonStatic()
	{
		// Gathers every open non-static form first, then closes each one with tweens skipped.
		List<UIForm> removeList = new List<UIForm>();

		for (int i = 0; i < list_uiOpened.Count; i++)
		{
			UIForm iForm = list_uiOpened[i];

			if (null == iForm)
				continue;

			if (iForm.IsStatic == false)
			{
				removeList.Add(iForm);
			}
		}
        
        for (int i = 0; i < removeList.Count; i++)
        {
            UIForm iForm = removeList[i];

            if (null == iForm)
                continue;

            iForm.IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
            iForm.Close();
        }
    }

    /// <summary>
    /// 시스템 메세지창이 있는 UIForm(ImportantMessageBox, RollingNoticeDlg, BlueStackDlg)을 제외하고 보이는 UI를 다 닫는다.
    /// </summary>
    public void AllClear()
    {
        // Closes every visible registered form except the three system message types, skipping
        // tweens; forms that are not Visible are left alone.
        List<UIForm> removeList = new List<UIForm>();

        if (hash_UIFormInst.Count <= 0) return;

        var instEnumHashKey = hash_UIFormInst.GetEnumerator();
        while (instEnumHashKey.MoveNext())
        {
            if (instEnumHashKey.Current.Value == null)
                continue;

            int i = 0;

            while (i < instEnumHashKey.Current.Value.Count)
            {
                UIForm iForm = instEnumHashKey.Current.Value[i];

                if (null == iForm)
                {
                    i++;
                    continue;
                }

                if (iForm is BlueStackDlg
                    || iForm is RollingNoticeDlg
                    || iForm is ImportantMessageBoxDlg
                    || iForm.Visible == false)
                {
                    i++;
                    continue;
                }
                else
                {
                    removeList.Add(iForm);
                }

                i++;
            }
        }

        for (int i = 0; i < removeList.Count; i++)
        {
            UIForm iForm = removeList[i];

            if (null == iForm)
                continue;

            iForm.IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
            iForm.Close();
        }
    }

    /// <summary>
    /// Clears the screen as AllClear does, then also closes the main top, bottom, navigation and
    /// worker forms, with isClosing true for the whole sequence.
    /// </summary>
    public void AllClose()
    {
        isClosing = true;
        AllClear();
        CloseUIForm<MainTopDlg>("MainTopDlg"); 
        CloseUIForm<MainBottomDlg>("MainBottomDlg");
        CloseUIForm<FieldNavi>("FieldNavi");
        CloseUIForm<MainWorkerDlg>("MainWorkerDlg"); 
        isClosing = false;
    }

    /// <summary>
    /// Like AllClear, but only ImportantMessageBoxDlg is kept by type. Forms whose object name
    /// equals one of the given names, compared case-sensitively, are also left open.
    /// </summary>
    public void AllClose(params string[] name)
    {
        List<UIForm> removeList = new List<UIForm>();

        if (hash_UIFormInst.Count <= 0) return;

        var instEnumHashKey = hash_UIFormInst.GetEnumerator();
        while (instEnumHashKey.MoveNext())
        {
            if (instEnumHashKey.Current.Value == null)
                continue;

            int i = 0;

            while (i < instEnumHashKey.Current.Value.Count)
            {
                UIForm iForm = instEnumHashKey.Current.Value[i];

                if (null == iForm)
                {
                    i++;
                    continue;
                }

                if (iForm.Visible == false || iForm is ImportantMessageBoxDlg)
                {
                    i++;
                    continue;
                }
                else
                {
                    removeList.Add(iForm);
                }

                i++;
            }
        }

        for (int i = 0; i < removeList.Count; i++)
        {
            UIForm iForm = removeList[i];

            if (null == iForm)
                continue;

            bool ignoreForm = false;

            for( int k = 0; k < name.Length; ++k )
            {
                if (iForm.UIObject.name.Equals(name[k]))
                {
                    ignoreForm = true;
                    break;
                }
            }

            if( ignoreForm )
            {
                continue;
            }

            iForm.IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
            iForm.Close();
        }
    }

    /// <summary>
    /// 열려 있는 팝업 UI Count 리턴
    /// </summary>
    /// <returns></returns>
    public int GetPopUpUICount()
    {
        // Counts open forms whose UIType is UI_POPUP.
        int nPopCount = 0;

        for (int i = 0; i < list_uiOpened.Count; ++i)
        {
            if (list_uiOpened[i].UIType == UIForm.eUIType.UI_POPUP)
                nPopCount++;
        }

       return nPopCount;

    }

    /// <summary>
    /// 열려 있는 UI가 몇개인지 리턴
    /// </summary>
    /// <returns></returns>
    public int GetOpenListCount()
    {
        return list_uiOpened.Count;

    }

    public List<UIForm> Get3DUIList()
    {
        return list_3dui;
    }

    /// <summary>
    /// Negation of IsStandBy.
    /// </summary>
    public bool IsWorking()
    {
        if (IsStandBy())
            return false;

        return true;
    }

    /// <summary>
    /// Counts open forms that are active, Visible and on the "NGUI_2D" layer, and how many of them
    /// are default forms. Standby means none beyond the defaults: with 3 such forms that are all
    /// defaults the result is true, and a 4th ordinary form makes it false.
    /// </summary>
    public bool IsStandBy()
    {
        int formCount = 0;
        int fixedFormCount = 0;
        for (int i = 0; i < list_uiOpened.Count; ++i)
        {
            if (list_uiOpened[i] == null)
                continue;

            if (list_uiOpened[i].isActiveAndEnabled &&
                list_uiOpened[i].Visible &&
                list_uiOpened[i].gameObject.layer == LayerMask.NameToLayer("NGUI_2D"))
            {
                formCount++;

                if (IsDefaultForm2D(list_uiOpened[i]))
                    fixedFormCount++;
            }
        }
        if (formCount > fixedFormCount)
            return false;
        return true;
    }

    public void CloseAll2DUI()
    {        
        // Walks from the end and re-clamps the index after each step, since Close can shrink the
        // list. With 5 forms, closing index 4 leaves 4, so the next index is min(4, 4) - 1 = 3. If
        // a close removed two, it is min(4, 3) - 1 = 2.
        for (int i = list_uiOpened.Count - 1; i >= 0; i = Math.Min(i, list_uiOpened.Count) - 1)
        {
            if (list_uiOpened[i] == null)
                continue;
            if (list_uiOpened[i].isActiveAndEnabled &&
                list_uiOpened[i].Visible &&
                list_uiOpened[i].gameObject.layer == LayerMask.NameToLayer("NGUI_2D") &&
                !IsDefaultForm2D(list_uiOpened[i]))
            {
                list_uiOpened[i].Close();
            }
        }
        
    }

    /// <summary>
    /// Forms that count as the permanent 2D layout: IsStandBy does not count them as extra, and
    /// CloseAll2DUI does not close them. Chat and status forms join the set only when
    /// UIAnchor.UseFiexedSize is on.
    /// </summary>
    public bool IsDefaultForm2D(UIForm form)
    {
        if (form == null)
            return false;

        if (form is MainTopDlg ||
            form is MainBottomDlg ||
            form is DebugDlg ||
            form is FieldNavi ||
            form is GuideArrowDlg ||
            form is MainWorkerDlg ||
            form is PopUpAlarmDlg ||
            form is PopUpBattlePowerDlg ||
            form is RollingNoticeDlg ||
            form is InputBlockDlg ||
            form is SpotGuideDlg ||
            form is BlueStackDlg ||
            form is MainFleetDlg ||
            form is MainBmButtonDlg ||
            form is IntroSkipDlg ||
            form is LoadingBarDlg ||
            form is BattleReplayDlg02 ||
            form is ImportantMessageBoxDlg
            )
            return true;

        if (UIAnchor.UseFiexedSize)
        {
            if (form is ChatSystemDlg || form is ChatIndividualDlg || form is StatusDlg)
                return true;
        }

        return false;
    }

	public UIForm[] GetOpenList()
	{
		return list_uiOpened.ToArray();
    }

    /// <summary>
    /// 닫혀 있는 UI가 몇개인지 리턴
    /// </summary>
    /// <returns></returns>
    public int GetCloseListCount()
    {
        return list_uiClosed.Count;
    }

    /// <summary>
    /// Snapshot of list_uiOpened shared by CloseShowingDlg_WithoutMainUI, HideShowingDlg and
    /// ShowHidingDlg; ShowHidingDlg restores from it and then sets it to null.
    /// </summary>
    private UIForm[] _curOpenForms = null;

    /// <summary>
    /// Closes the most recently opened form, but only when it is a pop-up; otherwise nothing
    /// happens.
    /// </summary>
    public void GetKeyDown_Escape()
    {
        if (list_uiOpened.Count <= 0) return;

        UIForm form = list_uiOpened[list_uiOpened.Count - 1];
        if (form.UIType == UIForm.eUIType.UI_POPUP)
        {
            form.Close();
        }
    }

    /// <summary>
    /// Asked each frame before the Escape key is read; a true result uses up that frame. With
    /// several subscribers only the last one's result counts, as for any multicast delegate.
    /// </summary>
    public event Predicate<int> onAndroidEscape;
    /// <summary>
    /// Raised on each accepted back action before the forms are checked.
    /// </summary>
    public event Action OnEscapeEvent;

    bool _blockEscape = false;

    /// <summary>
    /// Per-frame Escape check called from Update. BlockEscapeButton turns it off, and
    /// onAndroidEscape can claim the frame first.
    /// </summary>
    void Android_Escape()
    {
        if (_blockEscape) return;

        if (null != onAndroidEscape)
        {
            if (true == onAndroidEscape(0)) return;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            onEscape(false);
        }
    }

    /// <summary>
    /// Runs the back handling as if the key had been pressed.
    /// </summary>
    public void GlobalEscape()
    {
        onEscape(false);
    }

    /// <summary>
    /// Handles a back action, from the key or, with swipe true, from a right swipe. Before GameMain
    /// exists, only the login screen reacts. After that, tutorial blocks and running cinematics
    /// stop it and listeners are told. The topmost eligible form gets onClick_Escape; with no such
    /// form, the current stage decides.
    /// </summary>
    void onEscape(bool swipe)
    {
        if (null == GameMain.Instance)
        {
            // No GameMain yet: while the intro login form is enabled, an active message box takes
            // the escape, otherwise the quit popup is shown. The method returns in every case.
            IntroLoginDlg loginDlgIntro = FindUIForm<IntroLoginDlg>("LoginDlg");

            if (null != loginDlgIntro && loginDlgIntro.enabled)
            {
                MessageBoxDlg dlg = FindUIForm<MessageBoxDlg>("MessageBoxDlg");

                if (null != dlg && dlg.isActiveAndEnabled)
                {
                    dlg.onClick_Escape(); // 메세지박스가 뜰 경우
                }
                else
                {
                    PublicUIMethod.ShowAndroidQuitPopup();
                }

            }

            return;
        }

        // 진행되는 시나리오(튜토리얼)의 Escape를 막는다
        if (NrTSingleton<TutorialManager>.Instance.IsBlockEscape())
        {
            return;
        }

        if (EVENT.CinemaDirection.Running)
        {
            return;
        }

        if (null != OnEscapeEvent)
            OnEscapeEvent();

        NrTSingleton<QuestGuideManager>.Instance.OnEscape();

        bool bSupportOpen = false;

        // A visible InServiceDlg skips the top-form search below, so the back action goes straight
        // to the stage handling.
        var supportDlg = FindUIForm<InServiceDlg>(string.Empty);

        if (supportDlg != null
            && supportDlg.Visible)
        {
            bSupportOpen = true;
        }


		if (WDebug.isDebugBuild)
		{

			// In debug builds, an open reporter is closed first and uses up the back action;
			// GetUIForm loads the DebugDlg if it is missing.
			var debugDlg = UIFormManager.Instance.GetUIForm<DebugDlg>("DebugDlg");

			if (debugDlg != null
				&& debugDlg.IsShow())
			{
				debugDlg.ShowReporter(false);
				return;
			}
		}

		if (null == list_uiOpened || list_uiOpened.Count <= 0) return;

		bool bCheckForm = true;
		int nTopFormIndex = 0;

		if (null != list_uiOpened && false == bSupportOpen)
		{
			// The top form is the last opened one that is not static, is Visible, has a local z of
			// 0 or more, is not a child and does not ignore the device escape.
			nTopFormIndex = list_uiOpened.Count - 1;

			// 재정일 경우 스택에서 일반 UI_Active 중에서 가장 밑에서 가장 위에 덮고 있는 UI를 찾는다.
			for (int i = list_uiOpened.Count - 1; i >= 0; --i)
			{
				if (null == list_uiOpened[i])
					continue;

				if(true == list_uiOpened[i].IsStatic || false == list_uiOpened[i].Visible )
				{
					// 제외
				}
				else
				{
					if (list_uiOpened[i].transform.localPosition.z >= 0.0f && false == list_uiOpened[i].IsChild && false == list_uiOpened[i].ignoreDeviceEsc)
					{
						bCheckForm = false;
						nTopFormIndex = i;
						break;
					}
				}
			}
		}
		
		// 중간에 열려있는 UI_ACTIVE를 닫고 종료.
		if (false == bCheckForm)
		{// 재정 UI가 여러 종료를 따로 처리 할 필요가 있을경우 폼 내 onClickEscape를 재정의 하면됨.
        
	 		// A form with IsEscLock set receives nothing, and the stage fallback is not tried
	 		// either.
	 		if ( false == list_uiOpened[nTopFormIndex].IsEscLock )
	 		{
				list_uiOpened[nTopFormIndex].onClick_Escape();
	 		}
		}
        else
        {
            // Stage fallback when no form took the back action; replays and manual battles ignore
            // it.
            if (ReplayManager.IsPlayReplay == true || ManualBattle.m_isManualBattle == true)
                return;

            // 재정 UI가 없는 경우
            if (GameMain.Instance.mainStage.Equals("TerritoryStage"))
            {
                // In TerritoryStage, FieldMapStage and FieldStage a swipe does nothing here; only
                // the key or GlobalEscape act.
                if (false == swipe)
                {
                    PublicUIMethod.ShowAndroidQuitPopup();
                }
            } else if (GameMain.Instance.mainStage.Equals("FieldMapStage"))
            {
                if (!swipe)
                {
                    // From FieldMapStage the back action goes to FieldStage when the user may move
                    // to the field. From FieldStage it stops the camera, changes to TerritoryStage
                    // and deselects the field object.
                    if (NrTSingleton<User>.Instance.CheckCanMoveToField(false)) GameMain.Instance.ChangeStage(typeof(FieldStage));
                }
            }
            else if (GameMain.Instance.mainStage.Equals("FieldStage"))
            {
                if (false == swipe)
                {                    
                    // Field에서 바로 Territory 로 넘어가게 수정
                    GameCameraController.Instance.StopMoveForce();

                    GameMain.Instance.ChangeStage(typeof(TerritoryStage));

                    GameCameraController.Instance.UnSelectFieldObject();
                }
            }
            else if (GameMain.Instance.mainStage.Equals("StartStage"))
            {
                // In StartStage a swipe acts like the key. A visible login form that is not on its
                // first menu goes back to it; every other case shows the quit popup.
                LoginDlg csUI = GetUIForm<LoginDlg>("LoginDlg");

                if (csUI != null && csUI.Visible && !bSupportOpen)
                {
                    if (csUI.IsFirstMenu())
                        PublicUIMethod.ShowAndroidQuitPopup();
                    else
                        csUI.BackToFirstMenu();
                }
                else
                {
                    PublicUIMethod.ShowAndroidQuitPopup();
                }
            }
        }
	}

    #region Swipe
    /// <summary>
    /// Reads only the first touch. Began stores the start position, the time and the last NGUI hit;
    /// Ended measures the gesture, and a gesture longer than 0.5 s is dropped. An accepted swipe
    /// points right within 30 degrees of horizontal, since the normalized y must lie in (-0.5,
    /// 0.5). It must also travel more than a third of the screen width, so more than 356.4 pixels
    /// on a 1080-pixel-wide screen.
    /// </summary>
    private void CheckSwipe()
    {
        if (Input.touches.Length > 0)
        {
            Touch t = Input.GetTouch(0);

            if (t.phase == TouchPhase.Began)
            {
                firstPressPos = new Vector2(t.position.x, t.position.y);
                dragTime = Time.time;
                hitStart = UICamera.lastHit;
            }

            if (t.phase == TouchPhase.Ended)
            {
                secondPressPos = new Vector2(t.position.x, t.position.y);

                dragTime = Time.time - dragTime;

                if (dragTime > 0.5f) // 드래그 속도 제한
                {
                    ResetSwipe();
                    return;
                }

                currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
                currentSwipe.Normalize();

                if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f
                    && (secondPressPos.x - firstPressPos.x > Screen.width * 0.33f))
                {
                    onSwipe();
                }

                ResetSwipe();
            }
        }
    }

    /// <summary>
    /// Runs the back action only when the swipe began on a collider that checkValid accepts.
    /// </summary>
    void onSwipe()
    {
        RaycastHit hit = hitStart;

        if (checkValid(hit.collider))
        {
            onEscape(true);
        }
    }

    /// <summary>
    /// Decides by name. Colliders whose parent is OpenBuildingDlg or CastleLevelUpDlg are refused.
    /// The collider name and the names of its ancestors, up to seven levels, are then compared with
    /// fixed lists of backgrounds, grid items and dialogs. Each deeper level is checked only when
    /// the one above it exists, and an unmatched collider is refused.
    /// </summary>
    bool checkValid(Collider collider)
    {
        if (null == collider) return false;

        if (collider.transform.parent.name.Equals("OpenBuildingDlg")
            || collider.transform.parent.name.Equals("CastleLevelUpDlg"))
        {
            return false;
        }

        if (collider.name.Equals("Back_Collider") ||
            collider.name.Contains("GridItem_NeedResource") ||
            collider.name.Contains("GridItem_Quest") ||
            collider.name.Contains("GridItem_DailyQuest") ||
            collider.name.Contains("GridItem_ChallengeQuest") ||
            collider.name.Contains("GridItem_NeedCondition") ||
            collider.name.Contains("GridItem_Package") ||
            collider.name.Contains("GridItem_BuildingDetail") ||
            collider.name.Contains("Button_Item") ||
            collider.name.Contains("Sprite_FullBackground") ||
            collider.name.Equals("GridChat_Chat_System") ||
            collider.name.Contains("GridItem_LordSkillStatusList") ||
            collider.name.Contains("GridItem_ServerList") ||
            collider.name.Contains("GridItem_RewardList") ||
            collider.name.Contains("GridItem_FriendList") ||
            collider.name.Contains("GridItem_Guild") ||
            collider.name.Contains("GridItem_RankMember") ||
            collider.name.Contains("GridItem_WorkStatus") ||
            collider.name.Contains("GridItem_ItemSelect") ||
            collider.name.Contains("GridItem_WareHouseCity") ||
            collider.name.Contains("Grid_Rank") ||
            collider.transform.parent.name.Contains("GridItem_NoticeBoard") ||
            collider.transform.parent.name.Contains("Grid_TreasureBookList") ||
            collider.transform.parent.name.Contains("GridItem_PushMessage") ||
            collider.transform.parent.name.Contains("GridItem_LordSkillStatusList") ||
            collider.transform.parent.name.Contains("GridItem_Mail_New") ||
            collider.transform.parent.name.Contains("GridItem_Guild") ||
            collider.transform.parent.name.Contains("GridItem_WorkStatus")  ||
            collider.transform.parent.name.Contains("Grid_Rank")  ||
            collider.transform.parent.name.Contains("GridItem_WareHouseCity")
            ) return true;

        if( null == collider.transform.parent.parent ) return false;

        if (collider.transform.parent.parent.name.Contains("GridItem_LordSkillStatusList") ||
            collider.transform.parent.parent.name.Contains("GridItem_ServerList") ||
            collider.transform.parent.parent.name.Contains("GridItem_NoticeBoard") ||
            collider.transform.parent.parent.name.Contains("GridItem_Guild") ||
            collider.transform.parent.parent.name.Contains("GridItem_WorkStatus") ||
            collider.transform.parent.parent.name.Contains("Grid_Rank")
            ) return true;

        if( null == collider.transform.parent.parent.parent ) return false;
        
        if( collider.transform.parent.parent.parent.name.Equals("ChatSystemDlg") ||
            collider.transform.parent.parent.parent.name.Equals("GridChat_Chat_System") ||
            collider.transform.parent.parent.parent.name.Contains("GamblingDiceDlg") ||
            collider.transform.parent.parent.parent.name.Contains("Grid_Rank")
            ) return true;

        if( null == collider.transform.parent.parent.parent.parent ) return false;

        if( collider.transform.parent.parent.parent.parent.name.Equals("OptionSystemDlg") ||
            collider.transform.parent.parent.parent.parent.name.Equals("PurchaseResourceDlg")
            ) return true;

        if( null == collider.transform.parent.parent.parent.parent.parent ) return false;

        if( collider.transform.parent.parent.parent.parent.parent.name.Equals("BaseBuffDlg") ||
            collider.transform.parent.parent.parent.parent.parent.name.Equals("CorpsStatusDlg")
            ) return true;

        if( null == collider.transform.parent.parent.parent.parent.parent.parent ) return false;

        if( collider.transform.parent.parent.parent.parent.parent.parent.name.Equals("CorpsStatusDlg") 
            ) return true;

        if( null == collider.transform.parent.parent.parent.parent.parent.parent.parent ) return false;

        if( collider.transform.parent.parent.parent.parent.parent.parent.parent.name.Equals("CorpsStatusDlg")
            ) return true;

        return false;
    }

    /// <summary>
    /// Clears the positions; dragTime is overwritten at the next touch start.
    /// </summary>
    void ResetSwipe()
    {
        currentSwipe = Vector2.zero;
        firstPressPos = Vector2.zero;
        secondPressPos = Vector2.zero;
    }

    /// <summary>
    /// Holds the touch start time, then the gesture length once the touch ends.
    /// </summary>
    private float dragTime;
    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;
    /// <summary>
    /// Hit recorded at touch start, so the swipe's origin is checked, not the place where it ended.
    /// </summary>
    private RaycastHit hitStart;

   
    #endregion Swipe


    
    /// <summary>
    /// Instantiates the given object and binds to it the event data of the registered form whose
    /// object name matches UIName, ignoring case; with several matches, the last one found wins.
    /// That form's event data gets SetDestroy(false). A missing form is logged, but the new control
    /// is still returned, without bindings.
    /// </summary>
    public GameObject InstantiateControl(string UIName, UnityEngine.Object controlName)
    {
        GameObject control = UnityEngine.Object.Instantiate(controlName) as GameObject;

        if (control == null)
        {
            WDebug.FLogError(string.Format("Fail To Create : {0}.", controlName));

            return null;
        }

        GameObject UIObject = null;

        foreach (KeyValuePair<Type, List<UIForm>> item in this.hash_UIFormInst)
        {
            for (int i = 0; i < item.Value.Count; i++)
            {
                if (item.Value[i].UIObject.name.ToLower()  == UIName.ToLower())
                {
                    UIObject = item.Value[i].UIObject;
                }
            }
        }

        UIEventData eventData = null;

        if (UIObject == null)
        {
            WDebug.FLogError(string.Format("Prefab Loading Error : {0}", UIName));
        }
        else
        {
            eventData = UIObject.GetComponent<UIEventData>();
            if (eventData != null)
            {
                eventData.SetDestroy(false);
            }
        }

        if (eventData != null)
        {
            eventData.SetBindEvent(control.transform);
        }

        return control;
    }


    /// <summary>
    /// Registers a form created elsewhere with the same setup as a loaded one; its list is chosen
    /// by whether its object is active at this moment.
    /// </summary>
    public void UIFormRegister(UIForm pForm)
    {
        if (pForm == null)
            return;

        __uiForm_init(pForm);
    }

    #region 3D World UI 관련

    //<SUMMARY>
    //UIFormInstance를 Open합니다.
    //</SUMMARY>
    //<PARAM NAME="Instance 명"></PARAM>
    public T OpenUIForm3D<T>(string UIObjectName, string UIRoot = "UI Root") where T : UIForm, new()
    {
        // Same as OpenUIForm with show true, logging and returning null when the load fails.
        T form = GetUIForm<T>(UIObjectName, UIRoot);

        if (form == null)
        {
            WDebug.FLogError(string.Format("UIObject Load Failed --- {0}", UIObjectName));

            return form;
        }

        form.Open();

        return form;
    }

    GameObject _pickedGo = null;

    /// <summary>
    /// Loads or reuses the form and records parentObj as the picked object. The form is attached to
    /// the child named headName, or to parentObj when no such child is found, turned to face the
    /// camera and scaled for the current stage before it opens.
    /// </summary>
    public T OpenUIForm3D<T>(string UIObjectName, GameObject parentObj, string headName = "DM_Headup", string UIRoot = "UI Root") where T : UIForm, new()
    {
        T form = GetUIForm<T>(UIObjectName, UIRoot);

        if (form == null)
        {
            WDebug.FLogError(string.Format("UIObject Load Failed --- {0}", UIObjectName));

            return form;
        }

        _pickedGo = parentObj;

        SetParent_UIForm3D(form.transform, parentObj.transform, headName);

        form.Open();

        return form;
    }

    /// <summary>
    /// Like the head-up overload, but the form is placed at a world position under parentObj, or at
    /// the scene root when parentObj is null.
    /// </summary>
    public T OpenUIForm3DPosition<T>(string UIObjectName, GameObject parentObj, Vector3 position, string UIRoot = "UI Root") where T : UIForm, new()
    {
        T form = GetUIForm<T>(UIObjectName, UIRoot);

        if (form == null)
        {
            WDebug.FLogError(string.Format("UIObject Load Failed --- {0}", UIObjectName));

            return form;
        }

        _pickedGo = parentObj;

        Transform transParent = null;

        if( null != parentObj ) {
            transParent = parentObj.transform;
        }

        SetParent_UIForm3DPosition(form.transform, transParent, position);

        form.Open();

        return form;
    }


    /// <summary>
    /// Creates an unregistered, active copy on each call. The form is in neither the registry, the
    /// open lists nor list_3dui, so Update, Refresh and the bulk close methods never reach it, and
    /// the caller keeps it.
    /// </summary>
    public T InstantiateUIForm3DPosition<T>(string UIObjectName, GameObject parentObj, Vector3 position, string UIRoot = "UI Root") where T : UIForm, new()
    {
        T form = null;
        GameObject newObject = __uiForm_Load_Instantiate(UIObjectName, UIRoot);

        if (newObject == null)
            return form;

        form = newObject.AddComponent<T>();

        if (form == null)
            return null;

        NGUITools.SetActive(form.UIObject, true);

        form.Owner = this;

        form.BindUIControls();
        form.BindUIEvents();
        form.Init();
        form.SetControl();

        SetParent_UIForm3DPosition(form.transform, parentObj.transform, position);

        return form;
    }

    /// <summary>
    /// Unregistered copy placed by SetParent_UIForm2D. Its layer becomes "NGUI_2D" only when a
    /// camera was given and the form was placed in screen space.
    /// </summary>
    public T InstantiateUIForm2D<T>(string UIObjectName, GameObject parentObj, Camera targetCamera, string parentName = "DM_Headup", string UIRoot = "UI Root", bool billboard = true) where T : UIForm, new()
    {
        T form = null;
        GameObject newObject = __uiForm_Load_Instantiate(UIObjectName, UIRoot);

        if (newObject == null)
            return form;

        form = newObject.AddComponent<T>();

        if (form == null)
            return null;

        NGUITools.SetActive(form.UIObject, true);

        form.Owner = this;

        form.BindUIControls();
        form.BindUIEvents();
        form.Init();
        form.SetControl();

        Transform pTransParent = null;

        if( null != parentObj ) {
            pTransParent = parentObj.transform;
        }

        if (SetParent_UIForm2D(form.transform, pTransParent, parentName, targetCamera, billboard))
        {
            form.gameObject.layer = LayerMask.NameToLayer("NGUI_2D");
        }

        return form;
    }

    /// <summary>
    /// UIFormInstance를 Open합니다.
    /// 타사, 타국가 플레이어 이름 및 경험치바 함대 위치등과 다른 UI 간의 카메라 위치및 반응 처리형식을 다르게 하여 다른
    /// OpenUIForm3D 함수와는 다르다
    /// </summary>
    public T InstantiateUIForm3D<T>(string UIObjectName, GameObject parentObj, Camera targetCamera, string parentName = "DM_Headup", string UIRoot = "UI Root", bool billboard = true) where T : UIForm, new()
    {
        // Unregistered copy attached to the child named parentName, using targetCamera or the C4
        // camera for billboarding; it is not added to list_3dui.
        T form = null;
        GameObject newObject = __uiForm_Load_Instantiate(UIObjectName, UIRoot);

        if (newObject == null)
            return form;

        form = newObject.AddComponent<T>();

        if (form == null)
            return null;

        NGUITools.SetActive(form.UIObject, true);

        form.Owner = this;

        form.BindUIControls();
        form.BindUIEvents();
        form.Init();
        form.SetControl();

		Transform pTransParent = null;

		if (null != parentObj)
		{
			pTransParent = parentObj.transform;
		}

        SetParent_UIForm3D(form.transform, pTransParent, parentName, targetCamera, billboard);

        return form;
    }

    /// <summary>
    /// Unregistered copy under the "DM_Headup" child of parentObj. It is added to list_3dui, so
    /// language change, refresh and the head-up and label toggles reach it.
    /// </summary>
    public T InstantiateUIForm3D<T>(string UIObjectName, GameObject parentObj, string UIRoot = "UI Root") where T : UIForm, new()
    {
        T form = null;
        GameObject newObject = __uiForm_Load_Instantiate(UIObjectName, UIRoot);

        if (newObject == null)
            return form;

        form = newObject.AddComponent<T>();

        if (form == null)
            return null;

        NGUITools.SetActive(form.UIObject, true);

        form.Owner = this;

        form.BindUIControls();
        form.BindUIEvents();
        form.Init();
        form.SetControl();

        list_3dui.Add(form);

        SetParent_UIForm3D(form.transform, parentObj.transform, "DM_Headup");

        return form;
    }

    /// <summary>
    /// Uses a pooled object of the given kind and reuses a component already on it, yet binding and
    /// Init run again on every acquire. The form joins list_3dui.
    /// </summary>
    public T InstantiateUIForm3D_from_recycler<T>(int kind, GameObject parentObj, string UIRoot = "UI Root") where T : UIForm, new()
    {
        T form = null;
        GameObject newObject = __uiForm_Load_Instantiate_from_recycler(kind, UIRoot);

        if (newObject == null)
            return form;

        form = newObject.GetComponent<T>();

        if (null == form)
            form = newObject.AddComponent<T>();

        if (form == null)
            return null;

        NGUITools.SetActive(form.UIObject, true);

        form.Owner = this;

        form.BindUIControls();
        form.BindUIEvents();
        form.Init();
        form.SetControl();

        list_3dui.Add(form);

        SetParent_UIForm3D(form.transform, parentObj.transform, "DM_Headup");

        return form;
    }

    /// <summary>
    /// Pooled version placed at a world position under parentObj, also added to list_3dui.
    /// </summary>
    public T InstantiateUIForm3DPosition_from_recycler<T>(int kind, GameObject parentObj, Vector3 position, string UIRoot = "UI Root") where T : UIForm, new()
    {
        T form = null;
        GameObject newObject = __uiForm_Load_Instantiate_from_recycler(kind, UIRoot);

        if (newObject == null)
            return form;

        form = newObject.GetComponent<T>();

        if (null == form)
            form = newObject.AddComponent<T>();

        if (form == null)
            return null;

        NGUITools.SetActive(form.UIObject, true);

        form.Owner = this;

        form.BindUIControls();
        form.BindUIEvents();
        form.Init();
        form.SetControl();

        list_3dui.Add(form);

        SetParent_UIForm3DPosition(form.transform, parentObj.transform, position);

        return form;
    }
    #endregion

    /// <summary>
    /// Sets the flag that Android_Escape checks first; swipes and GlobalEscape are not blocked by
    /// it.
    /// </summary>
    public void BlockEscapeButton(bool block)
    {
        _blockEscape = block;
    }

    /// <summary>
    /// Without a camera, the form is attached at zero offset to the named child, or to pParent when
    /// the child is missing. It is turned toward the C4 camera when billboarding, then scaled, and
    /// the result is false. With a camera, the child's world position is projected to the screen
    /// and turned into a UI position, and the result is true.
    /// </summary>
    public bool SetParent_UIForm2D(Transform pUITransform, Transform pParent, string ParentName = "DM_Headup", Camera pCamera = null, bool billboard = true)
    {
        if (pUITransform == null || pParent == null)
            return false;
        Transform Find = ParentName == string.Empty ? pParent : pParent.FindChildRecursive(ParentName);
        if (Find == null)
            Find = pParent;

        if (pCamera == null)
        {
            if (billboard)
            {
                if (pCamera)
                    pUITransform.forward = pCamera.transform.forward;
                else if (GameCameraController.Instance != null)
                {

                    Camera targetCamera = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C4);

                    if (null != targetCamera)
                    {
                        pUITransform.forward = targetCamera.transform.forward;
                    }
                }
            }

            pUITransform.parent = Find;
            pUITransform.localPosition = Vector3.zero;

            SetParent_UIForm2DScale(ref pUITransform, pCamera);
            return false;
        }

        //함대 존 위치를 스크린 좌표로 변경
        Vector3 ScreenPos = pCamera.WorldToScreenPoint(Find.position);

        if (!SetUICameraPos(pUITransform, ScreenPos))
        {
            // Used when no NGUI camera exists: screen pixels are turned into UIRoot units. For a
            // 1920x1080 screen with fitHeight and manualHeight 720, the factor is 720 / 1080,
            // about 0.667, and the virtual size is 1280x720. The screen point (960, 540) gives
            // (960 - 640, 540 - 360) x 0.667, about (213, 120), at z -2.
            Vector3 vResolve = Vector3.zero;

            float fMultipleVal = 1.0f;

            UIRoot uiRoot = GameObject.FindObjectOfType<UIRoot>();

            if( uiRoot != null )
            {
                if( true == uiRoot.fitHeight )
                {
                    fMultipleVal = (float)uiRoot.manualHeight / Screen.height;
                    vResolve.x = Screen.width * fMultipleVal;
                    vResolve.y = uiRoot.manualHeight;
                }
                else
                {
                    fMultipleVal = (float)uiRoot.manualWidth / Screen.width;
                    vResolve.x = uiRoot.manualWidth;
                    vResolve.y = Screen.height * fMultipleVal;
                }
            }

            Vector3 vCurPos = Vector3.zero;

            vCurPos.x = ScreenPos.x - (vResolve.x / 2);
            vCurPos.y = ScreenPos.y - (vResolve.y / 2);

            vCurPos.x = vCurPos.x * fMultipleVal;
            vCurPos.y = vCurPos.y * fMultipleVal;

            vCurPos.z = -2f;
            pUITransform.localPosition = vCurPos;

            return true;
        }

        return true;
    }

    /// <summary>
    /// Converts the screen point through the NGUI camera and sets world z to -1, then zeroes the
    /// local z under the current parent.
    /// </summary>
    private bool SetUICameraPos(Transform uiTransform, Vector3 screenPos)
    {
        Camera nguiCamera = PublicMethod.GetNGUICamera();
        if (nguiCamera == null)
            return false;

        Vector3 vWorldPos = nguiCamera.ScreenToWorldPoint(screenPos);
        vWorldPos.z = -1f;
        uiTransform.position = vWorldPos;
        uiTransform.localPosition = new Vector3(uiTransform.localPosition.x, uiTransform.localPosition.y, 0);
        return true;
    }

    /// <summary>
    /// UIAnchor로 붙이기 위한 예외처리 
    /// </summary>
    /// <param name="pUITransform"></param>
    /// <param name="pParent"></param>
    /// <param name="ParentName"></param>
    /// <param name="pCamera"></param>
    void SetParent_UIForm3D(Transform pUITransform, Transform pParent, string ParentName = "DM_Headup", Camera pCamera = null, bool billboard = true)
    {
        // Attaches at zero local offset to the named descendant of pParent, or to pParent when
        // none is found. When billboarding, the form faces the given camera or the C4 camera; the
        // stage scale is applied last.
        if (pUITransform == null || pParent == null)
            return;

        Transform Find = ParentName == string.Empty ? pParent : pParent.FindChildRecursive(ParentName);

        if (billboard)
        {
            if (pCamera)
                pUITransform.forward = pCamera.transform.forward;
            else if (GameCameraController.Instance != null)
            {
                Camera targetCamera = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C4);

                if (null != targetCamera)
                {
                    pUITransform.forward = targetCamera.transform.forward;
                }
            }
        }

        if (!Find)
        {
            pUITransform.parent = pParent;
        }
        else
        {
            pUITransform.parent = Find;
        }

        pUITransform.localPosition = Vector3.zero;

        SetParent_UIForm3DScale(ref pUITransform);
    }

    /// <summary>
    /// Parents under pParent or the scene root, faces the given camera or the C4 camera, then sets
    /// the world position; when pCamera is null, GameCameraController and its C4 camera must exist.
    /// </summary>
    void SetParent_UIForm3DPosition(Transform pUITransform, Transform pParent, Vector3 position, Camera pCamera = null)
    {
        if (pUITransform == null)
            return;

        if (pParent == null)
        {
            pUITransform.parent = null;
        }
        else
        {
            pUITransform.parent = pParent;
        }

        if (pCamera)
            pUITransform.forward = pCamera.transform.forward;
        else
            pUITransform.forward = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C4).transform.forward;

        pUITransform.position = position;

        SetParent_UIForm3DScale(ref pUITransform);
    }
	
	/// <summary>
	/// Uniform scale by stage. Replay, radar replay and intro double the base to 0.013, field and
	/// world map keep 0.0065, and any other stage, or a missing GameMain or state, uses 0.033.
	/// </summary>
	void SetParent_UIForm2DScale(ref Transform pUITransform, Camera pCamera = null)
    {
		float scale = 0.0065f;

		if (null != GameMain.Instance)
		{
			Framework.CFSM.CoState curState = GameMain.Instance.GetCurCoState();

			if (null != curState)
			{
				if (curState.stateName.Equals("ReplayBattleStage_Radar") || curState.stateName.Equals("ReplayBattleStage") || curState.stateName.Equals("IntroStage"))
				{
					scale = scale * 2.0f;

				}
				else if (curState.stateName.Equals("FieldStage") || curState.stateName.Equals("WorldMapStage"))
				{
					scale = 0.0065f;
				}
				else
				{
					scale = 0.033f;
				}
			}
			else
			{
				scale = 0.033f;
			}
		}
		else
		{
			scale = 0.033f;
		}

        pUITransform.localScale = new Vector3(scale, scale, scale);
    }
	
	/// <summary>
	/// Same stage table as SetParent_UIForm2DScale.
	/// </summary>
	void SetParent_UIForm3DScale(ref Transform pUITransform)
    {
		float scale = 0.0065f;

		if (null != GameMain.Instance)
		{
			Framework.CFSM.CoState curState = GameMain.Instance.GetCurCoState();

			if (null != curState)
			{
				if (curState.stateName.Equals("ReplayBattleStage_Radar") || curState.stateName.Equals("ReplayBattleStage") || curState.stateName.Equals("IntroStage"))
				{
					scale = scale * 2.0f;
				}
				else if (curState.stateName.Equals("FieldStage") || curState.stateName.Equals("WorldMapStage"))
				{
					scale = 0.0065f;
				}
				else
				{
					scale = 0.033f;
				}
			}
			else
			{
				scale = 0.033f;
			}
		}
		else
		{
			scale = 0.033f;
		}

		pUITransform.localScale = new Vector3(scale, scale, scale);
	}

    #region 스택관리
    /// <summary>
    /// Loads or reuses the form by name, then pushes it.
    /// </summary>
    public void Push_UI<T>(string uiName) where T : UIForm, new()
    {
        T form = GetUIForm<T>(uiName);
        if (null != form)
        {
            Push_UI(form);
        }
    }

    /// <summary>
    /// Opens the form and pushes it, so Pop_UI closes forms in the reverse order of pushing.
    /// </summary>
    public void Push_UI(UIForm ui)
    {       
        if ( null == ui ) return;

        ui.Open();
        _UIStack.Push(ui);
    }

    /// <summary>
    /// Pops and closes the top form; on an empty stack, Stack.Pop throws InvalidOperationException.
    /// </summary>
    public void Pop_UI()
    {
        UIForm topUI = _UIStack.Pop();
        topUI.Close();
    }

    /// <summary>
    /// Closes every pushed form, newest first, until the stack is empty.
    /// </summary>
    public void Pop_UI_All()
    {
        UIForm topUI = null;
        while (_UIStack.Count != 0)
        {
			topUI = _UIStack.Pop();
            topUI.Close();
        }
    }
    /// <summary>
    /// Forms opened through Push_UI; closing a form another way does not take it off this stack.
    /// </summary>
    Stack<UIForm> _UIStack = new Stack<UIForm>();
    #endregion 스택관리



    /// <summary>
    /// Deactivates the "HeadupIcon" descendant that FindChildRecursive returns in each tracked 3D
    /// form; HeadUpIcon_All_Show turns it back on.
    /// </summary>
    public void HeadUpIcon_All_Hide()
    {
        for (int i = 0; i < list_3dui.Count; ++i)
        {
            if (list_3dui[i] == null)
                continue;

            Transform tr = list_3dui[i].transform.FindChildRecursive("HeadupIcon");

            if (null != tr && null != tr.gameObject)
            {
                tr.gameObject.SetActive(false);
            }
        }
    }

    public void HeadUpIcon_All_Show()
    {
        for (int i = 0; i < list_3dui.Count; ++i)
        {
            if (list_3dui[i] == null)
                continue;

            Transform tr = list_3dui[i].transform.FindChildRecursive("HeadupIcon");

            if (null != tr && null != tr.gameObject)
            {
                tr.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Same toggle for the "Active" descendant of each tracked 3D form; CastleIInfo_Label_Show
    /// reverses it.
    /// </summary>
    public void CastleIInfo_Label_Hide()
    {
        for (int i = 0; i < list_3dui.Count; ++i)
        {
            if (list_3dui[i] == null)
                continue;

            Transform tr = list_3dui[i].transform.FindChildRecursive("Active");

            if (null != tr && null != tr.gameObject)
            {
                tr.gameObject.SetActive(false);
            }
        }
    }

    public void CastleIInfo_Label_Show()
    {
        for (int i = 0; i < list_3dui.Count; ++i)
        {
            if (list_3dui[i] == null)
                continue;

            Transform tr = list_3dui[i].transform.FindChildRecursive("Active");

            if (null != tr && null != tr.gameObject)
            {
                tr.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Closes the showing dialogs, then turns the main UI off.
    /// </summary>
    public void CloseShowingDlg()
    {
        CloseShowingDlg_WithoutMainUI();

		PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);
	}

    public void CloseShowingDlg_WithoutMainUI()
    {
        // Stores the open list in _curOpenForms, replacing any snapshot taken by HideShowingDlg.
        // It then closes each form except the main bars, work info, castle and trade info, notice,
        // BlueStackDlg, fleet, navigation and important message forms, plus chat and status forms
        // in fixed-size layout. The tree, build and upgrade dialogs get SetIgnoreParentDlg before
        // they close.
        _curOpenForms = Instance.GetOpenList();

        for (int i = 0; i < _curOpenForms.Length; i++)
        {
            UIForm dlg = _curOpenForms[i];

            if (null == dlg) continue;

            if (null != dlg.GetComponent<MainTopDlg>()) continue;
            if (null != dlg.GetComponent<MainBottomDlg>()) continue;
            if (null != dlg.GetComponent<MainWorkerDlg>()) continue;
            if (null != dlg.GetComponent<MainBmButtonDlg>()) continue;
            if (dlg is N3DWorkInfoDlg) continue;
            if (dlg is CastleInfoDlg) continue;
            if (dlg is TradeCityInfoDlg) continue;
            if (dlg is RollingNoticeDlg) continue;
            if (dlg is BlueStackDlg) continue;
            if (dlg is MainFleetDlg) continue;
            if (dlg is FieldNavi) continue;
            if (dlg is ImportantMessageBoxDlg)
                continue;

            if (dlg is LordTreeDlg)
                (dlg as LordTreeDlg).SetIgnoreParentDlg();
            if (dlg is MainRoyalTreeDlg)
                (dlg as MainRoyalTreeDlg).SetIgnoreParentDlg();
            if (dlg is MainBuildDlg)
                (dlg as MainBuildDlg).SetIgnoreParentDlg();
            if (dlg is MainUpgradeDlg)
                (dlg as MainUpgradeDlg).SetIgnoreParentDlg();

            if (UIAnchor.UseFiexedSize &&
                (dlg is ChatSystemDlg || dlg is ChatIndividualDlg || dlg is StatusDlg))
                continue;

            dlg.Close();
        }
    }

    /// <summary>
    /// Hides the main UI, stores the open list in _curOpenForms and hides each form except a fixed
    /// set; MainFleetDlg stays shown outside the field stage. ShowHidingDlg undoes this from the
    /// same snapshot.
    /// </summary>
    public void HideShowingDlg(bool interfereMainBottomDlg = true)
    {
		PublicUIMethod.MainUI(false, interfereMainBottomDlg, PublicUIMethod.MAIN_UI_STATE.FREE);

		_curOpenForms = Instance.GetOpenList();

        for (int i = 0; i < _curOpenForms.Length; i++)
        {
            if (_curOpenForms[i] == null)
                continue;

            if (_curOpenForms[i].GetComponent<MainTopDlg>() != null)
                continue;
            
            if (_curOpenForms[i].GetComponent<MainBottomDlg>() != null)
                continue;

            if (_curOpenForms[i].GetComponent<MainWorkerDlg>() != null)
                continue;

            if (_curOpenForms[i].GetComponent<MainBmButtonDlg>() != null)
                continue;

            if (_curOpenForms[i] is N3DWorkInfoDlg)
                continue;

            if (_curOpenForms[i] is CastleInfoDlg)
                continue;

            if (_curOpenForms[i] is TradeCityInfoDlg)
                continue;

            if (_curOpenForms[i] is RollingNoticeDlg)
                continue;

            if (_curOpenForms[i] is BlueStackDlg)
                continue;

            if (UIAnchor.UseFiexedSize &&
                (_curOpenForms[i] is ChatSystemDlg || _curOpenForms[i] is ChatIndividualDlg || _curOpenForms[i] is StatusDlg))
                continue;

            if( GameMain.Instance != null && !GameMain.IsFieldStage && _curOpenForms[i] is MainFleetDlg )
                continue;

            _curOpenForms[i].Hide();
        }
    }

	/// <summary>
	/// Shows the forms stored by HideShowingDlg, clears the snapshot and turns the main UI back on;
	/// without a snapshot it returns before touching the main UI. The skip list differs from the
	/// hide list: CorpsStatusDlg is skipped here, while TradeCityInfoDlg and BlueStackDlg, which
	/// were not hidden, get Show.
	/// </summary>
	public void ShowHidingDlg(bool interfereMainBottomDlg = true)
	{
        if (_curOpenForms == null)
            return;

        for (int i = 0; i < _curOpenForms.Length; i++)
        {
            if (_curOpenForms[i] == null)
                continue;

            if (_curOpenForms[i].GetComponent<MainTopDlg>() != null)
                continue;

            if (_curOpenForms[i].GetComponent<MainBottomDlg>() != null)
                continue;

            if (_curOpenForms[i].GetComponent<MainWorkerDlg>() != null)
                continue;

            if (_curOpenForms[i].GetComponent<CorpsStatusDlg>() != null)
                continue;

            if (_curOpenForms[i].GetComponent<MainBmButtonDlg>() != null)
                continue;

            if (_curOpenForms[i] is N3DWorkInfoDlg)
                continue;

            if (_curOpenForms[i] is CastleInfoDlg)
                continue;

            if (_curOpenForms[i] is RollingNoticeDlg)
                continue;

            if( GameMain.Instance != null && !GameMain.IsFieldStage && _curOpenForms[i] is MainFleetDlg )
                continue;

            _curOpenForms[i].Show();
        }

        _curOpenForms = null;

		PublicUIMethod.MainUI(true, interfereMainBottomDlg, PublicUIMethod.MAIN_UI_STATE.FREE);
    }

    /// <summary>
    /// Object recorded by the head-up and position overloads of OpenUIForm3D, or set through
    /// SetPickedGameObject.
    /// </summary>
    public GameObject GetPickedGameObject()
    {
        return _pickedGo;
    }

    public void SetPickedGameObject(GameObject pickedObject)
    {
        _pickedGo = pickedObject;
    }

    #region 특수 상황에서 특수 에러 UI 를 띄우기 위한 함수
    /// <summary>
    /// Loads the alarm pop-up if needed and adds the not-yet-developed message text to it.
    /// </summary>
    public void AlramNotDevelopment_ErrorDlg()
    {
        PopUpAlarmDlg csUI = Instance.GetUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");
        csUI.Add(NTextManager.Instance.GetText("ERROR_NOT_DEVELOPMENT_YET"), "Round_Alarm", "Atlas_Common", false);
    }
    #endregion 특수 상황에서 특수 에러 UI 를 띄우기 위한 함수

    /// <summary>
    /// Example: with waitReward 0, rewards {7: 3} clear the store, move the counter to 1 and store
    /// {7: 3}; a later {7: 2, 9: 1} gives {7: 5, 9: 1}. At 1, and at 3 or above, calls only append.
    /// </summary>
    public void setBattleReward(Dictionary<int, int> bReward)
    {
        // waitReward works as a phase counter. At 0 or 2 the stored rewards are cleared and it
        // advances to 1 or 3; otherwise new rewards are appended to the current set.
        // A repeated item id adds its amount to the one already stored.
        if(waitReward == 0 || waitReward == 2)
        {
            battleRewardBk.Clear();
            ++waitReward;
        }
        Dictionary<int, int>.Enumerator itor = bReward.GetEnumerator();

        while(itor.MoveNext())
        {
            int stored = 0;
            battleRewardBk.TryGetValue(itor.Current.Key, out stored);
            battleRewardBk[itor.Current.Key] = stored + itor.Current.Value;
        }
    }

    /// <summary>
    /// dlg가 활성화 인지 체크 한다.
    /// </summary>
    /// <param name="form"></param>
    /// <returns></returns>
    public bool isShow(UIForm form)
    {
        // True only when the form is Visible and active in the hierarchy; a Visible form under an
        // inactive parent counts as not shown.
        if (null == form)
            return false;

        if (!form.Visible || !form.gameObject.activeInHierarchy)
            return false;

        return true;
    }

    /// <summary>
    /// UI가 Depth가 기본 인지 여부 !!
    /// </summary>
    /// <returns></returns>
    public bool IsDefaultDepth()
    {
        // True when no non-static form is open, the state in which CheckOpenForms puts LastDepth
        // back to 100.
        for (int i = 0; i < list_uiOpened.Count; ++i)
        {
            if (list_uiOpened[i] != null && !list_uiOpened[i].IsStatic)
            {
                return false;
            }
        }
        return true;
    }


    /// <summary>
    /// Maps a dialog name to its type. isFind true only searches the registry; false also loads the
    /// dialog when it is missing. The name is passed on as the object name, and a few entries pair
    /// a name with a differently named type, such as "ShipColor_Dlg" with ShipColorDlg or
    /// "InputDummyDlg" with InputBlockDlg. An unknown name returns null.
    /// </summary>
    public UIForm GetDlg(string dlgName, bool isFind = true)
	{
        UIForm dlg = null;

        switch (dlgName)
        {
            case "MainBottomDlg":
                dlg = isFind ? FindUIForm<MainBottomDlg>(dlgName) : GetUIForm<MainBottomDlg>(dlgName);
                break;
            case "MainTopDlg":
                dlg = isFind ? FindUIForm<MainTopDlg>(dlgName) : GetUIForm<MainTopDlg>(dlgName);
                break;
            case "MainBuildSelectDlg":
                dlg = isFind ? FindUIForm<MainBuildSelectDlg>(dlgName) : GetUIForm<MainBuildSelectDlg>(dlgName);
                break;
            case "WallRepairDlg":
                dlg = isFind ? FindUIForm<WallRepairDlg>(dlgName) : GetUIForm<WallRepairDlg>(dlgName);
                break;
            case "MainBuildDlg":
                dlg = isFind ? FindUIForm<MainBuildDlg>(dlgName) : GetUIForm<MainBuildDlg>(dlgName);
                break;
            case "AccelerationDlg":
                dlg = isFind ? FindUIForm<AccelerationDlg>(dlgName) : GetUIForm<AccelerationDlg>(dlgName);
                break;
            case "LordInfoDlg":
                dlg = isFind ? FindUIForm<LordInfoDlg>(dlgName) : GetUIForm<LordInfoDlg>(dlgName);
                break;
            case "LordReNameDlg":
                dlg = isFind ? FindUIForm<LordReNameDlg>(dlgName) : GetUIForm<LordReNameDlg>(dlgName);
                break;
            case "MonsterInfoDlg":
                dlg = isFind ? FindUIForm<MonsterInfoDlg>(dlgName) : GetUIForm<MonsterInfoDlg>(dlgName);
                break;
            case "RepairDlg":
                dlg = isFind ? FindUIForm<RepairDlg>(dlgName) : GetUIForm<RepairDlg>(dlgName);
                break;
            case "MailReport_MonterNoteDlg":
                dlg = isFind ? FindUIForm<MailReport_MonterNoteDlg>(dlgName) : GetUIForm<MailReport_MonterNoteDlg>(dlgName);
                break;
            case "MainDetailShipDlg":
				dlg = isFind ? FindUIForm<MainDetailShipDlg>(dlgName) : GetUIForm<MainDetailShipDlg>(dlgName);
                break;
            case "ShipColor_Dlg":
				dlg = isFind ? FindUIForm<ShipColorDlg>(dlgName) : GetUIForm<ShipColorDlg>(dlgName);
                break;
            case "WareHouseCityInfoDlg":
				dlg = isFind ? FindUIForm<WareHouseCityInfoDlg>(dlgName) : GetUIForm<WareHouseCityInfoDlg>(dlgName);
                break;
            case "MainFieldSelectDlg":
				dlg = isFind ? FindUIForm<MainFieldSelectDlg>(dlgName) : GetUIForm<MainFieldSelectDlg>(dlgName);
                break;
            case "LordSkillDetailDlg":
                dlg = isFind ? FindUIForm<LordSkillDetailDlg>(dlgName) : GetUIForm<LordSkillDetailDlg>(dlgName);
                break;
            case "LordTreeDlg":
                dlg = isFind ? FindUIForm<LordTreeDlg>(dlgName) : GetUIForm<LordTreeDlg>(dlgName);
                break;
            case "IntelligenceAgencyMainDlg":
				dlg = isFind ? FindUIForm<IntelligenceAgencyMainDlg>(dlgName) : GetUIForm<IntelligenceAgencyMainDlg>(dlgName);
                break;
            case "IntelligenceAgencyPageDlg":
                dlg = isFind ? FindUIForm<IntelligenceAgencyPageDlg>(dlgName) : GetUIForm<IntelligenceAgencyPageDlg>(dlgName);
                break;
            case "MainRoyalDetailDlg_2":
                dlg = isFind ? FindUIForm<MainRoyalDetailDlg>(dlgName) : GetUIForm<MainRoyalDetailDlg>(dlgName);
                break;
            case "MainRoyalTreeDlg_2":
                dlg = isFind ? FindUIForm<MainRoyalTreeDlg>(dlgName) : GetUIForm<MainRoyalTreeDlg>(dlgName);
                break;
            case "RoyalSocietyDlg_2":
                dlg = isFind ? FindUIForm<RoyalSocietyDlg>(dlgName) : GetUIForm<RoyalSocietyDlg>(dlgName);
                break;
            case "TradeCityLobbyDlg":
                dlg = isFind ? FindUIForm<TradeCityLobbyDlg>(dlgName) : GetUIForm<TradeCityLobbyDlg>(dlgName);
                break;
            case "TradeCityFreightDlg":
                dlg = isFind ? FindUIForm<TradeCityFreightDlg>(dlgName) : GetUIForm<TradeCityFreightDlg>(dlgName);
                break;
            case "MailListDlg":
                dlg = isFind ? FindUIForm<MailListDlg>(dlgName) : GetUIForm<MailListDlg>(dlgName);
                break;
            case "WareHouseRecommendDlg":
				dlg = isFind ? FindUIForm<WareHouseRecommendDlg>(dlgName) : GetUIForm<WareHouseRecommendDlg>(dlgName);
                break;
            case "MainItemDlg":
                dlg = isFind ? FindUIForm<MainItemDlg>(dlgName) : GetUIForm<MainItemDlg>(dlgName);
                break;
            case "MainUpgradeDlg":
                dlg = isFind ? FindUIForm<MainUpgradeDlg>(dlgName) : GetUIForm<MainUpgradeDlg>(dlgName);
                break;
            case "GamblingDiceDlg_2":
                dlg = isFind ? FindUIForm<GamblingDiceDlg_2>(dlgName) : GetUIForm<GamblingDiceDlg_2>(dlgName);
                break;
            case "MessageBoxDlg":
                dlg = isFind ? FindUIForm<MessageBoxDlg>(dlgName) : GetUIForm<MessageBoxDlg>(dlgName);
                break;
            case "IntelligenceSkillInfoPopupDlg":
                dlg = isFind ? FindUIForm<IntelligenceSkillInfoPopupDlg>(dlgName) : GetUIForm<IntelligenceSkillInfoPopupDlg>(dlgName);
                break;
            case "ManualBattleTutorialDlg":
                dlg = isFind ? FindUIForm<ManualBattleTutorialDlg>(dlgName) : GetUIForm<ManualBattleTutorialDlg>(dlgName);
                break;
            case "BattleReplayDlg02":
                dlg = isFind ? FindUIForm<BattleReplayDlg02>(dlgName) : GetUIForm<BattleReplayDlg02>(dlgName);
                break;
            case "Hangar_Dlg":
                dlg = isFind ? FindUIForm<Hangar_Dlg>(dlgName) : GetUIForm<Hangar_Dlg>(dlgName);
                break;
            case "ShipUpgrade2Dlg":
                dlg = isFind ? FindUIForm<ShipUpgrade2Dlg>(dlgName) : GetUIForm<ShipUpgrade2Dlg>(dlgName);
                break;
            case "MissileFactoryDetailDlg":
                dlg = isFind ? FindUIForm<MissileFactoryDetailDlg>(dlgName) : GetUIForm<MissileFactoryDetailDlg>(dlgName);
                break;
            case "FieldScoutDlg_2":
                dlg = isFind ? FindUIForm<FieldScoutDlg>(dlgName) : GetUIForm<FieldScoutDlg>(dlgName);
                break;
            case "Popup_Hangar_2":
                dlg = isFind ? FindUIForm<Popup_Hangar>(dlgName) : GetUIForm<Popup_Hangar>(dlgName);
                break;
            case "QuestsDlg": // 퀘스트창
                dlg = isFind ? FindUIForm<QuestsDlg>(dlgName) : GetUIForm<QuestsDlg>(dlgName);
                break;
            case "UnderBunkerDlg": // 벙커
                dlg = isFind ? FindUIForm<UnderBunkerDlg>(dlgName) : GetUIForm<UnderBunkerDlg>(dlgName);
                break;
            case "GuildMenuDlg_new": // NEW 길드
                dlg = isFind ? FindUIForm<GuildMenuDlg_new>(dlgName) : GetUIForm<GuildMenuDlg_new>(dlgName);
                break;
            case "AirportApronDlg": // 전투기
                dlg = isFind ? FindUIForm<AirportApronDlg>(dlgName) : GetUIForm<AirportApronDlg>(dlgName);
                break;
            case "MainBarrackDlg": // 병영
                dlg = isFind ? FindUIForm<MainBarrackDlg>(dlgName) : GetUIForm<MainBarrackDlg>(dlgName);
                break;
            case "MissileFactoryDlg": // 제조소
                dlg = isFind ? FindUIForm<MissileFactoryDlg>(dlgName) : GetUIForm<MissileFactoryDlg>(dlgName);
                break;
            case "MainShipyardDlg": // 조선소
                dlg = isFind ? FindUIForm<MainShipyardDlg>(dlgName) : GetUIForm<MainShipyardDlg>(dlgName);
                break;
            case "MainAirFactoryDlg": // 비행공장
                dlg = isFind ? FindUIForm<MainAirFactoryDlg>(dlgName) : GetUIForm<MainAirFactoryDlg>(dlgName);
                break;
            case "MainItemPopupDlg":
                dlg = isFind ? FindUIForm<MainItemPopupDlg>(dlgName) : GetUIForm<MainItemPopupDlg>(dlgName);
                break;
			case "GetDailyItemDlg":
				dlg = isFind ? FindUIForm<GetDailyItemDlg>(dlgName) : GetUIForm<GetDailyItemDlg>(dlgName);
				break;
			case "GetItemPackageDlg":
				dlg = isFind ? FindUIForm<GetItemPackageDlg>(dlgName) : GetUIForm<GetItemPackageDlg>(dlgName);
				break;
            case "ShipUpgradeDlg":
                // Both "ShipUpgradeDlg" and "ShipUpgrade2Dlg" resolve to the ShipUpgrade2Dlg type
                // and are told apart by object name.
                dlg = isFind ? FindUIForm<ShipUpgrade2Dlg>(dlgName) : GetUIForm<ShipUpgrade2Dlg>(dlgName);
                break;
            case "SkillUpgrade_popup":
                dlg = isFind ? FindUIForm<ShipUpgradePopupDlg>(dlgName) : GetUIForm<ShipUpgradePopupDlg>(dlgName);
                break;
            case "AttackOrganizationDlg_Monster":
                dlg = isFind ? FindUIForm<AttackOrganizationDlg_Monster>(dlgName) : GetUIForm<AttackOrganizationDlg_Monster>(dlgName);
                break;
            case "AttackOrganizationDlg_Resource": // 자원 점령
                dlg = isFind ? FindUIForm<AttackOrganizationDlg_Resource>(dlgName) : GetUIForm<AttackOrganizationDlg_Resource>(dlgName);
                break;
            case "AttackOrganizationDlg_Carrier": // 공용 항모
                dlg = isFind ? FindUIForm<AttackOrganizationDlg_Carrier>(dlgName) : GetUIForm<AttackOrganizationDlg_Carrier>(dlgName);
                break;
            case "AttackOrganizationDlg_Deploy": // 주둔
                dlg = isFind ? FindUIForm<AttackOrganizationDlg_Deploy>(dlgName) : GetUIForm<AttackOrganizationDlg_Deploy>(dlgName);
                break;
            case "AttackOrganizationDlg_Isle": // 점령
                dlg = isFind ? FindUIForm<AttackOrganizationDlg_Isle>(dlgName) : GetUIForm<AttackOrganizationDlg_Isle>(dlgName);
                break;
            case "AttackOrganizationDlg_MilSpt": // 지원
                dlg = isFind ? FindUIForm<AttackOrganizationDlg_MilSpt>(dlgName) : GetUIForm<AttackOrganizationDlg_MilSpt>(dlgName);
                break;
            case "AttackOrganizationDlg_Rally": // 집결
                dlg = isFind ? FindUIForm<AttackOrganizationDlg_Rally>(dlgName) : GetUIForm<AttackOrganizationDlg_Rally>(dlgName);
                break;
            case "AttackOrganizationDlg_Strike": // 공격
                dlg = isFind ? FindUIForm<AttackOrganizationDlg_Strike>(dlgName) : GetUIForm<AttackOrganizationDlg_Strike>(dlgName);
                break;
            case "AttackOrganizationDlg_Trade": // 교역
                dlg = isFind ? FindUIForm<AttackOrganizationDlg_Trade>(dlgName) : GetUIForm<AttackOrganizationDlg_Trade>(dlgName);
                break;
            case "BlackMarketDlg":
                dlg = isFind ? FindUIForm<BlackMarketDlg>(dlgName) : GetUIForm<BlackMarketDlg>(dlgName);
                break;
            case "MonsterInfo_Dlg":
                dlg = isFind ? FindUIForm<MonsterInfo_Dlg>(dlgName) : GetUIForm<MonsterInfo_Dlg>(dlgName);
                break;
            case "Mail_BattleReportDlg":
                dlg = isFind ? FindUIForm<Mail_BattleReportDlg>(dlgName) : GetUIForm<Mail_BattleReportDlg>(dlgName);
                break;
            case "KeyItemBuyPopupDlg":
                dlg = isFind ? FindUIForm<KeyItemBuyPopupDlg>(dlgName) : GetUIForm<KeyItemBuyPopupDlg>(dlgName);
                break; 
            case "MainHangarDlg":
                dlg = isFind ? FindUIForm<MainHangarDlg>(dlgName) : GetUIForm<MainHangarDlg>(dlgName);
                break;
            case "InputDummyDlg":
                dlg = isFind ? FindUIForm<InputBlockDlg>(dlgName) : GetUIForm<InputBlockDlg>(dlgName);
                break; 
            case "BattleReplayTutorialDlg_new":
                dlg = isFind ? FindUIForm<BattleReplayTutorialDlg_new>(dlgName) : GetUIForm<BattleReplayTutorialDlg_new>(dlgName);
                break;
			case "CarriersShipyardDlg":
				dlg = isFind ? FindUIForm<CarriersShipyardDlg>(dlgName) : GetUIForm<CarriersShipyardDlg>(dlgName);
				break;
			case "IndustryDlg_new":
				dlg = isFind ? FindUIForm<IndustryDlg_new>(dlgName) : GetUIForm<IndustryDlg_new>(dlgName);
				break;
            case "WorkshopItemSelectDlg":
                dlg = isFind ? FindUIForm<WorkshopItemSelectDlg>(dlgName) : GetUIForm<WorkshopItemSelectDlg>(dlgName);
                break;
            case "WareHouseMainDlg":
                // "WareHouseMainDlg" uses the WareHouseCityInfoDlg type, as "WareHouseCityInfoDlg"
                // does, so only the object name separates them.
                dlg = isFind ? FindUIForm<WareHouseCityInfoDlg>(dlgName) : GetUIForm<WareHouseCityInfoDlg>(dlgName);
                break;
            case "GuildJoinPopupDlg":
                dlg = isFind ? FindUIForm<GuildJoinPopupDlg>(dlgName) : GetUIForm<GuildJoinPopupDlg>(dlgName);
                break;
            case "GuildMarketDlg":
                dlg = isFind ? FindUIForm<GuildMarketDlg>(dlgName) : GetUIForm<GuildMarketDlg>(dlgName);
                break;
            case "Popup_UpgradeAircraft":
                dlg = isFind ? FindUIForm<Popup_UpgradeAircraft>(dlgName) : GetUIForm<Popup_UpgradeAircraft>(dlgName);
                break;
            case "BonusShipEventPopUpDlg":
                dlg = isFind ? FindUIForm<BonusShipEventPopUpDlg>(dlgName) : GetUIForm<BonusShipEventPopUpDlg>(dlgName);
                break;
           
        }
        return dlg;
	}
}

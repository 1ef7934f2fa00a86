/*
 * Base MonoBehaviour for UI forms. It holds the visibility, type and static/child flags that the
 * owning UIFormManager reads, and it routes Open, Close, Delete and resource loading through that
 * owner. Open runs OpenInitialize once per instance. The Open overload that takes earlier forms
 * closes them, and Close_End reopens them after the close callbacks run. Derived forms call
 * BindControl<T> with an enum whose member names match child object names; this fills
 * _usedTransArray so each enum value indexes its Transform, and the BindEvent, GetControl, SetText
 * and similar helpers look controls up by that index. Most of these setters swallow exceptions, so
 * a missing control is silently skipped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Datas;
using NDream;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// UIForm의 모태
/// </summary>
public class UIForm : MonoBehaviour
{
    #region Member Variables
    public delegate void CloseFunc();
    /// <summary>
    /// Public close callback, run first in Close_End, before the private one and before earlier
    /// forms are reopened.
    /// </summary>
    public CloseFunc _closeFunc = null;
    /// <summary>
    /// Set only by WaitForClose and invoked by Close_End after _closeFunc; the lambda clears this
    /// field when it runs.
    /// </summary>
    private System.Action _closeFuncPrivate = null;

    /// <summary>
    /// Stored by SetCallBack and invoked by the base Refresh.
    /// </summary>
    protected EventDelegate.Callback callBack;
    /// <summary>
    /// Every Open, Close, Delete and Load_* call goes through this manager, so it must be assigned
    /// before any of them or they throw NullReferenceException.
    /// </summary>
    public UIFormManager Owner;

    /// <summary>
    /// Always true in the base class; derived forms override it to opt out.
    /// </summary>
    public virtual bool NeedOpenAnimation
    {
        get
        {
            return true;
        }
    }

    public bool IsEscLock = false;

    //현재의 derived UI의 zpos
    private float visible_zpos = 0.0f;
    //invisible일때의 derived UI의 zpos. 이부분을 이용하여 보이거나 안보이게 한다.
    private float invisible_zpos = -100.0f;

    /// <summary>
    /// Set to true by BindUIControls.
    /// </summary>
    protected bool isBindControl = false;

    //static UI라서 UIManager에서 Destroy하지 않는다.
    private bool m_bIsStatic = false;

    private bool m_bIsChild = false;

    private bool m_ignoreDeviceEsc = false;

    private bool m_ignoreOpenCheck = false;

    private eUIType m_eUIType = eUIType.UI_MAX;    //목적은 UT_MAIN만 동시에 열지 못한다가 목적이니 eUIType.UT_MAIN보다 더 많은 값으로 초기화 시킴

    #endregion

    public eUIType UIType
    {
        get { return m_eUIType; }
        set { this.m_eUIType = value; }
    }

    public bool IsStatic
    {
        get { return m_bIsStatic; }
        protected set { this.m_bIsStatic = value; }
    }

    public bool IsChild
    {
        get { return m_bIsChild; }
        set { this.m_bIsChild = value; }
    }

    /// <summary>
    /// android의 esc키 무시여부. 몇개의 창만 예외적으로 esc키를 무시하고 다른 esc처리 이벤트를 상속받을 수 있다. 예를들어 loading system등. 이 플래그는 priority queue의 정렬에도 영향을 끼친다. 
    /// </summary>
    public bool ignoreDeviceEsc
    {
        get { return m_ignoreDeviceEsc; }
        set { m_ignoreDeviceEsc = value; }
    }

    //loading system에 의하여 여러 패바 오픈이 누적되는데 이에 대하여 패바오픈을 무시하여 복수개의 동일 직렬화된 이벤트 시퀀스를 동시에 실행하는 문제를 해결함.
    public bool ignoreOpenCheck
    {
        get { return m_ignoreOpenCheck; }
        set { m_ignoreOpenCheck = value; }
    }

    //처음 열린 UI 확인용. Awake 에서 가장 먼저 SetActive(false) 하므로 Awake에서는 불가능
    public bool IsFirstOpen
    {
        get;
        set;
    }

    /// <summary>
    /// Caches the transform and resets Visible, AlwaysUpdate and UseOpenCloseAnimation to false. An
    /// override that skips base.Awake leaves myTransform null until BindUIControls runs, and Hide
    /// or Show would then throw.
    /// </summary>
    public virtual void Awake()
    {
        this.myTransform = this.transform;
        this.Visible = false;
        this.AlwaysUpdate = false;
        this.UseOpenCloseAnimation = false;

        // Nothing in this class clears the flag again.
        IsFirstOpen = true;
    }

    //다이얼로그 이펙트 및 기타 애니메이션을 위함
    //무조건 ownUIAni에 애니 컴포넌트를 추가하도록 해야함
    public UIAnimation UIAni
    {
        get;
        set;
    }

    public GameObject UIObject
    {
        get { return this.gameObject; }
    }

    protected Transform myTransform;
    public Transform MyTransform
    {
        get { return myTransform; }
    }

    private bool m_bVisible;
    //visible을 바꾸는 루틴은 __uiform_open, __uiform_close이다. 그 이외에는 이를 오버라이딩하는 경우가 없다고 가정한다.
    public bool Visible
    {
        set { m_bVisible = value; }
        get { return m_bVisible; }
    }

    public bool AlwaysUpdate
    {
        get;
        set;
    }

    public bool UseOpenCloseAnimation
    {
        get;
        set;
    }

    /// <summary>
    /// Set by the first Open and never reset here, so OpenInitialize runs at most once per instance
    /// even across close and reopen.
    /// </summary>
    private bool m_bOpenInitialize = false;
    public bool IsOpenInitialize { get { return m_bOpenInitialize; } }

    private bool m_bShowSingleUI = false;
    public bool IsShowSingleUI { get { return m_bShowSingleUI; } set { m_bShowSingleUI = value; } }

    #region Control, Event 를 자동으로 생성  -  Uses Enum

    /// <summary>
    /// enum 으로 검색 하기 위해 리스트에 미리 입력수 만큼 입력한다.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    protected List<Transform> _usedTransArray;

    /// <summary>
    /// Marks the form as bound and caches the transform even if Awake has not run yet.
    /// </summary>
    public virtual void BindUIControls()
    {
        this.isBindControl = true;

        if (MyTransform == null)
            myTransform = this.transform;
    }

    public virtual void BindUIEvents()
    {

    }

    public virtual void Init()
    {

    }

    #region UIHelp

    /// <summary>
    /// Defaults to 1 and is remembered by BindHelp, so every Open rebinds help with the index last
    /// passed.
    /// </summary>
    private int helpIndex = 1;
    protected virtual void BindHelp(int index = 1)
    {
        this.helpIndex = index;
        HelpFormManager.SetHelpToolTip(this, index);
        HelpFormManager.SetHelpPopup(this, index);
        HelpFormManager.SetHelpGuide(this, this.helpIndex);
    }
    #endregion

    /// <summary>
    /// Defaults to the GameObject name; derived forms may override it.
    /// </summary>
    public virtual string DlgName()
    {
        return this.name;
    }

    /// <summary>
    /// 객체들의 이벤트 등록
    /// </summary>
    public virtual void SetControl() { }

    #endregion

    //DM매니저가 이 함수를 호출해서 비주얼 오픈 플래그를 조작한다.
    public virtual void UIUpdate()
    {
    }

    /// <summary>
    /// Order: register the open with Owner, run OpenInitialize on the first open only, start the
    /// quest guide keyed by this object's name, then rebind help with the stored index.
    /// </summary>
    public virtual void Open()
    {
        Owner.__uiForm_open(this);
        if (false == this.m_bOpenInitialize)
        {
            this.m_bOpenInitialize = true;
            this.OpenInitialize();
        }

        // The quest is looked up by gameObject.name, so renaming the object changes which guide
        // starts.
        NrTSingleton<QuestGuideManager>.Instance.StartQuestGuide(NrTSingleton<QuestGuideManager>.Instance.GetStartQuest(this.gameObject.name));

        BindHelp(this.helpIndex);
    }

    /// <summary>
    /// Unlike Open(), this skips the quest guide and help binding; it closes the given forms and
    /// keeps them so Close_End can reopen them.
    /// </summary>
    public virtual void Open(UIForm[] pPrevUIForms)
    {
        Owner.__uiForm_open(this);
        if (false == this.m_bOpenInitialize)
        {
            this.m_bOpenInitialize = true;
            this.OpenInitialize();
        }

        ClosePrevUIForms(pPrevUIForms);
    }

    public virtual void ReleaseProcess()
    {
    }

    /// <summary>
    /// Releases the DlgFXAnimEvent component if the object has one; otherwise it does nothing.
    /// </summary>
    public virtual void CloseProcess()
    {
        DlgFXAnimEvent dlgFXAnimEvent = GetComponent<DlgFXAnimEvent>();
        if (null != dlgFXAnimEvent)
        {
            dlgFXAnimEvent.Release();
        }
    }

    public virtual void Close()
    {
        // Close_End is passed as the completion callback, so the close callbacks and the reopening
        // of earlier forms run when the manager calls it.
        Owner.__uiForm_close(this, Close_End);
    }

    public virtual void onClick_Escape()
    {
        this.Close();
    }

    /// <summary>
    /// Order matters: the public callback, then the WaitForClose callback, then earlier forms are
    /// reopened.
    /// </summary>
    public virtual void Close_End()
    {
        if (_closeFunc != null) _closeFunc();
        if (_closeFuncPrivate != null) _closeFuncPrivate();

        OpnePrevUIForms();
    }

    public virtual void CloseToTime(float time)
    {
        // MonoBehaviour.Invoke finds the method by its name string, so renaming Close would stop
        // this delayed close from firing.
        base.Invoke("Close", time);
    }

    public virtual void Delete()
    {
        Owner.__uiForm_Delete(this);
    }

    public virtual void OpenInitialize()
    {
    }

    public virtual GameObject Load_Instantiate(string UIObjectName, string UIRoot = "UI Root (2D)")
    {
        return Owner.__uiForm_Load_Instantiate(UIObjectName, UIRoot);
    }

    public virtual GameObject Load_Non_Instantiate(string UIObjectName)
    {
        return Owner.__uiForm_Load_Non_Instantiate(UIObjectName);
    }

    /// <summary>
    /// Hides by pushing z to -100 and keeps x and y; a form at (10, 20, 0) moves to (10, 20, -100).
    /// The GameObject stays active.
    /// </summary>
    virtual public void Hide()
    {
        Visible = false;

        MyTransform.position = new Vector3(MyTransform.position.x, MyTransform.position.y, invisible_zpos); //z를 안보이게
    }

    /// <summary>
    /// Restores z to 0; Hide and Show are the only places here that move z.
    /// </summary>
    virtual public void Show()
    {
        Visible = true;
        MyTransform.position = new Vector3(MyTransform.position.x, MyTransform.position.y, visible_zpos); //z를 visible하게
    }

    virtual public void OnLanguageChange()
    {
    }

    virtual public void OnGridJumpTargetFromQuestGuide(int index)
    {
    }

    /// <summary>
    /// Base forms have no infinity grid; the quest-guide hooks below are no-ops unless overridden.
    /// </summary>
    virtual public ScrollGrid.InfinityGrid GetInfinityGrid()
    {
        return null;
    }

    virtual public KeyValuePair<int, int> GetInfinityGridItemIndexByKind(ScrollGrid.InfinityGrid infinityGrid, int itemKind)
    {
        // (-1, -1) is the not-found result.
        return new KeyValuePair<int, int>(-1, -1);
    }

    #region PrevUIForms

    /// <summary>
    /// Held from ClosePrevUIForms until OpnePrevUIForms; a second Open(UIForm[]) before closing
    /// replaces the list.
    /// </summary>
    private UIForm[] prevUIForms;

    private void ClosePrevUIForms(UIForm[] pPrevUIForms)
    {
        // Stored even when null, which clears any earlier list.
        this.prevUIForms = pPrevUIForms;
        if (this.prevUIForms == null)
            return;

        for (int i = 0; i < this.prevUIForms.Length; ++i)
        {
            // Null entries are skipped both when closing and when reopening.
            if (this.prevUIForms[i] == null)
                continue;

            this.prevUIForms[i].Close();
        }
    }

    private void OpnePrevUIForms()
    {
        if (this.prevUIForms == null)
            return;

        for (int i = 0; i < this.prevUIForms.Length; ++i)
        {
            if (this.prevUIForms[i] == null)
                continue;

            // Reopens through the parameterless Open, so these forms run their quest guide and
            // help binding again.
            this.prevUIForms[i].Open();
        }

        // Cleared so a later close of this form does not reopen them a second time.
        this.prevUIForms = null;
    }

    #endregion

    #region Event Function

    //Event 설정
    static public void BindEvent(Component _control, EventDelegate.Callback _del)
    {
        // Null controls, and components that are none of the four handled types, are silently
        // ignored. The false argument makes the delegate persistent rather than one-shot.
        if (null == _control)
            return;

        if (_control is UIButton)
            EventDelegate.Add((_control as UIButton).onClick, _del, false);
        else if (_control is UIToggle)
            EventDelegate.Add((_control as UIToggle).onChange, _del, false);
        else if (_control is UISlider)
            EventDelegate.Add((_control as UISlider).onChange, _del, false);
        else if (_control is UIInput)
            EventDelegate.Add((_control as UIInput).onChange, _del, false);
    }

    /// <summary>
    /// Attaches pressDel to the button's onPress list; it does nothing if the control is missing or
    /// the T component is not a UIButton.
    /// </summary>
    public void BindButtonHover<T>(Enum pEnum, EventDelegate.Callback pressDel)
    {
        Transform trans = this.GetTransform(pEnum);
        if (null == trans)
            return;

        T control = trans.GetComponent<T>();
        if (null == control)
            return;

        if (control is UIButton)
            EventDelegate.Add((control as UIButton).onPress, pressDel, false);
    }

    #endregion

    #region Control Search Function
    /// <summary>
    /// If UIObject is null, asks UIPanelCache for a panel named after this form's type before the
    /// lookup; GetControl still returns null in that case.
    /// </summary>
    public void BindControl<T>(ref T _control, string _name) where T : UnityEngine.Component
    {
        //prebatch
        if ((this.UIObject) == null)
        {
            UIPanelCache.GetPanel(this.GetType().ToString(), "UI Root (2D)");
        }

        _control = this.GetControl<T>(_name);
    }

    /// <summary>
    /// Leaves _control unchanged and logs an error if the named child is missing or has no T
    /// components. A ComponentIdx at or beyond the number of components throws.
    /// </summary>
    static public void BindControl<T>(Transform trans, ref T _control, string _name, int ComponentIdx = 0) where T : UnityEngine.Component
    {
        Transform child = trans.GetChild(_name);

        T[] control_list = null;
        if (child != null)
        {
            control_list = child.gameObject.GetComponents<T>();
        }

        // control_list is null only when the child was not found.
        if (control_list == null)
        {
            WDebug.FLogError(string.Format("{0} 이름의 Prefab에서 {1}를 찾을 수 없습니다. 프리펩을 확인해주세요", trans.name, _name));
            return;
        }

        if (control_list.Length <= 0)
        {
            WDebug.FLogError(string.Format("Not Find Control___{0}___{1}", trans.name, _name));
            return;
        }
        _control = control_list[ComponentIdx];
    }

    public void BindPanel(ref UIPanel _panel, string _name, string _UIRoot = "UI Root (2D)")
    {
        _panel = UIPanelCache.GetPanel(_name, _UIRoot);
    }

    /// <summary>
    /// Returns null when the object is gone or the child is missing; it returns GetComponent's
    /// result when the child lacks a T.
    /// </summary>
    public T GetControl<T>(string name) where T : Component
    {
        if ((this.UIObject) == null)
            return null;

        Transform child = this.MyTransform.GetChild(name);
        if (child == null)
        {
            WDebug.FLogError("Not Find Child");
            return null;
        }

        return child.gameObject.GetComponent<T>();
    }

    /// <summary>
    /// T must be an enum. Without PreUIBind, the list is grown with null slots by the number of
    /// enum values and RecursiveFind fills the slot at each member's value with the descendant of
    /// the same name. For example, a 5-member enum on a null list gives 5 nulls, and a later
    /// 3-member enum on that list pads it to 8.
    /// </summary>
    protected void BindControl<T>()
    {
        if (!typeof(T).IsEnum)
        {
            WDebug.FLogError("T must be an enumerated type");
            return;
        }

        //PreUIBind가 붙어 있다면 자동 찾기 필요 없음
        PreUIBind preUIBind = this.GetComponent<PreUIBind>();

        // With PreUIBind, the list is replaced by a copy of its prebuilt TransArray and no
        // hierarchy search happens.
        if (null == preUIBind)     //Prefab제작 시 붙이지 않고 레거시코드가 돌아간다면 동적 
        {
            int size = Enum.GetValues(typeof(T)).Length;
            if (null == this._usedTransArray)
            {
                this._usedTransArray = new List<Transform>(size);
            }
            else
            {
                size += this._usedTransArray.Count;
            }

            if (this._usedTransArray.Count < size)
            {
                this._usedTransArray.Capacity = size;
                // The new array holds only nulls, so slots whose names are never found stay null
                // and lookups on them return null.
                this._usedTransArray.AddRange(new Transform[size - this._usedTransArray.Count]);
            }

            RecursiveFind<T>(MyTransform);
        }
        else //static prefab에 붙인 각각의 UI
        {
            this._usedTransArray = new List<Transform>();
            this._usedTransArray.AddRange(preUIBind.TransArray);
        }
    }

    /// <summary>
    /// Enum 에 저장된 Component 의 이벤트를 지정함
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="pEnum"></param>
    /// <param name="pCallBack"></param>
    protected void BindEvent<T>(Enum pEnum, EventDelegate.Callback pCallBack) where T : Component
    {
        // Does nothing if the enum slot is empty or the object has no T.
        Transform pTrans = this.GetTransform(pEnum);
        if (null == pTrans)
            return;

        T control = pTrans.GetComponent<T>();
        if (null == control)
            return;

        BindEvent(control, pCallBack);
    }

    /// <summary>
    /// Binds pCallBack to the control under pEnum, whichever of UIButton, UIToggle, UISlider or
    /// UIInput it is.
    /// </summary>
    protected void BindEvent(Enum pEnum, EventDelegate.Callback pCallBack)
    {
        Transform pTrans = this.GetTransform(pEnum);
        if (null == pTrans)
            return;

        // Tries UIButton, UIToggle, UISlider, then UIInput, and the first one found wins. If none
        // is present, null is passed and the static BindEvent ignores it.
        Component control = pTrans.GetComponent<UIButton>();
        if (null == control) control = pTrans.GetComponent<UIToggle>();
        if (null == control) control = pTrans.GetComponent<UISlider>();
        if (null == control) control = pTrans.GetComponent<UIInput>();

        BindEvent(control, pCallBack);
    }

    /// <summary>
    /// Sets pCallBack as the click handler of the object under pEnum (the headup icons' handlers
    /// take the clicked object).
    /// </summary>
    protected void BindEvent(Enum pEnum, UIEventListener.VoidDelegate pCallBack)
    {
        Transform pTrans = this.GetTransform(pEnum);
        if (null == pTrans)
            return;

        // Assignment replaces any earlier onClick handler, whereas the EventDelegate overloads
        // append.
        UIEventListener.Get(pTrans.gameObject).onClick = pCallBack;
    }

    /// <summary>
    /// As BindEvent&lt;T&gt;(pEnum, pCallBack), on the ComponentIdx-th T of the control (the
    /// first is 0).
    /// </summary>
    protected void BindEvent<T>(Enum pEnum, EventDelegate.Callback pCallBack, int ComponentIdx) where T : Component
    {
        Transform pTrans = this.GetTransform(pEnum);
        if (null == pTrans)
            return;

        // An index at or beyond the number of T components is ignored.
        T[] controls = pTrans.GetComponents<T>();
        if (controls.Length <= ComponentIdx)
            return;

        BindEvent(controls[ComponentIdx], pCallBack);
    }

    /// <summary>
    /// Sets onClick on the T component's object, replacing any handler already there; does nothing
    /// if the T is missing.
    /// </summary>
    protected void BindEvent<T>(Enum pEnum, UIEventListener.VoidDelegate pCallBack) where T : Component
    {
        Transform pTrans = this.GetTransform(pEnum);
        if (null == pTrans)
            return;

        T control = pTrans.GetComponent<T>();
        if (null == control)
            return;

        GameObject controlObject = control.gameObject;
        UIEventListener.Get(controlObject).onClick = pCallBack;
    }

    /// <summary>
    /// Depth-first, starting with pTrans itself. A name must equal an enum member name exactly, and
    /// a later node with the same name overwrites an earlier match. An enum value not below the
    /// list size makes the write throw; the finally block still walks the children, and then the
    /// exception propagates.
    /// </summary>
    protected void RecursiveFind<T>(Transform pTrans)
    {
        if (null == pTrans)
            return;

        try
        {
            if (Enum.IsDefined(typeof(T), pTrans.name))
            {
                int index = (int)Enum.Parse(typeof(T), pTrans.name);
                this._usedTransArray[index] = pTrans;
            }
        }
        finally
        {
            int childCount = pTrans.childCount;
            for (int i = 0; i < childCount; ++i)
                RecursiveFind<T>(pTrans.GetChild(i));
        }
    }

    /// <summary>
    /// Adds every T found in the subtree, self first and then depth-first, to pList.
    /// </summary>
    protected void RecursiveFind<T>(Transform pTrans, ref List<T> pList)
    {
        if (null == pTrans)
            return;

        try
        {
            T control = pTrans.GetComponent<T>();

            if (control != null)
            {
                pList.Add(control);
            }
        }
        finally
        {
            int childCount = pTrans.childCount;
            for (int i = 0; i < childCount; ++i)
                RecursiveFind<T>(pTrans.GetChild(i), ref pList);
        }
    }

    /// <summary>
    /// Unboxes the enum to int; a null list, an out-of-range value or an enum whose underlying type
    /// is not int all fall into the catch and return null.
    /// </summary>
    protected Transform GetTransform(Enum pEnum)
    {
        try
        {
            return this._usedTransArray[(int)(System.ValueType)pEnum];
        }
        catch
        {
            return null;
        }
    }

    // The same lookups by the index the enum stands for, for the forms that pass (int)Components.X.
    protected Transform GetTransform(int index)
    {
        // This int overload checks bounds explicitly instead of catching.
        if (this._usedTransArray == null || index < 0 || index >= this._usedTransArray.Count)
            return null;
        return this._usedTransArray[index];
    }

    protected T GetControl<T>(int index) where T : Component
    {
        Transform trans = this.GetTransform(index);
        return null == trans ? null : trans.GetComponent<T>();
    }

    protected GameObject GetGameObject(int index)
    {
        Transform trans = this.GetTransform(index);
        return null == trans ? null : trans.gameObject;
    }

    protected T GetControl<T>(Enum pEnum) where T : Component
    {
        Transform trans = this.GetTransform(pEnum);
        if (null == trans)
            return null;

        return trans.GetComponent<T>();
    }

    /// <summary>
    /// Sets onClick only when the T component is a UIButton, replacing any earlier handler.
    /// </summary>
    protected void BindEvent_3DButton<T>(Enum pEnum, UIEventListener.VoidDelegate _del)
    {
        Transform pTrans = this.GetTransform(pEnum);
        if (null == pTrans)
            return;

        T control = pTrans.GetComponent<T>();
        if (null == control)
            return;

        Component _control = control as Component;
        if (null == _control)
            return;

        if (_control is UIButton)
            UIEventListener.Get(_control.gameObject).onClick = _del;
    }

    /// <summary>
    /// An empty slot throws inside the try and so also returns null.
    /// </summary>
    protected GameObject GetGameObject(Enum pEnum)
    {
        try
        {
            return this._usedTransArray[(int)(System.ValueType)pEnum].gameObject;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Unlike the enum overload, this one logs an error naming the missing child.
    /// </summary>
    public GameObject GetGameObject(string name)
    {
        if ((this.UIObject) == null)
            return null;

        Transform child = this.MyTransform.GetChild(name);
        if (child == null)
        {
            WDebug.FLogError(string.Format("Not Find Child - {0}", name));
            return null;
        }

        return child.gameObject;
    }

    #endregion

    #region GameObject util

    /// <summary>
    /// Reads activeSelf, so a child of an inactive parent can still report true; missing objects
    /// give false.
    /// </summary>
    protected bool IsActive(Enum pEnum)
    {
        try
        {
            return this.GetGameObject(pEnum).activeSelf;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Missing objects are ignored.
    /// </summary>
    protected void SetActive(Enum pEnum, bool pValue)
    {
        try
        {
            this.GetGameObject(pEnum).SetActive(pValue);
        }
        catch
        {
        }
    }

    #endregion

    #region Control Util

    /// <summary>
    /// Without the separator flag, 1234567 is written as "1234567".
    /// </summary>
    protected void SetText(Enum pEnum, int value, bool isThousandSeparateString = false)
    {
        string newValue = string.Empty;
        if (isThousandSeparateString)
        {
            newValue = PublicUIMethod.ThousandSeparateString(value);
        }
        else
        {
            newValue = value.ToString();
        }
        this.SetText(pEnum, newValue);
    }

    protected void SetText(Enum pEnum, long value, bool isThousandSeparateString = false)
    {
        string newValue = string.Empty;
        if (isThousandSeparateString)
        {
            newValue = PublicUIMethod.ThousandSeparateString(value);
        }
        else
        {
            newValue = value.ToString();
        }
        this.SetText(pEnum, newValue);
    }

    /// <summary>
    /// A missing slot, or a slot without a UILabel, is silently ignored.
    /// </summary>
    protected void SetText(Enum pEnum, string pText)
    {
        try
        {
            this.GetControl<UILabel>(pEnum).text = pText;
        }
        catch
        {
        }
    }

    protected void SetTextColor(Enum pEnum, Color color)
    {
        try
        {
            this.GetControl<UILabel>(pEnum).color = color;
        }
        catch
        {
        }
    }

    /// <summary>
    /// Finds the label under pEnum's object by the child named pEnum2.ToString(), the enum member
    /// name. Returns that label, or null if either object is missing.
    /// </summary>
    protected UILabel SetTextColor(Enum pEnum, Enum pEnum2, Color color)
    {
        GameObject parentObject = this.GetGameObject(pEnum);
        if (parentObject == null)
            return null;
        UILabel label = NkUtil.GetChild<UILabel>(parentObject, pEnum2.ToString());
        if (label != null)
            label.color = color;
        return label;
    }

    /// <summary>
    /// Returns an empty string when the label cannot be found.
    /// </summary>
    protected string GetText(Enum pEnum)
    {
        try
        {
            return this.GetControl<UILabel>(pEnum).text;
        }
        catch
        {
            return string.Empty;
        }
    }

    protected void SetSprite(Enum pEnum, string pSpriteName)
    {
        try
        {
            this.GetControl<UISprite>(pEnum).spriteName = pSpriteName;
        }
        catch
        {
        }
    }

    //tooltip
    protected void SetTooltip(Enum pEnum, string titleStr, string descStr, eHelpPivot tooltipPivot = eHelpPivot.Right, bool titleLocale = false, bool descLocale = false)
    {
        // A BoxCollider sized to the widget is added only when none exists, so the widget can
        // receive tooltip events; an existing collider keeps its size. Each call replaces
        // onTooltip with a new GuideToolTip.
        UIWidget pControl = this.GetControl<UIWidget>(pEnum);

        if (pControl)
        {
            if (pControl.gameObject.GetComponent<BoxCollider>() == null)
            {
                BoxCollider col = pControl.gameObject.AddComponent<BoxCollider>();
                col.size = pControl.localSize;
                col.center = NGUIMath.GetPivotOffset2(pControl.pivot) * -Vector2.one * pControl.localSize * 0.5f;
            }
            List<ToolTipData> __var = new List<ToolTipData>();
            __var.Add(new ToolTipData(titleStr, descStr, string.Empty, pControl, tooltipPivot, ToolTipData.BGType.Normal, 0, Vector2.zero, titleLocale, descLocale));
            GuideToolTip t = new GuideToolTip(__var, pControl);
            UIEventListener.Get(pControl.gameObject).onTooltip = t.OnTooltip;
        }
    }
    //item tooltip
    protected ItemToolTip SetItemTooltip(Enum pEnum, string spriteName, int itemKind, Vector2 offset = default(Vector2), UIAtlas atlas = null)
    {
        // If an atlas is given, it is applied before the tooltip setup.
        UISprite pControl = this.GetControl<UISprite>(pEnum);

        if (pControl)
        {
            if (atlas != null)
            {
                pControl.atlas = atlas;
            }
            return this.SetItemTooltip(pControl, spriteName, itemKind, offset);
        }
        return null;
    }

    protected ItemToolTip SetItemTooltip(UISprite sprite, string spriteName, int itemKind, Vector2 vec2, UIAtlas atlas = null)
    {
        // The collider is added before the item lookup, so it remains even when the item kind is
        // unknown.
        if (sprite.gameObject.GetComponent<BoxCollider>() == null)
        {
            BoxCollider col = sprite.gameObject.AddComponent<BoxCollider>();
            col.size = sprite.localSize;
            col.center = NGUIMath.GetPivotOffset2(sprite.pivot) * -Vector2.one * sprite.localSize * 0.5f;
        }

        ItemInfoData itemInfo = ItemInfo.Find(itemKind);

        // An unknown item kind returns null without setting a tooltip.
        if (itemInfo == null)
            return null;

        // An empty spriteName takes both atlas and icon from the item data; otherwise only the
        // sprite name changes and the current atlas is kept.
        if (spriteName == string.Empty)
        {
            sprite.atlas = AtlasManager.Instance.Get(itemInfo.IconAtlas);
            sprite.spriteName = itemInfo.Icon;
        }
        else
        {
            sprite.spriteName = spriteName;
        }

        ItemToolTip t = new ItemToolTip(itemKind, sprite, vec2);

        // Replaces any earlier onTooltip handler on this sprite.
        UIEventListener.Get(sprite.gameObject).onTooltip = t.OnTooltip;

        return t;
    }

    protected void SetEnableCollider(Enum pEnum, bool enable)
    {
        try
        {
            this.GetControl<UnityEngine.Collider>(pEnum).enabled = enable;
        }
        catch
        {
        }
    }

    protected void SetSpriteGray(Enum pEnum, bool isGray)
    {
        try
        {
            this.GetControl<UISprite>(pEnum).gray = isGray;
        }
        catch
        {
        }
    }

    protected void UpdateSpriteAnchor(Enum pEnum)
    {
        try
        {
            this.GetControl<UISprite>(pEnum).UpdateAnchors();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Writes the texture name to the UITextureLocalize component's value; a missing control is
    /// ignored.
    /// </summary>
    protected void SetUITexture(Enum pEnum, string textureName)
    {
        try
        {
            UITextureLocalize control = this.GetControl<UITextureLocalize>(pEnum);
            control.value = textureName;
        }
        catch
        {
        }
    }

    protected void SetSprite(Enum pEnum, string atlasname, string pSpriteName)
    {
        try
        {
            UISprite control = this.GetControl<UISprite>(pEnum);
            // The atlas is resolved by name through AtlasManager before the sprite name is set.
            control.atlas = AtlasManager.Instance.Get(atlasname);
            control.spriteName = pSpriteName;
        }
        catch
        {
        }
    }

    protected void SetSpriteColor(Enum pEnum, Color color, bool pIsSanp = false)
    {
        try
        {
            this.GetControl<UISprite>(pEnum).color = color;
            // When pIsSanp is true, MakePixelPerfect runs after the colour change.
            if (pIsSanp)
            {
                this.GetControl<UISprite>(pEnum).MakePixelPerfect();
            }
        }
        catch
        {
        }
    }

    protected void SetSlider(Enum pEnum, float value)
    {
        try
        {
            UISlider control = this.GetControl<UISlider>(pEnum);

            // Clamps to 0..1, so 1.5 becomes 1, -0.2 becomes 0 and 0.4 is unchanged.
            if (value > 1)
            {
                value = 1f;
            }
            else if (value < 0)
            {
                value = 0;
            }

            control.value = value;
        }
        catch
        {
        }
    }

    #endregion

    public void LookAtCamera_3DUI(Camera pCamera)
    {
        if (null == pCamera)
            return;

        if (null == gameObject)
            return;

        // Copies the camera's forward direction, so the form faces the same way as the camera
        // rather than pointing at the camera's position.
        transform.forward = pCamera.transform.forward;
    }

    /// <summary>
    /// UIForm이 실제로 사용된 상태에서 호출 하고 싶을경우 CallBack 함수를 등록할수 있다.
    /// </summary>
    /// <param name="pCallBack"></param>
    public void SetCallBack(EventDelegate.Callback pCallBack)
    {
        // Replaces any earlier callback; only one is kept.
        callBack = pCallBack;
    }

    /// <summary>
    /// Refresh만 호출 할 경우 CallBack을 호출 하지 않는 경우가 있다.
    /// </summary>
    public virtual void Refresh()
    {
        // Overrides that do not call base.Refresh skip the callback.
        if (null != callBack)
            callBack();
    }

    /// <summary>
    /// RefreshResources() 의 경우는 Refresh 호출, CallBack을 호출 한다.
    /// </summary>
    public virtual void RefreshResources()
    {
        // Virtual dispatch means a derived Refresh runs here.
        this.Refresh();
    }

    /// <summary>
    /// Records parentObj with the manager, even when it is null. It then places the form under
    /// parentObj's "DM_Headup" descendant, or under parentObj itself when there is none, faces it
    /// along the C4 camera and applies the local position and scale. Finally it detaches the form.
    /// </summary>
    public void SetParent(GameObject parentObj, Vector3 localePos, Vector3 localScale)
    {
        if (transform == null)
            return;

        UIFormManager.Instance.SetPickedGameObject(parentObj);

        if (parentObj == null)
        {
            // With no parent, local and world coordinates coincide, so localePos is used as a
            // world position.
            transform.parent = null;
            transform.forward = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C4).transform.forward;
            transform.localPosition = localePos;
            transform.localScale = localScale;
            return;
        }

        Transform child = parentObj.transform.FindChildRecursive("DM_Headup");
        if (null == child)
        {
            transform.parent = parentObj.transform;
        }
        else
        {
            // An inactive headup anchor leaves the form where it was; only the picked object has
            // been recorded.
            if (child.gameObject.activeInHierarchy == false) return;

            transform.parent = child;
        }

        //bug description: NGUI 같은 프레임 워크는 billboard처리가 되지 않는다. 그래서 tooltip으로 덩치가 큰 3d text는 다른 object에 쉽게 가려지기도 한다.
        transform.forward = GameCameraController.Instance.GetCamera(GameCameraController.CameraLayerType.C4).transform.forward;
        transform.localPosition = Vector3.zero;

        transform.localPosition = localePos;
        transform.localScale = localScale;

        // Detaching keeps the world pose, so the form stays where the anchor put it but no longer
        // follows it.
        transform.parent = null;
    }

    public void SetFowardDepth(UIForm dlg, int extraDepth = 0)
    {
        // Places this form just above dlg; with dlg at depth 10 and extraDepth 2, this form's
        // panels start at 13.
        SetPanelDepth(dlg.GetPanelDepth() + extraDepth + 1);
    }

    /// <summary>
    /// Needs a UIPanel on this object. Every panel under it, including inactive ones and itself, is
    /// sorted by depth and renumbered consecutively from depth; for example, depths 5, 7 and 20
    /// with depth 13 become 13, 14 and 15. List.Sort is unstable, so panels with equal depth may
    /// swap.
    /// </summary>
    public void SetPanelDepth(int depth)
    {
        UIPanel pPanel = GetComponent<UIPanel>();
        if (null == pPanel)
            return;

        UIPanel[] pPanels = GetComponentsInChildren<UIPanel>(true);
        List<UIPanel> pUIPanelList = new List<UIPanel>(pPanels);
        pUIPanelList.Sort((UIPanel panel1, UIPanel panel2) =>
        {
            return panel1.depth.CompareTo(panel2.depth);
        });

        for (int i = 0; i < pUIPanelList.Count; ++i)
        {
            pUIPanelList[i].depth = depth + i;
        }
    }

    /// <summary>
    /// Shifts every panel, including inactive ones, down by amount; for example, 13, 14 and 15
    /// minus 3 give 10, 11 and 12. It does nothing without a UIPanel on this object.
    /// </summary>
    public void DecreasePanelDepth(int amount)
    {
        UIPanel pPanel = GetComponent<UIPanel>();
        if (null == pPanel)
            return;

        UIPanel[] pPanels = GetComponentsInChildren<UIPanel>(true);
        List<UIPanel> pUIPanelList = new List<UIPanel>(pPanels);
        pUIPanelList.Sort((UIPanel panel1, UIPanel panel2) =>
        {
            return panel1.depth.CompareTo(panel2.depth);
        });

        for (int i = 0; i < pUIPanelList.Count; ++i)
        {
            pUIPanelList[i].depth -= amount;
        }
    }

    /// <summary>
    /// Returns 0 when this object has no UIPanel; child panels are not consulted.
    /// </summary>
    public int GetPanelDepth()
    {
        UIPanel pPanel = GetComponent<UIPanel>();
        if (null == pPanel)
            return 0;

        return pPanel.depth;
    }

    /// <summary>
    /// Public route to the protected IsStatic setter.
    /// </summary>
    public void SetStatic(bool bStatic)
    {
        IsStatic = bStatic;
    }

    #region Wait functions

    /// <summary>
    /// Coroutine that yields one frame at a time until Close_End runs, and ends at once if the
    /// object is inactive. Each call replaces _closeFuncPrivate, so only the latest waiter is
    /// released and an earlier one keeps looping.
    /// </summary>
    public IEnumerator WaitForClose()
    {
        if (gameObject.activeSelf == false)
            yield break;

        bool isOpen = true;

        _closeFuncPrivate = () =>
        {
            isOpen = false;
            _closeFuncPrivate = null;
        };

        while (true == isOpen)
        {
            yield return null;
        }
    }

    #endregion

    #region Gray, Normal 지원

    /// <summary>
    /// Disables the button, grays the sprite and turns the label gray, first saving the label's
    /// colour. A label already in GrayLabelList is left alone, so repeated calls keep its original
    /// colour. With applyChild set, it recurses through the whole subtree.
    /// </summary>
    public void SetGray(GameObject go, bool applyChild = false)
    {
        UIButton pBtn = go.GetComponent<UIButton>();
        if (null != pBtn)
        {
            pBtn.enabled = false;
        }

        UISprite pSprite = go.GetComponent<UISprite>();
        if (null != pSprite)
        {
            pSprite.gray = true;
        }

        UILabel pLabel = go.GetComponent<UILabel>();
        if (null != pLabel)
        {
            if (false == this.GrayLabelList.ContainsKey(pLabel))
            {
                this.GrayLabelList.Add(pLabel, new Color(pLabel.color.r, pLabel.color.g, pLabel.color.b, pLabel.color.a));
                pLabel.color = Color.gray;
            }
        }

        if (false == applyChild)
            return;

        for (int i = 0, iCnt = go.transform.childCount; i < iCnt; ++i)
        {
            SetGray(go.transform.GetChild(i).gameObject, applyChild);
        }
    }

    /// <summary>
    /// Reverses SetGray. Labels with no saved colour keep their current colour, and a restored
    /// label's entry is removed.
    /// </summary>
    public void SetNormal(GameObject go, bool applyChild = false)
    {
        UIButton pBtn = go.GetComponent<UIButton>();
        if (null != pBtn)
        {
            pBtn.enabled = true;
        }

        UISprite pSprite = go.GetComponent<UISprite>();
        if (null != pSprite)
        {
            pSprite.gray = false;
        }

        UILabel pLabel = go.GetComponent<UILabel>();
        if (null != pLabel)
        {
            if (true == this.GrayLabelList.ContainsKey(pLabel))
            {
                pLabel.color = this.GrayLabelList[pLabel];
                this.GrayLabelList.Remove(pLabel);
            }
        }

        if (false == applyChild)
            return;

        for (int i = 0, iCnt = go.transform.childCount; i < iCnt; ++i)
        {
            SetNormal(go.transform.GetChild(i).gameObject, applyChild);
        }
    }

    //순차적으로 코드 적용되었는지 체크하기위한 코드
    public void LastUpdate() { }

    #endregion

    /// <summary>
    /// Maps each grayed label to its colour before graying; SetNormal reads and removes the entry.
    /// </summary>
    private Dictionary<UILabel, Color> GrayLabelList = new Dictionary<UILabel, Color>();
    private ePlayTween m_ePlayTween = ePlayTween.PlayTween;

    public enum ePlayTween
    {
        None,
        SkipTween,
        PlayTween,
        END
    }

    public ePlayTween IsPlayTweenOpenClose
    {
        get
        {
            return m_ePlayTween;
        }
        set
        {
            m_ePlayTween = value;
        }
    }

    public enum eUIType
    {
        UT_MAIN = 0,
        UI_POPUP,
        UI_MAX, //평소에는 사용하지 않음. 굳이 사용하는 이유는 단지 UI_MAX는 UI타입이 지정되지 않았다라는 MACRO같은 것으로 사용하기 위해서이다. 편의성을 위해
    }
}

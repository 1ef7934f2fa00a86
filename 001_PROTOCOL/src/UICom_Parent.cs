/*
 * Base class for NGUI widgets that look up their child objects by name. Awake caches the transform
 * and then calls BindControls and BindEvents in that order. A subclass therefore fills the lookup
 * table with BindControl and its enum first, then wires callbacks that read the table. BindControl
 * walks the whole hierarchy under this object and stores each child whose name matches an enum
 * member at that member's integer value. The getters index the table by the enum and turn any
 * failure into null.
 */
using System.Reflection;
using UnityEngine;
using NDream;

/// <summary>
/// UI 체계화를 위한 부모 클래스 
/// 자식 클래스에는 이 곳에 정의된 함수 몇가지를 override 해야 함
/// </summary>
public class UICom_Parent : MonoBehaviour
{
    Transform   myTransform     = null;
    protected Transform[] _usedTransArray = null;

    //-------------------------------------------//
    //  properties                               //
    //-------------------------------------------//
    public GameObject UIObject { get { return gameObject; } }
    public Transform MyTransform { get { return myTransform; } }

    //-------------------------------------------//
    // All                                       //
    //-------------------------------------------//
    protected virtual void Awake() 
    {
        myTransform    = transform;

        BindControls();
        BindEvents();
    }

    // Unity calls OnDestroy; the overrides of OnDestory run through it.
    private void OnDestroy() { OnDestory(); }
    protected virtual void OnDestory() { }
    protected virtual void BindControls(){}
    protected virtual void BindEvents(){}
    
    //-------------------------------------------//
    // 컴포넌트 바인딩                            //
    //-------------------------------------------//
    /*
     * Desc : Child View에서 자식컴포넌트들을 Bind 해줌.
     * 사용법 : 
     * protected override void BindControls()
     * {
     *    base.BindControls();
     *    BindControl<Components>(); //Components는 UI에서 사용하는 child들
     *    //있을 때는 아래처럼 사용
     *    m_sCustomLabel = GetControl<UILabel>(Components.Label_CustomText);
     *    //없을 때는 아래처럼 사용
     *    if (m_kArenaBoardList == null) { m_kArenaBoardList = GetControl<ArenaBoardList>(null); }
     * }
     */
    protected void BindControl<T>()
    {
        if(false == typeof(T).IsEnum)
        {
            WDebug.FLogError("T must be an enumerated type");
            return;
        }

        _usedTransArray = null;
        // One slot per enum member, so the enum values must run from 0 to count-1; the previous
        // table is discarded, so only one enum is bound at a time.
        _usedTransArray = new Transform[System.Enum.GetValues(typeof(T)).Length];

        // The search includes this object itself as well as every descendant.
        RecursiveFind<T>(this.UIObject.transform);
    }

    //-------------------------------------------//
    // @이벤트 바인딩                            //
    //-------------------------------------------//
    /*
     * Desc : Child View에  aux 정의한 컴포넌트들의 이벤트를 Bind 해줌.
     * 사용법 : 
     * protected override void BindEvents()
     * {
     *    base.BindEvents();
     *    BindEvent<UIButton>(Components.SpeedUp, OnClick_SpeedUp);
     * }
     */
    protected void BindEvent<T>(System.Enum pEnum, EventDelegate.Callback pCallBack) where T : Component
    {
        Transform trans = GetTransform(pEnum);
        if (trans == null) 
        { 
            return; 
        }

        var control = trans.GetComponent<T>();
        if (control == null)
        { 
            return; 
        }

        BindEvent(control, pCallBack);
    }

    public static void BindEvent(Component _control, EventDelegate.Callback _del)
    {
        if (_control == null)
            return;

        // Only these four NGUI types receive the callback, added as a non-one-shot delegate; any
        // other component is ignored silently.
        if (_control is UIButton)
            EventDelegate.Add((_control as UIButton).onClick, _del, false);
        else if (_control is UIToggle)
            EventDelegate.Add((_control as UIToggle).onChange, _del, false);
        else if (_control is UISlider)
            EventDelegate.Add((_control as UISlider).onChange, _del, false);
        else if (_control is UIInput)
            EventDelegate.Add((_control as UIInput).onChange, _del, false);
    }

    //-------------------------------------------//
    // @컴포넌트 검색                            //
    //-------------------------------------------//
    private void RecursiveFind<T>(Transform pTrans)
    {
        if (pTrans == null)
        { 
            return; 
        }

        try
        {
            // Names are matched case-sensitively against the enum names; when two objects share a
            // name, the one visited later in the depth-first walk wins.
            if (System.Enum.IsDefined(typeof(T), pTrans.name))
            {
                int value = (int)System.Enum.Parse(typeof(T), pTrans.name);
                _usedTransArray[value] = pTrans;
            }
        }
        finally
        {
            // The finally keeps the walk going into the children even when this node's lookup
            // throws; the exception still propagates afterwards.
            int childCount = pTrans.childCount;
            for (int i = 0; i < childCount; i++)
            {
                RecursiveFind<T>(pTrans.GetChild(i));
            }
        }
    }

    //-------------------------------------------//
    // GETers                                    //
    //-------------------------------------------//
    protected Transform GetTransform(System.Enum pEnum)
    {
        try
        {
            // The double cast unboxes the enum as int, which works for int-based enums; a bad
            // cast, an unbound table or an out-of-range index all give null.
            return _usedTransArray[(int)(object)pEnum];
        }
        catch
        {
            return null;
        }
    }

    protected GameObject GetGameObject(System.Enum pEnum)
    {
        try
        {
            // An unmatched entry holds null, and the resulting exception is caught, so a missing
            // child gives null.
            return _usedTransArray[(int)(object)pEnum].gameObject;
        }
        catch
        {
            return null;
        }
    }

    protected void SetActive(System.Enum pEnum, bool pValue)
    {
        try
        {
            // A missing object is ignored.
            GetGameObject(pEnum).SetActive(pValue);
        }
        catch
        {
        }
    }

    // 이건 내가 Component 찾기 귀찮아서...
    protected T GetControl<T>(System.Enum pEnum) where T : Component
    {
        Transform controlTransform = GetTransform(pEnum);
        if (controlTransform == null)
        { return null; }
        // Returns null when the child exists but has no component of type T.
        return controlTransform.GetComponent<T>();
    }
}

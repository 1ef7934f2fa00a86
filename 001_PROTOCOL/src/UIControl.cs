using NDream;
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Base for UI controls. It binds child Transforms by enum name under _Owner once, then reads them
/// by enum ordinal instead of deep-searching on each access.
/// </summary>
public class UIControl : MonoBehaviour {
    public delegate void CloseFunc();
    /// <summary>
    /// Called at the end of Close_End, after _Owner has been cleared.
    /// </summary>
    public CloseFunc _closeFunc = null;   // 다이얼로그나 전체 창이 닫히면 불러오도록.


	#region ### field & property ###
    private float visible_zpos = 0f;
    /// <summary>
    /// Hide and Show change only world z between these two values; x and y are kept.
    /// </summary>
    private float invisible_zpos = -100f;


    /// <summary>
    /// Owner
    /// </summary>
    protected GameObject _Owner = null;

	/// <summary>
	/// 컨트롤을 deep-search로 찾고 난뒤 저장해두고, GetControl() 시 번거로운 구조체 조작을 줄여주기 위해 사용.
	/// </summary>
	protected List<Transform> _usedTransArray;
	
	/// <summary>
	/// 열리 있는 Control들.
	/// </summary>
	protected bool isOpen = false;
	public bool IsOpen {
		get {
			return isOpen;
		}
	}

	private bool m_bVisible = false;
	/// <summary>
	/// Get/Set 입력 Dialog 를 보여줄 것인가. ( 카메라 시점에 맞춰 자동 계산등을 끈다. )
	/// </summary>
	/// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
	public bool Visible {
		set {
			m_bVisible = value;
		}
		get {
			return m_bVisible;
		}
	}

	private Transform myTransform;
	public Transform MyTransform {
		get {
			return myTransform;
		}
	}
	#endregion
    #region ### Override Function ###
    /// <summary>
    /// 실제 객체를 화면에 출력할 때 한 번 호출 된다..
    /// Init은 각 UI객체에서 지역 변수들을 초기화 할 때만 사용하도록 한다
    /// 객체가 생성될 때 Awake -> Start -> Init 순으로 실행 된다.
    /// 각 객체의 Instance 화가 Awake에서 이루어 지므로(본격적인 Start보다 먼저실행), 각 객체에서
    /// 다른 객체에 대한 Instance 가 필요할 수 있으므로, Init의 경우 다른 객체를 참조해서는 안된다
    /// Open시점으로 동작 순서 변경
    /// </summary>
    public virtual void Awake()
    {
        myTransform = transform;
        Visible = false;
    }
		
	/// <summary>
	/// UIForm 상속 대상이 아니면, UIControl의 가장 기본 함수인 Init을 써야함.
	/// </summary>
	public virtual void Init(GameObject Owner)
	{
		// Owner must be set before InitControls, since binding and name lookups search under
		// _Owner. Controls are initialised before events so handlers can attach to bound controls.
		_Owner = Owner;

		InitControls();
		InitEvents();
	}

	protected virtual void InitControls(){ }
	protected virtual void InitEvents(){ }
	
    /// <summary>
    /// 열리는 창에 대한 정의 - 기본적인 창 Active 및 기본 움직임들
    /// </summary>
    public virtual void Open()
	{
		isOpen = true;
	}
	
    /// <summary>
    /// 닫히려는 창에 대한 정의 -  겹버튼 사용을 막기 위해서 isPossibleTouch(bool) 값을 조정해줘야함.
    /// </summary>
    public virtual void Close()
	{
		isOpen = false;
	}
	
    /// <summary>
    /// 창이 닫혀있는 상태일 때, 단순 상태변수 초기화만 수행.
    /// </summary>
    public virtual void Close_End()
	{
		isOpen = false;
		// Owner is cleared before the callback runs, so lookups inside the callback return null.
		_Owner = null;

		if (_closeFunc != null)
			_closeFunc();
	}

	#endregion

	#region ### Bind Control Functions ###
	/// <summary>
	/// 컨트롤을 Deep-Search로 검출하고 갖고 있는다. 가급적 맨 처음에 한번만 실행되도록 하자
    /// Deep Sreach를 하므로 최대한 Init에서 하도록 하자
	/// </summary>
	protected void BindControl<T>()
	{
		// Non-enum types are logged and bind nothing.
		if (!typeof(T).IsEnum)
		{
			WDebug.FLogError("T must be an enumerated type");
			return;
		}
		
		int	nCount = Enum.GetValues(typeof(T)).Length;
		if (_usedTransArray == null)
		{
			// 수집될 컨트롤 개수만큼 기본 공간을 만든다
			_usedTransArray = new List<Transform>(nCount);
		}
		else
		{
			// Later calls grow the list by the new enum's size. For example, 3 slots plus a
			// 13-member enum gives 16, and the new slots are null.
			nCount += _usedTransArray.Count;
		}
		
		if (_usedTransArray.Count < nCount)
		{
			// 수집될 컨트롤 개수만큼 기본 공간을 만든다
			_usedTransArray.Capacity = nCount;

			Transform[] tmp = new Transform[nCount - _usedTransArray.Count];
			_usedTransArray.AddRange(tmp);
		}

		// Needs _Owner set by Init(GameObject). The search includes _Owner itself.
		RecursiveFind<T>(_Owner.transform);		
	}

	/// <summary>
	/// BindControl() 시에, _Owner가 상속 받은 객체 중에서 이름이 일치하는 컨트롤 객체를 순차적으로 갖고 있도록 하는 실행함수
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="pTrans"></param>
	protected void RecursiveFind<T>(Transform pTrans)
	{		
		if (pTrans == null)
		{
			return;
		}

		// Searches depth-first over every descendant. When two objects share a member name, the
		// last one visited wins. Names must match exactly, including case. The finally keeps the
		// children searched even if parsing throws.
		try
		{
			if (Enum.IsDefined(typeof(T), pTrans.name))
			{
				int pEnum = (int)Enum.Parse(typeof(T), pTrans.name);
				_usedTransArray[pEnum] = pTrans;
			}
		}
		finally
		{
			int iChildCount = pTrans.childCount;
			for (int i = 0; i < iChildCount; i++)
			{				
				RecursiveFind<T>(pTrans.GetChild(i));
			}
		}
	}

	/// <summary>
	/// Bind 된 이후, 단순 Components 이름으로 Control Object를 Get 하는 함수
	/// </summary>
	/// <param name="pEnum"></param>
	/// <returns></returns>
	protected Transform GetTransform(System.Enum pEnum)
	{
		try
		{
			// Unbound slots, out-of-range ordinals and enums whose underlying type is not int all
			// return null instead of throwing.
			return _usedTransArray[(int)(object)pEnum];
		}
		catch
		{
			return null;
		}
	}

	/// <summary>
	/// Bind로 정의 하지 않은 - Recursive Search든 COntorls든 - 컨트롤러에서 직접 이름을 써서 GameObject를 찾도록 한다.
	/// </summary>
	protected Transform GetTransform(string name)
	{
		try
		{
			// Deep-searches on every call; prefer the bound enum lookup in code that runs
			// repeatedly.
			return _Owner.transform.FindChildRecursive( name);
		}
		catch
		{
			return null;
		}
	}

    /// <summary>
    /// Bind를 하지 않으면, chile를 찾는 FInChild 함수를 매 순서마다 실행해야 함. 이를 최소화 할 수 있는 GetControl() 함수
    /// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="name"></param>
    /// <returns></returns>
	protected T GetControl<T>(string name) where T : Component
    {
		if( _Owner == null )
			return null;
		
		T pControl = null;		
		// Also deep-searches on each call. Returns null when the owner, the object or the
		// component is missing.
		Transform pControlTransform = _Owner.transform.FindChildRecursive( name );
		if( pControlTransform != null )
		{
			pControl = pControlTransform.GetComponent<T>();
		}
		
		return pControl;
    }
	
	/// <summary>
	/// Bind 된 이후, 단순 Components 이름으로 Control Object를 Get 하는 함수
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="pEnum"></param>
	/// <returns></returns>
	protected T GetControl<T>(System.Enum pEnum) where T : Component
	{
		Transform pControlTransform = GetTransform(pEnum);

		if( pControlTransform == null )
			return null;
		
		return pControlTransform.GetComponent<T>();
	}
	
	/// <summary>
	/// Bind를 하지 않으면, chile를 찾는 FInChild 함수를 매 순서마다 실행해야 함. 이를 최소화 할 수 있는 GetControl() 함수
	/// </summary>
	/// <param name="name"></param>
	/// <returns></returns>
	protected GameObject GetGameObject(string name)
	{
		if( _Owner == null )
			return null;
		
		GameObject rtnObj = null;
		
		Transform pControlTransform = _Owner.transform.FindChildRecursive( name );
		if( pControlTransform != null )
		{
			rtnObj = pControlTransform.gameObject;
		}
		
		return rtnObj;
	}
	
	/// <summary>
	/// Get/Set 컨트롤에 대한 컨트롤러 GameObject를 Vuber된 Component에서 얻도록 하는 함수
	/// </summary>
	/// <param name="pEnum"></param>
	/// <returns></returns>
	protected GameObject GetGameObject(Enum pEnum)
	{
		try
		{
			// An unbound slot throws on .gameObject, and that is turned into null.
			return _usedTransArray[(int)(object)pEnum].gameObject;
		}
		catch
		{
			return null;
		}
	}
	#endregion
	#region ### Binding functions ###
	/// <summary>
	/// NGUI의 컨트롤에 대한 Event 정의 - Instace 접근 없이 정의만 둘 경우, 컨트롤러에서 Instance 선언해도 의미 없음.
	/// </summary>
	public static void BindEvent(UnityEngine.Component _control, EventDelegate.Callback _del)
	{
		if (_control == null)
		{
			return;
		}
		
		// Only these four NGUI types are wired; any other component is ignored without notice.
		if (_control is UIButton)
		{
			EventDelegate.Add( (_control as UIButton).onClick, _del );
		}
		else if (_control is UIToggle)
		{
			EventDelegate.Add( (_control as UIToggle).onChange, _del );
		}
		else if (_control is UISlider)
		{
			EventDelegate.Add( (_control as UISlider).onChange, _del );
		}
		else if (_control is UIInput)
		{
			EventDelegate.Add( (_control as UIInput).onChange, _del );
		}
	}
	
	protected void BindEvent<T>(System.Enum pEnum, EventDelegate.Callback pCallBack) where T : UnityEngine.Component
	{
		Transform pControlTransform = GetTransform(pEnum);
		if( pControlTransform == null )
			return;
		T pControl = pControlTransform.GetComponent<T>();
		if (pControl == null)
			return;
		
		BindEvent(pControl, pCallBack);
	}

	/// <summary>
	/// VoidDelegate 는 UIEventListner에 있는 VoidDelegate를 이용할 때 사용.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="pEnum"></param>
	/// <param name="pCallBack"></param>
	protected void BindEvent<T>(System.Enum pEnum, UIEventListener.VoidDelegate pCallBack) where T : UnityEngine.Component
	{
		Transform pControlTransform = GetTransform(pEnum);
		if( pControlTransform == null )
			return;
		T pControl = pControlTransform.GetComponent<T>();
		if (pControl == null)
			return;
		
		// Assigns instead of adding, so this replaces any earlier click handler on that object.
		UIEventListener.Get(pControl.gameObject).onClick = pCallBack;
	}
	
	protected void BindEvent<T>(string pEnum, EventDelegate.Callback pCallBack) where T : UnityEngine.Component
	{
		Transform pControlTransform = GetTransform(pEnum);
		if( pControlTransform == null )
			return;
		T pControl = pControlTransform.GetComponent<T>();
		if (pControl == null)
			return;
		
		BindEvent(pControl, pCallBack);
	}
	#endregion
	#region ### setting function ###
	protected void SetSprite(System.Enum pEnum, string pSpriteName)
	{
		// The catch swallows a missing control, so these setters fail silently when the name or
		// slot is unbound.
		try
		{
			(GetControl<UISprite>(pEnum)).spriteName = pSpriteName;
		}
		catch
		{
		}
	}

	protected void SetSprite(System.Enum pEnum, string pAtlasName, string pSpriteName)
	{
		// The control is looked up twice, once for each property.
		try
		{
			(GetControl<UISprite>(pEnum)).atlas = AtlasManager.Instance.Get(pAtlasName);
			(GetControl<UISprite>(pEnum)).spriteName = pSpriteName;
		}
		catch
		{
		}
	}

	/// <summary>
	///  문자열로 입력하여 스프라이트 사용해야할때 예) 무기별 icon_화살표 변경 icon_화살표_개틀링빔
	/// </summary>
	/// <param name="name"></param>
	/// <param name="pSpriteName"></param>
	protected void SetSprite(string name, string pSpriteName)
	{
		try
		{
			(GetControl<UISprite>(name)).spriteName = pSpriteName;
		}
		catch
		{
		}
	}
	
	protected void SetSprite(string name, string pAtlasName, string pSpriteName)
	{
		try
		{
			(GetControl<UISprite>(name)).atlas = AtlasManager.Instance.Get(pAtlasName);
			(GetControl<UISprite>(name)).spriteName = pSpriteName;
		}
		catch
		{
		}
	}

	/// <summary>
	/// 천단위 , 사용
	/// </summary>
	protected void SetText(System.Enum pEnum, int value, bool isThousandSeparateString = false)
	{
		string inputString = string.Empty;
		if(isThousandSeparateString)
			inputString = PublicUIMethod.ThousandSeparateString(value);
		else
			inputString = value.ToString();
		SetText(pEnum, inputString);
	}

	protected void SetText(System.Enum pEnum, long value, bool isThousandSeparateString = false)
	{
		string inputString = string.Empty;
		if(isThousandSeparateString)
			inputString = PublicUIMethod.ThousandSeparateString(value);
		else
			inputString = value.ToString();
		SetText(pEnum, inputString);
	}

	protected void SetText(System.Enum pEnum, string pText)
	{
		try
		{
			(GetControl<UILabel>(pEnum)).text = pText;
		}
		catch
		{
		}
	}

    /// <summary>
	/// Text 색상 변경 targetEnum : label이 있는 컴포넌트 (e.g : Button Name) <br/>
	/// 단 UILabel이 foldout 되어 있는 구조여야함.
    /// <example>
	/// <br/>Change_TextColor((ItemDetailInfo.Components)ItemDetailInfo.Components.Btn_Move, ItemDetailInfo.Components.Btn_Move_Name, Color.red);
    /// </example>
	/// </summary>
	/// <param name="pEnum">Target enum.</param>
	/// <param name="pEnum2">대상이 되는 객체.</param>
	/// <param name="color">Color.</param>

	protected void SetTextColor(System.Enum pEnum, Color color)
	{
		try
		{
			(GetControl<UILabel>(pEnum)).color = color;
		}
		catch
		{
		}
	}


	protected UILabel SetTextColor(System.Enum pEnum, System.Enum pEnum2, Color color)
	{
		GameObject goBtn = GetGameObject(pEnum);
		if (goBtn == null)
			return null;

		// Looks for a child named after pEnum2 under the object bound to pEnum, and returns that
		// label or null.
		UILabel trans_Name = NkUtil.GetChild<UILabel>(goBtn, pEnum2.ToString());
		if (trans_Name != null)
			trans_Name.color = color;

		return trans_Name;	// 확인용..
	}


	protected void SetActive(System.Enum pEnum, bool pValue)
	{
		try
		{
			(GetGameObject(pEnum)).SetActive(pValue);
		}
		catch
		{
		}
	}

	/// <summary>
	/// UIForm 상속받지 않은 컨트롤러에서 ActiveShow, ActiveHide 명령이 일어나기 때문에 직접 접근해 효과를 준다.
	/// </summary>
	/// <param name="name"></param>
	/// <param name="pValue"></param>
	protected void SetActive(string name, bool pValue)
	{
		try
		{
			(GetGameObject(name)).SetActive(pValue);
		}
		catch
		{
		}
	}

	/// <summary>
	/// 이름으로 찾은 UILabel의 텍스트를 바꾼다.
	/// </summary>
	/// <param name="name"></param>
	/// <param name="pText"></param>
	protected void SetText(string name, string pText)
	{
		try
		{
			(GetControl<UILabel>(name)).text = pText;
		}
		catch
		{
		}
	}
	#endregion
	#region ### Visible Function ###
	/// <summary>
	/// Dialog가 파괴되지 않은 상태로 보이지 않도록 하는 방법. (전체 객체의 위치가 정상 좌표에서 벗어나게 한다)
	/// </summary>
	public virtual void Hide()
	{
		// Nothing is deactivated; only the Visible flag and the world z change.
		Visible = false;
		MyTransform.position = new Vector3(MyTransform.position.x, MyTransform.position.y, invisible_zpos);
	}

	/// <summary>
	/// Hide된 상태의 Dialog를 다시 보여지게 함. (전체 객체의 위치 좌표를 다시 돌림. )
	/// </summary>
	public virtual void Show()
	{
		Visible = true;
		MyTransform.position = new Vector3(MyTransform.position.x, MyTransform.position.y, visible_zpos);
	}
	#endregion
}

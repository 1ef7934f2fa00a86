using ValtaNix;
using System.Collections.Generic;
using UnityEngine;

/// 하위 클래스들은 InfinityGridItemInfo 위임 하위 클래스들은 내부에서 선언함
/// 
/// 최상단 항목의 1~3 Grid ( type 별 ) 정보
public class GridItem_BaseInfo : InfinityGridItemInfo
{
	public GridItem_Base.GridType m_eGridType;

	//들어온 경우 커맨드 요청해야하는지 여부에 대한 변수.
	public bool waitFieldCommand = false;

	//각종 데이터, 첫번째 markSelfData는 무조건 있다고 가정하고 작업
	public List<object> objectList = new List<object>();

	public GridItem_BaseInfo(GridItem_Base.GridType type, List<object> list)
	{
		m_eGridType = type;
		objectList = list;
	}
}

/// 최상단 항목의 1~3 Grid
public class GridItem_Base : InfinityGridItem
{
	public enum GridType
	{
		eGridTypeNone = 0,
		eGridTypeSubject = eGridTypeNone + 1,
		eGridTypeSquadron = eGridTypeSubject + 1, //부대
		eGridTypeShip = eGridTypeSquadron + 1,  // 전함
		eGridTypeArmy = eGridTypeShip + 1,  // 지상군
		eGridTypeMax = eGridTypeArmy + 1
	}

	public enum Components
	{
		Subject_Title_Bar = 0,
		Label_Subject,
		Btn_Open,
		Btn_Close
	}

	private UISprite _spShip = null;
	private GridItem_BaseInfo info;

	private long _completeTime;

	private Color32 _grayColor = new Color32(190, 190, 190, 255);

	/// 생성자
	public GridItem_Base()
	{
	}

	public GridItem_BaseInfo Info
	{
		get
		{
			return info;
		}
		set
		{
			info = value;
		}
	}

    public override void BindControls()
	{
		base.BindControls();

		this.BindControl<Components>();

	}

	protected override void BindEvents()
	{
		base.BindEvents();
	}

	/// SetGridData override
	public override void SetGridData(object[] obj)
	{
		base.SetGridData(obj);
		info = obj[1] as GridItem_BaseInfo;
		if (null == info)
			return;

        //subject
        UpdateSubjectInfo();
        SetExtensionWindow(true, 0);
	}

	/// 확장 항목 갱신
	protected override void UpdateExtWindowItem()
	{
		base.UpdateExtWindowItem();

		// One extension item is created per objectList entry, and then the same list is handed
		// over, so the count and the list must match.
		InitExtensionWindow<ExtWindowItem_Base>(info.objectList.Count);

		SetExtesionWindowItemInfo(info.objectList);
	}

	//subject 갱신
	public void UpdateSubjectInfo()
	{
		if (info == null)
			return;

		// The open and close buttons are always hidden. The title bar only stays visible for
		// Squadron, Ship and Army.
		SetActive(Components.Subject_Title_Bar, true);
		SetActive(Components.Btn_Open, false);
		SetActive(Components.Btn_Close, false);

        if (info.m_eGridType == GridType.eGridTypeSquadron)
		{
			SetText(Components.Label_Subject, NTextManager.Instance.GetText("UI_TITLE_SQUADRON"));
		}
        else if(info.m_eGridType == GridType.eGridTypeShip)
		{
			SetText(Components.Label_Subject, NTextManager.Instance.GetText("UI_TITLE_WARSHIP"));
		}
		else if (info.m_eGridType == GridType.eGridTypeArmy)
		{
			SetText(Components.Label_Subject, "지상군");
		}
        else
		{
			SetActive(Components.Subject_Title_Bar, false);
		}
	}

	//확장창 항목 중 해당 정보를 가진 항목을 찾음
	public ExtWindowItem_Base GetExtensionWindowItem(ExtWindowItem_BaseInfo extInfo)
	{
		List<ExtensionWindowItem> extlist = GetExtensionWindowItem();

		for (int i = 0; i < extlist.Count; ++i)
		{
			ExtWindowItem_Base optionalInfo = extlist[i] as ExtWindowItem_Base;
			if (optionalInfo == null)
				continue;
		
			// This compares references, so extInfo must be the very instance the item holds, not
			// an equal copy.
			if (optionalInfo.Info == extInfo)
				return optionalInfo;
		}

		return null;
	}

	//서버 패킷에 의해 갱신될 필요한 자료가 있는지 확인(표창)
	public void UpdateItem()
	{
		if (info == null)
			return;

		// Only entries that already have a built extension item are refreshed; the others are
		// skipped.
		for (int i = 0; i < info.objectList.Count; ++i)
		{
			var extInfo = info.objectList[i] as ExtWindowItem_BaseInfo;

			var optionalInfo = GetExtensionWindowItem(extInfo);
			if (optionalInfo == null)
				continue;

			//대체된 list 주소를 넘겨주고 다시 갱신하지만 아직 구조화를 하지 않았기 때문에 하위에서 별도의 처리가 필요.
			optionalInfo.UpdateItem();
		}
	}
}

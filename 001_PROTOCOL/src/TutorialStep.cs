/*
 * Defines the shared base for one step of a tutorial guide. A step carries its type, its position
 * Index inside the Parent guide, optional checkers that say whether it is already done or should
 * be cancelled, and a callback run when it starts. A caller starts a step with OnStep, then feeds
 * it events through ClearStep and CancelStep as a type plus two string values. Subclasses compare
 * those values with their own targets using ValidType, IsSame and Valid. The remaining helpers
 * find a row, or a named button inside a row, of a scrolling infinity grid so that a step can
 * point at it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public abstract class TutorialStep
{
    /// <summary>
    /// Members without an explicit value number upward from 0, so EMPTY_CLICK is 55 and the
    /// explicit values from BUILD = 56 on continue that sequence; adding a member above BUILD would
    /// give two members the same value.
    /// </summary>
    public enum TutorialStep_Type
    {
        DLGCLICK,
        RESOURCEPLATE,
        BUILDINGMENU,
        MARIGOLDTALK,
        SHIPGUIDE,
        WAIT_FOR_WORKCOMPLETE,		//일꾼배치 대기
        FIELDOBJECTGUILDE,			//필드오브젝트 
        CAMCONTROL,					//줌인, 줌아웃
        WAIT_FOR_CLICK,				//화면 클릭까지 대기. (스팟이펙트 x)
        CHECK_IN_TERRITORY,			//영지단계로 진입했는지 체크
        FOLLOW_LAUNCHING,           //출격명령까지 이탈할 수 없는 시점
        BUILDING_FOCUS,				//건물에 FOCUS
        ITEMGUIDE,					//아이템사용 퀘스트.
        WAIT_FOR_SEC,
        UNIT_ORGANIZATION,
        WAIT_FOR_UISTANDBY,
        HEADUP_ICON,
        SHIP_UPGRADE,
        FOLLOW_FIELDSHIP,
        WAIT_FOR_SHIPREPAIR,
        LORDSKILL,
        QUOTEITEM,
        QUOTEITEM_COMPLETE,
        TRADECITY,
        SHIP_ORG,
        TREASURE,
        REPLAY_EMPIRE,
        REPLAY_RESOURCE,
        ROYALSOCIETY,
        SHIPWRECK,
        TRADECITY_GUIDE,
        TRADECITY_RECOMMAND,
        DLG_CLOSE,
        RECOMMAND_CITY_NAME,
        WAIT_FOR_SHIPWRECK,         // 난파선  튜토리얼 이동후 몇초간 대기.
        WAITFORWORK,                // 대기.
        UNITFOCUS,
        ZOOMANIMATION,
        SHIPCREW_MANAGE,            // 함선 탑승자/제거 튜토리얼.
        EMPIRE_SHIP,                // 제국 -> 출진함대, !수호대정보 스팟.
        AFTER_TIME_PAST,            // 튜토리얼 퀘스트 미완료로 시간경과 이후 미션
        WAIT_FOR_PACKAGE,           // 튜토리얼 패키지 구매.
        REQ_WORK_COMPLETE,          // 일꾼배치 완료에 대한 요청
        WAIT_FOR_MAILLIST,			// 메일리스트 팝업오픈 대기
        CUTSCENE,
        QUEST_BUILDING_FOCUS,		// 건물에 FOCUS : 튜토리얼 쿼스트용
        QUESTGUIDE_STEP,			// 고정게임가이드 : 튜토리얼 쿼스트용
        CARRIERMENU,				// 캐리어 UI 선택 튜토리얼
        MANUALBATTLE_DRAG,			// 수동전투 : 1단계 드래그
        WAIT_FOR_SERVER,			// 서버 명령어를 기다릴동안 대기
        MONSTER_ORG,				// 몬스터 토벌 편성
        FIELD_DEPLOY,				// 필드 중앙함선 배치 유도.
        MANUALBATTLE_SKILLICON,		// 수동전투 : 스킬 2~3번 아이콘
        MANUALBATTLE_CHANGE_TARGET,	// 수동전투 : 타겟 변경
        CHECK_SHIP_ORG,				// 함대 편성이 되었는지 체크
        EMPTY_CLICK,				// 화면의 빈공간을 누름
        BUILD = 56,
        COMMAND_TYPE = 57,
        SERVER_EVENT = 58,
        TuteorialStep_RecvGSCommandAck = 59,
        USE_ACCELERATION = 60,
    }

    public int Index;			// 현재 가이드의 스텝번호.

    public TutorialGuide Parent;

    public delegate void VoidDelegate();

    /// <summary>
    /// When null, AlreadyCompleted reports false.
    /// </summary>
    public TutorialStepChecker CompleteChecker { get; set; }		
    /// <summary>
    /// Null entries are skipped by Canceled, and one passing checker is enough to cancel.
    /// </summary>
    public List<TutorialStepChecker> CancelChecker = new List<TutorialStepChecker>();		
    public VoidDelegate OnStartFunc { get; set; }
    /// <summary>
    /// Set once by the constructor; ValidType compares incoming event types against it.
    /// </summary>
    public TutorialStep_Type StepType { get; protected set; }
    public bool IgnorePrecondition { get; protected set; }
    public bool Clear { get; set; }
    /// <summary>
    /// False from OnStep until one frame later, when OnActive sets it.
    /// </summary>
    public bool isActiveStep = false;

    public TutorialStep(TutorialStep_Type steptype, bool ignorePrecondition = false)
    {
        this.StepType = steptype;
        this.IgnorePrecondition = ignorePrecondition;
    }

    /// <summary>
    /// Resets isActiveStep and runs OnStartFunc if one is set. It then starts OnActive, so the step
    /// becomes active only on the next frame.
    /// </summary>
    public virtual void OnStep()
    {
        isActiveStep = false;

        if (this.OnStartFunc != null)
        {
            OnStartFunc();
        }

        Util.StaticCoroutine.DoCoroutine(this.OnActive());
    }

    private IEnumerator OnActive()
    {
        // Waiting one frame keeps the step inactive for the rest of the frame in which it was
        // started.
        yield return null;

        isActiveStep = true;
    }

    /// <summary>
    /// Returns whether the step is cleared after this event; the implementations set Clear through
    /// OnClear when the event matches.
    /// </summary>
    public abstract bool ClearStep(TutorialStep_Type steptype, string value1, string value2);
    public abstract bool CancelStep(TutorialStep_Type steptype, string value1, string value2);
    public abstract void OnClear();
    public abstract void Release();

    public virtual void OnClick(GameObject gameObject)		//클릭에 대한 이벤트
    {
    }

    public virtual void OnDrag(GameObject gameObject)
    {
    }

    public virtual bool IsValidComponent(string dlgName, string controlName)
    {
        return false;
    }

    public bool AlreadyCompleted()
    {
        if (this.CompleteChecker != null)
        {
            return this.CompleteChecker.Check();
        }

        return false;
    }

    /// <summary>
    /// Stops at the first checker that reports true.
    /// </summary>
    public bool Canceled()
    {
        bool isCancel = false;
        foreach (var i in this.CancelChecker)
        {
            if (i == null)
            {
                continue;
            }

            if (i.Check())
            {
                isCancel = true;
                break;
            }
        }

        return isCancel;
    }

    /// <summary>
    /// Both values must be plain digit strings. The step matches when value1 equals the parent
    /// guide's Kind and value2 equals Index: with Kind 3 and Index 2, "3","2" matches, but "3","-2"
    /// and "3","" do not.
    /// </summary>
    protected virtual bool Valid(string value1, string value2)
    {
        if (this.ValidNumber(value1) == true
            && this.ValidNumber(value2) == true)
        {
            return this.ToInt(value1) == this.Parent.Kind
                && this.ToInt(value2) == this.Index;
        }

        return false;
    }

    /// <summary>
    /// Empty or non-digit strings never match, so a target of 0 matches "0" but not "".
    /// </summary>
    protected bool IsSame(string strvalue, int intvalue)
    {
        if (this.ValidNumber(strvalue) == true)
        {
            return this.ToInt(strvalue) == intvalue;
        }

        return false;
    }

    /// <summary>
    /// An empty string passes this loop, which is why ValidNumber checks IsNullOrEmpty first; a
    /// leading '-' or '+' fails it.
    /// </summary>
    private bool isDigit(string value)
    {
        char[] c = value.ToCharArray();
        for (int i = 0; i < c.Length; i++)
        {
            if (!char.IsDigit(c[i]))
            {
                return false;
            }
        }

        return true;
    }

    public bool ValidType(TutorialStep_Type steptype)
    {
        return this.StepType == steptype;
    }

    protected bool ValidNumber(string value)
    {
        return false == string.IsNullOrEmpty(value) && isDigit(value);
    }

    /// <summary>
    /// Within this class it is only called after ValidNumber has accepted the string.
    /// </summary>
    protected int ToInt(string value)
    {
        return int.Parse(value);
    }

    public virtual bool IsBlockEscape()
    {
        return false;
    }

    /// <summary>
    /// The count check is only a quick bound. The row is then found by its _idx field, not by its
    /// list position. Null is returned when the grid is null, when index is at or past the list
    /// count, or when no row carries that index.
    /// </summary>
    public GameObject GetInfinityGridItem(ScrollGrid.InfinityGrid infinityGrid, int index)
    {
        if (null == infinityGrid)
        {
            return null;
        }

        if (infinityGrid._rollingObjManager.RollingObjList.Count <= index)
        {
            return null;
        }

        ScrollGrid.RollingObject rollingObject = infinityGrid._rollingObjManager.RollingObjList.Find((ScrollGrid.RollingObject s) => s._idx == index);
        if (null == rollingObject)
        {
            return null;
        }

        return rollingObject._obj;
    }

    /// <summary>
    /// Asks the dialog for the grid position of the item of this kind; Key is the position and is
    /// negative when the item is absent. It then takes the row whose _idx equals Key and searches
    /// its children recursively for a name containing controlName, passing Value to that search.
    /// Any miss returns null, as does a found child without a UIButton.
    /// </summary>
    public UIButton GetInfinityGridButtonByItemKind(UIForm dlg, int itemKind, string controlName)
    {
        if (null == dlg)
        {
            return null;
        }

        ScrollGrid.InfinityGrid infinityGrid = dlg.GetInfinityGrid();
        if (null == infinityGrid)
        {
            return null;
        }

        System.Collections.Generic.KeyValuePair<int, int> index = dlg.GetInfinityGridItemIndexByKind(infinityGrid, itemKind);
        if (index.Key < 0)
        {
            return null;
        }

        if (infinityGrid._rollingObjManager.RollingObjList.Count <= index.Key)
        {
            return null;
        }

        ScrollGrid.RollingObject rollingObject = infinityGrid._rollingObjManager.RollingObjList.Find((ScrollGrid.RollingObject s) => s._idx == index.Key);
        if (null == rollingObject)
        {
            return null;
        }

        Transform trans = rollingObject._obj.gameObject.transform.FindChildContainNameRecursive(controlName, index.Value);
        if (null == trans)
        {
            return null;
        }

        UIButton button = trans.GetComponent<UIButton>();
        return button;
    }

    /// <summary>
    /// Same lookup as GetInfinityGridButtonByItemKind, but only for a MainItemDlg, whose index
    /// lookup matches on item type and use type; any other dialog type yields null.
    /// </summary>
    public UIButton GetInfinityGridButtonByItemType(UIForm dlg, int itemType, int itemUseType, string controlName)
    {
        if (null == dlg)
        {
            return null;
        }

        MainItemDlg itemDlg = dlg as MainItemDlg;

        if (null == itemDlg)
        {
            return null;
        }

        ScrollGrid.InfinityGrid infinityGrid = itemDlg.GetInfinityGrid();
        if (null == infinityGrid)
        {
            return null;
        }

        System.Collections.Generic.KeyValuePair<int, int> index = itemDlg.GetInfinityGridItemIndexByItemType(infinityGrid, itemType, itemUseType);
        if (index.Key < 0)
        {
            return null;
        }

        if (infinityGrid._rollingObjManager.RollingObjList.Count <= index.Key)
        {
            return null;
        }

        ScrollGrid.RollingObject rollingObject = infinityGrid._rollingObjManager.RollingObjList.Find((ScrollGrid.RollingObject s) => s._idx == index.Key);
        if (null == rollingObject)
        {
            return null;
        }

        Transform trans = rollingObject._obj.gameObject.transform.FindChildContainNameRecursive(controlName, index.Value);
        if (null == trans)
        {
            return null;
        }

        UIButton button = trans.GetComponent<UIButton>();
        return button;
    }
}

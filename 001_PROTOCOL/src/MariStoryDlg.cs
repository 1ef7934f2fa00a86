/*
 * Shows a story script in a dialog box one line at a time, with an optional reward icon and count,
 * a portrait, a dark background and a movable highlight selector. A click on the back collider
 * advances the script through StoryScript.Next. When no line is left, the dialog marks itself
 * complete, hides the story box and closes, running the close callback. Callers can wait for a
 * line index or for completion through the two coroutines, and can get a callback on each line
 * change. The selector can be fitted over a world object by projecting the object's collider
 * bounds from a world camera into UI space.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 대화창 다이얼로그.
/// </summary>
public class MariStoryDlg : UIForm
{
    public enum Components
    {
        Label_Story,            //본문.
        Label_ItemNum,          //보상 아이템 개수.
        Back_Collider,          //백버튼
        Sprite_Resource,        //리소스 아이콘
        Sprite_Darkback,        //어두운 배경
        StoryRoot,              //스토리 UI
        Selector,               //하이라이트되는 셀렉터
        Sprite_Potrait,         //이미지.
    }

    /// <summary>
    /// While true, Close only runs the close callback and keeps the dialog open. Reset clears this
    /// flag.
    /// </summary>
    public bool isLockClose = false;

    /// <summary>
    /// Set when the last line is passed. SetScript clears it, and WaitForComplete reads it.
    /// </summary>
    bool isComplete;                //완료 여부.
    StoryScript _script;

    EventDelegate.Callback _onClose;

    QUEST.QuestReward _reward;      //보상품.

    private Action<int> _onStoryScriptChange; // 메리골드 대사 인덱스가 바뀔 때마다 콜백

    public StoryScript Script { get { return _script; } }

    public Action onClickSelector;

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        this.BindEvent<UIButton>(Components.Back_Collider, Click_Back);
        this.BindEvent<UIButton>(Components.Selector, OnClick_Selector);
    }

    public override void Init()
    {
        base.Init();
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        // In the locked case the callback is not cleared, so it runs again on every later Close
        // call, and the tutorial step is not cleared.
        if (isLockClose)
        {
            if (_onClose != null)
            {
                _onClose();
            }
            return;
        }

        if (_onClose != null)
        {
            _onClose();
            // Cleared before base.Close, so an unlocked close runs the callback only once.
            _onClose = null;
        }
        base.Close();

        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.MARIGOLDTALK, string.Empty, string.Empty);
    }

    /// <summary>
    /// 마리골드의 스토리 대사 리플레이용 UI 생성.
    /// </summary>
    public void PlayReplayTalkBoxMari()
    {
        GameObject talkBox = PublicMethod.CreateObject("Assets/Bundles/UI/Prefabs/ReplayTalkBoxMariDlg_End.prefab", transform);
        if (talkBox != null)
        {
            talkBox.transform.localScale = Vector3.one;
        }
    }

    #region Visible

    public void VisibleBackground(bool value)
    {
        GetGameObject(Components.Sprite_Darkback).SetActive(value);
    }

    /// <summary>
    /// 보상
    /// </summary>
    /// <param name="value"></param>
    public void VisibleReward(bool value)
    {
        GetGameObject(Components.Label_ItemNum).SetActive(value);
        GetGameObject(Components.Sprite_Resource).SetActive(value);
    }

    /// <summary>
    /// 대화창
    /// </summary>
    /// <param name="value"></param>
    public void VisibleStoryRoot(bool value)
    {
        GetGameObject(Components.StoryRoot).SetActive(value);
    }

    public bool IsVisibleStoryRoot()
    {
        // Checks activeSelf, so it reports the story root's own flag even when a parent is
        // inactive.
        if (GetGameObject(Components.StoryRoot).activeSelf == true)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 캐릭터 표시
    /// </summary>
    /// <param name="value"></param>
    public void VisibleCharacterImage(bool value)
    {
        GetGameObject(Components.Sprite_Potrait).SetActive(value);
    }
    #endregion

    #region 하이라이터 세팅
    public void SetActiveSelector(bool value)
    {
        SetActive(Components.Selector, value);
    }

    public void SetSelectorLocalPosition(Vector3 localPosition)
    {
        SetSelectorLocalPosition(localPosition.x, localPosition.y);
    }

    public void SetSelectorLocalPosition(float x, float y)
    {
        GetGameObject(Components.Selector).transform.localPosition = new Vector2(x, y);
    }

    public void SetSelectorPosition(Vector3 position)
    {
        GetGameObject(Components.Selector).transform.position = position;
    }

    public void SetSelectorPosition(Vector3 worldPosition, Camera worldCam)
    {
        // Projects the world point seen by worldCam onto the UI camera. z is zeroed so the
        // selector stays on the UI plane.
        Vector3 newpos = NGUIMath.WorldToLocalPoint(worldPosition, worldCam, UICamera.mainCamera, null);
        newpos.z = 0f;
        GetGameObject(Components.Selector).transform.position = newpos;
    }

    public void SetSelectorCenter(float x, float y)
    {
        GetControl<BoxCollider>(Components.Selector).center = new Vector2(x, y);
    }

    public void SetSelectorSize(float cx, float cy)
    {
        GetControl<BoxCollider>(Components.Selector).size = new Vector2(cx, cy);
    }

    /// <summary>
    /// 인자로 넘겨주는 콜라이더에 맞춰 최대한 딱맞게 셀렉터의 위치, 크기를 조정해줌
    /// 단, 돌아가는것(rotation)은 고려하지 않음.
    /// </summary>
    /// <param name="worldBoxCollider">World좌표계를 지닌 타겟의 콜라이더</param>
    /// <param name="worldCam"></param>
    public void SetSelectorTransform(BoxCollider worldBoxCollider, Camera worldCam)
    {
        // 위치조정
        SetSelectorPosition(worldBoxCollider.transform.position, worldCam);

        // 크기조정
        Vector3[] vertices = GetVertices(worldBoxCollider.bounds);
        // GetMin and GetMax return Vector2, so z becomes 0 before the projection.
        Vector3 min = GetMin(vertices);
        Vector3 max = GetMax(vertices);
        min = NGUIMath.WorldToLocalPoint(min, worldCam, UICamera.mainCamera, null);
        max = NGUIMath.WorldToLocalPoint(max, worldCam, UICamera.mainCamera, null);

        BoxCollider collider = GetControl<BoxCollider>(Components.Selector);
        // Both the centre and the size are turned into the selector's local space. Abs keeps the
        // size positive if a flipped axis makes it negative. The existing z values of the centre
        // and size are kept.
        Vector3 center = collider.transform.InverseTransformPoint((min + max) * 0.5f);
        Vector3 size = collider.transform.InverseTransformVector(max - min);
        collider.center = new Vector3(center.x, center.y, collider.center.z);
        collider.size = new Vector3(Mathf.Abs(size.x), Mathf.Abs(size.y), collider.size.z);
    }

    // 바운딩박스의 꼭짓점 8개를 구함.
    private Vector3[] GetVertices(Bounds bounds)
    {
        // All eight corners are needed because a camera view of a box can put any corner at the
        // screen extreme.
        Vector3[] vertices = new Vector3[8];
        vertices[0] = bounds.min;
        vertices[1] = bounds.max;
        vertices[2] = new Vector3(bounds.min.x, bounds.min.y, bounds.max.z);
        vertices[3] = new Vector3(bounds.min.x, bounds.max.y, bounds.min.z);
        vertices[4] = new Vector3(bounds.max.x, bounds.min.y, bounds.min.z);
        vertices[5] = new Vector3(bounds.min.x, bounds.max.y, bounds.max.z);
        vertices[6] = new Vector3(bounds.max.x, bounds.min.y, bounds.max.z);
        vertices[7] = new Vector3(bounds.max.x, bounds.max.y, bounds.min.z);
        return vertices;
    }

    // 8개의 정점들 중 Min값을 뽑아냄.
    private Vector2 GetMin(Vector3[] vertices)
    {
        // Starts at float.MaxValue so the first vertex always replaces it. GetMax mirrors this
        // with float.MinValue.
        Vector2 min = new Vector2(float.MaxValue, float.MaxValue);
        foreach (Vector3 vertex in vertices)
        {
            min.x = Mathf.Min(min.x, vertex.x);
            min.y = Mathf.Min(min.y, vertex.y);
        }
        return min;
    }

    // 8개의 정점들 중 Max값을 뽑아냄.
    private Vector2 GetMax(Vector3[] vertices)
    {
        Vector2 max = new Vector2(float.MinValue, float.MinValue);
        foreach (Vector3 vertex in vertices)
        {
            max.x = Mathf.Max(max.x, vertex.x);
            max.y = Mathf.Max(max.y, vertex.y);
        }
        return max;
    }
    #endregion

    /// <summary>
    /// 스크립트 변경.
    /// </summary>
    /// <param name="script"></param>
    public void SetScript(StoryScript script)
    {
        // The script must not be null, because Count is read at once. An empty script leaves the
        // label showing its previous text.
        _script = script;
        isComplete = false;

        if (script.Count > 0)
        {
            SetText(Components.Label_Story, script.CurrentScript());
        }
    }

    /// <summary>
    /// 확인시 동작할 이벤투.
    /// </summary>
    /// <param name="callback"></param>
    public void SetCloseCallback(EventDelegate.Callback callback)
    {
        _onClose = callback;
    }

    public void SetStroryScriptChangeCallback(Action<int> callback)
    {
        _onStoryScriptChange = callback;
    }

    /// <summary>
    /// 보상을 보여줘야할때.
    /// </summary>
    /// <param name="index"></param>
    public void SetRewardIndex(int index)
    {
        // A null reward hides both the count label and the resource icon.
        _reward = NrTSingleton<QuestManager>.Instance.GetStoryReward(index);

        if (_reward == null)
        {
            GetGameObject(Components.Label_ItemNum).SetActive(false);
            GetGameObject(Components.Sprite_Resource).SetActive(false);//재료 종류.
        }
        else
        {
            GetGameObject(Components.Label_ItemNum).SetActive(true);
            GetGameObject(Components.Sprite_Resource).SetActive(true);//재료 종류.

            // Kind is compared against the eREWARD_KIND values cast to int. Any kind not listed
            // gets the default icon.
            switch (_reward.Kind)
            {
                case (int)eREWARD_KIND.Bread:
                    SetSprite(Components.Sprite_Resource, "icon_resource_bread");
                    break;
                case (int)eREWARD_KIND.Wood:
                    SetSprite(Components.Sprite_Resource, "icon_resource_wood");
                    break;
                case (int)eREWARD_KIND.Steel:
                    SetSprite(Components.Sprite_Resource, "icon_resource_iron");
                    break;
                case (int)eREWARD_KIND.Gold:
                    SetSprite(Components.Sprite_Resource, "icon_resource_silver");
                    break;
                case (int)eREWARD_KIND.Money:
                    SetSprite(Components.Sprite_Resource, "icon_Gold00");
                    break;
                default:
                    SetSprite(Components.Sprite_Resource, "icon_Speedup");
                    break;
            }

            SetText(Components.Label_ItemNum, _reward.Quantity.ToString());
        }
    }

    /// <summary>
    /// 위치 조정.
    /// </summary>
    /// <param name="offset"></param>
    public void SetOffset(Vector3 offset)
    {
        GetControl<UIAnchor>(Components.StoryRoot).pixelOffset = (Vector2)offset;
        // The anchor is enabled after the offset is set so it repositions the story root with the
        // new offset.
        GetControl<UIAnchor>(Components.StoryRoot).enabled = true;
    }

    /// <summary>
    /// 재료 아이템, 스토리
    /// </summary>
    public void Reset()
    {
        // Unlocks closing and shows all four parts again. The script, the reward and the selector
        // are left as they are.
        isLockClose = false;

        VisibleBackground(true);
        VisibleReward(true);
        VisibleStoryRoot(true);
        VisibleCharacterImage(true);
        
    }

    /// <summary>
    /// Yields each frame until the script moves past the given index or runs out. For example,
    /// index 2 waits until CurrentIndex is 3. The script must already be set.
    /// </summary>
    public IEnumerator WaitForScript(int index)
    {
        while (_script.CurrentIndex <= index && _script.CurrentIndex < _script.Count)
        {
            yield return null;
        }
    }

    public IEnumerator WaitForComplete()
    {
        // Ends when Click_Back marks completion or when the index reaches Count, whichever comes
        // first.
        while (!isComplete && _script.CurrentIndex < _script.Count)
        {
            yield return null;
        }
    }

    private void Click_Back()
    {
        if (_script == null)
            return;

        // A true result means the script moved to a new line, which PlayNext then shows.
        if (_script.Next())
        {
            //마리 스토리 문구 증가
            PlayNext();
        }
        else
        {
            AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
            //더이상 스크립트 없음 -> 완료.
            isComplete = true;
            VisibleStoryRoot(false);
            Close();
        }
    }

    private void PlayNext()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
        SetText(Components.Label_Story, _script.CurrentScript());

        if (_onStoryScriptChange != null)
        {
            // Reports the new line index after the label has been updated.
            _onStoryScriptChange(_script.CurrentIndex);
        }
    }

    /// <summary>
    /// 하이라이터가 클릭되면 동작할 평션
    /// </summary>
    private void OnClick_Selector()
    {
        //마리 스토리 Close 이전에 (Selector 이벤트와 Close 이벤트가 겹침).
        //Close할 코루틴에 조건을 걸어서 그 프레임에 Selector 조건이 충족되지 않으면 다이얼로그가 닫히지 않도록 설정함.

        if (onClickSelector != null)
        {
            onClickSelector();
        }        
    }
}

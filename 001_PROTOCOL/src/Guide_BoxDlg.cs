/*
 * A tutorial story dialog. Open hides camera layer C4, the other UI layers and the main UI, fades
 * the form in, and ignores back clicks for the first 0.5 s. SetScript plays a StoryScript line by
 * line through PlayScript. A line that parses as a number is treated as a delay; any other line is
 * shown as text. Each click on Back_Collider advances the script, and the form closes after the
 * last line. Close runs the close callback, reports the tutorial step as cleared unless forced,
 * and restores the hidden layers. A selector collider can also be fitted over a world object so
 * clicks on that object are caught.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Globalization;
using ValtaNix;
using Datas;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

public class Guide_BoxDlg : UIForm
{
    public enum Components
    {
        Label_Story,
        Label_ItemNum,
        Resource,
        Label_Title,
        Back_Collider,
        Sprite_Resource,
        Sprite_Darkback,
        Anchor_Center,
        Selector,
        Sprite_Tittle_Back_01,
        Sprite_Tittle_Back_02,
        Window,
    }

    /// <summary>
    /// While this is set, Close only invokes the close callback and returns, leaving the form open.
    /// The callback is not cleared, so it fires on every attempt.
    /// </summary>
    public bool isLockClose = false;
    public bool isComplete = false;

    private float _fadeDuration = 0.4f;

    private StoryScript _script = null;
    private EventDelegate.Callback _onClose = null;
    private QUEST.QuestReward _reward = null;
    private System.Action<int> _onStoryScriptChange = null;

    private MeshRenderer curSkMeshRenderer = null;

    private GameObject _marigoldBack = null;
    private GameObject _armyBack = null;

    public System.Action onClickSelector;

    public StoryScript Script
    {
        get { return _script; }
    }

    /// <summary>
    /// Blocks Click_Back until CheckOpenComplete has counted 0.5 s after Open. Close clears it.
    /// </summary>
    private bool _openComplete = false;
    /// <summary>
    /// SetTutoInfO sets these two. Close passes them as strings to TutorialManager.OnClear and then
    /// resets them to 0 and -1.
    /// </summary>
    private int TutoKind = 0;
    private int StepIndex = -1;

    public override void BindUIControls()
    {
        base.BindUIControls();

        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Back_Collider, Click_Back);
        BindEvent<UIButton>(Components.Selector, OnClick_Selector);
    }

    public override void Init()
    {
        base.Init();

        _marigoldBack = GetGameObject(Components.Sprite_Tittle_Back_01);
        _armyBack = GetGameObject(Components.Sprite_Tittle_Back_02);
    }

    public override void Open()
    {
        // The game and UI layers are hidden before base.Open, and Close shows them again in
        // matching order.
        GameCameraController.Instance.HideDrawingByRenderLayer(GameCameraController.CameraLayerType.C4);
        UIFormManager.Instance.HideDrawingByRenderLayer();
        PublicUIMethod.MainUI(false, true, PublicUIMethod.MAIN_UI_STATE.FREE);


        base.Open();
        SetPanelDepth(3100);
        SetActive(Components.Resource, false);

        // Starts the 0.5 s click guard and the fade-in together.
        StartCoroutine(CheckOpenComplete());
        StartTweenAlpha();
        VisibleStoryRoot(true);

        
    }

    public override void Close()
    {
        Close(false);
    }

    /// <summary>
    /// When isForce is true, the TutorialManager.OnClear report is skipped. Everything else about
    /// closing still happens.
    /// </summary>
    public void Close(bool isForce)
    {
        if (isLockClose)
        {
            if (_onClose != null)
            {
                _onClose();
            }

            return;
        }

        // The callback is cleared after one call, so a later Close does not fire it again.
        if (_onClose != null)
        {
            _onClose();
            _onClose = null;
        }

        base.Close();

        _openComplete = false;
        if (!isForce)
            NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.MARIGOLDTALK,
                TutoKind.ToString(), StepIndex.ToString());

        TutoKind = 0;
        StepIndex = -1;
        // The main UI comes back only when TutorialManager reports that it supports it. The camera
        // and UI layers are restored in every case.
        if (NrTSingleton<TutorialManager>.Instance.IsSupportMainUI())
        {
            PublicUIMethod.MainUI(true, false, PublicUIMethod.MAIN_UI_STATE.FREE);
        }

        GameCameraController.Instance.ShowDrawingByRenderLayer(GameCameraController.CameraLayerType.C4);
        UIFormManager.Instance.ShowDrawingByRenderLayer();
    }

    public void SetTutoInfO(int kind, int index)
    {
        TutoKind = kind;
        StepIndex = index;
    }

    public void VisibleBackground(bool value)
    {
    }

    private IEnumerator CoSetSpine(SpineDataManager.SpineDataType spinetype, int spinetier)
    {

        yield return null;
    }

    private void SetName(SpineDataManager.SpineDataType spinetype, int spinetier)
    {
        string nameKey = string.Empty;
        switch (spinetype)
        {
            case SpineDataManager.SpineDataType.Army:
                ArmyInfoData armyInfo = Datas.ArmyInfo.Find(spinetier);
                if (armyInfo != null)
                {
                    nameKey = NTextManager.Instance.GetText(armyInfo.Name);
                }
                break;
            case SpineDataManager.SpineDataType.Marigold:
                nameKey = NTextManager.Instance.GetText("UI_QUEST_NPC_NAME_MARYGOLD");
                break;
            default:
                break;
        }

        SetText(Components.Label_Title, nameKey);
    }

    private void SetBack(SpineDataManager.SpineDataType spinetype)
    {
        bool isMary = spinetype == SpineDataManager.SpineDataType.Marigold ? true : false;

       
    }

    public void VisibleReward(bool value)
    {
        GetGameObject(Components.Label_ItemNum).SetActive(value);
        GetGameObject(Components.Sprite_Resource).SetActive(value);
    }

    public void VisibleStoryRoot(bool value)
    {
        GetGameObject(Components.Anchor_Center).SetActive(value);
    }

    public bool IsVisibleStoryRoot()
    {
        if (GetGameObject(Components.Anchor_Center).activeSelf)
            return true;

        return false;
    }

    public void VisibleCharacterImage(bool value)
    {
      
    }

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

    /// <summary>
    /// Converts a world point seen by worldCam into UI-camera space and forces z to 0 so the
    /// selector stays on the UI plane.
    /// </summary>
    public void SetSelectorPosition(Vector3 worldPosition, Camera worldCam)
    {
        Vector3 pos = NGUIMath.WorldToLocalPoint(worldPosition, worldCam, UICamera.mainCamera, null);
        pos.z = 0f;
        GetGameObject(Components.Selector).transform.position = pos;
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
    /// Fits the selector to a world collider. It centers the selector on the collider and takes the
    /// eight corners of the world bounds. The xy min and max of those corners go into UI space,
    /// then into the selector's local space, to set the collider's center and size. The existing z
    /// of center and size is kept.
    /// </summary>
    public void SetSelectorTransform(BoxCollider worldBoxCollider, Camera worldCam)
    {
        SetSelectorPosition(worldBoxCollider.transform.position, worldCam);

        Vector3[] vertices = GetVertices(worldBoxCollider.bounds);

        Vector3 min = GetMin(vertices);
        Vector3 max = GetMax(vertices);

        min = NGUIMath.WorldToLocalPoint(min, worldCam, UICamera.mainCamera, null);
        max = NGUIMath.WorldToLocalPoint(max, worldCam, UICamera.mainCamera, null);

        BoxCollider collider = GetControl<BoxCollider>(Components.Selector);
        Vector3 center = collider.transform.InverseTransformPoint((min + max) * 0.5f);
        // The size is taken as an absolute value because the inverse transform can flip the sign
        // of an axis.
        Vector3 size = collider.transform.InverseTransformVector(max - min);
        collider.center = new Vector3(center.x, center.y, collider.center.z);
        collider.size = new Vector3(Mathf.Abs(size.x), Mathf.Abs(size.y), collider.size.z);
    }

    /// <summary>
    /// The eight corners of the axis-aligned box: min, max, and the six mixed combinations of their
    /// components.
    /// </summary>
    private Vector3[] GetVertices(Bounds bounds)
    {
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

    /// <summary>
    /// Returns a Vector2, so z is dropped. At the call site it becomes a Vector3 with z 0.
    /// </summary>
    private Vector2 GetMin(Vector3[] vertices)
    {
        Vector2 min = new Vector2(float.MaxValue, float.MaxValue);

        foreach (Vector3 v in vertices)
        {
            min.x = Mathf.Min(min.x, v.x);
            min.y = Mathf.Min(min.y, v.y);
        }

        return min;
    }

    private Vector2 GetMax(Vector3[] vertices)
    {
        Vector2 max = new Vector2(float.MinValue, float.MinValue);
        
        foreach (Vector3 v in vertices)
        {
            max.x = Mathf.Max(max.x, v.x);
            max.y = Mathf.Max(max.y, v.y);
        }

        return max;
    }

    /// <summary>
    /// Resets isComplete and starts playback from the script's current index.
    /// </summary>
    public void SetScript(StoryScript script)
    {
        _script = script;
        isComplete = false;

        StartCoroutine(PlayScript());
    }

    /// <summary>
    /// Appends every line of the new script to the current one without restarting playback. With no
    /// current script, the new one is adopted as is.
    /// </summary>
    public void AddScript(StoryScript script)
    {
        if (_script == null)
        {
            _script = script;
        }
        else
        {
            for (int i = 0; i < script.Count; i++)
            {
                _script.Add(script.Get(i));
            }
        }
    }

    public void SetCloseCallback(EventDelegate.Callback callback)
    {
        _onClose = callback;
    }

    public void SetStroryScriptChangeCallback(System.Action<int> callback)
    {
        _onStoryScriptChange = callback;
    }

    /// <summary>
    /// Reward kinds 1 to 5 each map to a fixed resource icon, and any other kind uses the speed-up
    /// icon. A null reward hides the resource root.
    /// </summary>
    public void SetRewardIndex(int index)
    {
        _reward = NrTSingleton<QuestManager>.Instance.GetStoryReward(index);
        if (_reward == null)
        {
            SetActive(Components.Resource, false);
        }
        else
        {
            SetActive(Components.Resource, true);

            switch (_reward.Kind)
            {
                case 1:
                    SetSprite(Components.Sprite_Resource, "icon_resource_bread");
                    break;
                case 2:
                    SetSprite(Components.Sprite_Resource, "icon_resource_wood");
                    break;
                case 3:
                    SetSprite(Components.Sprite_Resource, "icon_resource_iron");
                    break;
                case 4:
                    SetSprite(Components.Sprite_Resource, "icon_resource_silver");
                    break;
                case 5:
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
    /// When the item kind is not in ItemInfo, the resource root is left as it was.
    /// </summary>
    public void SetReward(Item item)
    {
        ItemInfoData info = ItemInfo.Find(item.kind);

        if (info != null)
        {
            SetActive(Components.Resource, true);
            SetSprite(Components.Sprite_Resource, info.IconAtlas, info.Icon);
            SetText(Components.Label_ItemNum, item.num.ToString());
        }
    }

    public void SetOffset(Vector3 offset)
    {
        GetControl<UIAnchor>(Components.Anchor_Center).pixelOffset = offset;
        GetControl<UIAnchor>(Components.Anchor_Center).enabled = true;
    }

    /// <summary>
    /// Clears the close lock and turns the background, reward, story root and character image back
    /// on.
    /// </summary>
    public void Reset()
    {
        isLockClose = false;
        VisibleBackground(true);
        VisibleReward(true);
        VisibleStoryRoot(true);
        VisibleCharacterImage(true);
    }

    //현재 스크립트 index가 보내온 index보다 높을 때까지 대기
    public IEnumerator WaitForScript(int index)
    {
        // For index 2, this waits while CurrentIndex is 2 or lower. It also stops once
        // CurrentIndex reaches Count, so it cannot hang at the end of the script.
        while (_script.CurrentIndex <= index && _script.CurrentIndex < _script.Count)
        {
            yield return null;
        }
    }

    //모든 스크립트가 읽혀질 때까지 대기
    public IEnumerator WaitForComplete()
    {
        while (isComplete == false && _script.CurrentIndex < _script.Count)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Clicks are ignored until the 0.5 s guard has passed and a script is set.
    /// </summary>
    private void Click_Back()
    {
        if (_openComplete == false)
            return;

        if (_script == null)
        {
            return;
        }

        // When Next returns true, the next line is played. Otherwise the dialog marks itself
        // complete and closes.
        if (_script.Next())
        {
            //클릭 사운드
            PublicSoundMethod.PlayClickCommon(global::AudioManager.ePlayType.FORCE);

            StartCoroutine(PlayScript());
        }
        else
        {
            //클릭 사운드(끝)
            PublicSoundMethod.PlayClickCommon(global::AudioManager.ePlayType.FORCE);

            isComplete = true;
            VisibleStoryRoot(false);
            Close();
        }
    }

    /// <summary>
    /// Hides the form and parses the current line as a float in invariant culture with thousands
    /// separators allowed. On success, "1.5" for example means it waits 1.5 s and advances once. If
    /// the script is then at its end, the form closes. Otherwise it fades in, shows the current
    /// line and notifies the change callback with the new index. Only one numeric line is handled
    /// per call.
    /// </summary>
    IEnumerator PlayScript()
    {
        Hide();

        //지연
        float delayTime = 0;
        if (float.TryParse(_script.CurrentScript(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out delayTime))
        {
            yield return YieldInstructionCache.WaitForSeconds(delayTime);
            _script.Next();
        }

        if (_script.IsEnd())
        {
            isComplete = true;
            VisibleStoryRoot(false);
            Close();
        }
        else
        {
            StartTweenAlpha();
            Show();

            SetText(Components.Label_Story, _script.CurrentScript());

            //스크립트 변경 알림 콜백
            if (_onStoryScriptChange != null)
            {
                _onStoryScriptChange(_script.CurrentIndex);
            }
        }
    }

    private void OnClick_Selector()
    {
        if (onClickSelector != null)
        {
            onClickSelector();
        }
    }

    /// <summary>
    /// The first tween sets alpha to 0 at once. The second fades it to 1 over _fadeDuration (0.4
    /// s).
    /// </summary>
    private void StartTweenAlpha()
    {
        TweenAlpha.Begin(base.gameObject, 0f, 0f, 0f);
        TweenAlpha.Begin(base.gameObject, _fadeDuration, 1.0f, 0f);
    }

    /// <summary>
    /// Moves the material's alpha linearly from its current value to the target. From 0 to 1 over
    /// 0.4 s, alpha is 0.5 at 0.2 s. After the loop the alpha is set exactly to the target.
    /// </summary>
    private IEnumerator CustomTweenAlpha(Material mat, float duration, float to)
    {
        Color color = mat.color;
        float init = mat.color.a;
        float time = 0f;

        while (time < duration)
        {
            float percentage = time / duration;
            color.a = init + (to - init) * percentage;
            mat.color = color;
       
            time += Time.deltaTime;
            yield return null;
        }

        color.a = to;
        mat.color = color;
    }

    private void OnClose()
    {
    }

    /// <summary>
    /// Adds up frame deltaTime until 0.5 s has passed, then allows back clicks.
    /// </summary>
    private IEnumerator CheckOpenComplete()
    {
        float time = 0f;
        while (time < 0.5f)
        {
            time += Time.deltaTime;
            yield return null;
        }

        _openComplete = true;
    }
}

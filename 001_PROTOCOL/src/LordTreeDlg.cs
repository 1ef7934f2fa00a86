/*
 * Builds and refreshes a lord skill tree for one of three categories, placing one button per table
 * row of that category on a grid and drawing a line from each button towards each of its branch
 * positions. InitTree (through InitDrawLine and SetButtonInfo) appends new buttons and lines to
 * _treeButtons, and DestroyButtons removes them, so every rebuild is preceded by OnClose.
 * UpdateData re-evaluates conditions and skill-group exclusivity on the existing buttons and
 * recolours them without rebuilding. _category is kept 1-based while tab indexes and the category
 * sent to the detail dialog are 0-based. Closing returns to LordInfoDlg unless SetIgnoreParentDlg
 * was called after Open.
 */
using ValtaNix;
using System;
using System.Collections.Generic;
using UnityEngine;
using Skill.Tree;
using Datas;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// 트리를 뿌릴 버튼 인스턴스를 가진 dlg
/// </summary>
public class LordTreeDlg : UIForm
{
    /// <summary>
    /// Pixel distance between grid cells: x per column and y per row. Rows grow downward because y
    /// is multiplied by a negative spacing in SetTransformInfo and DrawLine.
    /// </summary>
    public UnityEngine.Vector2 _spacing = new UnityEngine.Vector2(75, 230);
    /// <summary>
    /// Grid column that is placed at local x = 0 under _parent; columns left of it get negative x.
    /// </summary>
    public int _centerIndex = 4;
    // 카테고리에 따른 텍스트 목록 세팅
    private string[] _categoryName = new string[3];


    /// <summary>
    /// Every button of the currently built tree. InitDrawLine fills it, DestroyButtons empties it,
    /// and UpdateData, UpdateSkillLine, GetFirstButton and GetButton read it.
    /// </summary>
    private List<LordSkillButton> _treeButtons = new List<LordSkillButton>();

    // 트리 그리는 버튼을 찍어낼 원본
    private UnityEngine.GameObject _prefabButton;
    // 트리 그리는 라인을 찍어낼 원본
    private UnityEngine.GameObject _prefabLine;
    // 트리 찍어낸 버튼들을 담을 부모 (이거보다 밑에서 찍어냄)
    private Transform _parent;
    // 정중앙에 뷰가 들어갈 수 있도록
    private UIScrollViewEx _scroll;
    /// <summary>
    /// Scroll view position and panel clip offset captured once in BindUIControls, so InitTree and
    /// GoldInitTree can put the view back at its starting place.
    /// </summary>
    private UnityEngine.Vector3 _initPos = UnityEngine.Vector3.zero;
    private UnityEngine.Vector2 _initOffset = UnityEngine.Vector2.zero;

    // 현재 보여지고 있는 트리의 카테고리
    private byte _category;

    // 특정 영웅기술 보여줄 때는 필요없음
    private bool _ignoreParentDlg = false;
    
    // 색 지정
    // 마스터 연구색
    private Color32 _masterResearchColor = Color.white;
    // 연구 가능색
    private Color32 _possibleResearchColor = new Color32(193, 225, 252, 255);
    // 미연구색
    private Color32 _notAlreadyResearchColor = new Color32(179, 207, 231, 255);
    // 불가능색
    private Color32 _dispossibleResearchColor = new Color32(179, 207, 231, 96);
    // 활성화된 넘버
    private Color32 _possibleNumberColor = new Color32(255, 222, 69, 255);
    // 비활성화된 넘버
    private Color32 _dispossibleNumberColor = new Color32(148, 148, 148, 255);
    // 탭 비활성화 라벨 색
    private Color32 _inactiveTabButtonTextColor = new Color32(191, 191, 191, 75);

    /// <summary>
    /// OnButton and UpdateSkillPoint reach a tab by adding 0..2 to Label_War or Button_War, so
    /// Label_War, Label_Develop and Label_Voyage must stay consecutive (2..4), and so must
    /// Button_War, Button_Develop and Button_Voyage (10..12).
    /// </summary>
    public enum Components
    {
        Label_Title                 = 0,
        Label_Notice                = 1,
        Label_War                   = 2,
        Label_Develop               = 3,
        Label_Voyage                = 4,
        Label_SkillPoint            = 5,
        Label_SkillInit             = 6,
        Button_Return			    = 7,
        Button_Temp                 = 8,
        Button_Group                = 9,
        Button_War                  = 10,
        Button_Develop              = 11,
        Button_Voyage               = 12,
        Button_Init                 = 13,
        Line_Temp                   = 14,
        ScrollView                  = 15,
        Sprite_Left_Deck            = 16,
        Sprite_Right_Deck           = 17,
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();
        // The button and line controls are templates that get cloned per skill; they are hidden
        // below, and each clone is activated when it is created.
        _prefabButton   = GetGameObject(Components.Button_Temp);
        _prefabLine     = GetGameObject(Components.Line_Temp);
        _parent         = GetTransform(Components.Button_Group);
        _scroll         = this.GetControl<UIScrollViewEx>(Components.ScrollView);
        // Captured before any tree is built, so it records the untouched scroll state.
        _initPos        = _scroll.transform.localPosition;
        _initOffset     = _scroll.GetComponent<UIPanel>().clipOffset;

        // 안보이도록 설정
        _prefabButton.SetActive(false);
        if (_prefabLine != null)
            _prefabLine.SetActive(false);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        this.BindEvent<UIButton>(Components.Button_Return, Click_Return);
        this.BindEvent<UIButton>(Components.Button_War, Click_War);
        this.BindEvent<UIButton>(Components.Button_Develop, Click_Develop);
        this.BindEvent<UIButton>(Components.Button_Voyage, Click_Voyage);
        this.BindEvent<UIButton>(Components.Button_Init, Click_Inits);
    }

    public override void Init()
    {
        base.Init();

        // 일단 위치 설정
        var pos = _parent.localPosition;
        // Local y of 650 for the button container; SetTransformInfo lays out each button relative
        // to this parent.
        pos.y = 650;
        _parent.localPosition = pos;
    }

    /// <summary>
    /// Open resets _ignoreParentDlg to false, so SetIgnoreParentDlg only takes effect when it is
    /// called after Open and before the dialog finishes closing.
    /// </summary>
    public override void Open()
    {
        base.Open();

        // 초기화
        _ignoreParentDlg = false;

        // Cached here because UpdateSkillPoint writes these names back into the three tab labels
        // on every refresh.
        _categoryName[0] = NTextManager.Instance.GetText("LORD_SKILL_CATEGORY_1");
        _categoryName[1] = NTextManager.Instance.GetText("LORD_SKILL_CATEGORY_2");
        _categoryName[2] = NTextManager.Instance.GetText("LORD_SKILL_CATEGORY_3");

        this.GetControl<UILabel>(Components.Label_War).text = _categoryName[0];
        this.GetControl<UILabel>(Components.Label_Develop).text = _categoryName[1];
        this.GetControl<UILabel>(Components.Label_Voyage).text = _categoryName[2];

        // 전투의 설명으로 초기화
        InitTree(1);
        // Tab index 0 matches category 1, keeping the highlighted tab in line with the tree just
        // built.
        OnButton(0);
    }

    public override void Close()
    {
        base.Close();

        
    }

    public override void Close_End()
    {
        base.Close_End();

        // Destroys every tree button and line, so the next Open starts from an empty _treeButtons
        // and InitTree does not stack duplicates.
        OnClose();

        // 트리만 보여주는 상황인 경우
        if (_ignoreParentDlg)
            return;

        // 이전 돌아가기
        LordInfoDlg dlg = UIFormManager.Instance.GetUIForm<LordInfoDlg>("LordInfoDlg");
        // Re-shows the lord info dialog for the current lord, skipping its open tween, so
        // returning from the tree looks immediate.
        dlg.SetLord(User.Instance.LORD);
        dlg.IsPlayTweenOpenClose = ePlayTween.SkipTween;
        dlg.Open();
    }

    public override void Show()
    {
        base.Show();
    }

    /// <summary>
    /// LordInfoDlg를 거쳐 오지 않았을 때 호출
    /// </summary>
    public void SetIgnoreParentDlg()
    {
        // Stops Close_End from reopening LordInfoDlg. Open clears this flag, so call it after
        // Open.
        _ignoreParentDlg = true;
    }

    /// <summary>
    /// 트리 초기화
    /// </summary>
    public void InitTree(byte category)
    {
        // 현재 여기서는 1~3 범위를 가짐
        if (category < 0 || category >= 6)
            return;

        // 스크롤을 위로
        _scroll.ResetPosition();
        // Values of 6 or more return earlier without changing anything. Otherwise the scroll is
        // reset and the captured position and clip offset are restored, so a new tree always
        // starts at the top.
        _scroll.transform.localPosition = _initPos;
        _scroll.GetComponent<UIPanel>().clipOffset = _initOffset;

        // InitTree does not destroy existing buttons itself; ChangeTree and Close_End call OnClose
        // first, and a caller that skips this ends up with two trees in _treeButtons.
        _category = category;

        // 스킬포인트
        UpdateSkillPoint(0);

        // 해당 트리에 필요한 버튼 생성 및 초기화
        InitDrawLine();
    }

    /// <summary>
    /// Rebuilds the current category from scratch. Buttons are destroyed first, then the same
    /// scroll reset and InitDrawLine steps as InitTree run, keeping the existing _category.
    /// </summary>
    public void GoldInitTree()
    {
        OnClose();

        // 현재 여기서는 1~3 범위를 가짐
        if (_category < 0 || _category >= 6)
            return;

        // 스크롤을 위로
        _scroll.ResetPosition();
        _scroll.transform.localPosition = _initPos;
        _scroll.GetComponent<UIPanel>().clipOffset = _initOffset;

        // 스킬포인트
        UpdateSkillPoint(0);

        // 해당 트리에 필요한 버튼 생성 및 초기화
        InitDrawLine();
    }

    /// <summary>
    /// 현재 열린 트리를 갱신
    /// </summary>
    public void UpdateData(byte Category, int skillKind)
    {
        // Category arrives 0-based and is shifted to the 1-based form used by _category;
        // UpdateSkillPoint then rewrites the tab names and the point label.
        UpdateSkillPoint((byte)(Category + 1));

        // Collects the buttons that change from not possible to possible during this refresh, so
        // they can get an opening effect.
        var buttonList = new List<UnityEngine.GameObject>();
        for (int i = 0; i < _treeButtons.Count; i++)
        {
            // Each button carries its skill node on the COM_Node component attached in
            // SetButtonInfo; buttons without a LordSkillNode or without a UI row are skipped.
            var node = _treeButtons[i].Button.GetComponent<Skill.Tree.COM_Node>()._node as LordSkillNode;
            if (node == null)
                continue;

            var uiInfo = Datas.LordSkillUiInfo.Find(node.STOCK._kind);
            if (uiInfo == null)
                continue;

            // 가능 여부
            bool isPos = true;
            // A skill is possible only when every condition reports IsPossible. A null condition
            // array counts as possible.
            var conditions = node.GetConditions();
            if (conditions != null)
            {
                for (int j = 0; j < conditions.Length; j++)
                {
                    // 연구 불가능하다면 넘기기
                    if (conditions[j].IsPossible() == false)
                    {
                        isPos = false;
                        break;
                    }
                }
            }

            if (isPos == true)
            {
                // The group check uses the kind of the button being updated.
                var infoData = Datas.LordSkillInfo.Find(node.STOCK._kind, 0);

                if (infoData != null)
                    isPos = this.UpdateButtonPossible(infoData.SkillGroup, node.STOCK._kind, isPos);
            }

            // 활성화 시킬 게 하나라도 있는지 체크
            if (_treeButtons[i].IsActivePrev == false && isPos == true)
            {
                // IsActivePrev stores the state from the previous refresh. A false-to-true change
                // queues the button for the effect and records the new state, so the same button
                // is not queued again on later refreshes.
                buttonList.Add(_treeButtons[i].Button);
                _treeButtons[i].IsActivePrev = true;
            }

            // Labels, icon, level sprites and the group lock are all recomputed from the new
            // isPos, so a single UpdateData refreshes the whole button.
            SetLabelInfo(_treeButtons[i].Button, uiInfo, node, isPos);
            SetSpriteInfo(_treeButtons[i].Button, uiInfo, node, isPos);
            SetHookingEffect(_treeButtons[i], uiInfo, node, isPos);
            SetSkillGroup(_treeButtons[i].Button, _treeButtons[i], uiInfo, node, isPos);
        }

        // 열려 있는 Dlg들 갱신
        // 기술 디테일
        LordSkillDetailDlg detailDlg = UIFormManager.Instance.FindUIForm<LordSkillDetailDlg>("LordSkillDetailDlg");
        // Only when the detail dialog is open and visible is it refreshed and given the current
        // 1-based _category.
        if (detailDlg && detailDlg.Visible)
        {
            detailDlg.UpdateData();
            detailDlg.SetSkillPointsByCategory(_category);

            // When at least one button became possible, the detail dialog is closed so the effects
            // on those buttons can be seen.
            if (buttonList.Count > 0)
            {
                // 현재 연 것 닫기
                detailDlg.Close();

                // 연출 Fx까지 같이
                // 해당 트리 활성화 알림
                AttathEffectToOpenButton(buttonList);
            }
        }

        // 라인을 갱신
        UpdateSkillLine();
    }

    /// <summary>
    /// A category of 0 falls back to _category. The labels are written only when a LordInfo row
    /// exists for the lord's current level; otherwise they keep their previous text.
    /// </summary>
    public void UpdateSkillPoint(byte category = 0)
    {
        if (category == 0)
            category = _category;

        Datas.LordInfoData lordInfoData = Datas.LordInfo.Find(User.Instance.LORD.GetLevel());
        if (lordInfoData != null)
        {
            // Rewrites all three tab labels from _categoryName, which Open fills.
            for (int i = 0; i < 3; ++i)
            {
                this.GetControl<UILabel>((LordTreeDlg.Components)((int)LordTreeDlg.Components.Label_War + i)).text = 
                    string.Format ("{0}", this._categoryName[i]);
            }

            // 전투 기술 포인트 부분
            string abilityName = NTextManager.Instance.GetText("LORD_ABILITY_NAME");
            short lordSkillPoint;
            
            // The point label always shows the value returned by GetSkillPoint(0).
            lordSkillPoint = (short)User.Instance.LORD.GetSkillPoint(0);
            
            // The bracketed hex and [-] are NGUI colour markup, so only the number is coloured;
            // for example, 12 points show as "name : 12" with 12 in yellow.
            this.GetControl<UILabel>(LordTreeDlg.Components.Label_SkillPoint).text = 
                string.Format("{0} : [ffec16]{1}[-]", abilityName, lordSkillPoint);
        }
    }

    /// <summary>
    /// Returns the same point value as the label in UpdateSkillPoint, or 0 when the lord's level
    /// has no LordInfo row.
    /// </summary>
    public short UpdateNewSkillTotalCount()
    {
        Datas.LordInfoData lordInfoData = Datas.LordInfo.Find(User.Instance.LORD.GetLevel());
        short noPoints = 0;
        if (lordInfoData != null)
        {
            return (short)User.Instance.LORD.GetSkillPoint(0);
        }
        return noPoints;
    }

    /// <summary>
    /// Enforces one invested skill per skill group. For groups with more than one member, every
    /// member node with a level above 0 overwrites the result with whether it is skillKind, so the
    /// last invested member in group order decides. If no member is invested, or the group has a
    /// single member, IsPossible is returned unchanged.
    /// </summary>
    public bool UpdateButtonPossible(int skillGrpNum, int skillKind, bool IsPossible)
    {
        bool isPossible = IsPossible;
        List<int> lordSkillsFromSkillGroup = new List<int>();
        Datas.LordSkillInfo.GetSkillGroup(skillGrpNum, lordSkillsFromSkillGroup);
        // Example: group {10, 11, 12} where only 11 has level 2. Checking 11 gives true and
        // checking 10 gives false. If both 10 and 12 are invested, checking 10 gives false because
        // 12 comes later.
        if (lordSkillsFromSkillGroup.Count > 1)
        {
            for (int i = 0; i < lordSkillsFromSkillGroup.Count; i++)
            {
                LordSkillNode node = User.Instance._lordSkillTree.GetNode(lordSkillsFromSkillGroup[i]);
                if (node != null)
                {
                    if (0 < node.STOCK._level)
                    {
                        // This can also turn a false input into true when skillKind itself is the
                        // invested member; both shown callers only call it with true.
                        isPossible = (node.STOCK._kind == skillKind);
                    }
                }
            }
        }

        return isPossible;
    }

    /// <summary>
    /// Returns the first button, in creation order, of the tree currently built whose IsActivePrev
    /// is set, whose conditions all pass and whose level is below the maximum; returns null if no
    /// button qualifies.
    /// </summary>
    public GameObject GetFirstButton(byte category)
    {
        for (int i = 0; i < this._treeButtons.Count; i++)
        {
            LordTreeDlg.LordSkillButton lordSkillButton = this._treeButtons[i];
            if (lordSkillButton != null && !(lordSkillButton.Button == null))
            {
                if (lordSkillButton.IsActivePrev)
                {
                    COM_Node comNode = lordSkillButton.Button.GetComponent<COM_Node>();
                    LordSkillNode lordSkillNode = comNode._node as LordSkillNode;
                    if (lordSkillNode != null)
                    {
                        bool allConditionsMet = true;
                        ICondition[] condition = lordSkillNode.GetConditions();
                        if (condition != null)
                        {
                            for (int j = 0; j < condition.Length; j++)
                            {
                                if (!condition[j].IsPossible())
                                {
                                    allConditionsMet = false;
                                    break;
                                }
                            }
                        }
                        if (allConditionsMet)
                        {
                            // A mastered skill is skipped, so the returned button is one that can
                            // still be levelled.
                            if (lordSkillNode.STOCK._level < LordSkillInfo.GetMaxLevel(lordSkillNode.STOCK._kind))
                            {
                                return lordSkillButton.Button;
                            }
                        }
                    }
                }
            }
        }
        return null;
    }

    public void OnEffectTorch()
    {
    }

    /// <summary>
    /// Returns true only for key 0.
    /// </summary>
    private bool NotValid(int key)
    {
        return key == 0;
    }

    /// <summary>
    /// Registers the skill in the user's skill tree at level 0 and clones one button for it. A null
    /// node means no button is created and no lines are drawn for this row.
    /// </summary>
    private LordSkillButton SetButtonInfo(Datas.LordSkillUiInfoData uiInfo)
    {
        LordSkillNode lordSkillNode = User.Instance._lordSkillTree.AddSkill(uiInfo.Kind, 0, false, false);
        if (lordSkillNode == null)
        {
            return null;
        }

        // The template was hidden in BindUIControls, so the clone inherits that state and has to
        // be activated.
        GameObject buttonObject = UnityEngine.Object.Instantiate(_prefabButton);
        buttonObject.SetActive(true);

        // isPossible is false if any condition fails. The loop does not stop early, but the result
        // is the same.
        bool isPossible = true;
        ICondition[] condition = lordSkillNode.GetConditions();
        if (condition != null)
        {
            for (int i = 0; i < condition.Length; i++)
            {
                if (!condition[i].IsPossible())
                {
                    isPossible = false;
                }
            }
        }

        SetTransformInfo(buttonObject, uiInfo);
        SetLabelInfo(buttonObject, uiInfo, lordSkillNode, isPossible);
        SetSpriteInfo(buttonObject, uiInfo, lordSkillNode, isPossible);

        // The node is attached only after the labels and sprites are set; Click_TreeButton and the
        // update methods read it back from this component.
        Skill.Tree.COM_Node COM_Node = buttonObject.AddComponent<Skill.Tree.COM_Node>();
        COM_Node._node = lordSkillNode;

        // Assigning onClick replaces any earlier click handler, so each button has exactly one.
        UIEventListener.Get(buttonObject).onClick = new UIEventListener.VoidDelegate(Click_TreeButton);

        // 기존에 부모에 자식형태로 관리하던 내용을 리스트로 관리하도록
        LordSkillButton uiButton = new LordSkillButton(buttonObject, isPossible);
        // IsActivePrev starts as the initial possible state, so UpdateData plays an opening effect
        // only for buttons that were not possible when the tree was built.
        _treeButtons.Add(uiButton);

        // 특수효과 연출
        SetHookingEffect(uiButton, uiInfo, lordSkillNode, isPossible);
        // 영웅기술 기술그룹 연출
        SetSkillGroup(buttonObject, uiButton, uiInfo, lordSkillNode, isPossible);

        return uiButton;
    }

    /// <summary>
    /// Creates the line from treeButton towards branch number index. The line is shown lit when the
    /// required skill at that branch position has reached its required level and the skill-group
    /// rule still allows this skill; otherwise the back sprite is shown.
    /// </summary>
    private LordSkillLine DrawLine(GameObject treeButton, Datas.LordSkillUiInfoData uiInfo, int index, int relativeX, int relativeY)
    {
        GameObject lineObject = UnityEngine.Object.Instantiate(_prefabLine);

        UISprite Sprite_line = lineObject.transform.FindChildRecursive("Sprite_Line").GetComponent<UISprite>();
        UISprite Sprite_line_back = lineObject.transform.FindChildRecursive("Sprite_Line_Back").GetComponent<UISprite>();
        lineObject.SetActive(true);

        // 활성화 여부
        Datas.LordSkillInfoData infoData = Datas.LordSkillInfo.Find(uiInfo.Kind, 0);
        int requireSkill = 0;
        int requireLevel = 0;

        bool isActivePrev = false;

        // Finds the required skill whose grid position equals this branch's position; when several
        // match, the last one wins. If none match, requireSkill and requireLevel stay 0 and the
        // lookup below uses kind 0.
        for (int i = 0; i < infoData.RequireSkillLength; i++)
        {
            int kind = infoData.GetRequireSkill(i).Key;
            Datas.LordSkillUiInfoData branchInfo = Datas.LordSkillUiInfo.Find(kind);

            if (branchInfo.PositionX == uiInfo.GetTreeBranch(index).Key && branchInfo.PositionY == uiInfo.GetTreeBranch(index).Value)
            {
                requireSkill = infoData.GetRequireSkill(i).Key;
                requireLevel = infoData.GetRequireSkill(i).Value;
            }
        }

        // A null node leaves the line unlit; a node at or above requireLevel lights it.
        LordSkillNode branchNode = User.Instance._lordSkillTree.GetNode(requireSkill);
        if (branchNode == null)
            isActivePrev = false;

        if (branchNode != null)
        {   // 레벨 체크
            if (branchNode.STOCK._level >= requireLevel)
                isActivePrev = true;
        }

        // The group check runs only for a line that would be lit, so it can only turn it off here.
        if (isActivePrev)
        {
            // 가능여부 체크 추가
            isActivePrev = this.UpdateButtonPossible(infoData.SkillGroup, uiInfo.Kind, isActivePrev);
        }

        Sprite_line.gameObject.SetActive(isActivePrev);
        Sprite_line_back.gameObject.SetActive(!isActivePrev);

        // 라인 길이
        Vector3 vec = new Vector3(relativeX * _spacing.x, relativeY * -_spacing.y, 0);
        // 크기 설정
        Vector3 scale = lineObject.transform.localScale;
        // Example with relativeX 1 and relativeY 1: vec = (75, -230) and its magnitude is about
        // 241.9, so scale.x is about 31.4. The x scale factor of 0.13 turns pixel distance into
        // the line's local scale.
        scale.x = vec.magnitude * 0.13f;

        // 트리버튼의 자식으로 설정 (중심을 맞추기 위해 버튼의 중심간 거리의 1/2에 위치하도록)
        lineObject.transform.parent = treeButton.transform;
        lineObject.transform.localScale = scale;
        // Half of vec puts the line's centre midway between the two button centres, e.g. (37.5,
        // -115) for the example above.
        lineObject.transform.localPosition = vec * 0.5f;

        // 현재 버튼이 가리키고 있는 방향에 따른 라인돌림
        float angle = Vector3.Angle(Vector3.up, vec);
        // Vector3.Angle is unsigned (0..180), so the sign comes from x: for (75, -230) the angle
        // is about 161.9 and becomes -161.9, turning the line clockwise towards the right-hand
        // branch.
        if (vec.x > 0)
            angle = -angle;
        lineObject.transform.Rotate(0, 0, angle);

        LordTreeDlg.LordSkillLine line = new LordTreeDlg.LordSkillLine(index, lineObject);
        return line;
    }

    private void SetTransformInfo(GameObject go, Datas.LordSkillUiInfoData uiInfo)
    {
        go.transform.parent = _parent;

        var pos = UnityEngine.Vector3.zero;
        // Example: PositionX 6 and PositionY 2 give (150, -460); column _centerIndex lands on x =
        // 0.
        pos.x = (uiInfo.PositionX - _centerIndex) * _spacing.x;
        pos.y = uiInfo.PositionY * -_spacing.y;

        go.transform.localPosition = pos;
        // Scale is reset after reparenting so the clone keeps its unit size under _parent.
        go.transform.localScale = UnityEngine.Vector3.one;
    }

    /// <summary>
    /// Sets the level counter and the skill name; isPossible picks the colour of both labels.
    /// </summary>
    private void SetLabelInfo(GameObject go, Datas.LordSkillUiInfoData uiInfo, LordSkillNode node, bool isPossible)
    {
        UnityEngine.Transform Label_Number_tr = go.transform.FindChildRecursive("Label_Number");
        UILabel Label_Number = Label_Number_tr.GetComponent<UILabel>();
        if (Label_Number)
        {
            if (isPossible)
            {
                Label_Number.color = _possibleNumberColor;
            }
            else
            {
                Label_Number.color = _dispossibleNumberColor;
            }

            // Shows current and maximum level, e.g. "2/5".
            Label_Number.text = string.Format("{0}/{1}", node.STOCK._level, Datas.LordSkillInfo.GetMaxLevel(node.STOCK._kind));
        }

        UnityEngine.Transform Label_Research_tr = go.transform.FindChildRecursive("Label_Reserch");
        UILabel Label_Research = Label_Research_tr.GetComponent<UILabel>();
        if (Label_Research)
        {
            if (isPossible)
            {
                Label_Research.color = _possibleResearchColor;
            }
            else
            {
                Label_Research.color = _notAlreadyResearchColor;
            }

            Label_Research.text = string.Format("{0}", NTextManager.Instance.GetText(uiInfo.Name));
        }
    }

    private void SetSpriteInfo(GameObject go, Datas.LordSkillUiInfoData uiInfo, LordSkillNode node, bool isPossible)
    {
        // 마스터 유무
        bool isMaster = node.STOCK._level >= Datas.LordSkillInfo.GetMaxLevel(node.STOCK._kind);
        // 소유 여부 ( true 소유 )
        bool owned = 0 < node.STOCK._level;

        // Level sprites and the complete effect are looked up by child name, so the button
        // template must contain all of these children.
        UISprite Sprite_Image = go.transform.FindChildRecursive("Sprite_Image").GetComponent<UISprite>();

        UISprite Sprite_Levre_R = go.transform.FindChildRecursive("Sprite_Levre_R").GetComponent<UISprite>();
        UISprite Sprite_Levre_G = go.transform.FindChildRecursive("Sprite_Levre_G").GetComponent<UISprite>();
        UISprite Sprite_Levre_B = go.transform.FindChildRecursive("Sprite_Levre_B").GetComponent<UISprite>();
        UnityEngine.Transform Fx_Sprite_Complete = go.transform.FindChildRecursive("Fx_Sprite_Complete"); 

        // Every level sprite and the complete effect are hidden first, because UpdateData calls
        // this again on existing buttons and a stale sprite would otherwise stay visible.
        Sprite_Levre_R.gameObject.SetActive(false);
        Sprite_Levre_G.gameObject.SetActive(false);
        Sprite_Levre_B.gameObject.SetActive(false);
        Fx_Sprite_Complete.gameObject.SetActive(false);

        Sprite_Image.spriteName = uiInfo.Icon;

        // Order of precedence: mastered (green sprite plus complete effect) over possible;
        // possible shows red when owned and blue when not; not possible shows blue with the
        // 96-alpha colour.
        if (isMaster)
        {
            Sprite_Image.color = _masterResearchColor;
            Sprite_Levre_G.gameObject.SetActive(true);
            Fx_Sprite_Complete.gameObject.SetActive(true);
        }
        else if (isPossible)
        {
            if (owned)
            {
                Sprite_Image.color = _possibleResearchColor;
                Sprite_Levre_R.gameObject.SetActive(true);
            }
            else
            {
                Sprite_Image.color = _notAlreadyResearchColor;
                Sprite_Levre_B.gameObject.SetActive(true);
            }
        }
        else
        {
            Sprite_Image.color = _dispossibleResearchColor;
            Sprite_Levre_B.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 영웅기술 팝업 설정에, 기존 '하나만 투자 가능'에서 '하나만 켜져있을 수 있음으로' 등의 영어가 들어오면서 변경
    /// 영웅기술 눈여겨 보기 할 사항을 알려준다.
    /// </summary>
    private void SetSkillGroup(GameObject go, LordSkillButton button, Datas.LordSkillUiInfoData uiInfo, LordSkillNode node, bool isPossible)
    {
        // Only rows with EffectFlag 1 get the point effect and the lock sprite; for all other rows
        // this does nothing.
        if (uiInfo.EffectFlag == 1)
        {   
            // On만 되도록 바뀌면서 켜져 있는 애가 하나 이하이면 다 보여줄 수 있도록 조정
            UnityEngine.Transform fx_Sprite_Point = go.transform.FindChildRecursive("Fx_Sprite_Point");
            // The point effect is turned on before the table lookup, so it stays on even if the
            // lookup below returns early.
            fx_Sprite_Point.gameObject.SetActive(true);
            
            UnityEngine.Transform sprite_Lock = go.transform.FindChildRecursive("Sprite_Lock");
            // Uses the same last-invested-wins rule as UpdateButtonPossible: shouldLock ends up
            // false when another member of the group is the last invested one, and stays true when
            // no member is invested.
            bool shouldLock = true;
                // 기술 그룹 체크
                Datas.LordSkillInfoData infoData = Datas.LordSkillInfo.Find(uiInfo.Kind, 0);
                List<int> skillKinds = new List<int>();
                // Without a LordSkillInfo row, the lock sprite is left as it was.
                if (infoData == null)
                    return;

                Datas.LordSkillInfo.GetSkillGroup(infoData.SkillGroup, skillKinds);

                if (1 < skillKinds.Count)
                {
                    // 1명밖에 없으면 비교할 필요 없다
                    for (int i = 0; i < skillKinds.Count; i++)
                    {
                        node = User.Instance._lordSkillTree.GetNode(skillKinds[i]);
                        if (node == null)
                            continue;

                        if (0 < node.STOCK._level)
                        {
                            // The node argument is overwritten here; from this point it refers to
                            // group members only.
                            shouldLock = node.STOCK._kind == uiInfo.Kind;
                        }
                    }
                }

            // 날개 색이 바뀌면 잠그기
            if (isPossible == false && shouldLock == false)
            {
                // Locks the button only when it is not possible and another group member holds the
                // investment. A skill that is blocked only by its own conditions stays unlocked.
                sprite_Lock.gameObject.SetActive(true);
            }
            else
            {
                sprite_Lock.gameObject.SetActive(false);
            }
        }
    }

    private void SetHookingEffect(LordSkillButton button, Datas.LordSkillUiInfoData uiInfo, LordSkillNode node, bool isPossible)
    {
        // 버튼 베이스 연출
        if (uiInfo.EffectFlag == 1)
        {
        }
    }

    // ========================================================================
    // 이벤트
    // ========================================================================
    private void Click_Return(UnityEngine.GameObject sender)
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, base.gameObject.name, sender.name);

        // Close leads to Close_End, which destroys the tree and, unless _ignoreParentDlg is set,
        // reopens LordInfoDlg.
        Close();
    }

    /// <summary>
    /// Opens the detail dialog for the clicked button's node. Tutorial steps are cleared before the
    /// checks, so they count even if the dialog or the node component is missing.
    /// </summary>
    private void Click_TreeButton(UnityEngine.GameObject go)
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_skill_tree", AudioManager.ePlayType.FORCE);

        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.LORDSKILL, string.Empty, string.Empty);
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, base.gameObject.name, go.name);

        // 기술 디테일로
        LordSkillDetailDlg dlg = UIFormManager.Instance.GetUIForm<LordSkillDetailDlg>("LordSkillDetailDlg");
        if (dlg == null)
            return;

        Skill.Tree.COM_Node com = go.GetComponent<Skill.Tree.COM_Node>();
        if (com == null)
            return;

        LordSkillNode lordSkillNode = com._node as LordSkillNode;
        dlg.SetNode(lordSkillNode);
        // The detail dialog receives the 0-based category, e.g. 1 for the develop tree (_category
        // 2).
        dlg.SetSkillCategory((byte)(_category - 1));
        dlg.Open();
    }

    private void Click_War(GameObject sender)
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, base.gameObject.name, sender.name);

        // Each tab passes its 1-based category to ChangeTree and its 0-based index to OnButton;
        // the develop and voyage handlers use 2/1 and 3/2.
        ChangeTree(1);
        OnButton(0);
    }

    private void Click_Develop(GameObject sender)
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, base.gameObject.name, sender.name);

        ChangeTree(2);
        OnButton(1);
    }

    private void Click_Voyage(GameObject sender)
    {
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        
        NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, base.gameObject.name, sender.name);

        ChangeTree(3);
        OnButton(2);
    }

    private void Click_Inits()
    {
        LordInfoDlg dlg = UIFormManager.Instance.GetUIForm<LordInfoDlg>("LordInfoDlg");
        if (null != dlg)
        {
            // Reset is delegated to LordInfoDlg; this dialog does not rebuild the tree here.
            dlg.Click_LordSkill_Init();
        }
    }

    private void ChangeTree(byte category)
    {
        // Clicking the tab that is already showing does nothing, which keeps the scroll position
        // and avoids a needless rebuild.
        if (category == _category)
            return;

        OnClose();
        InitTree(category);
    }

    private void OnButton(int index)
    {
        for (int i = 0; i < 3; i++)
        {
            // All three tabs are set to the inactive look first, then the chosen one is changed
            // back, so exactly one tab appears selected.
            GetControl<UISprite>((Components)((int)Components.Button_War + i)).spriteName = "Button_Tab_02";
            GetControl<UIButton>((Components)((int)Components.Button_War + i)).normalSprite = "Button_Tab_02";
            GetControl<UILabel>((Components)((int)Components.Label_War + i)).color = _inactiveTabButtonTextColor;
        }

        GetControl<UISprite>((Components)((int)Components.Button_War + index)).spriteName = "Button_Tab_02";
        // Only normalSprite and the label colour mark the selected tab; spriteName is the same for
        // all tabs.
        GetControl<UIButton>((Components)((int)Components.Button_War + index)).normalSprite = "Button_Tab_01";
        GetControl<UILabel>((Components)((int)Components.Label_War + index)).color = Color.white;
    }

    private void OnClose()
    {
        // Clearing the tree is just destroying its buttons; Close_End, ChangeTree and GoldInitTree
        // all go through this.
        DestroyButtons();
    }

    /// <summary>
    /// Lines are destroyed before their parent button, and the list is cleared afterwards so no
    /// destroyed object stays referenced.
    /// </summary>
    private void DestroyButtons()
    {

        for (int i = 0; i < _treeButtons.Count; i++)
        {
            // 빠른 파괴를 위해 ImmediateDestory 호출
            _treeButtons[i].Destory();
            // DestroyImmediate removes the objects in the same frame, so a tree built right after
            // this (as in ChangeTree) does not overlap the old one.
            UnityEngine.Object.DestroyImmediate(_treeButtons[i].Button);
        }

        _treeButtons.Clear();
    }

    private void AttathEffectToOpenButton(List<UnityEngine.GameObject> openButtons)
    {
        for (int i = 0; i < openButtons.Count; ++i)
        {
            // One OBJ_IconOpen effect is acquired per newly possible button, attached to that
            // button.
            FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.OBJ_IconOpen, openButtons[i]);
        }
    }

    /// <summary>
    /// Scans every UI table row and builds a button for those in the current category. For each
    /// branch j it draws a line with the branch position's offset from the button, so Lines[j]
    /// always belongs to branch j; UpdateSkillLine relies on that.
    /// </summary>
    private void InitDrawLine()
    {
        //database 계산
        for (int i = 0; i < Datas.LordSkillUiInfo.Length; i++)
        {
            Datas.LordSkillUiInfoData data = Datas.LordSkillUiInfo.Get(i);
            if (data.Category != _category)
                continue;

            LordSkillButton button = SetButtonInfo(data);

            if (null != button)
            {
                for (int j = 0; j < data.TreeBranchLength; j++)
                {
                    // Offsets are in grid cells, e.g. a button at (4, 1) with branch (5, 2) gets
                    // relativeX 1 and relativeY 1.
                    LordSkillLine line = DrawLine(
                        button.Button, data, j,
                        data.GetTreeBranch(j).Key - data.PositionX,
                        data.GetTreeBranch(j).Value - data.PositionY
                        );
                    button.Lines.Add(line);
                }
            }
        }

        // Runs after every node has been added by SetButtonInfo, so the per-category point totals
        // and the tree table include the newly registered skills.
        NrTSingleton<User>.Instance._lordSkillTree.SetSkillPointsByCategory();
        NrTSingleton<User>.Instance._lordSkillTree.RefreshTable();
    }

    /// <summary>
    /// Recomputes the lit or unlit state of every existing line without rebuilding the geometry,
    /// using each line's index as its branch index.
    /// </summary>
    private void UpdateSkillLine()
    {
        foreach (var data in _treeButtons)
        {
            if (data == null || data.Button == null)
                continue;

            COM_Node com = data.Button.GetComponent<Skill.Tree.COM_Node>();
            if (com == null)
                continue;

            LordSkillNode node = com._node as LordSkillNode;
            if (node == null)
                continue;

            Datas.LordSkillUiInfoData uiInfo = Datas.LordSkillUiInfo.Find(node.STOCK._kind);
            if (uiInfo == null)
                continue;

            // 라인 갱신
            for (int i = 0; i < data.Lines.Count; i++)
            {
                // Lines are passed by position i, which matches branch i only because InitDrawLine
                // adds one line per branch in branch order.
                UpdateLine(data.Button, data.Lines[i].Line, uiInfo, i, uiInfo.GetTreeBranch(i).Key - uiInfo.PositionX,
                        uiInfo.GetTreeBranch(i).Value - uiInfo.PositionY);
            }
        }
    }

    /// <summary>
    /// Returns the first button whose node has the given kind, or null when the built tree has
    /// none.
    /// </summary>
    private LordSkillButton GetButton(int skillKind)
    {
        LordSkillButton ret = null;

        foreach (var data in _treeButtons)
        {
            if (data.Button == null)
                continue;

            COM_Node com = data.Button.GetComponent<Skill.Tree.COM_Node>();
            LordSkillNode node = com._node as LordSkillNode;
            if (node == null)
                continue;

            if (node.STOCK._kind == skillKind)
            {
                ret = data;
                break;
            }
        }

        return ret;
    }

    /// <summary>
    /// Repeats DrawLine's lit test for an existing line: the required skill at this branch must
    /// reach its level, and the group rule is checked inline the same way as UpdateButtonPossible.
    /// Position, scale and rotation are left as they are.
    /// </summary>
    private void UpdateLine(UnityEngine.GameObject treeButton, UnityEngine.GameObject line, Datas.LordSkillUiInfoData uiInfo, int index, int relativeX, int relativeY)
    {
        if (treeButton == null || line == null)
            return;

        // Line 보여주기, 안보여주기
        UISprite Sprite_line = line.transform.FindChildRecursive("Sprite_Line").GetComponent<UISprite>();
        UISprite Sprite_line_back = line.transform.FindChildRecursive("Sprite_Line_Back").GetComponent<UISprite>();
        line.SetActive(true);

        Datas.LordSkillInfoData infoData = Datas.LordSkillInfo.Find(uiInfo.Kind, 0);

        int requireSkill = 0;
        int requireLevel = 0;

        bool isActivePrev = false;

        for (int i = 0; i < infoData.RequireSkillLength; i++)
        {
            int kind = infoData.GetRequireSkill(i).Key;
            Datas.LordSkillUiInfoData branchInfo = Datas.LordSkillUiInfo.Find(kind);

            // When several required skills share the branch position, the last match wins, as in
            // DrawLine.
            if (branchInfo.PositionX == uiInfo.GetTreeBranch(index).Key && branchInfo.PositionY == uiInfo.GetTreeBranch(index).Value)
            {
                requireSkill = infoData.GetRequireSkill(i).Key;
                requireLevel = infoData.GetRequireSkill(i).Value;
            }
        }

        // With no match, kind 0 is looked up and the line stays unlit if that returns null.
        LordSkillNode branchNode = User.Instance._lordSkillTree.GetNode(requireSkill);

        if (branchNode == null)
            isActivePrev = false;

        // 레벨 체크
        if (branchNode != null)
        {
            if (branchNode.STOCK._level >= requireLevel)
                isActivePrev = true;
        }

        // 가능 여부
        if (isActivePrev)
        {
            // Runs only for a lit line; the last invested group member decides, so the line is
            // turned off when another member holds the investment.
            List<int> skillKinds = new List<int>();
            Datas.LordSkillInfo.GetSkillGroup(infoData.SkillGroup, skillKinds);

            if (1 < skillKinds.Count)
            {
                // 1명밖에 없으면 비교할 필요 없다
                for (int i = 0; i < skillKinds.Count; i++)
                {
                    branchNode = User.Instance._lordSkillTree.GetNode(skillKinds[i]);
                    if (branchNode == null)
                        continue;

                    if (0 < branchNode.STOCK._level)
                    {
                        isActivePrev = branchNode.STOCK._kind == uiInfo.Kind;
                    }
                }
            }
        }

        // Exactly one of the lit sprite and the back sprite is shown.
        Sprite_line.gameObject.SetActive(isActivePrev);
        Sprite_line_back.gameObject.SetActive(!isActivePrev);
    }

    /// <summary>
    /// Pairs a line object with the branch index it was drawn for.
    /// </summary>
    public class LordSkillLine
    {
        public int Index;
        public UnityEngine.GameObject Line;

        public LordSkillLine(int index, UnityEngine.GameObject line)
        {
            Index = index;
            Line = line;
        }
    }

    /// <summary>
    /// Runtime state for one tree button: its object, whether it was possible at the last check,
    /// and the lines drawn from it.
    /// </summary>
    public class LordSkillButton
    {
        public UnityEngine.GameObject Button = null;
        // 이전에 있는 버튼이 활성화 / 비활성화 체크 (Gob과의 연결)
        public bool IsActivePrev = false;
        // 눈여겨 보아야 하는 버튼임을 보여줘야 할 때 보여줄 효과
        public UnityEngine.GameObject HookingEffect = null;
        /// <summary>
        /// One entry per branch in table order; the entry at position i is drawn towards branch i.
        /// </summary>
        public List<LordSkillLine> Lines = new List<LordSkillLine>();

        public LordSkillButton(UnityEngine.GameObject btn, bool active)
        {
            Button = btn;
            IsActivePrev = active;
        }

        /// <summary>
        /// Destroys only the line objects; the button itself and clearing of this list are left to
        /// DestroyButtons.
        /// </summary>
        public void Destory()
        {
            for (int i = 0; i < Lines.Count; i++)
            {
                Lines[i].Index = 0;
                // Lines are children of the button, so they are destroyed first while the button
                // still exists.
                UnityEngine.Object.DestroyImmediate(Lines[i].Line);
            }
        }
    }
}

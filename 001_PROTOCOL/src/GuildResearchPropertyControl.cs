/*
 * Shows the guild research tree as four category tabs, each building a scrollable set of node
 * buttons joined by branch lines from the GuildResearchUiInfo table rows of that category. Open
 * picks the first category that already has a skill in use. Each tab click, and SetTreePosition,
 * calls MakeTree, which destroys the previous buttons and lines, rebuilds them and resets the
 * scroll view. Each button carries a COM_Node linking it to its guild research tree node, which
 * UpdateData, Refresh and Click_TreeButton read back to refresh labels and sprites or to open a
 * detail dialog. One pooled effect object is shared by all buttons and is released on Close_End or
 * Refresh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Skill.Tree;

public class GuildResearchPropertyControl : UIControl
{
    /// <summary>
    /// Indexes into the bound controls. InitControls reaches the On and Off objects by adding a tab
    /// index to Attack_On and Attack_Off, so those two groups must keep the same order as KindTab.
    /// </summary>
    public enum Components
    {
        Tab_Attack = 0,     // MenuButton       
        Tab_Defense,        // MenuButton
        Tab_Construction,   // MenuButton
        Tab_Manufacture,    // MenuButton
        
        Attack_On,          // GameObj
        Defense_On,         // GameObj
        Construction_On,    // GameObj
        Manufacture_On,     // GameObj
        
        Attack_Off,         // GameObj
        Defense_Off,        // GameObj
        Construction_Off,   // GameObj
        Manufacture_Off,    // GameObj
        
        Button_Temp,        // GameObject
        Button_Group,       // Transform
        Line_Temp,          // GameObject
        ScrollView,         // UIScrollViewEx
    }

    /// <summary>
    /// Max is the tab count and sizes _TabOn and _TabOff; it is not a selectable tab.
    /// </summary>
    public enum KindTab
    {
        Attack = 0,
        Defense,
        Construction,
        Manufacture,
        Max,
    }

    /// <summary>
    /// Category ids as stored in GuildResearchUiInfo rows. SetTreePosition maps each to one tab,
    /// and MakeTree and RefreshTree reject values below 0 or above the manufacture id.
    /// </summary>
    private const int CATEGORY_ID_ATTACK = 100;
    private const int CATEGORY_ID_DEFENSE = 200;
    private const int CATEGORY_ID_CONSTRUCTION = 300;
    private const int CATEGORY_ID_MANUFACTURE = 400;

    private KindTab _eKindTab;

    private GameObject[] _TabOn     = new GameObject[(int)KindTab.Max];
    private GameObject[] _TabOff    = new GameObject[(int)KindTab.Max];

    /// <summary>
    /// Single pooled effect shared by all buttons. OnEffect acquires it only while it is null, and
    /// Close_End and ReleaseEffect return it to FXManager.
    /// </summary>
    private GameObject _effect;

    private UITreeNode _uiTreeNode;

    /// <summary>
    /// Buttons and branch lines built by the current MakeTree. Both lists own their GameObjects and
    /// are emptied by ResetTreeNode.
    /// </summary>
    private List<UITreeNodeButton> _treeButtons = new List<UITreeNodeButton>();
    private List<GameObject> _branches = new List<GameObject>();

    private GameObject _prefabButton;
    private GameObject _prefabLine;
    private Transform _parent;
    private UIScrollViewEx _scroll;

    /// <summary>
    /// Category of the last tree that got past MakeTree's range check; Refresh updates the buttons
    /// of this category.
    /// </summary>
    private int _category;

    /// <summary>
    /// Largest PositionY among the current category's rows, compared in SetTreePosition to decide
    /// on the reverse scroll reset.
    /// </summary>
    private int lastPosY;
    /// <summary>
    /// Scroll view position and clip offset captured once in InitControls, restored by MakeTree so
    /// every new tree starts from the same view.
    /// </summary>
    private Vector3 _initPos = Vector3.zero;
    private Vector2 _initOffset = Vector2.zero;

    //===========================================================
    // <T>UI Control의 초기화</T>
    // <param name="owner">Control을 소유한 Owner Object</param> 
    //===========================================================
    public override void Init(GameObject owner)
    {
        base.Init(owner);

        // Reads _parent, so InitControls must have bound Button_Group before this runs; the button
        // group is pinned at y 490 in local space.
        Vector3 v = _parent.localPosition;
        v.y = 490;
        _parent.localPosition = v;

        // The UITreeNode added to the owner positions the buttons, draws the lines and sets their
        // labels and sprites.
        _uiTreeNode = _Owner.AddComponent<UITreeNode>();
    }

    //===========================================================
    // <T>Control이 소유한 UI 컴포넌트를 초기화한다. 자식 클래스에서 구현.</T>
    //===========================================================
    protected override void InitControls()
    {
        BindControl<Components>();
        
        for( int i = 0; i < (int)KindTab.Max; ++i )
        {
            // Example: i = 2 gives Attack_On + 2, which is Construction_On, and Attack_Off + 2,
            // which is Construction_Off.
            _TabOn[i] = GetGameObject( (Components)((int)Components.Attack_On + i) );
            _TabOff[i] = GetGameObject( (Components)((int)Components.Attack_Off + i) );
        }

        _prefabButton = GetGameObject(Components.Button_Temp);
        _prefabLine = GetGameObject(Components.Line_Temp);

        _parent = GetTransform(Components.Button_Group);
        _scroll = GetControl<UIScrollViewEx>(Components.ScrollView);

        _initPos = _scroll.transform.localPosition;
        _initOffset = _scroll.GetComponent<UIPanel>().clipOffset;

        // Templates are hidden so only the instances made from them appear; Line_Temp may be
        // absent, Button_Temp is used without a check.
        _prefabButton.SetActive(false);

        if (_prefabLine != null) _prefabLine.SetActive(false);
    }

    //===========================================================
    // <T>Control이 소유하고 있는 UI Component의 Event를 Link한다. 상속받은 클래스에서 구현.</T>
    //===========================================================
    protected override void InitEvents()
    {
        base.InitEvents();
        
        BindEvent<UIButton>(Components.Tab_Attack, Click_Tab_Attack);
        BindEvent<UIButton>(Components.Tab_Defense, Click_Tab_Defense);
        BindEvent<UIButton>(Components.Tab_Construction, Click_Tab_Construction);
        BindEvent<UIButton>(Components.Tab_Manufacture, Click_Tab_Manufacture);
    }

    public override void Open()
    {
        base.Open();

        // Opens on the first category that has a skill in use, tested in the order attack,
        // defense, construction, manufacture, and falls back to attack when none has one.
        if (IsOpenCategory(CATEGORY_ID_ATTACK))
        {
            Click_Tab_Attack();
        }
        else if(IsOpenCategory(CATEGORY_ID_DEFENSE))
        {
            Click_Tab_Defense();
        }
        else if(IsOpenCategory(CATEGORY_ID_CONSTRUCTION))
        {
            Click_Tab_Construction();
        }
        else if(IsOpenCategory(CATEGORY_ID_MANUFACTURE))
        {
            Click_Tab_Manufacture();
        }
        else
        {
            Click_Tab_Attack();
        }
    }

    /// <summary>
    /// True as soon as any table row of the category has a guild skill in the SSS_USE state; rows
    /// whose skill is not found are skipped.
    /// </summary>
    private bool IsOpenCategory(int category)
    {
        var len = Datas.GuildResearchUiInfo.Length;

        for (var i = 0; i < len; ++i)
        {
            var uiInfo = Datas.GuildResearchUiInfo.Get(i);

            if (uiInfo.Category != category)
                continue;

            var stock = NrTSingleton<GuildManager>.Instance.GetGuild().GetSkill(uiInfo.Kind);

            if (stock != null && stock._state == NkUserSkill.eSTATE_SKILL_STATE.SSS_USE)
                return true;
        }

        return false;
    }

    public override void Close()
    {
	    base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();

        // Buttons and lines are destroyed on close, so the next Open rebuilds them through a tab
        // handler.
        DestroyButtons();
        DestroyBranches();

        if (null != _effect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.SKILL_MAX_OBJ, _effect);
            _effect = null; 
        }
    }

    /// <summary>
    /// Empties the tree, buttons first, then lines; MakeTree calls it before every rebuild.
    /// </summary>
    public void ResetTreeNode()
    {
        DestroyButtons();
        DestroyBranches();
    }

    private void DestroyButtons()
    {
        // DestroyImmediate removes the objects at once, so they are gone before a rebuild in the
        // same frame creates new ones.
        for (int i = 0; i < _treeButtons.Count; ++i)
        {
            UnityEngine.Object.DestroyImmediate(_treeButtons[i].button);
        }
        _treeButtons.Clear();
    }

    private void DestroyBranches()
    {
        for (int i = 0; i < _branches.Count; ++i)
        {
            UnityEngine.Object.DestroyImmediate(_branches[i]);
        }
        _branches.Clear();
    }

    public void SetTreePosition(int category, int posY)
    {
        // A category other than the four ids leaves the current tab unchanged but still goes to
        // MakeTree.
        switch(category)
        {
            case CATEGORY_ID_ATTACK: SetActiveTab(KindTab.Attack); break;
            case CATEGORY_ID_DEFENSE: SetActiveTab(KindTab.Defense); break;
            case CATEGORY_ID_CONSTRUCTION: SetActiveTab(KindTab.Construction); break;
            case CATEGORY_ID_MANUFACTURE: SetActiveTab(KindTab.Manufacture); break;
        }

        MakeTree(category);

        // Each row step is 240 units. For example, posY 3 moves the view to y 480 and the clip
        // offset to y -480. These are opposite amounts, so the clipped window follows the content.
        // posY 1 keeps both at 0.
        Vector3 vPos = new Vector3(0, (posY - 1) * 240);
        Vector3 temp = new Vector3(0, (posY - 1) * -240);

        _scroll.ResetPosition();
        _scroll.transform.localPosition = vPos;
        _scroll.GetComponent<UIPanel>().clipOffset = temp;

        // Near the last rows the view is reset in reverse instead. With lastPosY 5, posY 3 gives 5
        // < 6 and triggers it; posY 2 gives 5 < 5, which is false.
        if (lastPosY < posY + 3)
        {
            _scroll.ResetPositionReverse();
        }
    }

    private void Click_Tab_Attack()
    {
        PlaySound_Click();
        SetActiveTab(KindTab.Attack);
        MakeTree(CATEGORY_ID_ATTACK);
    }

    private void Click_Tab_Defense()
    {
        PlaySound_Click();
        SetActiveTab(KindTab.Defense);
        MakeTree(CATEGORY_ID_DEFENSE);
    }

    private void Click_Tab_Construction()
    {
        PlaySound_Click();
        SetActiveTab(KindTab.Construction);
        MakeTree(CATEGORY_ID_CONSTRUCTION);
    }

    private void Click_Tab_Manufacture()
    {
        PlaySound_Click();
        SetActiveTab(KindTab.Manufacture);
        MakeTree(CATEGORY_ID_MANUFACTURE);
    }

    private void PlaySound_Click()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_skill_tree", AudioManager.ePlayType.FORCE, 0f, 0, 1);
    }

    private void SetActiveTab(KindTab eTab)
    {
        // Only the selected tab shows its On object; every other tab shows its Off object.
        for (int i = 0; i < (int)KindTab.Max; ++i)
        {
            if (i == (int)eTab)
            {
                _TabOn[i].SetActive(true);
                _TabOff[i].SetActive(false);
            }
            else
            {
                _TabOn[i].SetActive(false);
                _TabOff[i].SetActive(true);
            }
        }

        _eKindTab = eTab;
    }

    public void MakeTree(int category)
    {
        // lastPosY restarts at 0 and ends as the largest PositionY of the category's rows.
        lastPosY = 0;

        ResetTreeNode();

        var len = Datas.GuildResearchUiInfo.Length;

        // 먼저 버튼 정보 갱신
        for (int i = 0; i < len; ++i)
        {
            Datas.GuildResearchUiInfoData uiInfo = Datas.GuildResearchUiInfo.Get(i);

            if (uiInfo.Category != category)
                continue;

            lastPosY = uiInfo.PositionY > lastPosY ? uiInfo.PositionY : lastPosY;

            UpdateData(uiInfo.Kind);
        }

        // Only negative ids or ids above the manufacture id stop here, after lastPosY is set; a
        // value such as 250 passes the check.
        if (category < 0 || category > CATEGORY_ID_MANUFACTURE)
            return;

        // The scroll view returns to the state captured in InitControls before buttons are built;
        // SetTreePosition moves it afterwards.
        _scroll.ResetPosition();
        _scroll.transform.localPosition = _initPos;
        _scroll.GetComponent<UIPanel>().clipOffset = _initOffset;
        _category = category;

        // 컨디션에 사용될 버튼 정보 저장
        for (int i = 0; i < len; ++i)
        {
            Datas.GuildResearchUiInfoData uiInfo = Datas.GuildResearchUiInfo.Get(i);

            if (uiInfo.Category != category)
                continue;

            lastPosY = uiInfo.PositionY > lastPosY ? uiInfo.PositionY : lastPosY;

            // Null when the research tree cannot add this kind, in which case the row gets no
            // button and no lines.
            GameObject node = SetButtonInfo(uiInfo);

            if( node != null )
            {
                UINode conditionNode = node.GetComponent<COM_Node>()._node as UINode;
                // Each branch entry holds the grid position of a linked node. DrawLine receives it
                // relative to this node, so a node at (2, 3) with a branch to (2, 1) passes dx 0
                // and dy -2.
                for (int j = 0; j < uiInfo.TreeBranchLength; ++j)
                {
                    // isPossible sets how the line is drawn, based on this node's parent-skill
                    // conditions as IsConditionOK evaluates them.
                    bool isPossible = IsConditionOK(conditionNode);
                    GameObject branchGameObject = _uiTreeNode.DrawLine(conditionNode, _prefabLine, node,
                        uiInfo.GetTreeBranch(j).Key - uiInfo.PositionX, uiInfo.GetTreeBranch(j).Value - uiInfo.PositionY, isPossible);

                    _branches.Add(branchGameObject);
                }
            }
        }
    }

    /// <summary>
    /// Walks every button in _treeButtons and rebuilds its label, sprite and effect from its
    /// research node. A button is active only if all of its node's conditions are possible; the
    /// loop stops at the first one that fails.
    /// </summary>
    public void UpdateData(int skillKind)
    {
        int len = _treeButtons.Count;
        for (int i = 0; i < len; ++i)
        {
            UINode node = _treeButtons[i].button.GetComponent<COM_Node>()._node as UINode;
            if (node == null)
                continue;

            Datas.GuildResearchUiInfoData uiInfo = Datas.GuildResearchUiInfo.Find(node.STOCK._kind);
            if (uiInfo == null)
                continue;

            bool isActive = true;
            ICondition[] conditions = node.GetConditions();
            if (conditions != null)
            {
                for (int j = 0; j < conditions.Length; ++j)
                {
                    if (conditions[j].IsPossible() == false)
                    {
                        isActive = false;
                        break;
                    }
                }
            }

            // IsActivePrev only moves from false to true here; once a button has been active it
            // stays marked.
            if (_treeButtons[i].IsActivePrev == false && isActive)
            {
                _treeButtons[i].IsActivePrev = true;
            }

            int level = node.STOCK._level;
            int maxLevel = Datas.GuildResearchInfo.GetMaxLevel(node.STOCK._kind);
            _uiTreeNode.SetLabelInfo(_treeButtons[i].button, level, maxLevel, ValtaNix.NTextManager.Instance.GetText(uiInfo.Name), isActive);
            _uiTreeNode.SetSpriteInfo(_treeButtons[i].button, uiInfo.Icon, level, maxLevel, isActive);
            // Rebinds the node to this button so the node points at the displayed object.
            node._go = _treeButtons[i].button;

            GUILD_SKILL_INFO skill = NrTSingleton<GuildManager>.Instance.GetGuild().GetSkill(node.STOCK._kind);
            if (skill != null && skill._state == NkUserSkill.eSTATE_SKILL_STATE.SSS_USE)
            {
                OnEffect(node._go);
            }
        }
    }

    public void Refresh()
    {
        // The effect is released first so UpdateData can acquire it again for a skill that is in
        // use.
        ReleaseEffect();
        RefreshTree(_category);
    }

    private void RefreshTree(int category)
    {
        // 잘못된 타입
        if (category < 0 || category > CATEGORY_ID_MANUFACTURE)
            return;

        // 먼저 버튼 정보 갱신
        var len = Datas.GuildResearchUiInfo.Length;

        for (int i = 0; i < len; ++i)
        {
            Datas.GuildResearchUiInfoData uiInfo = Datas.GuildResearchUiInfo.Get(i);
            if (uiInfo.Category != category)
                continue;

            UpdateData(uiInfo.Kind);
        }
    }

    private void ReleaseEffect()
    {
        if (_effect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.SKILL_MAX_OBJ, _effect);
            _effect = null;
        }
    }

    private GameObject SetButtonInfo(Datas.GuildResearchUiInfoData uiInfo)
    {
        // AddSkill returns the tree node for this kind, or null, in which case no button is made.
        var node = NrTSingleton<GuildManager>.Instance.GetGuild()._guildResearchTree.AddSkill(uiInfo.Kind, 0, false);
        if (node == null)
            return null;
        
        var button = UnityEngine.Object.Instantiate(_prefabButton) as GameObject;
        button.SetActive(true);

        bool isActive = true;
        ICondition[] conditions = node.GetConditions();
        if (conditions != null)
        {
            // Unlike UpdateData, this loop does not break, but the result is the same: any
            // impossible condition makes the button inactive.
            for (int i = 0; i < conditions.Length; ++i)
            {
                if (conditions[i].IsPossible() == false)
                {
                    isActive = false;
                }
            }
        }

        int level = node.STOCK._level;
        int maxLevel = Datas.GuildResearchInfo.GetMaxLevel(node.STOCK._kind);

        _uiTreeNode.SetNodeTransform(_parent, button, uiInfo.PositionX, uiInfo.PositionY);

        _uiTreeNode.SetLabelInfo(button, level, maxLevel, ValtaNix.NTextManager.Instance.GetText(uiInfo.Name), isActive);
        _uiTreeNode.SetSpriteInfo(button, uiInfo.Icon, level, maxLevel, isActive);

        // COM_Node is how Click_TreeButton and UpdateData get from the button back to its node.
        button.AddComponent<COM_Node>()._node = node;

        UIEventListener.Get(button).onClick = Click_TreeButton;

        UITreeNodeButton treeNodeButton = new UITreeNodeButton(button, isActive);
        _treeButtons.Add(treeNodeButton);

        node._go = button;

        GUILD_SKILL_INFO skill = NrTSingleton<GuildManager>.Instance.GetGuild().GetSkill(node.STOCK._kind);
        if (skill != null && skill._state == NkUserSkill.eSTATE_SKILL_STATE.SSS_USE)
        {
            OnEffect(node._go);
        }

        return button;
    }

    public void OnEffect(GameObject node)
    {
        // Acquired only while none is held, so after a release only the first node passed is
        // handed to AcquireInstance; later calls keep the same instance active.
        if (null == _effect)
        {
            _effect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.SKILL_MAX_OBJ, node);
        }

        if (_effect != null)
        {
            _effect.SetActive(true);
        }
    }

    /// <summary>
    /// Looks only at IS_LEARNING_PARENT_SKILL conditions. A failing one gives false only when a
    /// parent node that exists in the research tree is below the required level. For example, a
    /// pair (parent kind, 3) with the parent at level 2 gives false. A parent missing from the tree
    /// is ignored, and a missing guild gives false.
    /// </summary>
    private bool IsConditionOK(UINode conditionNode)
    {
        ICondition[] conditions = conditionNode.GetConditions();

        var guild = NrTSingleton<GuildManager>.Instance.GetGuild();

        if (guild == null)
            return false;

        bool isActive = true;
        if (conditions != null)
        {
            for (int i = 0; i < conditions.Length; ++i)
            {
                if (conditions[i].CONDITION != ICondition.Condition.IS_LEARNING_PARENT_SKILL)
                    continue;

                if (conditions[i].IsPossible() == false)
                {
                    /*
                     * 활성화 되지 않은 경우,
                     * 부모 노드가 아직 뚫리지 않은 상황인지
                     * 부모 노드가 뚫린 상황이지만 레벨이 충분하지 않은 상황인지를
                     * 판단해서 이미지를 선택적으로 그린다.
                     */

                    var condition = conditions[i] as Skill.Tree.Condition.IsLearningParentSkill;

                    for (int j = 0; j < condition._listCompare.Count; ++j)
                    {
                        var parentNode = guild._guildResearchTree.GetNode(condition._listCompare[j].Key);
                        if (parentNode == null)
                            continue;

                        if (parentNode.STOCK._level < condition._listCompare[j].Value)
                        {
                            isActive = false;
                        }
                    }
                }
            }
        }

        return isActive;
    }

    void Click_TreeButton(GameObject button)
    {
        COM_Node con = button.GetComponent<COM_Node>();
        if (con == null)
            return;

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_skill_tree", AudioManager.ePlayType.FORCE, 0f, 0, 1);

        // Nodes at max level open the master dialog before any condition check.
        if (con._node.STOCK._level >= Datas.GuildResearchInfo.GetMaxLevel(con._node.STOCK._kind))
        {
            var control = UIFormManager.Instance.GetUIForm<GuildDetailMaster>("GuildDetailMaster_2", "UI Root");
            control.SetNode(DEFINE.GuildDefine.eGUILD_RESEARCH_TYPE.RESEARCH, con._node);
            control.Open();
        }
        else if (IsConditionOK(con._node as UINode))
        {
            // If the conditions are met and the skill is in use, the research detail dialog opens.
            // If the conditions are met but the skill is not in use, or the conditions are not
            // met, the disabled dialog opens.
            GUILD_SKILL_INFO skill = NrTSingleton<GuildManager>.Instance.GetGuild().GetSkill(con._node.STOCK._kind);
            if (skill != null && skill._state == NkUserSkill.eSTATE_SKILL_STATE.SSS_USE)
            {
                var dlg = UIFormManager.Instance.OpenUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2", "UI Root", true);
                dlg.Refresh(con._node);
            }
            else
            {
                var control = UIFormManager.Instance.GetUIForm<GuildDetailDlgDisabled>("GuildDetailDlgDisabled", "UI Root");
                control.SetNode(con._node as UINode);
                control.Open();
            }
        }
        else
        {
            var control = UIFormManager.Instance.GetUIForm<GuildDetailDlgDisabled>("GuildDetailDlgDisabled", "UI Root");
            control.SetNode(con._node as UINode);
            control.Open();
        }
    }
}

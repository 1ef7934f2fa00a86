/*
 * Builds and refreshes the guild research skill tree view. A tab click sets the tab state and
 * calls MakeTree with a category value. MakeTree clears the old buttons and restores the scroll
 * view. Then, for each GuildSkillUiInfo row of that category, SetButtonInfo registers a node with
 * the guild skill tree and clones a button for it, and DrawLine adds a connector line toward each
 * branch target. Refresh later runs UpdateData, which relabels the existing buttons and moves
 * their lines in place instead of rebuilding them. _treeButtons, _category and each node's _go are
 * the state these methods share, and button clicks open a detail dialog chosen by level and
 * conditions.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using ValtaNix;
using PROTOCOL.FLATBUFFERS;

public class GuildResearchSkillControl : UIControl
{
    public enum Components
    {
        Tab_Common,
        Tab_Enemy,
        Common_On,
        Enemy_On,
        Common_Off,
        Enemy_Off,
        Button_Temp,
        Button_Group,
        Line_Temp,
        ScrollView,
    }

    public enum KindTab
    {
        Common,
        Enemy,
        Max            
    }

    /// <summary>
    /// Multiplier from line length in local units to the line's x scale, so a 240-unit line gets an
    /// x scale of 24.
    /// </summary>
    float _fConstRatio = 0.1f;
    /// <summary>
    /// Local units per tree grid step: 75 per column to the right and 230 per row, with rows going
    /// downward (DrawLine negates y).
    /// </summary>
    Vector2 _spacing = new Vector2(75f, 230f);

    KindTab _eKindTab;
    /// <summary>
    /// Indexed by KindTab, so both arrays hold one entry per tab, two in all.
    /// </summary>
    GameObject[] _TabOn = new GameObject[2];
    GameObject[] _TabOff = new GameObject[2];

    GameObject _effect = null;

    UITreeNode _uiTreeNode;
    GameObject _prefabButton;
    GameObject _prefabLine;

    Transform _parent;
    UIScrollViewEx _scroll;

    List<UITreeNodeButton> _treeButtons = new List<UITreeNodeButton>();
    int _category = 0;

    /// <summary>
    /// Captured once in InitControls so that MakeTree can put the scroll view back to its starting
    /// position and clip offset before each rebuild.
    /// </summary>
    Vector3 _initPos = Vector3.zero;
    Vector2 _initOffset = Vector2.zero;

    public override void Init(GameObject owner)
    {
        base.Init(owner);

        // Uses _parent, which InitControls binds, so that binding must already have happened when
        // this runs; the button group is pinned at y = 490.
        Vector3 scrollpos = _parent.localPosition;
        scrollpos.y = 490f;
        _parent.localPosition = scrollpos;

        _uiTreeNode = _Owner.AddComponent<UITreeNode>();
    }

    protected override void InitControls()
    {
        BindControl<Components>();

        for (int i = 0; i < (int)KindTab.Max; ++i)
        {
            // Common_On + i gives Enemy_On when i is 1 only because the On and Off enumerators are
            // declared in KindTab order; reordering the enum would bind the wrong objects.
            _TabOn[i] = GetGameObject(Components.Common_On + i);
            _TabOff[i] = GetGameObject(Components.Common_Off + i);
        }
        _prefabButton = GetGameObject(Components.Button_Temp);
        _prefabLine = GetGameObject(Components.Line_Temp);
        _parent = GetTransform(Components.Button_Group);
        _scroll = GetControl<UIScrollViewEx>(Components.ScrollView);

        _initPos = _scroll.transform.localPosition;
        _initOffset = _scroll.GetComponent<UIPanel>().clipOffset;

        // The line prefab stays hidden; only the clones made in DrawLine are activated.
        if (_prefabLine != null)
            _prefabLine.SetActive(false);
    }

    protected override void InitEvents()
    {
        base.InitEvents();

        BindEvent<UIButton>(GuildResearchSkillControl.Components.Tab_Common, Click_Tab_Common);
        BindEvent<UIButton>(GuildResearchSkillControl.Components.Tab_Enemy, Click_Tab_Enemy);
    }

    public override void Open()
    {
        base.Open();

        // Every open starts on the Common tab and rebuilds its tree.
        Click_Tab_Common();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();

        // Destroying the buttons also removes their lines, because DrawLine parents each line
        // under its button.
        DestroyButtons();

        if (null != _effect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.UI_SKILLTREE_01_BACK, _effect);
            _effect = null;
        }
    }

    public void ResetTreeNode()
    {
        DestroyButtons();
    }

    void DestroyButtons()
    { 
        // DestroyImmediate removes the objects at once, so a rebuild in the same frame does not
        // find stale children.
        for(int i = 0; i < _treeButtons.Count; ++i)
            DestroyImmediate(_treeButtons[i].button);

        _treeButtons.Clear();
    }

    /// <summary>
    /// Exactly one tab shows its On object and every other tab shows its Off object; the chosen tab
    /// is stored in _eKindTab.
    /// </summary>
    void SetActiveTab(KindTab eTab)
    {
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

    void Click_Tab_Common()
    {
        PlaySound_Click();

        SetActiveTab(KindTab.Common);

        // The argument is compared with the Category field of each GuildSkillUiInfo row, and it is
        // kept in _category for Refresh.
        MakeTree(500);
    }

    void Click_Tab_Enemy()
    {
        PlaySound_Click();

        SetActiveTab(KindTab.Enemy);

        MakeTree(600);
    }

    private void PlaySound_Click()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_skill_tree", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
    }

    public void MakeTree(int category)
    {
        // Clearing first keeps _treeButtons limited to the current category. ResetPosition runs
        // before the saved position and clip offset are written back, so the restored values win.
        ResetTreeNode();
        _scroll.ResetPosition();

        _scroll.transform.localPosition = _initPos;
        _scroll.GetComponent<UIPanel>().clipOffset = _initOffset;

        _category = category;

        for (int i = 0; i < Datas.GuildSkillUiInfo.Length; ++i)
        {

            if (Datas.GuildSkillUiInfo.Get(i).Category != category) 
                continue;

            Datas.GuildSkillUiInfoData infoData = Datas.GuildSkillUiInfo.Get(i);

            GameObject button = SetButtonInfo(infoData);

            if (button != null)
            {
                UINode node = ((button.GetComponent<Skill.Tree.COM_Node>()._node) as UINode);

                for (int idx = 0; idx < infoData.TreeBranchLength; ++idx)
                {
                    // Branch Key/Value are absolute grid coordinates of the target, so the node's
                    // own position is subtracted. For example, a node at (2,1) with a branch at
                    // (3,2) passes (1,1).
                    DrawLine(node, infoData.GetTreeBranch(idx).Key - infoData.PositionX, infoData.GetTreeBranch(idx).Value - infoData.PositionY, idx);
                }
            }
        }
    }

    public void OnEffect(GameObject node)
    {
        if (_effect != null)
        {
            _effect.SetActive(true);
        }
    }

    /// <summary>
    /// Drops the current effect instance and then re-evaluates the buttons of the category last
    /// built by MakeTree.
    /// </summary>
    public void Refresh()
    {
        ReleaseEffect();
        RefreshTree(_category);
    }

    private void RefreshTree(int category)
    {
        int totalUiInfoLength = Datas.GuildSkillUiInfo.Length;
        for (int i = 0; i < totalUiInfoLength; ++i)
        {
            Datas.GuildSkillUiInfoData uiInfo = Datas.GuildSkillUiInfo.Get(i);

            if (uiInfo.Category != category)
                continue;
            // UpdateData walks every button in _treeButtons, so this runs a full pass once for
            // each matching row.
            UpdateData(uiInfo.Kind);
        }
    }

    void ReleaseEffect()
    {
        if(_effect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.UI_SKILLTREE_01_BACK, _effect);
            _effect = null;
        }
    }

    /// <summary>
    /// For each button, this reads back the UINode attached by SetButtonInfo, recomputes activity
    /// from its conditions and refreshes the labels and sprite. It then redraws the existing lines
    /// in update mode, which finds them by name rather than creating new ones.
    /// </summary>
    public void UpdateData(int skillKind)
    {
        for (int i = 0; i < _treeButtons.Count; ++i)
        {
            UINode node = (_treeButtons[i].button.GetComponent<Skill.Tree.COM_Node>()._node) as UINode;

            if (node == null) continue;

            Datas.GuildSkillUiInfoData uiInfo = Datas.GuildSkillUiInfo.Find(node.STOCK._kind);

            if (uiInfo == null) continue;

            // A node is active only if every condition reports IsPossible. A node with no
            // conditions (null array) counts as active.
            bool isActive = true;
            Skill.Tree.ICondition[] conditions = node.GetConditions();

            if (conditions != null)
            {
                for (int idx = 0; idx < conditions.Length; ++idx)
                {
                    if (!conditions[idx].IsPossible())
                    {
                        isActive = false;
                        break;
                    }
                }
            }

            // IsActivePrev is only ever raised here, never cleared, so it records that the node
            // has been active at least once.
            if (_treeButtons[i].IsActivePrev == false && isActive == true)
            {
                _treeButtons[i].IsActivePrev = true;
            }

            int level = node.STOCK._level;
            int maxLevel = Datas.GuildResearchInfo.GetMaxLevel(node.STOCK._kind);

            _uiTreeNode.SetLabelInfo(_treeButtons[i].button, level, maxLevel, NTextManager.Instance.GetText(uiInfo.Name), isActive);
            _uiTreeNode.SetSpriteInfo(_treeButtons[i].button, uiInfo.Icon, level, maxLevel, isActive);

            // Re-points the node at its button, because DrawLine parents and searches lines under
            // node._go.
            node._go = _treeButtons[i].button;

            GUILD_SKILL_INFO GETskill = NrTSingleton<GuildManager>.Instance.GetGuild().GetSkill( node.STOCK._kind );

            if (GETskill != null && GETskill._state == 1)
                OnEffect( node._go );

            for (int z = 0; z < uiInfo.TreeBranchLength; ++z)
            {
                DrawLine(node, uiInfo.GetTreeBranch(z).Key - uiInfo.PositionX, uiInfo.GetTreeBranch(z).Value - uiInfo.PositionY, z, true);
            }
        }
    }

    /// <summary>
    /// Lines are named "&lt;prefab name&gt;_&lt;branch index&gt;". Update mode looks for an
    /// existing child with that name under the button and returns if none is found; otherwise a
    /// fresh clone is made.
    /// </summary>
    void DrawLine(UINode node, int relativeX, int relativeY, int iIndex, bool isUpdate = false)
    {
        if (node == null) return;

        string lineName = string.Empty;
        if(lineName != null) 
            lineName = _prefabLine.name;
        string caloName = string.Format("{0}_{1}", lineName, iIndex);

        GameObject line = null;

        //update
        if (isUpdate)
        {
            for (int i = 0; i < node._go.transform.childCount; ++i)
            {
                Transform child = node._go.transform.GetChild(i);

                if (null == child)
                    continue;

                if (child.name == caloName)
                {
                    line = child.gameObject;
                    break;
                }
            }
        }
        //create new
        else
        {
            line = GameObject.Instantiate(_prefabLine) as GameObject;
            line.name = caloName;
            line.SetActive(true);
        }
        if (line == null)
            return;

        // The transform is reset to the prefab's values before the rotation below, so repeated
        // updates do not add up the angle.
        line.transform.localPosition = _prefabLine.transform.localPosition;
        line.transform.localScale = _prefabLine.transform.localScale;
        line.transform.localRotation = _prefabLine.transform.localRotation;

        for (int i = 0; i < line.transform.childCount; ++i)
        {
            Transform child = line.transform.GetChild(i);

            if(null == child)
                continue;

            // Sprite_Line is shown when the parent-skill requirements are met, and
            // Sprite_Line_Back is shown otherwise.
            bool active = IsConditionOK(node);

            if (child.name == "Sprite_Line")
            {
                if(active)
                    child.gameObject.SetActive(true);
                else
                    child.gameObject.SetActive(false);
            }
            else if(child.name == "Sprite_Line_Back")
            {
                if (active)
                    child.gameObject.SetActive(false);
                else
                    child.gameObject.SetActive(true);
            }
        }

        // Example: a relative offset of (1,1) gives a destination of (75, -230), a length of about
        // 241.9 and an x scale of about 24.2. The line is placed at the midpoint (37.5, -115).
        Vector3 destination = new Vector3(relativeX * _spacing.x, relativeY * -_spacing.y, 0);

        Vector3 scale = line.transform.localScale;
        scale.x = destination.magnitude * _fConstRatio;

        // The parent is assigned before the local scale and position are written, so those values
        // end up relative to the button.
        line.transform.parent = node._go.transform;
        line.transform.localScale = scale;
        line.transform.localPosition = destination * 0.5f;
        // Vector3.Angle is unsigned; the angle is negated for targets on the right because
        // positive z rotation turns counterclockwise. For (75, -230) the angle is about 161.9°,
        // applied as -161.9°.
        float angle = Vector3.Angle(Vector3.up, destination);

        if(destination.x > 0)
            angle = -angle;

        line.transform.Rotate(0, 0, angle);

        node._lines.Add(line);
    }

    /// <summary>
    /// Returns false when there is no guild. Only PARENT_SKILL conditions that are not currently
    /// possible are examined. Each of their (kind, required level) pairs fails the check when that
    /// node's level is below the requirement; for example, (A, 3) fails with A at level 2. Kinds
    /// missing from the guild tree are skipped, and other condition types are ignored.
    /// </summary>
    bool IsConditionOK(UINode conditionNode)
    {
        Skill.Tree.ICondition[] conditions = conditionNode.GetConditions();

        Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
        if (guild == null)
            return false;

        bool isComplete = true;

        if (conditions != null)
        {
            for (int z = 0; z < conditions.Length; ++z)
            {
                if (conditions[z].CONDITION != Skill.Tree.ICondition.Condition.PARENT_SKILL)
                    continue;

                if (conditions[z].IsPossible())
                    continue;

                 Skill.Tree.Condition.IsLearningParentSkill condition = conditions[z] as Skill.Tree.Condition.IsLearningParentSkill;
                for (int j = 0; j < condition._listCompare.Count; ++j)
                {
                    UINode node = guild._guildSkillTree.GetNode(condition._listCompare[j].Key);

                    if (node == null)
                        continue;

                    if (node.STOCK._level < condition._listCompare[j].Value)
                    {
                        isComplete = false;
                    }
                }
            }
        }

        return isComplete;
    }

    GameObject SetButtonInfo(Datas.GuildSkillUiInfoData uiInfo)
    {
        // AddSkill registers the row's kind in the guild skill tree. If it yields no UINode, no
        // button is created and MakeTree draws no lines for this row.
        UINode node = NrTSingleton<GuildManager>.Instance.GetGuild()._guildSkillTree.AddSkill(uiInfo.Kind, 0, false) as UINode;

        if (node == null) return null;

        GameObject buttonObject = GameObject.Instantiate(_prefabButton) as GameObject;
        buttonObject.SetActive(true);

        bool isActive = true;
        Skill.Tree.ICondition[] conditions = node.GetConditions();

        if (conditions != null)
        {
            for (int j = 0; j < conditions.Length; ++j)
            {
                if (conditions[j].IsPossible())
                    continue;

                isActive = false;
            }
        }

        int level = node.STOCK._level;
        int maxLevel = Datas.GuildResearchInfo.GetMaxLevel(node.STOCK._kind);

        _uiTreeNode.SetNodeTransform(_parent, buttonObject, uiInfo.PositionX, uiInfo.PositionY);
        _uiTreeNode.SetLabelInfo(buttonObject, level, maxLevel, NTextManager.Instance.GetText(uiInfo.Name), isActive);
        _uiTreeNode.SetSpriteInfo(buttonObject, uiInfo.Icon, level, maxLevel, isActive);

        // COM_Node links the button back to its node; MakeTree, UpdateData and Click_TreeButton
        // all read the node through it.
        buttonObject.AddComponent<Skill.Tree.COM_Node>()._node = node;

        UIEventListener.Get(buttonObject).onClick = Click_TreeButton;

        // The initial activity is kept as IsActivePrev for later UpdateData passes.
        UITreeNodeButton button = new UITreeNodeButton(buttonObject, isActive);
        _treeButtons.Add(button);

        node._go = buttonObject;

        GUILD_SKILL_INFO GETskill = NrTSingleton<GuildManager>.Instance.GetGuild().GetSkill(node.STOCK._kind);
        if (GETskill != null && GETskill._state == 1)
        {
            OnEffect( node._go );
            if (_effect != null)
            {
                _effect.SetActive(true);                
            }
        }



        return buttonObject;
    }
    /// <summary>
    /// Ignores objects without COM_Node. Otherwise the click is routed in order: a node at or above
    /// its max level opens the master dialog. A node that passes IsConditionOK opens the research
    /// detail dialog when the guild skill state is 1, and the disabled dialog otherwise. Every
    /// remaining node opens the disabled dialog.
    /// </summary>
    void Click_TreeButton(GameObject clickedButton)
    {
        Skill.Tree.COM_Node node = clickedButton.GetComponent<Skill.Tree.COM_Node>();

        if (node == null)
        {
            return;
        }

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_skill_tree", AudioManager.ePlayType.FORCE, 0f, 0f, 1f );

        if (node._node.STOCK._level >= Datas.GuildResearchInfo.GetMaxLevel(node._node.STOCK._kind))
        {
            //최대 랩업 했을시.
            GuildDetailMaster masterUI = UIFormManager.Instance.GetUIForm<GuildDetailMaster>("GuildDetailMaster_2", "UI Root");
            masterUI.SetNode(DEFINE.GuildDefine.eGUILD_RESEARCH_TYPE.RESEARCH, node._node);
            masterUI.Open();
        }
        else if (IsConditionOK(node._node as UINode) == true)
        {
            //개발중인 증
            GUILD_SKILL_INFO GETskill = NrTSingleton<GuildManager>.Instance.GetGuild().GetSkill(node._node.STOCK._kind);
            if (GETskill != null && GETskill._state == 1)
            {
                GuildResearchDetailDlg2 detailUI = UIFormManager.Instance.OpenUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2", "UI Root", true );
                detailUI.Refresh(node._node);

            }
            else
            {
                GuildDetailDlgDisabled detailUI = UIFormManager.Instance.GetUIForm<GuildDetailDlgDisabled>("GuildDetailDlgDisabled", "UI Root");
                detailUI.SetNode(node._node as UINode);
                detailUI.Open();

            }
        }
        else 
        { 
            //비활성화 상태
            GuildDetailDlgDisabled detailUI = UIFormManager.Instance.GetUIForm<GuildDetailDlgDisabled>("GuildDetailDlgDisabled", "UI Root");
            detailUI.SetNode(node._node as UINode);
            detailUI.Open();
        }
    }
}

/*
 * Builds and refreshes the guild skill tree screen: one button per skill of a category, placed by
 * table coordinates, with line sprites joining each button to its branch targets. Callers set the
 * category with ReserveTree before Open. Open rebuilds everything through SetButtonInfo and
 * DrawLine, while Refresh releases pooled effects and re-runs UpdateData, which reuses the
 * existing buttons and finds their lines by name. Button color and line style follow each node's
 * unlock conditions, and a skill in guild state 1 turns on the research effects.
 */
using PROTOCOL;
using Skill.Tree;
using Skill.Tree.Condition;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildSkillTreeDlg : UIForm
{
    /// <summary>
    /// Pairs a spawned tree button with the active state it last showed; UpdateData only ever sets
    /// IsActivePrev to true, when the button first becomes active.
    /// </summary>
    public class GuildSkillButton
    {
        public GameObject button;

        public bool IsActivePrev;

        public GuildSkillButton(GameObject btn, bool active)
        {
            this.button = btn;
            this.IsActivePrev = active;
        }
    }

    /// <summary>
    /// The first four entries double as candle anchors: OnEffectCandle casts slot indexes 0 to 3 to
    /// this enum, so reordering them moves the candle effects.
    /// </summary>
    public enum Components
    {
        Sprite_Left_Deck,
        Sprite_Left_Deck2,
        Sprite_Right_Deck,
        Sprite_Right_Deck2,

        ScrollView,
        Sprite_FullBackground,

        Button_Return,

        Button_Temp,
        Button_Group,
        Line_Temp,

        Sprite_Line_Back,

        Label_Title,
        Resources,
    }

    private GameObject _effect;

    private GameObject _prefabButton; // 버튼 템플릿 원본
    private GameObject _prefabLine;   // 선 템플릿 원본

    private Transform _parent; // 버튼 오브젝트의 부모

    private UIScrollViewEx _scroll;

    private  int _category = 0;
    private Vector3 _initPos = Vector3.zero;
    private Vector2 _initOffset = Vector2.zero;

    public int _centerIndex = 4;

    private List<GuildSkillButton> _treeButtons = new List<GuildSkillButton>();

    private UITreeNode _uiTreeNode = new UITreeNode();

    private Vector2 _spacing = new Vector2(75, 230); // 선 길이 배수에 해당하는 길이

    /// <summary>
    /// Converts line length to the line's x scale. For one column right and one row down the offset
    /// is (75, -230), the length is about 241.9, and the x scale is about 24.2.
    /// </summary>
    private float _fConstRatio = 0.1f;
    
    /// <summary>
    /// One pooled candle instance per deck sprite; null slots are acquired by OnEffectCandle, and
    /// filled slots are returned to the pool by ReleaseEffect and Close_End.
    /// </summary>
    private GameObject [] _CandleEffect= new GameObject[4];
    private GameObject _goldBoxEffect;
    private TopResourceBar _topResourceBar;

    public GuildSkillTreeDlg()
    {
    }

    public override void BindUIControls()
    {
        base.BindUIControls();

        this.BindControl<Components>();

        _prefabButton = GetGameObject(Components.Button_Temp);
        _prefabLine = GetGameObject(Components.Line_Temp);
        _parent = GetTransform(Components.Button_Group);
        _scroll = this.GetControl<UIScrollViewEx>(Components.ScrollView);

        // The starting scroll position and clip offset are saved here so InitTree can put the view
        // back to them on every open.
        _initPos = _scroll.transform.localPosition;
        _initOffset = _scroll.GetComponent<UIPanel>().clipOffset;

        _prefabButton.SetActive(false);
        if (_prefabLine != null)
            _prefabLine.SetActive(false);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        this.BindEvent<UIButton>(Components.Button_Return, Click_Return);
    }

    public override void Init()
    {
        base.Init();
        
        // 버튼 스크롤 할때 내려온것 원상복구
        var tempPos = _parent.localPosition;
        tempPos.y = 650f;
        _parent.localPosition = tempPos;

        // An existing resource bar on the object is reused, so calling Init again does not stack
        // components.
        _topResourceBar = gameObject.GetComponent<TopResourceBar>();
        if (_topResourceBar == null)
            _topResourceBar = gameObject.AddComponent<TopResourceBar>();
        _topResourceBar.Init(this.gameObject);
    }

    public override void Open()
    {
        base.Open();
        

        SetActive(Components.Label_Title, false);
        SetActive(Components.Resources, true);

        // Values are refreshed on each open; later changes arrive through OnChangeUserResource
        // while the dialog is enabled.
        _topResourceBar.UpdateResource();

        // Uses the category given to ReserveTree, or the last one built, which starts at 0.
        InitTree(_category);
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();

        // Pooled effects are returned when closing ends, and candle slots are cleared so the next
        // open acquires fresh ones.
        if (null != _effect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.GUI_SP_SkillTreeFX, _effect);
        }

        if (_goldBoxEffect != null)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.GUI_ItemGetSmoke01, _goldBoxEffect);
        }
        for (int i = 0; i < _CandleEffect.Length; i++)
        {
            if (_CandleEffect[i] != null)
            {
                FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.GUI_SkillTreeCandle, _CandleEffect[i]);
                _CandleEffect[i] = null;
            }
        }
    }

    public void InitTree(int category)
    {
        // The view is reset first so a rebuilt tree does not start at the old scroll offset.
        _scroll.ResetPosition();
        _scroll.transform.localPosition = _initPos;
        _scroll.GetComponent<UIPanel>().clipOffset = _initOffset;

        // Destroying the old buttons also removes their lines, because DrawLine parents each line
        // under its button.
        for (int i = 0; i < _treeButtons.Count; ++i)
        {
            if (_treeButtons[i].button != null)
                GameObject.Destroy(_treeButtons[i].button);
        }
        _treeButtons.Clear();

        _category = category;
        for (int i = 0; i < Datas.GuildSkillUiInfo.Length; ++i)
        {
            Datas.GuildSkillUiInfoData uiInfo = Datas.GuildSkillUiInfo.Get(i);

            if (uiInfo.Category != category)
            {
                continue;
            }

            GameObject node = SetButtonInfo(uiInfo); // 버튼 생성
            if (node != null)
            {
                UINode parent = node.GetComponent<COM_Node>()._node as UINode;

                for (int j = 0; j < uiInfo.TreeBranchLength; j++)
                {
                    // Branch entries hold the target's table X and Y, and subtracting this
                    // button's position gives the offset. For example, a button at (2, 1) with a
                    // branch to (3, 2) draws a line toward (+1, +1). The index j names the line so
                    // UpdateData can find it again.
                    DrawLine(parent, uiInfo.GetTreeBranch(j).Key - uiInfo.PositionX, uiInfo.GetTreeBranch(j).Value - uiInfo.PositionY, j); // 선 그림
                }
            }
        }
    }

    /// <summary>
    /// Shows the shared research effect if one is held, and makes sure all four candle effects are
    /// present and visible.
    /// </summary>
    public void OnEffect(GameObject node)
    {
        if (_effect != null )
        {
            _effect.SetActive(true);
        }

        OnEffectCandle();
    }

    public void OnEffectCandle()
    {

        for (int i = 0; i < _CandleEffect.Length; i++)
        {
            if ( _CandleEffect[i] == null )
            {
                // Each candle is acquired under the deck object whose enum index equals the slot,
                // and is centered on it.
                _CandleEffect[i] = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.GUI_SkillTreeCandle, GetGameObject((Components)i), false);
                _CandleEffect[i].SetActive(true);
                _CandleEffect[i].transform.localPosition = Vector3.zero;


            }
        }

        // This second pass also re-shows candles that already existed before the call.
        for (int i = 0; i < _CandleEffect.Length; ++i)
        {
            if (_CandleEffect[i] != null)
            {
                _CandleEffect[i].SetActive(true);
            }
        }

    }


    // 이미 활성화 되어 있는 스킬에 대해서 호출
    public void Refresh()
    {
        // Effects are released first so that UpdateData reacquires them only for skills still in
        // research.
        ReleaseEffect();

        RefreshTree(_category);
    }

    private void RefreshTree(int category)
    {
        // UpdateData updates every button in _treeButtons on each call, so this loop repeats that
        // full pass once per row in the category.
        for (int i = 0; i < Datas.GuildSkillUiInfo.Length; ++i)
        {
            Datas.GuildSkillUiInfoData uiInfo = Datas.GuildSkillUiInfo.Get(i);

            if (uiInfo.Category != category)
            {
                continue;
            }

            UpdateData(uiInfo.Kind);
        }
    }

    public void UpdateData(int skillKind)
    {
        List<GameObject> listEffectObject = new List<GameObject>();
        for (int i = 0; i < _treeButtons.Count; ++i)
        {
            // Buttons are walked rather than table rows, so only nodes created by SetButtonInfo
            // are updated.
            UINode node = _treeButtons[i].button.GetComponent<COM_Node>()._node as UINode;
            
            if (node == null)
            {
                continue;
            }

            Datas.GuildSkillUiInfoData uiInfo = Datas.GuildSkillUiInfo.Find(node.STOCK._kind);
            
            if (uiInfo == null)
                continue;

            // A button is active only when every unlock condition reports possible; the loop stops
            // at the first failure.
            bool isActive = true;
            ICondition[] conditions = node.GetConditions();

            if (conditions != null)
            {
                for (int k = 0; k < conditions.Length; ++k)
                {
                    if (!conditions[k].IsPossible())
                    {
                        isActive = false;
                        break;
                    }
                }
            }

            // Catches the change from inactive to active; because IsActivePrev is never reset,
            // each button is caught at most once.
            if (!_treeButtons[i].IsActivePrev && isActive)
            {
                listEffectObject.Add(_treeButtons[i].button);
                _treeButtons[i].IsActivePrev = true;
            }

            int level = node.STOCK._level;

            int maxLevel = Datas.GuildResearchInfo.GetMaxLevel(node.STOCK._kind);
            _uiTreeNode.SetLabelInfo(_treeButtons[i].button, level, maxLevel, ValtaNix.NTextManager.Instance.GetText(uiInfo.Name), isActive);
            _uiTreeNode.SetSpriteInfo(_treeButtons[i].button, uiInfo.Icon, level, maxLevel, isActive);

            // Keeps the node pointing at this button, which DrawLine uses to look up and parent
            // the lines.
            node._go = _treeButtons[i].button;

            GUILD_SKILL_INFO currentNode = NrTSingleton<GuildManager>.Instance.GetGuild().GetSkill(node.STOCK._kind);
            if (currentNode != null)
            {
                if (currentNode._state == 1) // 1 == 연구중
                {
                    OnEffect(node._go);
                    if(_effect != null)
                    {
                        _effect.SetActive(true );
                    }
                }
            }

            for (int j = 0; j < uiInfo.TreeBranchLength; j++)
            {
                // Update mode restyles the line children that already exist, found by name,
                // instead of creating new ones.
                DrawLine(node, uiInfo.GetTreeBranch(j).Key - uiInfo.PositionX, uiInfo.GetTreeBranch(j).Value - uiInfo.PositionY, j, true); // 선 그림
            }
        }
    }

    /// <summary>
    /// Places one line from a node's button toward a branch target given in table units. In update
    /// mode it searches the button's children for the line's name and returns if none is found;
    /// otherwise it clones the template. It then resets the transform, styles the line by
    /// IsConditionOK, stretches it, centers it halfway, rotates it toward the target and adds it to
    /// node._lines.
    /// </summary>
    private void DrawLine(UINode node, int relativeX, int relativeY, int iIndex, bool isUpdate = false)
    {
        if (node == null)
            return;

        string strLine = string.Empty;
        if (strLine != null)
            strLine = _prefabLine.name;

        // With a template named L and index 2 the line is named L_2; InitTree and UpdateData must
        // pass the same index for the same branch.
        string sName = string.Format("{0}_{1}", strLine, iIndex);
        GameObject clone = null;
        if (isUpdate)
        {
            for (int i = 0; i < node._go.transform.childCount; ++i)
            {
                Transform child = node._go.transform.GetChild(i);

                if (null == child)
                    continue;

                if (child.name == sName)
                {
                    clone = child.gameObject;
                    break;
                }
            }
        }
        else
        {
            clone = GameObject.Instantiate(_prefabLine);
            clone.name = sName;
            clone.SetActive(true);
        }

        if (clone == null)
        {
            return;
        }

        // Resetting to the template's rotation matters because Rotate is relative, so an updated
        // line would otherwise add its angle a second time.
        clone.transform.localPosition = _prefabLine.transform.localPosition;
        clone.transform.localScale = _prefabLine.transform.localScale;
        clone.transform.localRotation = _prefabLine.transform.localRotation;

        for (int i = 0; i < clone.transform.childCount; ++i)
        {
            Transform child = clone.transform.GetChild(i);

            if (null == child)
                continue;

            // Sprite_Line shows when the prerequisites are met and Sprite_Line_Back shows
            // otherwise, so one of the two is visible.
            bool isActive = IsConditionOK(node);

            if (child.name == "Sprite_Line")
            {
                if (isActive)
                    child.gameObject.SetActive(true);
                else child.gameObject.SetActive(false);
            }
            else if (child.name == "Sprite_Line_Back")
            {
                if (isActive)
                    child.gameObject.SetActive(false);
                else child.gameObject.SetActive(true);
            }
        }

        Vector3 newScale = clone.transform.localScale; // Destination Scale
        // Y is negated because table rows count downward while local Y points up.
        Vector3 distanceOfNode = new Vector3(relativeX * _spacing.x, relativeY * -_spacing.y, 0); // Distance of Node
        newScale.x = (distanceOfNode.magnitude) * _fConstRatio;

        // Scale and position are set after parenting so they are in the button's local space; the
        // line's center lands halfway, at (37.5, -115) for the (75, -230) offset.
        clone.transform.parent = node._go.transform;
        clone.transform.localScale = newScale;

        clone.transform.localPosition = distanceOfNode * 0.5f;
        // Vector3.Angle gives 0 to 180 degrees from up, and the sign is flipped for targets to the
        // right because a positive Z rotation turns counterclockwise. For (75, -230) the angle is
        // about 161.9, so the line turns by -161.9 degrees.
        float angle = Vector3.Angle(Vector3.up, distanceOfNode);
        if (distanceOfNode.x > 0)
            angle = -angle;
        clone.transform.Rotate(0, 0, angle);
        node._lines.Add(clone);
    }


    // 로비에서 UI 그릴때 넘어오는 category. Open전에 호출해준다.
    public void ReserveTree(int category)
    {
        _category = category;
    }

    private void OnChangeUserResource(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
    {
        _topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);
    }

    public void OnEnable()
    {
        // Subscribes only while enabled; OnDisable removes the matching handler so a hidden dialog
        // gets no resource updates.
        NrTSingleton<User>.Instance.onChangeResource.Add(new Action<DEFINE.GameDefine.eRESOURCE_TYPE, long, long>(OnChangeUserResource));
    }

    public void OnDisable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Remove(new Action<DEFINE.GameDefine.eRESOURCE_TYPE, long, long>(OnChangeUserResource));
    }

    private bool NotValid(int key)
    {
        return (key == 0);
    }

    //특정 버튼 클릭시, 팝업 가능여부 체크
    private bool IsConditionOK(UINode conditionNode)
    {
        // Only failed SKILL conditions are examined, and each parent requirement they list is
        // checked against the guild's skill tree. Other condition types and parents missing from
        // the tree do not block. For example, a required level of 3 on a parent at level 2 returns
        // false.
        ICondition[] conditions = conditionNode.GetConditions();

        Guild guildInfo = NrTSingleton<GuildManager>.Instance.GetGuild();
        if (null == guildInfo)
            return false;

        bool bCan = true;
        if (conditions != null)
        {
            for (int k = 0; k < conditions.Length; ++k)
            {
                if (conditions[k].CONDITION == ICondition.Condition.SKILL)
                {
                    if (!conditions[k].IsPossible())
                    {
                        IsLearningParentSkill condi = conditions[k] as IsLearningParentSkill;
                        for (int j = 0; j < condi._listCompare.Count; ++j)
                        {
                            UINode parent = guildInfo._guildSkillTree.GetNode(condi._listCompare[j].Key);
                            if (null == parent)
                                continue;

                            if (parent.STOCK._level < condi._listCompare[j].Value)
                                bCan = false;
                        }
                    }
                }
            }
        }

        return bCan;
    }

    /// <summary>
    /// Creates one tree button for a table row. It gets the node from the guild skill tree with
    /// AddSkill, clones the button template at the row's position, and labels and colors the clone
    /// by the node's conditions and levels. It then links the clone to the node through COM_Node
    /// and records it in _treeButtons. It returns null, creating no button, when no node comes
    /// back.
    /// </summary>
    private GameObject SetButtonInfo(Datas.GuildSkillUiInfoData uiInfo)
    {
        UINode node = NrTSingleton<GuildManager>.Instance.GetGuild()._guildSkillTree.AddSkill(uiInfo.Kind, 0);
        if (node == null)
        {
            return null;
        }

        GameObject clone = GameObject.Instantiate(_prefabButton);
        clone.SetActive(true);

        bool isActive = true; // Shows color of a button

        ICondition[] conditions = node.GetConditions();
        if (conditions != null)
        {
            for (int k = 0; k < conditions.Length; ++k)
            {
                if (!conditions[k].IsPossible())
                {

                    isActive = false;
                }
            }
        }

        int level = node.STOCK._level;
        int maxLevel = Datas.GuildResearchInfo.GetMaxLevel(node.STOCK._kind); ;
        _uiTreeNode.SetNodeTransform(_parent, clone, uiInfo.PositionX, uiInfo.PositionY);
        _uiTreeNode.SetLabelInfo(clone, level, maxLevel, ValtaNix.NTextManager.Instance.GetText(uiInfo.Name), isActive);
        _uiTreeNode.SetSpriteInfo(clone, uiInfo.Icon, level, maxLevel, isActive);

        clone.AddComponent<COM_Node>()._node = node;

        UIEventListener.Get(clone).onClick = Click_TreeButton;

        // The starting active state is stored so that UpdateData can catch a later unlock.
        GuildSkillButton button = new GuildSkillButton(clone, isActive);
        _treeButtons.Add(button);

        // Must be set before InitTree calls DrawLine, which parents the lines under node._go.
        node._go = clone;

        GUILD_SKILL_INFO currentNode = NrTSingleton<GuildManager>.Instance.GetGuild().GetSkill(uiInfo.Kind);
        if ( currentNode != null )
        {
            if (currentNode._state == 1) // 1 == 연구중
            {
                OnEffect(node._go);
                if (_effect != null)
                {
                    _effect.SetActive(true );
                }
            }
        }

        return clone;
    }

    /// <summary>
    /// Unity's object truth test treats destroyed objects as false, so only live effects go back to
    /// the pool; the fields are nulled so the next OnEffectCandle acquires new ones.
    /// </summary>
    private void ReleaseEffect()
    {
        if (_effect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.GUI_SP_SkillTreeFX, _effect);
            _effect = null;
        }
        for (int i = 0; i < _CandleEffect.Length; i++)
        {
            if (_CandleEffect[i])
            {
                FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.GUI_SkillTreeCandle, _CandleEffect[i]);
                _CandleEffect[i] = null;
            }
        }
    }

    private void Click_Return()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    /// <summary>
    /// A click opens one of three forms. A skill at or above its max level opens
    /// GuildDetailMaster_2, before any prerequisite check, so level 5 of max 5 always goes there. A
    /// skill that meets its prerequisites and is in research (state 1) opens
    /// GuildResearchDetailDlg2. Every other case opens GuildDetailDlgDisabled.
    /// </summary>
    private void Click_TreeButton(GameObject go)
    {
        COM_Node node = go.GetComponent<COM_Node>();

        if (node == null)
            return;

        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (node._node.STOCK._level >= Datas.GuildResearchInfo.GetMaxLevel(node._node.STOCK._kind))
        {
            var guildDetailMaster = UIFormManager.Instance.GetUIForm<GuildDetailMaster>("GuildDetailMaster_2");
            guildDetailMaster.SetNode(DEFINE.GuildDefine.eGUILD_RESEARCH_TYPE.SKILL, node._node);
            guildDetailMaster.Open();
        }
        else if (IsConditionOK(node._node as UINode))
        {
            GUILD_SKILL_INFO currentSkill = NrTSingleton<GuildManager>.Instance.GetGuild().GetSkill(node._node.STOCK._kind);
            if (currentSkill != null && currentSkill._state == 1) // 1 == 연구중
            {
                var detailDialog = UIFormManager.Instance.OpenUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2", "UI Root", true);
                detailDialog.Refresh(node._node);
            }
            else
            {
                GuildDetailDlgDisabled detailDialog = UIFormManager.Instance.GetUIForm<GuildDetailDlgDisabled>("GuildDetailDlgDisabled");
                detailDialog.SetNode(node._node);
                detailDialog.Open();
            }
        }
        else
        {
            GuildDetailDlgDisabled detailDialog = UIFormManager.Instance.GetUIForm<GuildDetailDlgDisabled>("GuildDetailDlgDisabled");
            detailDialog.SetNode(node._node);
            detailDialog.Open();
        }
    }
}

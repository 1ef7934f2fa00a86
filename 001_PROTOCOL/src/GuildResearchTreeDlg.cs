///////////////////////////////////////////////////////////////////////////////
// 길드 연구 화면
///////////////////////////////////////////////////////////////////////////////
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary> 길드 연구 화면. </summary>
public class GuildResearchTreeDlg : UIForm
{
    //*-----------------------------------------------------------------------------------------*
    //* UI 컴포넌트
    //*-----------------------------------------------------------------------------------------*
    #region

    public enum Components
    {
        Button_Return,
        Button_Temp,
        Button_Group,
        Line_Temp,
        Sprite_Goldbox,
        ScrollView,
        Button_ResourceFood,
        Button_ResourceIron,
        Button_ResourceOil,
        Button_ResourceSilver,
        Button_Gold,
        /// <summary>
        /// Sprite_Right_Deck must stay directly after Sprite_Left_Deck, because OnEffectCandle
        /// finds the two candle anchors as Sprite_Left_Deck + i for i = 0 and 1.
        /// </summary>
        Sprite_Left_Deck,
        Sprite_Right_Deck,
    }

    #endregion

    //*-----------------------------------------------------------------------------------------*
    //* Public/Protected Members
    //*-----------------------------------------------------------------------------------------*

    //* 상단 자원바
    TopResourceBar _topResourceBar;

    //* 노드 버튼 활성화 이팩트
    GameObject _effect;

    /// <summary>
    /// Template for tree node buttons. BindUIControls hides it, and SetButtonInfo makes an active
    /// copy of it for each research entry.
    /// </summary>
    GameObject _prefabButton;
    /// <summary>
    /// Template for branch lines, passed to DrawLine for each branch. It can be null;
    /// BindUIControls checks for that before hiding it.
    /// </summary>
    GameObject _prefabLine;

    /// <summary>
    /// Container for the node buttons. SetNodeTransform places each button under it, and Init moves
    /// it to y = 650.
    /// </summary>
    Transform _parent;

    /// <summary>
    /// Scroll view for the tree. Its position and clip offset are captured in BindUIControls and
    /// put back on every InitTree.
    /// </summary>
    UIScrollViewEx _scroll;


    //* 트리 카테고리
    int _category;

    /// <summary>
    /// Helper that places buttons, fills their labels and sprites, and draws branch lines between
    /// nodes.
    /// </summary>
    UITreeNode _uiTreeNode = new UITreeNode();

    /// <summary>
    /// One entry per created button, holding the button and the unlock state it had last time.
    /// UpdateData compares against this state, and DestroyButtons empties the list.
    /// </summary>
    List<UITreeNodeButton> _treeButtons = new List<UITreeNodeButton>();
    /// <summary>
    /// Branch objects returned by DrawLine, kept so DestroyBranches can remove them when the tree
    /// is rebuilt or closed.
    /// </summary>
    List<GameObject> _branches = new List<GameObject>();

    /// <summary>
    /// Scroll transform position and panel clip offset as they were at bind time, before any
    /// scrolling.
    /// </summary>
    Vector3 _initPos = Vector3.zero;
    Vector2 _initOffset = Vector2.zero;

    /// <summary>
    /// Effect on the gold box sprite. Open acquires it only when none is held, and Close_End
    /// returns it to FXManager.
    /// </summary>
    GameObject _goldBoxEffect;
    public int _centerIndex = 4;

    //*-----------------------------------------------------------------------------------------*
    //* Helper Class
    //*-----------------------------------------------------------------------------------------*
    #region

    /// <summary> 길드 연구 버튼 관리 클래스. </summary>
    public class GuildResearchButton
    {
        public GameObject Button;
        public bool IsActivePrev;

        public GuildResearchButton(GameObject btn, bool active)
        {
            Button = btn;
            IsActivePrev = active;
        }
    }

    #endregion

    //*-----------------------------------------------------------------------------------------*
    //* Public/Protected Members
    //*-----------------------------------------------------------------------------------------*

    #region

    public void OnEnable()
    {
        // Paired with the Remove in OnDisable, so the handler is registered only while this dialog
        // is enabled.
        NrTSingleton<User>.Instance.onChangeResource.Add(OnChangeUserResource);
    }

    public void OnDisable()
    {
        NrTSingleton<User>.Instance.onChangeResource.Remove(OnChangeUserResource);
    }

    /// <summary>
    /// Passes each resource change from the User singleton to the top resource bar that Init
    /// created or reused.
    /// </summary>
    private void OnChangeUserResource(DEFINE.GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
    {
        _topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        this.BindControl<Components>();
        
        _prefabButton = GetGameObject((int)Components.Button_Temp);
        _prefabLine = GetGameObject((int)Components.Line_Temp);

        _parent = GetTransform((int)Components.Button_Group);

        _scroll = GetControl<UIScrollViewEx>((int)Components.ScrollView);
        // These are read before any scrolling happens, so InitTree can bring every newly built
        // tree back to this starting view.
        _initPos = _scroll.transform.localPosition;
        _initOffset = _scroll.GetComponent<UIPanel>().clipOffset;

        // The template stays hidden, so the uncopied original never shows as a node. SetButtonInfo
        // activates each copy.
        _prefabButton.SetActive(false);
        
        if(_prefabLine != null)
        {
            _prefabLine.SetActive(false);
        }
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Return, Click_Return);
        BindEvent<UIButton>(Components.Button_ResourceFood, OnClick_ButtonResourceFood);
        BindEvent<UIButton>(Components.Button_ResourceIron, OnClick_ButtonResourceIron);
        BindEvent<UIButton>(Components.Button_ResourceOil, OnClick_ButtonResourceOil);
        BindEvent<UIButton>(Components.Button_ResourceSilver, OnClick_ButtonResourceSilver);
        BindEvent<UIButton>(Components.Button_Gold, OnClick_Button_Gold);
     }

    public override void Init()
    {
        base.Init();

        //* 트리 위치 상단으로
        Vector3 lPosition = _parent.localPosition;
        lPosition.y = 650.0f;
        _parent.localPosition = lPosition;
            
        //* Top Menu 초기화
        _topResourceBar = gameObject.GetComponent<TopResourceBar>();
        // Reuses a TopResourceBar that is already attached, so calling Init again does not add a
        // second component.
        if (_topResourceBar == null)
            _topResourceBar = gameObject.AddComponent<TopResourceBar>();

        _topResourceBar.Init(gameObject);
    }

    public override void Open()
    {
        // Open builds the tree for the category held in _category. ReserveTree sets it; before any
        // call it is 0, the int default.
        base.Open();

        // world 길드 연구 탭
        InitTree(_category);

        // The gold box effect is acquired only once per open cycle. Close_End releases it and sets
        // the field back to null.
        if(_goldBoxEffect == null)
            _goldBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.OBJ_CONTENTS_COMMON_TALISMAN, GetControl<UISprite>((int)Components.Sprite_Goldbox).gameObject);
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();
        // OnClose destroys all buttons and branches and empties both lists, so the next Open
        // builds on empty lists and does not add a second set of nodes.
        OnClose();

        //* 이펙트 삭제
        if (null != _effect)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.OBJ_CONTENTS_COM_ONFIRE, _effect);
            _effect = null;
        }

        if (_goldBoxEffect != null)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.OBJ_CONTENTS_COMMON_TALISMAN, _goldBoxEffect);
            _goldBoxEffect = null;
        }

        // The two candle slots are the left and right deck effects that OnEffectCandle acquires.
        // Each slot is returned to the pool and set to null.
        for (int i = 0; i < 2; i++) {
            if (_CandleEffect[i] != null) {
                FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.OBJ_CONTENTS_GUILD_COM_MASTER, _CandleEffect[i]);
                _CandleEffect[i] = null;
            }
        }
    }

    /// <summary> 임시 카테고리 예약하기. </summary>
    public void ReserveTree( int category )
    {
        // Only stores the category. Call it before Open, which passes _category to InitTree.
        _category = category;
    }

    /// <summary> 트리 초기화. </summary>
    /// <param name="category"> 길드 연구 카테고리. </param>
    public void InitTree(int category)
    {
        //* UiInfo 가져오기
        for( int i = 0 ; i < Datas.GuildResearchUiInfo.Length ; ++i )
        {
            // UpdateData walks the whole _treeButtons list. On a first open after Close_End that
            // list is empty, so this pass only touches buttons that are still present.
            Datas.GuildResearchUiInfoData uiData = Datas.GuildResearchUiInfo.Get( i );
            if( uiData.Category != category ) continue;

            // 해금 확인하기 위해 생성해서 가지고 있기
            UpdateData(uiData.Kind);
        }

        // Categories from 0 to 400 inclusive are built. For -1 or 401 the method returns after the
        // first pass, with no buttons built and the scroll view untouched.
        if( category < 0 ||
            category > 400 )
        {
            return;
        }

        // The scroll is reset first, then the transform position and clip offset saved in
        // BindUIControls are put back, so each category opens at the same view.
        _scroll.ResetPosition();
        _scroll.transform.localPosition = _initPos;
        _scroll.GetComponent<UIPanel>().clipOffset = _initOffset;

        // Kept so that Refresh and ChangeTree know which tree is on screen.
        _category = category;

        //* 해당 카테고리의 UiInfo 정보를 읽어와서 버튼을 생성한다.
        for( int i = 0 ; i < Datas.GuildResearchUiInfo.Length ; ++i )
        {
            Datas.GuildResearchUiInfoData uiData = Datas.GuildResearchUiInfo.Get( i );
            if( uiData.Category != category ) continue;

            // SetButtonInfo returns null when the guild tree gives no node for the kind. Such a
            // row gets no button and no branches.
            GameObject button = SetButtonInfo(uiData);
            if (button != null)
            {
                // 가지 붙이기
                UINode uinode = button.GetComponent<Skill.Tree.COM_Node>()._node as UINode;
                // Draws one line per branch entry. The target is passed as an offset from this
                // node: a node at (100, 200) with a branch point (100, 350) gives the offset (0,
                // 150). IsConditionOK is checked on the source node, so every branch of a node
                // gets the same flag.
                for (int j = 0; j < uiData.TreeBranchLength; j++)
                {
                    bool good = IsConditionOK(uinode);
                    GameObject branch = _uiTreeNode.DrawLine(uinode, _prefabLine, button,
                                                             uiData.GetTreeBranch(j).Key - uiData.PositionX,
                                                             uiData.GetTreeBranch(j).Value - uiData.PositionY, good);
                    // Stored so DestroyBranches can remove the line later. RefreshTree never
                    // redraws lines, so their flag stays as it was when they were drawn.
                    _branches.Add(branch);
                }
            }
        }

        _topResourceBar.UpdateResource();
    }

    /// <summary>
    /// Recomputes the unlock state, labels, sprites and completion effect for every existing
    /// button. A node counts as unlocked only when all of its conditions report IsPossible.
    /// </summary>
    public void UpdateData(int skillKind)
    {
        // Collects buttons that went from locked to unlocked during this pass.
        List<GameObject> openButtons = new List<GameObject>();

        for (int i = 0; i < _treeButtons.Count; i++)
        {
            // Reads the node back from the COM_Node component that SetButtonInfo attached. A node
            // that is not a UINode becomes null and is skipped.
            UINode node = _treeButtons[i].button.GetComponent<Skill.Tree.COM_Node>()._node as UINode;

            if (node == null)
                continue;

            // Buttons whose kind has no UI info row are skipped and keep their old display.
            Datas.GuildResearchUiInfoData uiData = Datas.GuildResearchUiInfo.Find(node.STOCK._kind);
            if (uiData == null)
                continue;


            bool valid = true;

            // A null condition array leaves the node unlocked. Otherwise the first failing
            // condition marks it locked and ends the check.
            Skill.Tree.ICondition[] conditions = node.GetConditions();
            if (conditions != null)
            {
                for (int j = 0; j < conditions.Length; j++)
                {
                    if (conditions[j].IsPossible() == false)
                    {
                        valid = false;
                        break;
                    }
                }
            }

            // Only a change from locked to unlocked is recorded, and IsActivePrev is never set
            // back to false here. So each button counts as newly opened at most once while it
            // exists.
            if (_treeButtons[i].IsActivePrev == false &&
                valid == true)
            {
                openButtons.Add(_treeButtons[i].button);

                // 오픈상태로 변경
                _treeButtons[i].IsActivePrev = true;
            }

            int level = node.STOCK._level;
            int maxLevel = Datas.GuildResearchInfo.GetMaxLevel(node.STOCK._kind);

            _uiTreeNode.SetLabelInfo(_treeButtons[i].button, level, maxLevel, ValtaNix.NTextManager.Instance.GetText(uiData.Name), valid);
            _uiTreeNode.SetSpriteInfo(_treeButtons[i].button, uiData.Icon, level, maxLevel, valid);
            // Points the node's _go back at its button, so the node refers to the object shown on
            // screen.
            node._go = _treeButtons[i].button;

            // A skill entry whose _state is 1 turns on the completion effects through OnEffect.
            GUILD_SKILL_INFO guildInfo = NrTSingleton<GuildManager>.Instance.GetGuild().GetSkill(node.STOCK._kind);
            if (guildInfo != null)
            {
                if (guildInfo._state == 1)
                {
                    OnEffect(node._go);
                }
            }
        }
    }

    public void Refresh()
    {
        // Effects are released first, so after the refresh candles exist only if OnEffect runs
        // again for a node in state 1.
        ReleaseEffect();
        RefreshTree(_category);
    }

    /// <summary> 트리 초기화(해금여부 갱신과 버튼 활성화를 구분해서 갱신). </summary>
    /// <param name="category"> 길드 연구 카테고리. </param>
    void RefreshTree(int category)
    {
        // Uses the same 0 to 400 range as InitTree. Unlike InitTree, it keeps the existing buttons
        // and branches and only updates their state.
        if (category < 0 ||
            category > 400 )
        {
            return;
        }

        //* UiInfo 가져오기
        for (int i = 0; i < Datas.GuildResearchUiInfo.Length; ++i)
        {
            Datas.GuildResearchUiInfoData uiData = Datas.GuildResearchUiInfo.Get(i);
            if (uiData.Category != category) continue;

            UpdateData(uiData.Kind);
        }

        _topResourceBar.UpdateResource();
    }

    #endregion

    //*-----------------------------------------------------------------------------------------*
    //* Private Members
    //*-----------------------------------------------------------------------------------------*
    #region

    bool NotValid(int key)
    {
        // Returns true only when the key is 0.
        return (key == 0);
    }

    /// <summary> 스킬 데이터 정보로 버튼결과 데이터 정보를 대입한다. </summary>
    /// <param name="uiInfo"> 화면정보 </param>
    GameObject SetButtonInfo(Datas.GuildResearchUiInfoData uiInfo)
    {
        // Adds the kind to the guild research tree with the value 0 and uses the node it returns.
        // A null node means no button is made for this row.
        UINode node = NrTSingleton<GuildManager>.Instance.GetGuild()._guildResearchTree.AddSkill(uiInfo.Kind, 0);
        if(node == null) return null;

        // Copies the hidden template and activates the copy, because the copy starts hidden like
        // the template.
        GameObject button = GameObject.Instantiate(_prefabButton) as GameObject;
		button.SetActive(true);


        bool valid = true;

        // Any failing condition marks the node locked. There is no break, but the result is the
        // same as the early exit in UpdateData.
        Skill.Tree.ICondition[] conditions = node.GetConditions();
        if (conditions != null)
        {
            for (int i = 0; i < conditions.Length; i++)
            {
                if (conditions[i].IsPossible() == false)
                {
                    valid = false;
                }
            }
        }
        int level = node.STOCK._level;
        int maxLevel = Datas.GuildResearchInfo.GetMaxLevel(node.STOCK._kind);

        // Places the button under _parent at the row's PositionX and PositionY. Branch offsets in
        // InitTree are measured from this same point.
        _uiTreeNode.SetNodeTransform(_parent, button, uiInfo.PositionX, uiInfo.PositionY);
        _uiTreeNode.SetLabelInfo(button, level, maxLevel, ValtaNix.NTextManager.Instance.GetText(uiInfo.Name), valid);
        _uiTreeNode.SetSpriteInfo(button, uiInfo.Icon, level, maxLevel, valid);

        // Links the button to its node. Click_TreeButton and UpdateData read the node back through
        // this component.
        Skill.Tree.COM_Node scriptNode = button.AddComponent<Skill.Tree.COM_Node>();
        scriptNode._node = node;
        
        // Assigning onClick replaces any handler copied from the template, so only
        // Click_TreeButton runs for this button.
        UIEventListener.Get(button).onClick = Click_TreeButton;

        // 버튼과 해금여부 저장( 해금여부에 따라 이펙트 생성해야함 )
        UITreeNodeButton openButton = new UITreeNodeButton(button, valid);
        // The starting unlock state is stored as IsActivePrev, so UpdateData reports only nodes
        // that unlock later.
        _treeButtons.Add(openButton);

        node._go = button;

        // 연구 완료가 된 상태라면 바로 이펙트 생성한다.
        GUILD_SKILL_INFO guildInfo = NrTSingleton<GuildManager>.Instance.GetGuild().GetSkill(uiInfo.Kind);
        if (guildInfo != null)
        {
            if (guildInfo._state == 1)
            {
                OnEffect(node._go);
                if (_effect != null)
                    _effect.SetActive(true);
            }
        }
        

        return button;
    }

    #endregion

    //*-----------------------------------------------------------------------------------------*
    //* Callback/Delegate
    //*-----------------------------------------------------------------------------------------*
    #region

    void Click_Return()
    {
        //* 작은 버튼 클릭 음..
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    /// <summary>
    /// Picks a dialog for the clicked node. A node at max level (for example level 5 of 5) opens
    /// GuildDetailMaster. Otherwise, if IsConditionOK passes and the skill's _state is 1,
    /// GuildResearchDetailDlg2 opens. Every other case opens GuildDetailDlgDisabled.
    /// </summary>
    void Click_TreeButton(GameObject go)
    {
        Skill.Tree.COM_Node comNode = go.GetComponent<Skill.Tree.COM_Node>();
        // Clicks on objects without a COM_Node component are ignored, before any sound plays.
        if(comNode == null ) return;

		//사운드 재생
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_skill_tree", AudioManager.ePlayType.FORCE);


		//* 레벨이 최대이면 디테일 다이어로그
		if (comNode._node.STOCK._level >= Datas.GuildResearchInfo.GetMaxLevel(comNode._node.STOCK._kind))
        {
            // The node is set before Open, so the dialog already has its data when it shows.
            GuildDetailMaster dlgDetailDlg = UIFormManager.Instance.GetUIForm<GuildDetailMaster>("GuildDetailMaster_2");
            dlgDetailDlg.SetNode(DEFINE.GuildDefine.eGUILD_RESEARCH_TYPE.RESEARCH, comNode._node);
            dlgDetailDlg.Open();
        }
        else if (IsConditionOK(comNode._node as UINode))
        {
            GUILD_SKILL_INFO skillInfo = NrTSingleton<GuildManager>.Instance.GetGuild().GetSkill(comNode._node.STOCK._kind);
            if (skillInfo != null && skillInfo._state == 1)
            {
                // This form is opened first and then refreshed with the node, which is the
                // opposite order from the other two dialogs.
                GuildResearchDetailDlg2 detail = UIFormManager.Instance.OpenUIForm<GuildResearchDetailDlg2>("GuildResearchDetailDlg2", "UI Root", true);
                detail.Refresh(comNode._node);

            }
            else
            {
                GuildDetailDlgDisabled disableDlg = UIFormManager.Instance.GetUIForm<GuildDetailDlgDisabled>("GuildDetailDlgDisabled");
                disableDlg.SetNode(comNode._node as UINode);
                disableDlg.Open();
            }
        }
        else
        {
            //* 비활성화
            GuildDetailDlgDisabled disableDlg = UIFormManager.Instance.GetUIForm<GuildDetailDlgDisabled>("GuildDetailDlgDisabled");
            disableDlg.SetNode(comNode._node as UINode);
            disableDlg.Open();
        }
    }

    /// <summary> 노드 조건중에 조금 특이한 부류가 있다. </summary>
    bool IsConditionOK(UINode conditionNode)
    {
        // Checks only conditions of type IS_LEARNING_PARENT_SKILL that currently fail. For each
        // such condition, every listed parent that exists in the guild tree must have at least the
        // required level. Other condition types are ignored, and listed parents missing from the
        // tree are skipped. Example: a condition needs parent A at level 3 and A is at level 2, so
        // the result is false; if A is not in the tree, the result stays true.
        Skill.Tree.ICondition[] conds = conditionNode.GetConditions();
        Guild guild = NrTSingleton<GuildManager>.Instance.GetGuild();
        // Without a guild there is nothing to compare against, so the node is treated as not met.
        if (guild == null)
        {
            return false;
        }

        bool valid = true;

        if (conds != null)
        {
            for (int i = 0; i < conds.Length; ++i)
            {
                //* 타입 체크
                if (conds[i].CONDITION != Skill.Tree.ICondition.Condition.IS_LEARNING_PARENT_SKILL)
                    continue;


                //* 조건체크
                if (conds[i].IsPossible()) continue;


                //* 비교조건 체크
                Skill.Tree.Condition.IsLearningParentSkill compareCond = conds[i] as Skill.Tree.Condition.IsLearningParentSkill;
                for (int j = 0; j < compareCond._listCompare.Count; ++j)
                {
                    UINode node = guild._guildResearchTree.GetNode(compareCond._listCompare[j].Key);
                    if (node == null)
                    {
                        continue;
                    }

                    if (node.STOCK._level < compareCond._listCompare[j].Value)
                    {
                        valid = false;
                    }
                }
            }
        }

        return valid;
    }

    void ChangeTree(int category)
    {
        // Selecting the tree already shown does nothing, which keeps the existing buttons from
        // being rebuilt.
        if (category == _category)
        {
            return;
        }

        // The old buttons and branches must be cleared before InitTree, because InitTree appends
        // to the same lists.
        OnClose();

        InitTree(category);
    }

    /// <summary> 닫기. </summary>
    void OnClose()
    {
        DestroyButtons();
        DestroyBranches();
    }

    /// <summary> 버튼 제거. </summary>
    void DestroyButtons()
    {
        for (int i = 0; i < _treeButtons.Count; ++i)
        {
            // DestroyImmediate removes the objects in this same frame, so a tree built right after
            // does not overlap the old buttons.
            GameObject.DestroyImmediate(_treeButtons[i].button);
        }
        _treeButtons.Clear();
    }

    /// <summary> 연결선 제거. </summary>
    void DestroyBranches()
    {
        for (int i = 0; i < _branches.Count; ++i)
        {
            GameObject.DestroyImmediate(_branches[i]);
        }
        _branches.Clear();
    }

    /// <summary> 조건 충족된 버튼에 이펙트 부여. </summary>
    void AttathEffectToOpenButton(List<GameObject> openButtons)
    {
        // Acquires one tree-open effect for each button and attaches it to that button. The
        // returned instances are not stored here.
        for (int i = 0; i < openButtons.Count; i++)
        {
            FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.OBJ_CONTENTS_COMMON_TREE_OPEN, openButtons[i], true);
        }
    }

    #endregion

    //*-----------------------------------------------------------------------------------------*
    //* UI Event
    //*-----------------------------------------------------------------------------------------*
    #region

    void OnClick_ButtonResourceFood()
    {
        // Opens the food purchase dialog, the same way as the iron, oil and silver buttons that
        // follow.
        PurchaseResourceDlg.OpenFood();
    }

    void OnClick_ButtonResourceOil()
    {
        PurchaseResourceDlg.OpenOil();
    }

    void OnClick_ButtonResourceIron()
    {
        PurchaseResourceDlg.OpenIron();
    }

    void OnClick_ButtonResourceSilver()
    {
        PurchaseResourceDlg.OpenSilver();
    }

    void OnClick_Button_Gold()
    {
        // Sends the shop gold list request, tagged with the GOLD_BUTTON entry route.
        NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
    }

    #endregion


    //* 간단한 이펙트 몇 개 구현;
    public void OnEffect(GameObject node)
    {
        // Activates the shared effect if one is held, then makes sure both candle effects exist
        // and are active.
        if (_effect != null)
            _effect.SetActive(true);

        OnEffectCandle();
    }

    /// <summary>
    /// Candle effect slots: index 0 is anchored on Sprite_Left_Deck and index 1 on
    /// Sprite_Right_Deck.
    /// </summary>
    GameObject[] _CandleEffect = new GameObject[2];
    public void OnEffectCandle() {
        for (int i = 0; i < 2; i++) {
            if (null == _CandleEffect[i]) {
                // An effect is acquired only for an empty slot and attached to the deck sprite for
                // that index. Its local position is then reset to zero, so it sits on the sprite's
                // origin.
                _CandleEffect[i] = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.OBJ_CONTENTS_GUILD_COM_MASTER, GetGameObject((int)(Components.Sprite_Left_Deck + i)), false);
                _CandleEffect[i].SetActive(true);
                _CandleEffect[i].transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            }
        }

        // Every held candle is activated again, including ones acquired in an earlier call.
        for (int i = 0; i < 2; i++) {
            if (null != _CandleEffect[i])
                _CandleEffect[i].SetActive(true);
        }
    }

    /// <summary>
    /// Uses Unity's bool conversion, so a destroyed effect object counts as absent. Each released
    /// slot is set to null, so OnEffectCandle acquires a new one next time.
    /// </summary>
    void ReleaseEffect() {
        if (_effect) {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.OBJ_CONTENTS_COM_ONFIRE, _effect);
            _effect = null;
        }

        for(int i = 0; i < 2; i++) {
            if (_CandleEffect[i]) {
                FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.OBJ_CONTENTS_GUILD_COM_MASTER, _CandleEffect[i]);
                _CandleEffect[i] = null;
            }
        }
    }

}

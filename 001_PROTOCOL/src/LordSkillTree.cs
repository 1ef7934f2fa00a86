/*
 * Builds the lord skill tree from LordSkillInfo data and mirrors learned skills into slot 1 of the
 * user's buff stat manager. AddSkill creates a node or raises its level. For a new kind it reads
 * the level-0 row to link prerequisite parents, add one parent condition and join the skill's
 * group members, creating any missing parent or group node at level 0 through a recursive
 * AddSkill. RefreshTable rebuilds the buff table from every node's level. SetSkillPointsByCategory
 * totals learned levels per UI category, and GetSkillPointsByCategory reads those totals.
 */
using Datas;
using GameLogic.BuffEx;
using Skill;
using Skill.Tree;
using System.Collections;
using System.Collections.Generic;

/// <summary> 领主技能树 </summary>
public class LordSkillTree
{
    private ISkillTree _tree = new ISkillTree();
    /// <summary>
    /// Three per-category totals, filled by SetSkillPointsByCategory; slot 0 holds category 1.
    /// </summary>
    private int[] _skillPointsLearnedByCategory = new int[3];

    private BuffTable Buffs { get { return NrTSingleton<User>.Instance.GetBuffStatManager()[1]; } }

    public LordSkillNode GetNode(int i_kind)
        { return _tree.GetNode(i_kind) as LordSkillNode; }

    public IEnumerator<INode> GetNodes()
        { return _tree.GetNodes(); }

    /// <summary> 스킬 추가 </summary>
    public LordSkillNode AddSkill(int kind, int level, bool bUpdate = false, bool refresh = true)
    {
        // A kind/level pair missing from the data returns null before any tree change or refresh.
        LordSkillInfoData data = LordSkillInfo.Find(kind, level);
        if (data == null)
            return null;

        LordSkillNode node = _tree.GetNode(data.Kind) as LordSkillNode;
        if (node != null)
        {
            LordSkillStock stock = null;
            stock = node.STOCK as LordSkillStock;
            stock._kind = data.Kind;
            // An existing node only moves up unless bUpdate is set. For example, a stored level of
            // 3 with a call for level 2 stays at 3.
            if (stock._level < level || bUpdate)
            {
                stock._level = data.Level;

                LordSkillValue value = (LordSkillValue)node.GetValue();
            }
        }
        else
        {
            LordSkillInfoData zeroLevelInfo = LordSkillInfo.Find(kind, 0);
            bool bConditionNode = false;
            // The node enters the tree before its parents and group members are resolved, so a
            // recursive AddSkill that reaches this kind again finds it instead of creating it
            // twice.
            node = _AddNode(data, level, zeroLevelInfo);
            if (zeroLevelInfo != null)
            {
                for (int i = 0; i < zeroLevelInfo.RequireSkillLength; i++)
                {
                    IntPair reqParentKind = zeroLevelInfo.GetRequireSkill(i);
                    // A key of 0 marks an empty prerequisite slot.
                    if (reqParentKind.Key == 0)
                        continue;

                    LordSkillInfoData reqParedData = LordSkillInfo.Find(reqParentKind.Key, reqParentKind.Value);
                    if (reqParedData == null)
                    {
                        string debug = string.Format(
                            "PARENT SKILL NOT FOUND : {0} - Required Condition[key:{1}/level:{2}]",
                            data.Kind, reqParentKind.Key, reqParentKind.Value);
                        NDebug.LogError(debug);
                        // Returning here leaves the node added above in the tree without its
                        // condition or group links, and no refresh runs.
                        return null;
                    }

                    // A parent missing from the tree is created at level 0 whatever level the
                    // requirement names; only the parent's kind is used.
                    INode reqParent = _AddParentNode(reqParedData, node);
                    if (reqParent == null)
                        return null;

                    bConditionNode = true;
                }
                if (bConditionNode)
                {
                    Skill.Tree.Condition.IsLearningParentSkill condi = new Skill.Tree.Condition.IsLearningParentSkill();
                    condi._target = node;
                    // Every required pair goes into this single condition, including the key-0
                    // slots skipped above.
                    for (int i = 0; i < zeroLevelInfo.RequireSkillLength; i++)
                        condi._listCompare.Add(zeroLevelInfo.GetRequireSkill(i));
                    node.AddCondition(condi);
                }

                List<int> skillDatas = new List<int>();
                // Each skill in this skill's group is linked as a group member and created at
                // level 0 when absent.
                LordSkillInfo.GetSkillGroup(zeroLevelInfo.SkillGroup, skillDatas);
                for (int i = 0; i < skillDatas.Count; i++)
                {
                    int skillKey = skillDatas[i];
                    _AddGroupNode(skillKey, node);
                }
            }
        }
        // Recursive calls from _AddParentNode and _AddGroupNode leave refresh at true, so each
        // parent or group node they create also rebuilds the buff table.
        if (refresh)
            RefreshTable();
        return node;
    }

    /// <summary> 클리어 </summary>
    public void Clear()
    {
        // The buff table is left unchanged; a later RefreshTable call is what clears the buffs.
        _tree.Clear();
        ClearSkillPointsByCategory();
    }

    /// <summary> 인자로 들어온 스킬의 버프를 업데이트합니다. </summary>
    void SetSkill(int i_kind, short i_level)
    {
        LordSkillInfoData data = LordSkillInfo.Find(i_kind, i_level);
        if (data == null)
            return;

        // A skill whose buff UID is not in BuffInfo adds no buff.
        BuffInfoData buffInfoData = BuffInfo.Find(data.BuffUid);
        if (buffInfoData != null)
            Buffs.AddBuff(data.BuffUid, data.Level);
    }
    /// <summary> 현재 보유하고 있는 스킬 리스트로 버프를 갱신한다. </summary>
    public void RefreshTable()
    {
        // The table is rebuilt from scratch, so buffs of removed or lowered skills drop out.
        Buffs.Clear();

        IEnumerator<INode> itr = _tree.GetNodes();
        while (itr.MoveNext())
        {
            if (0 == itr.Current.STOCK._kind)
                continue;

            SetSkill(itr.Current.STOCK._kind, (short)itr.Current.STOCK._level);
        }
    }
    /// <summary> 스킬 업그레이드 </summary>
    public void UpgradeSkill(int skillKind, byte skillCategory)
    {
        LordSkillNode skillNode = _tree.GetNode(skillKind) as LordSkillNode;
        if (skillNode == null)
            return;

        // Only a node whose conditions pass is upgraded. The call is virtual: passive nodes send a
        // request packet and active nodes do nothing.
        if (skillNode.CheckCondition())
            skillNode.UpgradeSkill(skillCategory);

    } ///:~

    /// <summary> 노드 추가 </summary>
    LordSkillNode _AddNode(LordSkillInfoData info, int level, LordSkillInfoData zeroLevelInfo)
    {
        LordSkillNode node = _tree.GetNode(info.Kind) as LordSkillNode;
        if (node != null)
            return node;

        LordSkillStock stock = new LordSkillStock();
        stock._kind = info.Kind;
        stock._level = info.Level;

        if (zeroLevelInfo != null)
        {
            stock._Groupnum = zeroLevelInfo.SkillGroup;

            // This adds one eOR operation per prerequisite beyond the first. For example, three
            // required skills give two operations.
            for (int i = 0; i < zeroLevelInfo.RequireSkillLength - 1; i++)
                stock.AddOperation(INode.Operation.eOR);
        }

        // Every node this tree creates is a passive node.
        LSPassiveNode newNode = new LSPassiveNode(stock);
        LordSkillValue value = (LordSkillValue)newNode.GetValue();
        node = _tree.AddNode(newNode) as LordSkillNode;

        return node;
    }

    /// <summary> 부모노드 추가 </summary>
    LordSkillNode _AddParentNode(LordSkillInfoData info, INode target)
    {
        LordSkillNode node = _tree.GetNode(info.Kind) as LordSkillNode;
        if (node == null)
            node = AddSkill(info.Kind, 0, false);

        // Returns the node from AddParent cast to a lord node; a null result makes AddSkill abort.
        node = _tree.AddParent(target, node) as LordSkillNode;
        return node;
    }

    // 그룹 노드 추가 
    public void _AddGroupNode(int Kind, INode target)
    {
        LordSkillNode node = _tree.GetNode(Kind) as LordSkillNode;
        if (node == null)
            node = AddSkill(Kind, 0, false);

        _tree.AddGroup(target, node);
    }
	
	public void ClearSkillPointsByCategory()
    {
        for (int i = 0; i < _skillPointsLearnedByCategory.Length; ++i)
        { _skillPointsLearnedByCategory[i] = 0; }
    }
    public void SetSkillPointsByCategory()
    {
        ClearSkillPointsByCategory();          // 초기화 때려버림

        LordSkillStock stock = null;

        for (int i = 0; i < LordSkillUiInfo.Length; ++i)
        {
            LordSkillUiInfoData skillInfo = LordSkillUiInfo.Get(i);

            LordSkillNode node = _tree.GetNode(skillInfo.Kind) as LordSkillNode;
            if (node != null)
            {
                stock = node.STOCK as LordSkillStock;

                if (skillInfo != null)
                { 
                    // Category is 1-based: a skill in category 2 adds its level to slot 1, so
                    // categories must lie from 1 to 3.
                    _skillPointsLearnedByCategory[skillInfo.Category - 1] += stock._level; 
                }
            }
        }
    } 

    public int GetSkillPointsByCategory(int category) 
    {
        // Takes a 0-based slot, unlike the 1-based category; any value outside 0 to 2 yields 0.
        if (category < 0 || 3 <= category)
            return 0;

        return _skillPointsLearnedByCategory[category]; 
    }
} ///:~

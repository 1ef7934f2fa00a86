/*
 * Builds the royal society research tree from RoyalsocietyInfo data. It mirrors learned research
 * into slot 3 of the user's buff stat manager and keeps a per-group sum of learned levels. For a
 * new kind, AddSkill creates a node with building, resource and item conditions and links it to
 * prerequisite parents that must already be in the tree. For an existing node moving up, it
 * rewrites the node's conditions to the new level's requirements before changing the level.
 * RefreshTable rebuilds both the buffs and the group totals, and GetWorkSkill finds the research
 * in progress by its work index.
 */
using Datas;
using FlatBuffers;
using GameLogic.Buff;
using GameLogic.BuffEx;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using Skill;
using Skill.Tree;
using System.Collections;
using System.Collections.Generic;

/// <summary> 학술단 스킬 트리 </summary>
public class RSSkillTree
{
    /// <summary>
    /// Sum of learned levels per research group, rebuilt by RefreshTable and emptied by Clear; it
    /// starts with room for five groups.
    /// </summary>
    public Dictionary<RoyalsocietyGroupCommon, int> m_totalLearnedCount = new Dictionary<RoyalsocietyGroupCommon, int>(5);
    ISkillTree _tree = new ISkillTree();


    BuffTable Buffs { get { return NrTSingleton<User>.Instance.GetBuffStatManager()[3]; } }

    public int GetLearnedCount(RoyalsocietyGroupCommon group)
    {
        int result = 0;
        // A group with nothing learned is absent from the map and reads as 0.
        return m_totalLearnedCount.TryGetValue(group, out result) ? result : 0;
    }

    /// <summary>  학사 연구중인 스킬을 넘겨 준다. </summary>
    public bool GetWorkSkill(ref RSNode o_node)
    {
        // An empty tree returns false and leaves o_node untouched; otherwise o_node is reset to
        // null before the search.
        if (0 >= _tree.NodeCount)
            return false;
        o_node = null;
        IEnumerator<INode> itr = _tree.GetNodes();
        while (itr.MoveNext())
        {
            RSNode rsNode = itr.Current as RSNode;
            if (rsNode == null)
                continue;

            Skill.Tree.RSStock stock = rsNode.STOCK as Skill.Tree.RSStock;
            if (stock == null)
                continue;

            // Only a stock with a positive work index counts as in progress, and the first such
            // node in the tree's iteration order is returned.
            if (0 >= stock._workIDX)
                continue;
            o_node = rsNode;
            return true;
        }
        return false;
    }
    /// <summary> 학사 스킬 정보를 얻어온다. </summary>
    public RSNode GetNode(int i_kind)
        { return _tree.GetNode(i_kind) as RSNode; }
    /// <summary> 노드 전체를 얻어온다. </summary>
    public IEnumerator<INode> GetNodes()
        { return _tree.GetNodes(); }
    /// <summary> 스킬 추가. 내부적으로 부모를 추가한다. </summary>
    public RSNode AddSkill(int i_kind, short i_level, bool bUpdate = false, bool refresh = true)
    {
        RoyalsocietyInfoData data = RoyalsocietyInfo.Find(i_kind, i_level);
        if (data == null)
            return null;

        RSNode node = _tree.GetNode(data.Kind) as RSNode;
        Skill.Tree.RSStock stock = null;
        if (node != null)
        {
            stock = node.STOCK as Skill.Tree.RSStock;
            // Update Kind
            stock._kind = data.Kind;
            // Update Level
            if (stock._level < i_level || bUpdate)
            {
                // Conditions are rewritten before the level changes, using the row for the
                // requested level. For example, moving from level 1 to 2 applies level 2's costs
                // and prerequisites.
                this._RefreshConditions(node, data);
                stock._level = data.Level;

                RSValue value = (RSValue)node.GetValue();
            }
        }
        else
        {
            // The node is stored at the requested level, which matches data.Level because the
            // lookup used that level.
            node = _AddNode(data, i_level);
            bool bConditionNode = false;
            {
                List<ReqParent> parents = data.GetRequireResearchReqParent();
                for (int i = 0; i < parents.Count; ++i)
                {
                    ReqParent reqParent = parents[i];
                    if (reqParent._kind == 0)
                        continue;

                    // Unlike the lord tree, no parent is created here. A parent kind not yet in
                    // the tree makes AddSkill return null after the node itself was added, so
                    // research must be added in prerequisite order.
                    INode parent = _AddParentNode(reqParent._kind, node);
                    if (parent == null)
                        return null;

                    bConditionNode = true;
                }

                if (bConditionNode)
                {
                    // The loop walks backwards and inserts each condition at position 0, which
                    // keeps them in list order ahead of the conditions _AddNode added. For
                    // example, parents [A, B] give [A, B, ...]. Each condition records its index
                    // in the parent list, and key-0 entries skipped above get one too.
                    for (int i = parents.Count - 1; i >= 0; --i)
                    {
                        Skill.Tree.Condition.IsLearningParentSkill_And condi = new Skill.Tree.Condition.IsLearningParentSkill_And();
                        condi._target = node;
                        condi._compare = parents[i];
                        condi._parentIndex = i;
                        node.AddCondition(0, condi);
                    }
                }
            }
        }

        if (refresh)
            RefreshTable();
        return node;
    }
    /// <summary> 인자로 들어온 스킬의 버프를 업데이트합니다. </summary>
    public void SetSkill(int i_kind, short i_level)
    {
        RoyalsocietyInfoData data = RoyalsocietyInfo.Find(i_kind, i_level);
        if (data == null)
            return;

        // No buff is added when the row's buff UID is missing from BuffInfo.
        BuffInfoData buffInfoData = BuffInfo.Find(data.BuffUid);
        if (buffInfoData != null)
            Buffs.AddBuff(data.BuffUid, data.Level);
    }
    /// <summary> 현재 보유하고 있는 스킬 리스트로 버프를 갱신한다. </summary>
    public void RefreshTable()
    {
        // Buffs and group totals are rebuilt from scratch, so lowered or removed research drops
        // out of both.
        Buffs.Clear();
        m_totalLearnedCount.Clear();

        IEnumerator<INode> itr = _tree.GetNodes();
        while (itr.MoveNext())
        {
            if (0 == itr.Current.STOCK._kind)
                continue;

            // The level-1 row is read only to learn the skill's group. A kind with no level-1 row
            // gets neither a group count nor a buff.
            RoyalsocietyInfoData data = RoyalsocietyInfo.Find(itr.Current.STOCK._kind, 1);
            if (data == null)
                continue;

            RoyalsocietyGroupCommon group = data.Group;
            int result = 0;
            this.m_totalLearnedCount.TryGetValue(group, out result);
            // Adds this node's level to its group's total. For example, levels 2 and 3 in one
            // group give 5.
            this.m_totalLearnedCount[group] = result + itr.Current.STOCK._level;

            SetSkill(itr.Current.STOCK._kind, (short)itr.Current.STOCK._level);
        }
    }

    /// <summary> 클리어 </summary>
    public void Clear()
    {
        // Buffs are left unchanged here; RefreshTable is what clears them.
        _tree.Clear();
        m_totalLearnedCount.Clear();
    }

    /// 노드 추가
    RSNode _AddNode(RoyalsocietyInfoData i_info, short i_level)
    {
        RSNode node = _tree.GetNode(i_info.Kind) as RSNode;
        if (node != null)
            return node;

        Skill.Tree.RSStock stock = new Skill.Tree.RSStock();
        stock._kind = i_info.Kind;
        stock._level = i_level;

        // A single eAND operation is added once there are two or more required research entries.
        if (i_info.RequireResearchLength > 1)
            stock.AddOperation(INode.Operation.eAND);

        RSNode newNode = new RSNode(stock);

        // 건물
        List<Skill.Tree.ReqBuilding> bulidings = i_info.GetRequireBuildingLevelReqBuilding();
        // Each required building becomes a Building_More condition.
        for (int i = 0; i < bulidings.Count; ++i)
            newNode.AddCondition(new Skill.Tree.Condition.Building.Building_More(bulidings[i]._buildingKind, bulidings[i]._buildingLevel));

        // 자원(식량, 철, 석유, 은)
        if (0 < i_info.RequireFood)
            newNode.AddCondition(new Skill.Tree.Condition.Resource.Food_More(i_info.RequireFood));

        if (0 < i_info.RequireIron)
            newNode.AddCondition(new Skill.Tree.Condition.Resource.Iron_More(i_info.RequireIron));

        if (0 < i_info.RequireOil)
            newNode.AddCondition(new Skill.Tree.Condition.Resource.Oil_More(i_info.RequireOil));

        if (0 < i_info.RequireSilver)
            newNode.AddCondition(new Skill.Tree.Condition.Resource.Silver_More(i_info.RequireSilver));

        // 아이템
        List<Skill.Tree.ReqItem> items = i_info.GetRequireItemReqItem();
        for (int i = 0; i < items.Count; ++i)
        {
            // Item slots with a kind of 0 or less are empty and skipped.
            if (items[i]._itemKind <= 0)
                continue;
            newNode.AddCondition(new Skill.Tree.Condition.Item.Item_More(items[i]._itemKind, items[i]._itemCount));
        }

        RSValue value = (RSValue)newNode.GetValue();

        node = _tree.AddNode(newNode) as RSNode;
        return node;
    }

    /// 부모 노드 추가
    RSNode _AddParentNode(int i_kind, INode i_target)
    {
        RSNode node = _tree.GetNode(i_kind) as RSNode;
        if (node == null)
            return null;
        // A failed AddParent returns null, which aborts AddSkill; success returns the parent node
        // itself.
        if (_tree.AddParent(i_target, node) == null)
            return null;

        return node;
    }
    /// 노드 조건 재갱신
    void _RefreshConditions(INode i_target, RoyalsocietyInfoData i_info)
    {
        // Updates the node's existing conditions in place to match the new row, then adds any
        // resource conditions the new row needs but the node lacked.
        Skill.Tree.ICondition[] conditions = i_target.GetConditions();
        if (conditions == null)
            return;
        // Starts with all four resource kinds and removes each one found on the node, so whatever
        // remains has no condition yet.
        List<Skill.Tree.ICondition.Condition> noExist = new List<Skill.Tree.ICondition.Condition>();
        noExist.Add(Skill.Tree.ICondition.Condition.eRESOURCE_FOOD_MORE);
        noExist.Add(Skill.Tree.ICondition.Condition.eRESOURCE_IRON_MORE);
        noExist.Add(Skill.Tree.ICondition.Condition.eRESOURCE_OIL_MORE);
        noExist.Add(Skill.Tree.ICondition.Condition.eRESOURCE_SILVER_MORE);
        for (int i = 0; i < conditions.Length; ++i)
        {
            Skill.Tree.ICondition condition = conditions[i];
            if (condition == null)
                continue;

            switch (condition.CONDITION)
            {
                case Skill.Tree.ICondition.Condition.eIS_LEARNING_PARENT_SKILL:
                    Skill.Tree.Condition.IsLearningParentSkill parentSkill = condition as Skill.Tree.Condition.IsLearningParentSkill;
                    // The parent list is replaced wholesale with the new row's requirements.
                    parentSkill._listCompare.Clear();

                    List<ReqParent> parents = i_info.GetRequireResearchReqParent();
                    for (int pID = 0; pID < parents.Count; ++pID)
                        parentSkill._listCompare.Add(parents[pID].ToIntPair());
                    break;
                // For 테크밑 스킬.
                case Skill.Tree.ICondition.Condition.eIS_LEARNING_PARENT_AND_SKILL:
                    Skill.Tree.Condition.IsLearningParentSkill_And parentSkill1 = condition as Skill.Tree.Condition.IsLearningParentSkill_And;
                    List <ReqParent> parents1 = i_info.GetRequireResearchReqParent();
                    for (int pID = 0; pID < parents1.Count; ++pID)
                    {
                        // Matches by parent kind and copies the required level from the first
                        // match.
                        if (parentSkill1._compare._kind == parents1[pID]._kind)
                        {
                            parentSkill1._compare._level = parents1[pID]._level;
                            break;
                        }
                    }

                    break;
                case Skill.Tree.ICondition.Condition.eBUILDING_MORE:
                    Skill.Tree.Condition.Building.Building_More building = condition as Skill.Tree.Condition.Building.Building_More;
                    foreach (Skill.Tree.ReqBuilding b in i_info.GetRequireBuildingLevelReqBuilding())
                    {
                        // Matched by building kind, and only the required level changes.
                        if (building._buildingKind == b._buildingKind)
                            building._buildingLevel = b._buildingLevel;
                    }
                    break;
                case Skill.Tree.ICondition.Condition.eRESOURCE_FOOD_MORE:
                    Skill.Tree.Condition.Resource.Food_More food = condition as Skill.Tree.Condition.Resource.Food_More;
                    // An existing resource condition takes the new amount even when it is 0, so
                    // the condition stays on the node.
                    food._compareValue = i_info.RequireFood;
                    noExist.Remove(Skill.Tree.ICondition.Condition.eRESOURCE_FOOD_MORE);
                    break;
                case Skill.Tree.ICondition.Condition.eRESOURCE_OIL_MORE:
                    Skill.Tree.Condition.Resource.Oil_More oil = condition as Skill.Tree.Condition.Resource.Oil_More;
                    oil._compareValue = i_info.RequireOil;
                    noExist.Remove(Skill.Tree.ICondition.Condition.eRESOURCE_OIL_MORE);
                    break;
                case Skill.Tree.ICondition.Condition.eRESOURCE_IRON_MORE:
                    Skill.Tree.Condition.Resource.Iron_More iron = condition as Skill.Tree.Condition.Resource.Iron_More;
                    iron._compareValue = i_info.RequireIron;
                    noExist.Remove(Skill.Tree.ICondition.Condition.eRESOURCE_IRON_MORE);
                    break;
                case Skill.Tree.ICondition.Condition.eRESOURCE_SILVER_MORE:
                    Skill.Tree.Condition.Resource.Silver_More silver = condition as Skill.Tree.Condition.Resource.Silver_More;
                    silver._compareValue = i_info.RequireSilver;
                    noExist.Remove(Skill.Tree.ICondition.Condition.eRESOURCE_SILVER_MORE);
                    break;
                case Skill.Tree.ICondition.Condition.eITEM_MORE:
                    Skill.Tree.Condition.Item.Item_More item = condition as Skill.Tree.Condition.Item.Item_More;
                    foreach (Skill.Tree.ReqItem itm in i_info.GetRequireItemReqItem())
                    {
                        if (item._itemKind == itm._itemKind)
                            item._itemCount = itm._itemCount;
                    }
                    break;
            }
        }

        // Example: level 1 needs food only, while level 2 needs food 200 and oil 50. Food was
        // updated above, and Oil_More(50) is added here.
        for (int i = 0; i < noExist.Count; ++i)
        {
            if (noExist[i] == Skill.Tree.ICondition.Condition.eRESOURCE_FOOD_MORE)
            {
                if (0 < i_info.RequireFood)
                    i_target.AddCondition(new Skill.Tree.Condition.Resource.Food_More(i_info.RequireFood));
            }
            else if (noExist[i] == Skill.Tree.ICondition.Condition.eRESOURCE_OIL_MORE)
            {
                if (0 < i_info.RequireOil)
                    i_target.AddCondition(new Skill.Tree.Condition.Resource.Oil_More(i_info.RequireOil));
            }
            else if (noExist[i] == Skill.Tree.ICondition.Condition.eRESOURCE_IRON_MORE)
            {
                if (0 < i_info.RequireIron)
                    i_target.AddCondition(new Skill.Tree.Condition.Resource.Iron_More(i_info.RequireIron));
            }
            else if (noExist[i] == Skill.Tree.ICondition.Condition.eRESOURCE_SILVER_MORE)
            {
                if (0 < i_info.RequireSilver)
                    i_target.AddCondition(new Skill.Tree.Condition.Resource.Silver_More(i_info.RequireSilver));
            }
        }
    }
} ///:~

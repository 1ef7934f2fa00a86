/*
 * Builds a guild research tree on a Skill.ISkillTree, with one UINode for each research kind,
 * using GuildResearchInfo data looked up by kind and level. AddSkill either raises the stored
 * level of an existing node or creates the node. For a new node it links each required research as
 * a parent, creating a missing parent through a recursive AddSkill at level 0, and attaches an
 * IsLearningParentSkill condition that lists the requirements. UpgradeSkill later consults that
 * condition before upgrading.
 */
using UnityEngine;

using Skill.Tree;

using Datas;
using NDream;
using Skill.Tree.Condition;
using Skill.Tree.Condition.Resource;
using Skill.Tree.Condition.Item;
using Skill.Tree.Condition.Building;

public class GuildTree
{
    Skill.ISkillTree _tree = new Skill.ISkillTree();

    public GuildTree()
    {
    }

    public UINode GetNode(int i_kind)
    {
        return _tree.GetNode(i_kind) as UINode;
    }

    public System.Collections.Generic.IEnumerator<Skill.Tree.INode> GetNodes()
    {
        return _tree.GetNodes();
    }
    
    
    /// <summary>
    /// Returns null when no data exists for the kind and level, or when a required research has no
    /// data or cannot be linked; a node already added for this kind stays in the tree in that case.
    /// An existing node only moves to a higher level unless bUpdate forces the write: a stored
    /// level of 3 with level 2 stays at 3.
    /// </summary>
    public UINode AddSkill(int kind, short level, bool bUpdate = false)
    {
        GuildResearchInfoData data = GuildResearchInfo.Find(kind, level);
        if (data == null)
            return null;

        UINode node = _tree.GetNode(data.Kind) as UINode;

        IStock stock = null;

        if (node != null)
        {
            stock = node.STOCK;
            stock._kind = data.Kind;

            if (stock._level < level || bUpdate)
            {
                stock._level = data.Level;

                //! 능력 레벨 변경시 갱신
                UIValue nodeValue = node.GetValue();
            }
        }
        else
        {
            node = _AddNode(data, level);

            bool IsParentsCheck = false;
            // Requirement slots whose Key is 0 are empty and are not linked as parents.
            for (int i = 0; i < data.RequireSkillLength; ++i)
            {
                IntPair ip = data.GetRequireSkill(i);
                if (ip.Key != 0)
                {
                    GuildResearchInfoData requireData = GuildResearchInfo.Find(ip.Key, ip.Value);
                    if (requireData == null)
                        return null;

                    INode npcNode = _AddParentNode(requireData, node);

                    if (npcNode == null)
                        return null;
                    IsParentsCheck = true;
                }

            }

            if(IsParentsCheck)
            {
                IsLearningParentSkill newCondition = new IsLearningParentSkill();
                newCondition._target = node;
                for (int i = 0; i < data.RequireSkillLength; ++i)
                {
                    // Every slot is copied into the condition, including the Key 0 slots that were
                    // skipped when linking parents.
                    newCondition._listCompare.Add(data.GetRequireSkill(i));
                }
                node.AddCondition(newCondition);
            }
        }

        return node;
    }

    public void Clear()
    {
        _tree.Clear();
    }

    public void UpgradeSkill(int skillKind, byte skillCategory)
    {
        UINode node = _tree.GetNode(skillKind) as UINode;

        // Nothing happens when the kind is not in the tree or its conditions fail; an upgrade
        // always adds one step.
        if (node != null)
            if (node.CheckCondition())
                node.UpgradeSkill(skillCategory, 1);

        return;
    }

    #region private
    UINode _AddNode(GuildResearchInfoData info, short level)
    {
        // Returns the node already stored for the kind instead of adding a duplicate.
        UINode node = _tree.GetNode(info.Kind) as UINode;
        if (node != null)
            return node;

        UINode newNode = new UINode(new IStock() { _kind = info.Kind, _level = info.Level });

        UIValue newValue = newNode.GetValue();

        node = _tree.AddNode(newNode) as UINode;

        return node;
    }

    UINode _AddParentNode(GuildResearchInfoData info, INode target)
    {
        // 이미 있으면 가져오기.
        UINode node = _tree.GetNode(info.Kind) as UINode;
        if (node == null)
        {
            // A missing parent is created at level 0 through AddSkill, which also links that
            // parent's own requirements, so a chain of prerequisites is built depth first.
            node = AddSkill(info.Kind, 0);
        }

        node = _tree.AddParent(target, node) as UINode;

        return node;
    }

    #endregion
}

/*
 * Guild research node built on the shared INode base. It holds a GameObject, a list of line
 * GameObjects and a GuildResearchValue, which GetValue returns; the base UpgradeSkill does
 * nothing.
 */
using Skill.Tree;
using UnityEngine;
using System.Collections.Generic;

/// <summary> 스킬 노드 </summary>
public class GuildResearchNode : INode
{
    public GameObject _go;
    public List<GameObject> _lines = new List<GameObject>();
    GuildResearchValue _value = new GuildResearchValue();

    public GuildResearchNode(IStock i_stock) : base(i_stock)
    { }

    public override IValue GetValue() { return _value; }

    public virtual void UpgradeSkill(byte skillCategory, short skillPointCnt = 1) { }
} ///:~

/*
 * Base node for the lord skill tree. It holds a GameObject, its line objects and a LordSkillValue;
 * UpgradeSkill does nothing until a subclass overrides it.
 */
using Skill.Tree;
using UnityEngine;
using System.Collections.Generic;

public class LordSkillNode : INode
{
    public GameObject _go;

    public List<GameObject> _lines = new List<GameObject>();
    LordSkillValue _value = new LordSkillValue();

    public LordSkillNode(IStock i_stock) : base(i_stock)
    { }

    public override IValue GetValue() { return _value; }
    public virtual void UpgradeSkill(byte skillCategory, short skillPointCnt = 1) { }
} ///:~

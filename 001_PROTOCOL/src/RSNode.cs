/*
 * Royal society research node holding a GameObject, its line objects and an RSValue returned by
 * GetValue.
 */
using Skill.Tree;
using UnityEngine;
using System.Collections.Generic;

/// <summary> 스킬 노드 </summary>
public class RSNode : INode
{
    public GameObject _go;
    public List<GameObject> _lines = new List<GameObject>();

    RSValue _value = new RSValue();

    public RSNode(IStock i_stock) : base(i_stock)
    { }

    public override IValue GetValue() { return _value; }
} ///:~

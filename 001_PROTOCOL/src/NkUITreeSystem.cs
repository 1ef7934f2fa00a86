/*
 * Tree node types for UI skill trees: UINode ties a tree node to its button object and connector
 * lines, UIValue holds its buff data, and UITreeNodeButton pairs a button with its previous
 * activity.
 */
using System;
using System.Collections.Generic;
using Skill.Tree;
using GameLogic.BuffEx;

public class UIValue : IValue 
{
	public BuffUnit statData = new BuffUnit();
}

public class UINode : INode
{
    public UnityEngine.GameObject _go;
    /// <summary>
    /// DrawLine appends each line it places here.
    /// </summary>
    public List<UnityEngine.GameObject> _lines = new List<UnityEngine.GameObject>();

    UIValue _value = new UIValue();

	public UINode (IStock i_stock) : base(i_stock)
    {

	}

    public override UIValue GetValue()
    {
		return _value;
	}

    public virtual void UpgradeSkill(byte skillCategory, Int16 skillPointCnt = 1)
    {
        
    }
}

public class UITreeNodeButton
{
    public UnityEngine.GameObject button;
    public bool IsActivePrev;

    public UITreeNodeButton(UnityEngine.GameObject btn, bool active)
    {
        button = btn;
        IsActivePrev = active;
    }
}

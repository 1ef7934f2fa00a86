/*
 * Keeps an ordered list of Transforms that AddFind fills by searching this object and its
 * children, inactive ones included, by exact name.
 */
using UnityEngine;
using System.Collections.Generic;
 
 
/// <summary>
/// ui绑定.
/// </summary>
public class PreUIBind : MonoBehaviour 
{
 
    public List<Transform> transList = new List<Transform>();
 
    public Transform[] TransArray 
	{
        get { return transList.ToArray(); }
    }
 
    public int Size { get { return null == transList ? 0 : transList.Count; } }
 
    public void AddFind(string comName)
    {
        List<Transform> listAll = new List<Transform>();
        listAll.AddRange(this.GetComponentsInChildren<Transform>(true));
        var findObj = listAll.Find(x => x.name == comName);
        if (findObj)
            transList.Add(findObj);
        else
        {
            Debug.LogError("AddFind fail " + comName);
            // Adding null on failure gives every AddFind call exactly one slot, so list positions
            // match call order.
            transList.Add(null);
        }
    }
 
    public void ClearList()
    {
        transList.Clear();
    }
}

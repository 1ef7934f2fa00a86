/*
 * Maps keys of type T to GameObjects and toggles their active state, reporting each toggle to
 * registered handlers. SetActive and SetActiveAll pass the requested state plus whether the object
 * actually changed. Clear drops both the map and the handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PrefabGameObjectManager<T>
{
    public delegate void OnActiveChangedEventHandler(T component, bool isActive, bool isChangeActive);
    private Dictionary<T, GameObject> objectManager = new Dictionary<T, GameObject>();
    private OnActiveChangedEventHandler onActiveChangedEvent = null;

    public PrefabGameObjectManager()
    {
	}
	
	public void Clear()
	{
		objectManager.Clear();
		// Handlers are dropped too, so callers must register them again after Clear.
		onActiveChangedEvent = null;
	}
	
	public Dictionary<T, GameObject> GetObjectManager()
	{
		return objectManager;
	}
	
	public void AddActiveChangedEvent(OnActiveChangedEventHandler func)
	{
		this.onActiveChangedEvent += func;
	}
	
	public void OnActiveChangedEvent(T component, bool isActive, bool isChangeActive)
	{
		if (this.onActiveChangedEvent != null)
		{
			this.onActiveChangedEvent(component, isActive, isChangeActive);
		}
	}
	
	public void Add(T component, GameObject obj)
	{
		if (obj == null)
		{
			return;
		}
	
		// Indexer assignment replaces the object of an existing key instead of throwing, and null
		// objects are never stored.
		objectManager[component] = obj;
	}
	
	public GameObject Get(T component)
	{
		if (objectManager.ContainsKey(component) == true)
		{
			return objectManager[component];
		}
		
		return null;
	}
	
	public void SetActive(T component, bool isActive)
	{
		if (objectManager.ContainsKey(component) == false)
		{
			return;
		}
		
		bool isChanged = false;
		
		if (objectManager[component].activeSelf != isActive)
		{
			objectManager[component].SetActive(isActive);
			
			isChanged = true;
		}
		
		// The handler runs even when the object was already in the requested state, with
		// isChangeActive false.
		this.OnActiveChangedEvent(component, isActive, isChanged);
	}

	public void SetActiveAll(bool isActive)
	{
		bool isChanged = false;
		
		foreach (var v in objectManager)
		{
			// Reset for each entry so that one changed object doesn't mark the following ones as
			// changed.
			isChanged = false;
			
			if (v.Value.activeSelf != isActive)
			{
				v.Value.SetActive(isActive);
				
				isChanged = true;
			}
			
			this.OnActiveChangedEvent(v.Key, isActive, isChanged);
		}
	}

    public bool IsActiveAll()
    {
		// An empty map counts as not all active.
		if (objectManager.Count <= 0)
			return false;

        foreach (var v in objectManager)
        {
            if (v.Value.activeSelf == false)
                return false;
        }

        return true;
    }

    public bool IsAnyActive()
    {
        foreach (var v in objectManager)
        {
            if (v.Value.activeSelf == true)
                return true;
        }

        return false;
    }
}

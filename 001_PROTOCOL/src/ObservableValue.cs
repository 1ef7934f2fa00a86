/*
 * Holds one value and calls each registered callback with the new value on every assignment,
 * including the constructor's and assignments of an unchanged value.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ObservableValue<T>
{
	public delegate void OnChanged(T value);
	
	private T value = default(T);

	private List<OnChanged> observers = new List<OnChanged>();
	
	public ObservableValue(T value)
	{
		Value = value;
	}

	public T Value
	{
		get { return value; }
		set
		{
			this.value = value;
			foreach (OnChanged observer in observers)
				observer(value);
		}
	}

	public void AddObserver(OnChanged method)
	{
		// Duplicate registrations are ignored, so each callback fires once per set.
		if (observers.Exists(p => p.Equals(method)))
			return;
		
		observers.Add(method);
	}

	public void RemoveObserver(OnChanged method)
	{
		observers.Remove(method);
	}
}

/*
 * Records which UI controls under a prefab call which handlers on which named target objects, so
 * the links can be rebuilt later by name. Set_UITarget fills three parallel serialized lists with
 * one entry per control and delegate pair. At runtime Start passes them to Set_EventData, which
 * looks up each target name under the scene object named "UIEvent", points the delegate at that
 * object's first MonoBehaviour, writes it back into the control and removes this component.
 * SetBindEvent instead binds matching children of another object and stops Start from doing that
 * pass.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIEventData : MonoBehaviour
{
	/// <summary>
	/// Set true in Awake, which makes Start bind and remove this component; if SetBindEvent or
	/// SetDestroy(false) leaves it false before Start runs, Start skips that pass.
	/// </summary>
	private bool isDestroy;

	/// <summary>
	/// Transform of the scene object named "UIEvent"; GameObject.Find sees only active objects, and
	/// if none matches, reading .transform on the null result throws.
	/// </summary>
	private Transform uievent;

	/// <summary>
	/// Entry i of mcontrols, mtargets and methods together describe one binding, so the three lists
	/// must keep the same length and order; methods holds null for UIButtonMessage entries, which
	/// carry only a target.
	/// </summary>
	[SerializeField]
	private List<Component> mcontrols = new List<Component>();

	[SerializeField]
	private List<string> mtargets = new List<string>();

	[SerializeField]
	private List<EventDelegate> methods = new List<EventDelegate>();

	private List<Component> ControlList
	{
		get
		{
			return this.mcontrols;
		}
		set
		{
			this.mcontrols = value;
		}
	}

	private List<string> TargetList
	{
		get
		{
			return this.mtargets;
		}
		set
		{
			this.mtargets = value;
		}
	}

	private List<EventDelegate> MethodList
	{
		get
		{
			return this.methods;
		}
		set
		{
			this.methods = value;
		}
	}

	private void Awake()
	{
		this.isDestroy = true;
	}

	/// <summary>
	/// With nothing recorded this returns before looking up UIEvent, so an empty component never
	/// needs that object.
	/// </summary>
	private void Start()
	{
		if (this.mcontrols.Count == 0)
		{
			return;
		}
		this.uievent = GameObject.Find("UIEvent").transform;
		if (this.isDestroy)
		{
			this.Set_EventData(this.uievent);
		}
	}

	/// <summary>
	/// Binds the children of UIObject whose names match the recorded controls rather than the
	/// recorded controls themselves. Transform.Find with a plain name searches direct children
	/// only, so a deeper control, or a target that is not directly under UIEvent, is skipped
	/// without error.
	/// </summary>
	public void SetBindEvent(Transform UIObject)
	{
		this.isDestroy = false;
		this.uievent = GameObject.Find("UIEvent").transform;
		for (int i = 0; i < this.ControlList.Count; i++)
		{
			Component uiControl = this.ControlList[i];
			Transform controlChild = UIObject.Find(uiControl.gameObject.name);
			if (!(controlChild == null) && !(this.uievent.Find(this.TargetList[i]) == null))
			{
				if (uiControl is UIButtonMessage)
				{
					controlChild.GetComponent<UIButtonMessage>().target = this.uievent.Find(this.TargetList[i]).gameObject;
				}
				else if (uiControl is UIToggle)
				{
					this.MethodList[i].target = this.uievent.Find(this.TargetList[i]).gameObject.GetComponent<MonoBehaviour>();
					// A control's first entry replaces the list's contents and its later entries are
					// appended to them.
					this.SetOrAdd(controlChild.GetComponent<UIToggle>().onChange, i);
				}
				else if (uiControl is UIInput)
				{
					// Set_UITarget records change and submit handlers alike; the recorded control's lists
					// tell them apart by method name.
					string methodName = this.MethodList[i].methodName;
					// If the recorded input's onChange holds a delegate with this method name, the
					// entry goes to the child's onChange, otherwise to onSubmit; a name found on
					// both lists goes to onChange.
					bool isChange = (uiControl as UIInput).onChange.Exists(d => d.methodName == methodName);
					this.MethodList[i].target = this.uievent.Find(this.TargetList[i]).gameObject.GetComponent<MonoBehaviour>();
					// Set replaces the whole list with this one entry, so unlike the SetOrAdd
					// branches an input keeps only the last entry bound to each list.
					EventDelegate.Set(isChange ? controlChild.GetComponent<UIInput>().onChange : controlChild.GetComponent<UIInput>().onSubmit, this.MethodList[i]);
				}
				else if (uiControl is UISlider)
				{
					this.MethodList[i].target = this.uievent.Find(this.TargetList[i]).gameObject.GetComponent<MonoBehaviour>();
					this.SetOrAdd(controlChild.GetComponent<UISlider>().onChange, i);
				}
				else if (uiControl is UIButton)
				{
					this.MethodList[i].target = this.uievent.Find(this.TargetList[i]).gameObject.GetComponent<MonoBehaviour>();
					this.SetOrAdd(controlChild.GetComponent<UIButton>().onClick, i);
				}
			}
		}
	}

	public void SetDestroy(bool _isDestroy)
	{
		this.isDestroy = _isDestroy;
	}

	public void Set_UITarget2(GameObject prefab)
	{
		Component[] componentsInChildren = prefab.transform.GetComponentsInChildren(typeof(Component), true);
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			UIToggle toggle = componentsInChildren[i] as UIToggle;
			UISlider slider = componentsInChildren[i] as UISlider;
			UIButton button = componentsInChildren[i] as UIButton;
			if (!toggle)
			{
				if (!slider)
				{
					if (button)
					{
					}
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds the lists from scratch, grouped by type: button messages, toggles, inputs (change
	/// before submit), sliders, buttons. The true argument includes inactive children. Delegates
	/// and button messages without a target are dropped, because only a target name can be stored.
	/// </summary>
	public void Set_UITarget(GameObject prefab)
	{
		this.ControlList.Clear();
		this.TargetList.Clear();
		this.MethodList.Clear();
		Component[] buttonMessages = prefab.transform.GetComponentsInChildren(typeof(UIButtonMessage), true);
		Component[] toggles = prefab.transform.GetComponentsInChildren(typeof(UIToggle), true);
		Component[] inputs = prefab.transform.GetComponentsInChildren(typeof(UIInput), true);
		Component[] sliders = prefab.transform.GetComponentsInChildren(typeof(UISlider), true);
		Component[] buttons = prefab.transform.GetComponentsInChildren(typeof(UIButton), true);
		for (int i = 0; i < buttonMessages.Length; i++)
		{
			UIButtonMessage buttonMessage = buttonMessages[i] as UIButtonMessage;
			if (!(buttonMessage.target == null))
			{
				this.ControlList.Add(buttonMessage);
				this.TargetList.Add(buttonMessage.target.name);
				// Placeholder that keeps methods aligned with the other two lists.
				this.MethodList.Add(null);
			}
		}
		for (int j = 0; j < toggles.Length; j++)
		{
			UIToggle toggle = toggles[j] as UIToggle;
			for (int k = 0; k < toggle.onChange.Count; k++)
			{
				if (!(toggle.onChange[k].target == null))
				{
					this.ControlList.Add(toggle);
					this.TargetList.Add(toggle.onChange[k].target.name);
					this.MethodList.Add(toggle.onChange[k]);
				}
			}
		}
		for (int l = 0; l < inputs.Length; l++)
		{
			UIInput input = inputs[l] as UIInput;
			for (int m = 0; m < input.onChange.Count; m++)
			{
				if (!(input.onChange[m].target == null))
				{
					this.ControlList.Add(input);
					this.TargetList.Add(input.onChange[m].target.name);
					this.MethodList.Add(input.onChange[m]);
				}
			}
			for (int n = 0; n < input.onSubmit.Count; n++)
			{
				if (!(input.onSubmit[n].target == null))
				{
					this.ControlList.Add(input);
					this.TargetList.Add(input.onSubmit[n].target.name);
					this.MethodList.Add(input.onSubmit[n]);
				}
			}
		}
		for (int sliderIndex = 0; sliderIndex < sliders.Length; sliderIndex++)
		{
			UISlider slider = sliders[sliderIndex] as UISlider;
			for (int sliderDelegateIndex = 0; sliderDelegateIndex < slider.onChange.Count; sliderDelegateIndex++)
			{
				if (!(slider.onChange[sliderDelegateIndex].target == null))
				{
					this.ControlList.Add(slider);
					this.TargetList.Add(slider.onChange[sliderDelegateIndex].target.name);
					this.MethodList.Add(slider.onChange[sliderDelegateIndex]);
				}
			}
		}
		for (int buttonIndex = 0; buttonIndex < buttons.Length; buttonIndex++)
		{
			UIButton button = buttons[buttonIndex] as UIButton;
			for (int buttonDelegateIndex = 0; buttonDelegateIndex < button.onClick.Count; buttonDelegateIndex++)
			{
				if (!(button.onClick[buttonDelegateIndex].target == null))
				{
					this.ControlList.Add(button);
					this.TargetList.Add(button.onClick[buttonDelegateIndex].target.name);
					this.MethodList.Add(button.onClick[buttonDelegateIndex]);
				}
			}
		}
	}

	/// <summary>
	/// Walks backwards so RemoveAt never shifts an unvisited entry; Unity's null check also matches
	/// destroyed controls. For example, with three entries and entry 1 destroyed, all lists shrink
	/// to two and the old entry 2 becomes entry 1.
	/// </summary>
	private void CleanUpList()
	{
		for (int i = this.mcontrols.Count - 1; i >= 0; i--)
		{
			if (this.mcontrols[i] == null)
			{
				this.mcontrols.RemoveAt(i);
				this.mtargets.RemoveAt(i);
				this.methods.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Set_EventEachControl results are ignored, so one unresolved target does not stop the rest;
	/// the component is then destroyed immediately, with true allowing that even on an asset.
	/// </summary>
	public void Set_EventData(Transform uiroot)
	{
		this.CleanUpList();
		for (int i = 0; i < this.mcontrols.Count; i++)
		{
			this.Set_EventEachControl(uiroot, i);
		}
		if (base.transform.GetComponent("UIEventData") != null)
		{
			UnityEngine.Object.DestroyImmediate(base.transform.GetComponent("UIEventData"), true);
		}
	}

	/// <summary>
	/// Returns false when the control's GameObject lacks a component of its type or no direct child
	/// of uiroot has the target name; an unrecognised control type changes nothing and returns
	/// true.
	/// </summary>
	public bool Set_EventEachControl(Transform uiroot, int i)
	{
		if (this.ControlList[i] is UIButtonMessage)
		{
			if (this.ControlList[i].GetComponent<UIButtonMessage>() == null)
			{
				return false;
			}
			if (uiroot.Find(this.TargetList[i]) == null)
			{
				return false;
			}
			(this.ControlList[i] as UIButtonMessage).target = uiroot.Find(this.TargetList[i]).gameObject;
		}
		else if (this.ControlList[i] is UIToggle)
		{
			if (this.ControlList[i].GetComponent<UIToggle>() == null)
			{
				return false;
			}
			if (uiroot.Find(this.TargetList[i]) == null)
			{
				return false;
			}
			this.MethodList[i].target = uiroot.Find(this.TargetList[i]).gameObject.GetComponent<MonoBehaviour>();
			this.SetOrAdd((this.ControlList[i] as UIToggle).onChange, i);
		}
		else if (this.ControlList[i] is UIInput)
		{
			if (this.ControlList[i].GetComponent<UIInput>() == null)
			{
				return false;
			}
			if (uiroot.Find(this.TargetList[i]) == null)
			{
				return false;
			}
			UIInput input = this.ControlList[i] as UIInput;
			string methodName = this.MethodList[i].methodName;
			bool isChange = input.onChange.Exists(d => d.methodName == methodName);
			this.MethodList[i].target = uiroot.Find(this.TargetList[i]).gameObject.GetComponent<MonoBehaviour>();
			EventDelegate.Set(isChange ? input.onChange : input.onSubmit, this.MethodList[i]);
		}
		else if (this.ControlList[i] is UISlider)
		{
			if (this.ControlList[i].GetComponent<UISlider>() == null)
			{
				return false;
			}
			if (uiroot.Find(this.TargetList[i]) == null)
			{
				return false;
			}
			this.MethodList[i].target = uiroot.Find(this.TargetList[i]).gameObject.GetComponent<MonoBehaviour>();
			this.SetOrAdd((this.ControlList[i] as UISlider).onChange, i);
		}
		else if (this.ControlList[i] is UIButton)
		{
			if (this.ControlList[i].GetComponent<UIButton>() == null)
			{
				return false;
			}
			if (uiroot.Find(this.TargetList[i]) == null)
			{
				return false;
			}
			this.MethodList[i].target = uiroot.Find(this.TargetList[i]).gameObject.GetComponent<MonoBehaviour>();
			this.SetOrAdd((this.ControlList[i] as UIButton).onClick, i);
		}
		return true;
	}

	/// <summary>
	/// IndexOf returns the first position holding this control. Example: a button recorded at 2 and
	/// 5 gets Set at i = 2 and Add at i = 5, ending with both delegates.
	/// </summary>
	private void SetOrAdd(List<EventDelegate> handlers, int i)
	{
		if (this.ControlList.IndexOf(this.ControlList[i]) == i)
		{
			EventDelegate.Set(handlers, this.MethodList[i]);
		}
		else
		{
			EventDelegate.Add(handlers, this.MethodList[i]);
		}
	}
}

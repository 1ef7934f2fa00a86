// NGUI stand-in: buttons and value controls. Each reacts to the messages UICamera sends to its
// object (OnPress, OnClick, OnDrag) and runs its EventDelegate lists: UIButton its onClick (once
// per press, unless SkipCalledOnClick) and onPress, showing its state with the target's sprite and
// colour; UIToggle flips its value; UIProgressBar/UISlider keep a 0..1 value (in steps when asked)
// and fill their foreground; UIInput keeps its text, checks typed characters with onValidate and
// submits. UIPopupList keeps a list of items and a chosen value.
// Written from the game's callers; only what they use.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }

	/// <summary>When the button fires: on a click, on press down, on a click keeping its pressed look (Select), or never (None).</summary>
	public enum ButtonOptions { None, OnClick, OnMouseDown, Select }

	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();
	public List<EventDelegate> onPress = new List<EventDelegate>();

	public ButtonOptions option = ButtonOptions.OnClick;

	/// <summary>Set once the button has fired for a press, so a second click of the same press does nothing; cleared on the next press.</summary>
	public bool calledOnClick = false;

	/// <summary>Lets the button fire on every click, without waiting for a new press.</summary>
	public bool SkipCalledOnClick = false;

	/// <summary>Object whose widget shows the state; this object when not set.</summary>
	public GameObject tweenTarget;
	public Color defaultColor = Color.white;
	public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = Color.grey;
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;

	bool mSelected = false;

	/// <summary>Whether the button takes clicks: it and its collider are enabled.</summary>
	public virtual bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider col = GetComponent<Collider>();
			return col == null || col.enabled;
		}
		set
		{
			if (isEnabled == value) return;
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
			else enabled = value;
			SetState(value ? State.Normal : State.Disabled);
		}
	}

	/// <summary>Shows a state: the target sprite takes the state's sprite name and the target widget its colour.</summary>
	public void SetState(State s)
	{
		if (mSelected && s == State.Normal) s = State.Pressed;
		GameObject target = tweenTarget != null ? tweenTarget : gameObject;
		UIWidget w = target.GetComponent<UIWidget>();
		if (w == null) return;
		string sprite = null;
		Color col = defaultColor;
		switch (s)
		{
			case State.Normal: sprite = normalSprite; col = defaultColor; break;
			case State.Hover: sprite = hoverSprite; col = hover; break;
			case State.Pressed: sprite = pressedSprite; col = pressed; break;
			case State.Disabled: sprite = disabledSprite; col = disabledColor; break;
		}
		UISprite sp = w as UISprite;
		if (sp != null && !string.IsNullOrEmpty(sprite)) sp.spriteName = sprite;
		w.color = col;
	}

	protected virtual void OnEnable()
	{
		calledOnClick = false;
		SetState(isEnabled ? State.Normal : State.Disabled);
	}

	protected virtual void OnPress(bool isPressed)
	{
		if (!isEnabled) return;
		if (isPressed)
		{
			calledOnClick = false;
			SetState(State.Pressed);
			current = this;
			EventDelegate.Execute(onPress);
			current = null;
			if (option == ButtonOptions.OnMouseDown) Fire();
		}
		else SetState(State.Normal);
	}

	protected virtual void OnClick()
	{
		if (option == ButtonOptions.None || option == ButtonOptions.OnMouseDown) return;
		if (calledOnClick && !SkipCalledOnClick) return;
		if (isEnabled)
		{
			if (option == ButtonOptions.Select)
			{
				mSelected = true;
				SetState(State.Pressed);
			}
			Fire();
		}
		calledOnClick = true;
	}

	void Fire()
	{
		current = this;
		EventDelegate.Execute(onClick);
		current = null;
	}
}

public class UIToggle : MonoBehaviour
{
	public static UIToggle current;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	/// <summary>Toggles sharing a non-zero group are exclusive: turning one on turns the others off.</summary>
	public int group = 0;
	public bool startsActive = false;

	/// <summary>Shown while the toggle is on.</summary>
	public UIWidget activeSprite;

	static readonly List<UIToggle> list = new List<UIToggle>();
	bool mIsActive;
	bool mStarted = false;

	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set
		{
			if (!mStarted) startsActive = value;
			Set(value);
		}
	}

	public void Set(bool state) { Set(state, true); }

	/// <summary>Sets the state; the change handlers run only when notify is set.</summary>
	public void Set(bool state, bool notify)
	{
		if (!mStarted)
		{
			mIsActive = state;
			startsActive = state;
			if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
			return;
		}
		if (mIsActive == state) return;
		if (state && group != 0)
		{
			for (int i = 0; i < list.Count; i++)
			{
				UIToggle t = list[i];
				if (t != this && t.group == group && t.mIsActive) t.Set(false);
			}
		}
		mIsActive = state;
		if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
		if (!notify) return;
		UIToggle prev = current;
		current = this;
		EventDelegate.Execute(onChange);
		current = prev;
	}

	void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	void OnDisable() { list.Remove(this); }

	void Start()
	{
		mIsActive = startsActive;
		mStarted = true;
		if (activeSprite != null) activeSprite.alpha = mIsActive ? 1f : 0f;
	}

	void OnClick()
	{
		if (!enabled) return;
		if (!mStarted) Start();
		// A toggle of a group is only turned on by a click; another one of the group turns it off.
		if (group != 0 && mIsActive) return;
		value = !mIsActive;
	}
}

public class UIProgressBar : MonoBehaviour
{
	public delegate void OnDragFinished();

	public static UIProgressBar current;

	public List<EventDelegate> onChange = new List<EventDelegate>();
	public OnDragFinished onDragFinished;

	/// <summary>Widget that shows the value: a sprite is filled to it.</summary>
	public UIWidget foregroundWidget;

	/// <summary>0 or 1 for a smooth value; otherwise the value snaps to that many evenly spaced steps.</summary>
	public int numberOfSteps = 0;

	[SerializeField] protected float mValue = 1f;

	public float value
	{
		get
		{
			if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
			return mValue;
		}
		set { Set(value, true); }
	}

	/// <summary>Sets the value; with notify, onChange runs when it changed.</summary>
	public void Set(float val, bool notify = true)
	{
		float before = value;
		mValue = Mathf.Clamp01(val);
		float after = value;
		if (before == after) return;
		ForceUpdate();
		if (notify && current == null && NGUITools.GetActive(this))
		{
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
	}

	/// <summary>Shows the present value on the foreground widget.</summary>
	public void ForceUpdate()
	{
		UISprite sp = foregroundWidget as UISprite;
		if (sp != null) sp.fillAmount = value;
	}
}

public class UISlider : UIProgressBar
{
	bool mDragged = false;

	void OnPress(bool pressed)
	{
		if (pressed) { mDragged = false; return; }
		if (mDragged && onDragFinished != null)
		{
			current = this;
			onDragFinished();
			current = null;
		}
	}

	/// <summary>A drag moves the value by the distance over the foreground's width.</summary>
	void OnDrag(Vector2 delta)
	{
		if (!enabled) return;
		float w = foregroundWidget != null ? foregroundWidget.width : 100f;
		UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
		float adj = root != null ? root.pixelSizeAdjustment : 1f;
		mDragged = true;
		value = mValue + delta.x * adj / w;
	}
}

public class UIInput : MonoBehaviour
{
	public enum OnReturnKey { Default, Submit, NewLine }

	public delegate char OnValidate(string text, int charIndex, char addedChar);

	public static UIInput current;

	/// <summary>Label that shows the text, or the default text while the input is empty.</summary>
	public UILabel label;
	public OnReturnKey onReturnKey = OnReturnKey.Default;
	public OnValidate onValidate;
	public int characterLimit = 0;
	public Color activeTextColor = Color.white;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] string mValue = "";
	[SerializeField] string mDefaultText = "";
	[SerializeField] Color mDefaultColor = new Color(0.7f, 0.7f, 0.7f, 1f);
	bool mSelected = false;

	public string defaultText
	{
		get { return mDefaultText; }
		set
		{
			mDefaultText = value ?? "";
			UpdateLabel();
		}
	}

	public Color defaultColor
	{
		get { return mDefaultColor; }
		set { mDefaultColor = value; UpdateLabel(); }
	}

	public bool isSelected
	{
		get { return mSelected; }
		set { mSelected = value; UpdateLabel(); }
	}

	public string value
	{
		get { return mValue; }
		set
		{
			value = value ?? "";
			if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
			if (mValue == value) return;
			mValue = value;
			UpdateLabel();
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
	}

	/// <summary>Types text at the end: each character passes onValidate (a zero answer drops it); a return submits or starts a new line.</summary>
	public void Insert(string text)
	{
		string s = mValue;
		foreach (char c in text)
		{
			if (c == '\n' || c == '\r')
			{
				if (onReturnKey == OnReturnKey.NewLine) s += '\n';
				else { value = s; Submit(); s = mValue; }
				continue;
			}
			if (characterLimit > 0 && s.Length >= characterLimit) break;
			char ch = onValidate != null ? onValidate(s, s.Length, c) : c;
			if (ch != 0) s += ch;
		}
		value = s;
	}

	/// <summary>Runs onSubmit with this input as current.</summary>
	public void Submit()
	{
		current = this;
		EventDelegate.Execute(onSubmit);
		current = null;
	}

	void UpdateLabel()
	{
		if (label == null) return;
		if (string.IsNullOrEmpty(mValue) && !mSelected)
		{
			label.text = mDefaultText;
			label.color = mDefaultColor;
		}
		else
		{
			label.text = mValue;
			label.color = activeTextColor;
		}
	}

	void Start() { UpdateLabel(); }
	void OnSelect(bool selected) { isSelected = selected; }
}

public class UIPopupList : MonoBehaviour
{
	public static UIPopupList current;

	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	string mSelectedItem;

	public string value
	{
		get { return mSelectedItem; }
		set
		{
			if (mSelectedItem == value) return;
			mSelectedItem = value;
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
	}

	public void Clear() { items.Clear(); }
}

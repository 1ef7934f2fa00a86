// NGUI stand-in: the extension that shows or hides a widget's or button's object from the component.
// Written from the game's callers; only what they use.
using UnityEngine;

public static class NGUIExtentionMethods
{
	public static void SetActive(this Component component, bool active)
	{
		if (component != null) component.gameObject.SetActive(active);
	}
}

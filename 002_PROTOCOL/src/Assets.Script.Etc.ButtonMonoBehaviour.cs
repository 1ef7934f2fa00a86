/*
 * Base component that requires subclasses to expose a list of button labels.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class ButtonMonoBehaviour : MonoBehaviour {
	public abstract List<string> Buttons { get; }
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stands in for the monster that the monster detail camera looks at: SetInfo puts it on the
/// monster (of any kind), HideNear hides the other field objects around it so they do not block the view,
/// UndoHideNear shows them again and Reset lets the monster go.
/// </summary>
public class DummyForMonsterCam : MonoBehaviour
{
	/// <summary>Objects whose position is within this distance of the monster are hidden.</summary>
	public float hideRadius = 3.0f;

	Transform _target;
	readonly List<GameObject> _hidden = new List<GameObject>();

	internal void SetInfo(Transform target, int monsterKind)
	{
		_target = target;
		transform.position = target.position;
		transform.rotation = target.rotation;
	}

	/// <summary>
	/// Hides the shown objects beside the monster (its siblings under the same parent) that stand
	/// within hideRadius of it. Only what this call hid is shown again by UndoHideNear.
	/// </summary>
	internal void HideNear()
	{
		if (_target == null || _target.parent == null)
			return;

		Transform parent = _target.parent;
		for (int i = 0; i < parent.childCount; ++i)
		{
			Transform other = parent.GetChild(i);
			if (other == _target || !other.gameObject.activeSelf)
				continue;

			if (Vector3.Distance(other.position, _target.position) <= hideRadius)
			{
				other.gameObject.SetActive(false);
				_hidden.Add(other.gameObject);
			}
		}
	}

	internal void UndoHideNear()
	{
		for (int i = 0; i < _hidden.Count; ++i)
		{
			if (_hidden[i] != null)
				_hidden[i].SetActive(true);
		}
		_hidden.Clear();
	}

	internal void Reset()
	{
		_target = null;
	}
}

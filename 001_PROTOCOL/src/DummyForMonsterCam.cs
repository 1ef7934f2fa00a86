using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The stand-in point the monster camera looks at: SetInfo puts it on a monster. HideNear turns off
/// the other objects beside the monster (those under the same parent within hideRadius), so
/// nothing stands between camera and monster; UndoHideNear turns those same objects back on.
/// </summary>
public class DummyForMonsterCam : MonoBehaviour
{
    public float hideRadius = 3f;

    private Transform _target;
    private int _monsterKind;
    private readonly List<GameObject> _hidden = new List<GameObject>();

    public void SetInfo(Transform target, int monsterKind)
    {
        _target = target;
        _monsterKind = monsterKind;
        if (target != null)
        {
            transform.position = target.position;
            transform.rotation = target.rotation;
        }
    }

    public void HideNear()
    {
        if (_target == null || _target.parent == null)
            return;

        Transform parent = _target.parent;
        for (int i = 0; i < parent.childCount; ++i)
        {
            GameObject other = parent.GetChild(i).gameObject;
            if (other.transform == _target || other == gameObject || !other.activeSelf)
                continue;
            if (Vector3.Distance(other.transform.position, _target.position) > hideRadius)
                continue;

            other.SetActive(false);
            _hidden.Add(other);
        }
    }

    public void UndoHideNear()
    {
        foreach (GameObject other in _hidden)
        {
            if (other != null)
                other.SetActive(true);
        }
        _hidden.Clear();
    }

    public void Reset()
    {
        _target = null;
        _monsterKind = 0;
        _hidden.Clear();
    }
}

/*
 * Forwards a click on this box-collider object to the assigned OnClickEvent, and does nothing when
 * none is assigned.
 */
using UnityEngine;
using UnityEngine.Events;

[RequireComponent(typeof(BoxCollider))]
public class ColliderHandler : MonoBehaviour
{
    public UnityAction OnClickEvent = null;

    private void OnClick()
    {
        if (OnClickEvent != null)
        {
            OnClickEvent();
        }
    }
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Put on a collider, it takes the NGUI press and drag events of the fingers on it and hands them
/// to its receivers: one finger as a drag, two fingers as a double touch. DragStart is told where
/// each one-finger drag starts.
/// </summary>
public class NGUIDragEventReceiver : MonoBehaviour
{
    public event System.Action<Vector2> DragStart;

    private List<IDragEventReceiver> _receivers = new List<IDragEventReceiver>();
    private List<int> _touchIDs = new List<int>();
    private Dictionary<int, Vector2> _touchPos = new Dictionary<int, Vector2>();

    public void AddReceiver(IDragEventReceiver receiver)
    {
        if (receiver != null && !_receivers.Contains(receiver))
            _receivers.Add(receiver);
    }

    /// <summary>
    /// Drops the receivers and the DragStart handlers.
    /// </summary>
    public void ClearEvents()
    {
        _receivers.Clear();
        DragStart = null;
        _touchIDs.Clear();
        _touchPos.Clear();
    }

    private Vector2 CurrentPos()
    {
        return UICamera.currentTouch != null ? UICamera.currentTouch.pos : Vector2.zero;
    }

    void OnPress(bool pressed)
    {
        int id = UICamera.currentTouchID;

        if (pressed)
        {
            if (_touchIDs.Contains(id))
                return;

            _touchIDs.Add(id);
            _touchPos[id] = CurrentPos();

            if (_touchIDs.Count == 1)
            {
                Vector2 start = _touchPos[id];
                if (DragStart != null)
                    DragStart(start);
                foreach (IDragEventReceiver receiver in _receivers)
                    receiver.OnDragStart(start);
            }
            else if (_touchIDs.Count == 2)
            {
                // A second finger turns the drag into a double touch.
                foreach (IDragEventReceiver receiver in _receivers)
                {
                    receiver.OnDragEnd();
                    receiver.OnDoubleTouchStart(_touchPos[_touchIDs[0]], _touchPos[_touchIDs[1]]);
                }
            }
        }
        else
        {
            if (!_touchIDs.Contains(id))
                return;

            int before = _touchIDs.Count;
            _touchIDs.Remove(id);
            _touchPos.Remove(id);

            foreach (IDragEventReceiver receiver in _receivers)
            {
                if (before == 2)
                    receiver.OnDoubleTouchEnd();
                else if (before == 1)
                    receiver.OnDragEnd();
            }
        }
    }

    void OnDrag(Vector2 delta)
    {
        int id = UICamera.currentTouchID;
        if (!_touchIDs.Contains(id))
            return;

        _touchPos[id] = _touchPos[id] + delta;

        if (_touchIDs.Count == 1)
        {
            foreach (IDragEventReceiver receiver in _receivers)
                receiver.OnDrag(delta);
        }
        else if (_touchIDs.Count == 2)
        {
            Vector2 delta1 = (id == _touchIDs[0]) ? delta : Vector2.zero;
            Vector2 delta2 = (id == _touchIDs[1]) ? delta : Vector2.zero;
            foreach (IDragEventReceiver receiver in _receivers)
                receiver.OnDoubleTouch(delta1, delta2);
        }
    }
}

using UnityEngine;

/// <summary>
/// What takes the drags of an NGUIDragEventReceiver: one finger drags (start, move, end) and a
/// two-finger touch (start at both fingers, moves of each, end).
/// </summary>
public interface IDragEventReceiver
{
    void OnDragStart(Vector2 start);
    void OnDrag(Vector2 delta);
    void OnDragEnd();
    void OnDoubleTouchStart(Vector2 touch1, Vector2 touch2);
    void OnDoubleTouch(Vector2 delta1, Vector2 delta2);
    void OnDoubleTouchEnd();
}

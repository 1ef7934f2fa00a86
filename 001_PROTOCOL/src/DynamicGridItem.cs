/*
 * Base grid item whose defaults do nothing on update, report zero size and return the local
 * position.
 */
using UnityEngine;

public class DynamicGridItem : UIObject
{
    public virtual void UpdateItem(int index)
    { }

    public virtual float GetItemSize()
    {
        return 0;
    }

    public virtual Vector3 GetItemLocalPos()
    {
        return transform.localPosition;
    }
}

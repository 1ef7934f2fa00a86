/*
 * Repositions a fixed list of child objects so that hidden ones leave no gap. Update compares each
 * child's activeSelf with its cached active flag, and on any change SetChildsPosition places every
 * active child at its stored pos, shifted by the total size of the inactive children listed before
 * it.
 */
using System;
using UnityEngine;

public class UIFlowLayout : MonoBehaviour
{
    [Serializable]
    public class Data
    {
        public GameObject obj;

        public Vector2 pos;

        public Vector2 size;

        /// <summary>
        /// Not serialized, so it starts false; Start therefore treats every child as inactive and
        /// moves nothing, and the first Update that sees active children lays them out.
        /// </summary>
        [NonSerialized]
        public bool active;
    }

    public enum Direction
    {
        Up,
        Down,
        Left,
        Right
    }

    public UIFlowLayout.Direction direction;

    public UIFlowLayout.Data[] childs;

    public void Start()
    {
        this.SetChildsPosition();
    }

    public void Update()
    {
        bool isChanged = false;
        if (this.childs != null)
        {
            UIFlowLayout.Data[] children = this.childs;
            for (int i = 0; i < children.Length; i++)
            {
                UIFlowLayout.Data data = children[i];
                if (data != null && !(data.obj == null))
                {
                    if (data.obj.activeSelf != data.active)
                    {
                        isChanged = true;
                        data.active = data.obj.activeSelf;
                    }
                }
            }
        }
        if (isChanged)
        {
            this.SetChildsPosition();
        }
    }

    private void SetChildsPosition()
    {
        // Running offset, made more negative by each inactive child's size. Example with Down and
        // heights of 50: if the second of three children is hidden, the offset reaches (0, -50)
        // and the third lands at pos plus 50 in y. Assigning a Vector2 to localPosition sets z to
        // 0.
        Vector2 zero = Vector2.zero;
        UIFlowLayout.Data[] children = this.childs;
        for (int i = 0; i < children.Length; i++)
        {
            UIFlowLayout.Data data = children[i];
            if (data != null)
            {
                if (!(data.obj == null))
                {
                    if (data.active)
                    {
                        if (this.direction == UIFlowLayout.Direction.Up)
                        {
                            data.obj.transform.localPosition = data.pos + new Vector2(0f, zero.y);
                        }
                        else if (this.direction == UIFlowLayout.Direction.Down)
                        {
                            data.obj.transform.localPosition = data.pos - new Vector2(0f, zero.y);
                        }
                        else if (this.direction == UIFlowLayout.Direction.Left)
                        {
                            data.obj.transform.localPosition = data.pos - new Vector2(zero.x, 0f);
                        }
                        else if (this.direction == UIFlowLayout.Direction.Right)
                        {
                            data.obj.transform.localPosition = data.pos + new Vector2(zero.x, 0f);
                        }
                    }
                    else
                    {
                        zero -= data.size;
                    }
                }
            }
        }
    }
}

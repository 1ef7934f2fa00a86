/*
 * Searches and edits a Transform hierarchy. It finds descendants by exact name, by name substring
 * or by name prefix, looks up siblings, and sets layers on a whole subtree. It also reparents
 * while setting a local or world pose, lists direct children, and turns a named node's children
 * into world-space waypoints. The three recursive finders check the starting transform itself
 * before its descendants and return null when nothing matches.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class TransformExtensionMethods
    {
        /// <summary>
        /// Depth-first, pre-order: pTrans itself, then each child subtree in order. The first
        /// exact, case-sensitive name match wins and later siblings are skipped.
        /// </summary>
        static public Transform FindChildRecursive(this Transform pTrans, string pFindName)
        {
            Transform resTrans = null;
            if (pTrans == null) return null;


            // A return from try still runs the finally loop, but the value already returned stays
            // pTrans. When pTrans does not match, the result of the loop is returned below.
            try
            {
                // 首先匹配自己
                if (pTrans.name.Equals(pFindName))
                {
                    return pTrans;
                }
            }
            finally
            {
                int childCount = pTrans.childCount;

                for (int i = 0; i < childCount; i++)
                {
                    resTrans = FindChildRecursive(pTrans.GetChild(i), pFindName);
                    if (resTrans != null)
                    {
                        break;
                    }
                }
            }

            return resTrans;
        }

        /// <summary>
        /// Matches when the name contains pFindName, so an empty pFindName returns pTrans itself.
        /// With childIndex at -1 the first match in child order is taken. With childIndex set, a
        /// match under that child is preferred; otherwise the match found last among the other
        /// children is used.
        /// </summary>
        static public Transform FindChildContainNameRecursive(this Transform pTrans, string pFindName, int childIndex = -1)
        {
            Transform resTrans = null;
            Transform resTransOther = null;
            if (pTrans == null) return null;


            try
            {
                if (pTrans.name.Contains(pFindName))
                {
                    return pTrans;
                }
            }
            finally
            {
                int childCount = pTrans.childCount;

                for (int i = 0; i < childCount; i++)
                {
                    // childIndex is not passed down, so every deeper level takes its first match.
                    resTrans = FindChildContainNameRecursive(pTrans.GetChild(i), pFindName);
                    if (resTrans != null)
                    {
                        resTransOther = resTrans;
                    }

                    // Example: childIndex 2, with matches only under children 0 and 1. Both are
                    // cleared here, the loop runs to the end, and the fallback below returns the
                    // match from child 1.
                    if (childIndex >= 0 && childIndex != i)
                    {
                        resTrans = null;
                    }

                    if (resTrans != null)
                    {
                        break;
                    }
                }
            }

            // This fallback covers a childIndex whose child had no match or that lies past the
            // last child.
            if (resTrans == null)
            {
                resTrans = resTransOther;
            }

            return resTrans;
        }

        /// <summary>
        /// Breadth-first: returns the shallowest transform whose name starts with findName, taking
        /// siblings in order. tran itself is checked first, so an empty findName returns tran.
        /// </summary>
        static public Transform FindChildStartWithRecursive(this Transform tran, string findName)
        {
            Transform childTran = null;
            if (tran == null) return null;

            if (tran.name.StartsWith(findName))
            {
                return tran;
            }

            // The list works as a queue. Each pass scans the children of its head, which appends
            // the children passed over to the back, and then the head is dropped.
            List<Transform> queue = new List<Transform>();

            queue.Add(tran);

            while (queue.Count > 0)
            {
                childTran = queue[0];
                childTran = FindChildStartWithRecursive(childTran, queue, findName);

                if (childTran != null)
                {
                    break;
                }

                queue.RemoveAt(0);
            }

            return childTran;
        }

        /// <summary>
        /// Scans the direct children of tran in order and returns the first whose name starts with
        /// findName. Every child passed over is queued for a later level, and null means none
        /// matched.
        /// </summary>
        static private Transform FindChildStartWithRecursive(Transform tran, List<Transform> queue, string findName)
        {
            Transform childTran = null;
            int childCount = tran.childCount;
            for (int i = 0; i < childCount; ++i)
            {
                childTran = tran.GetChild(i);

                if (childTran.name.StartsWith(findName))
                {
                    break;
                }

                queue.Add(childTran);

                // Reset so that a loop ending without a match returns null rather than the last
                // child.
                childTran = null;
            }

            return childTran;
        }

        /// <summary>
        /// Looks only at the direct children of tran, not deeper, and returns the first whose name
        /// starts with findName, or null.
        /// </summary>
        static public Transform FindChildStartWith(this Transform tran, string findName)
        {
            Transform childTran = null;

            if (tran == null) return null;

            int childCount = tran.childCount;
            for (int i = 0; i < childCount; ++i)
            {
                childTran = tran.GetChild(i);

                if (childTran.name.StartsWith(findName))
                {
                    break;
                }

                childTran = null;
            }

            return childTran;
        }

        /// <summary>
        /// Transform.Find on the parent looks among its direct children or follows a slash path.
        /// pTrans itself is returned if its own name matches, and a root transform yields null.
        /// </summary>
        static public Transform FindSibling(this Transform pTrans, string pFindName)
        {
            Transform resTrans = null;

            if (pTrans == null) return null;
            if (pTrans.parent == null) return null;

            resTrans = pTrans.parent.Find(pFindName);

            return resTrans;
        }

        static public Transform[] GetSiblingChildren(this Transform pTrans, string pFindName)
        {
            // Returns null for a null or root transform, but an empty array when the sibling is
            // missing, so callers must handle both.
            if (pTrans == null) return null;
            if (pTrans.parent == null) return null;

            Transform target = pTrans.parent.Find(pFindName);

            if (target != null)
            {
                return target.GetChildren();
            }

            return new Transform[] { };
        }

        /// <summary>
        /// Sets the named layer on trans and then on every descendant, parent before children.
        /// </summary>
        static public void SetLayersRecursively(this Transform trans, string name)
        {
            trans.gameObject.layer = LayerMask.NameToLayer(name);

            int childCount = trans.childCount;

            for (int i = 0; i < childCount; i++)
            {
                Transform pChild = trans.GetChild(i);
                pChild.SetLayersRecursively(name);
            }
        }

        static public void SetLayersRecursively(this Transform trans, int layer)
        {
            trans.gameObject.layer = layer;

            int childCount = trans.childCount;

            for (int i = 0; i < childCount; i++)
            {
                Transform pChild = trans.GetChild(i);
                pChild.SetLayersRecursively(layer);
            }
        }


        #region 设置Pos rot的方式

        static public void SetParent(this Transform pTrans, Transform pParentTrans, Vector3 pLocalPos)
        {
            // Inside this extension, SetParent resolves to Unity's instance method rather than
            // back to these overloads, because instance methods win over extensions. The world
            // position is kept on reparenting and then overwritten by the local value.
            pTrans.SetParent(pParentTrans);
            pTrans.localPosition = pLocalPos;
        }

        static public void SetParent(this Transform pTrans, Transform pParentTrans, Vector3 pLocalPos, Quaternion pLocalQuart)
        {
            pTrans.SetParent(pParentTrans);
            pTrans.localPosition = pLocalPos;
            pTrans.localRotation = pLocalQuart;
        }

        static public void SetParent(this Transform pTrans, Transform pParentTrans, Vector3 pLocalPos, Quaternion pLocalQuart, Vector3 pLocalSacle)
        {
            pTrans.SetParent(pParentTrans);
            pTrans.localPosition = pLocalPos;
            pTrans.localRotation = pLocalQuart;

            pTrans.localScale = pLocalSacle;
        }

        /// <summary>
        /// Unlike the overloads above, the position is set in world space after reparenting, while
        /// the rotation stays relative to the new parent.
        /// </summary>
        static public void SetParentGlobalPos(this Transform pTrans, Transform pParentTrans, Vector3 pGlobalPos, Quaternion pLocalQuart)
        {
            pTrans.SetParent(pParentTrans);
            pTrans.position = pGlobalPos;
            pTrans.localRotation = pLocalQuart;
        }

        #endregion


        /// <summary>
        /// Exact, case-sensitive match on direct children only, and unlike Transform.Find a slash
        /// in name is not treated as a path. Returns the first match in order, else null.
        /// </summary>
        static public Transform GetChild(this Transform trans, string name)
        {
            int childCount = trans.childCount;

            for (int i = 0; i < childCount; i++)
            {
                Transform pChild = trans.GetChild(i);
                if (pChild.name.Equals(name))
                {
                    return pChild;
                }
            }
            return null;
        }

        /// <summary>
        /// Snapshot of the direct children in index order. Later reparenting does not change the
        /// returned array, so callers can move or destroy children while iterating it.
        /// </summary>
        static public Transform[] GetChildren(this Transform trans)
        {
            Transform[] childs = new Transform[trans.childCount];
            for (int i = 0; i < trans.childCount; i++)
            {
                childs[i] = trans.GetChild(i);
            }
            return childs;
        }

        /// <summary>
        /// Works in two passes: the first counts exact name matches so the array can be sized
        /// exactly, and the second fills it. Example: children named A, B, A with name A give a
        /// two-element array of children 0 and 2.
        /// </summary>
        static public Transform[] GetChildren(this Transform trans, string name)
        {
            int count = 0;

            for (int i = 0; i < trans.childCount; i++)
            {
                Transform pChild = trans.GetChild(i);
                if (pChild.name.Equals(name))
                {
                    count++;
                }
            }

            Transform[] childs = new Transform[count];
            int ldx = 0;

            for (int i = 0; i < trans.childCount; i++)
            {
                Transform pChild = trans.GetChild(i);
                if (pChild.name.Equals(name))
                {
                    childs[ldx++] = pChild;
                }
            }

            return childs;
        }

        /// <summary>
        /// 获取一定层级后
        /// 所有的 name 数组
        /// </summary>
        static public Vector3[] GetWaypoints(this Transform trans, string rootName)
        {
            // 递归查找到 根对象
            Transform root = trans.FindChildRecursive(rootName);

            // Null when no transform named rootName exists in the subtree, trans included. A root
            // found without children gives an empty array, otherwise world positions in child
            // index order.
            if (root == null) return null;

            // 获取结点大小并存储
            Transform[] children = root.GetChildren();
            Vector3[] ptsInfo = new Vector3[children.Length];

            for (int i = 0; i < children.Length; i++)
            {
                ptsInfo[i] = children[i].position;
            }
            return ptsInfo;
        }
    }
}

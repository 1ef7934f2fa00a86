/*
 * Helpers for a GameObject and its child hierarchy: get or add a component, find the first
 * component or all components of a type through the subtree, destroy all children, and move an
 * object under a new root. The recursive searches visit the object itself first, then each child
 * subtree in sibling order.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityEngine
{
    public static class GameObjectExtensionMethods
    {
        //Like GetComponent, but instead of returning null, if a component does not exist it will create it and return that.
        public static T SetComponent<T>(this GameObject go) where T : Component
        {
            T component = go.GetComponent<T>();
            if(component == null)
            {
                component = go.AddComponent<T>();
            }
            return component;
        }

        /// <summary>
        /// Depth-first: returns the object's own component if it has one, otherwise the first hit
        /// anywhere in child 0's subtree before child 1 is tried, and null when no object in the
        /// subtree has one.
        /// </summary>
        static public T GetComponentRecursive<T>(this GameObject go) where T : Component
        {
            T component = go.GetComponent<T>();
            if (component != null) return component;

            int childCount = go.transform.childCount;

            for (int i = 0; i < childCount; i++)
            {
                component = go.transform.GetChild(i).gameObject.GetComponentRecursive<T>();

                if (component != null) return component;
            }

            return null;
        }

        /// <summary>
        /// 递归查找脚本
        /// </summary>
        static public List<T> GetComponentsRecursive<T>(this GameObject go) where T : Component
        {
            // The object's own components come first, then each child's subtree in order, giving a
            // pre-order list that is empty when nothing matches.
            List<T> pResComs = go.GetComponents<T>().ToList();

            int childCount = go.transform.childCount;

            for (int i = 0; i < childCount; i++)
            {
                List<T> tempComs = go.transform.GetChild(i).gameObject.GetComponentsRecursive<T>();

                pResComs.AddRange(tempComs);
            }

            return pResComs;
        }

        static public void DestroyChildren(this GameObject go)
        {
            // Children are copied to an array before destruction starts. Object.Destroy takes
            // effect at the end of the frame, so the children still exist until then.
            Transform[] children = go.transform.GetChildren();
            foreach(Transform child in children)
            {
                UnityEngine.Object.Destroy(child.gameObject);
            }
        }


        public static void UndoDontDestroyOnLoad(this GameObject go)
        {
            // The new parent is a fresh root object in the active scene, and reparenting takes
            // this object with it out of the DontDestroyOnLoad scene.
            go.transform.parent = (new GameObject()).transform;
        }
    }
}

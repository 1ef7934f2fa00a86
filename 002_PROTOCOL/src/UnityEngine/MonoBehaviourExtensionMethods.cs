/*
 * Creates an instance of a prefab loaded by name, and moves a behaviour's object back out of the
 * persistent scene.
 */
using UnityEngine;

namespace UnityEngine
{
    public static class MonoBehaviourExtensionMethods
    {
        public static GameObject CreateObject(this MonoBehaviour behaviour, string prefabName)
        {
            GameObject objRoot = Assets.Bundles.Load<GameObject>(prefabName);
            // When the load yields nothing, null is returned and nothing is instantiated.
            if (objRoot != null)
            {
                GameObject instance = GameObject.Instantiate(objRoot);
                // Renaming to the prefab's name drops the "(Clone)" suffix that Instantiate adds.
                instance.name = objRoot.name.ToString();
                return instance;
            }
            return null;
        }

        public static void UndoDontDestroyOnLoad(this MonoBehaviour behaviour)
        {
            // Works like the GameObject overload: parenting under a new root returns the object to
            // the active scene.
            behaviour.transform.parent = (new GameObject()).transform;
        }
    }
}

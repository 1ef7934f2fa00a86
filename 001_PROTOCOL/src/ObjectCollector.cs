/*
 * Base component with an empty virtual CollectObjects method for subclasses to override.
 */
using UnityEngine;

public class ObjectCollector : MonoBehaviour {
    public virtual void CollectObjects()
    {
    }
}

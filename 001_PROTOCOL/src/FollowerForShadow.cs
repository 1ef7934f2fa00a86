/*
 * Sets the object's local position to RevisionPos rotated by the inverse of its own world
 * rotation, and redoes this only when that rotation changes; ExecuteInEditMode makes it run in the
 * editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FollowerForShadow : MonoBehaviour {
    Quaternion lastRotation;

    public Vector3 RevisionPos = new Vector3(0, 0, 0);

    void Awake () {
        RevisionUpdate();
	}

    void Update () {
        if (lastRotation != base.transform.rotation)
        {
            RevisionUpdate();
        }
	}

    void RevisionUpdate()
    {
        lastRotation = base.transform.rotation;
        RevisionPostion();
    }
    void RevisionPostion()
    {
        Vector3 revisionpos = Quaternion.Inverse(base.transform.rotation) * RevisionPos;
        
        base.transform.localPosition = revisionpos;
    }
	
}

using UnityEngine;

/// <summary>
/// The launch pack of a submarine's vertical missile: shootPoint is where the missile sits until
/// launch, VMssileObj the missile the skill put there, and preFxObj the launch effect the skill
/// camera looks at.
/// </summary>
public class SkillSubmarineVMissilePack : MonoBehaviour
{
    public Transform shootPoint;
    public GameObject VMssileObj;
    public Transform preFxObj;
}

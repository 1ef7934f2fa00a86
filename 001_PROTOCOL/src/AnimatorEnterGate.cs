using UnityEngine;

/// <summary>
/// The animator of one object of a chained effect and the names of the states it can enter;
/// MultipleEffectActionManager picks a state by index and plays it.
/// </summary>
public class AnimatorEnterGate : MonoBehaviour
{
    public Animator animCon;
    public string[] animateName = new string[0];

    void Awake()
    {
        if (animCon == null)
            animCon = GetComponent<Animator>();
    }
}

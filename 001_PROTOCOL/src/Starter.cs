using UnityEngine;

/// <summary>
/// The start scene's start object: once every object of the start scene has woken and this one
/// has started, the start is complete, and what waits for it (FirebaseComp's pause handling) runs.
/// </summary>
public class Starter : MonoBehaviour
{
    public static bool IsStartComplete { get; private set; }

    void Start()
    {
        IsStartComplete = true;
    }
}

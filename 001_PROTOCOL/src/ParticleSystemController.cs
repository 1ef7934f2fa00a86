using UnityEngine;

/// <summary>
/// Plays an effect's particle systems (its own and its children's) together.
/// </summary>
public class ParticleSystemController : MonoBehaviour
{
    /// <summary>Stops every particle system of the effect, clears it, and plays it from the start.</summary>
    public void Restart()
    {
        gameObject.SetActive(true);
        ParticleSystem[] systems = GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < systems.Length; ++i)
        {
            systems[i].Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
            systems[i].Play(true);
        }
    }
}

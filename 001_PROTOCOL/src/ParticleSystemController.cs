using UnityEngine;

/// <summary>
/// Drives every particle system of an effect object at once; the submarine stealth effect is
/// started over with Restart when it is reused.
/// </summary>
public class ParticleSystemController : MonoBehaviour
{
    /// <summary>Clears what the systems had emitted and plays them all from the start.</summary>
    public void Restart()
    {
        foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
        {
            ps.Stop(false);
            ps.Clear(false);
            ps.Play(false);
        }
    }
}

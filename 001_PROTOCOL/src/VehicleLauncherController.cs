using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the launch of a territory vehicle when units of its kind are made: the vehicle is shown
/// and its animation starts from the beginning. StopAnimating stops every launch that runs, before
/// the territory's vehicles change.
/// </summary>
public class VehicleLauncherController : NrTSingleton<VehicleLauncherController>
{
    readonly List<GameObject> launching = new List<GameObject>();

    private VehicleLauncherController()
    {
    }

    public void LaunchStart(GameObject vehicle, int prevTier, int nextTier, int unitKind)
    {
        if (vehicle == null)
            return;

        vehicle.SetActive(true);
        foreach (Animator animator in vehicle.GetComponentsInChildren<Animator>(true))
        {
            animator.enabled = true;
            animator.Rebind();
        }
        if (!launching.Contains(vehicle))
            launching.Add(vehicle);
    }

    public void StopAnimating()
    {
        foreach (GameObject vehicle in launching)
        {
            if (vehicle == null)
                continue;
            foreach (Animator animator in vehicle.GetComponentsInChildren<Animator>(true))
                animator.enabled = false;
        }
        launching.Clear();
    }
}

using UnityEngine;

/// <summary>
/// The plate effect of a phase 1 scene: the players' plates (P1 and P2, and P3 and P4 for the
/// intro's four) that the scene hands it, shown with the plate animation's events.
/// </summary>
public class Plate_Effect_AnimController : MonoBehaviour
{
    public GameObject P1;
    public GameObject P2;
    public GameObject P3;
    public GameObject P4;
}

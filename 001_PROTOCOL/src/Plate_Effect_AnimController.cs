using UnityEngine;

/// <summary>
/// The plate effect animation of a replay scene: the scene data gives it the players' objects
/// (P1 to P4) that the animated plates stand under.
/// </summary>
public class Plate_Effect_AnimController : MonoBehaviour
{
    public GameObject P1;
    public GameObject P2;
    public GameObject P3;
    public GameObject P4;
}

/*
 * Exposes three public serialized fields in the Unity inspector and has no methods.
 */
using UnityEngine;

public class MainBuildSelectDlgController : MonoBehaviour {
    public float _downTime = .2f;
    public float _spreadTime = .2f;
    public uint _curveCoefficient = 10;
}

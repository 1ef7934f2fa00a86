using UnityEngine;
using DEFINE;
using Protocol;

/// <summary>
/// Empty component with no fields or behaviour of its own.
/// </summary>
public class TerritoryBuildingData : MonoBehaviour
{
}

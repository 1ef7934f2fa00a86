/*
 * Empty MonoBehaviour that declares no fields or methods.
 */
using UnityEngine;
using DEFINE;

public class TerritoryBuildingData : MonoBehaviour
{
}

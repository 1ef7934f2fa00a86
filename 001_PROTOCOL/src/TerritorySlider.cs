using UnityEngine;

/// <summary>
/// Slider mesh that a territory object's state keeps beside its slider object
/// (_TerritorySliderObject). The states hold it but do not drive it yet.
/// </summary>
public class TerritorySlider : MonoBehaviour
{
}

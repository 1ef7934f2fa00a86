using UnityEngine;

/// <summary>
/// Bloom post effect on a game camera; the graphics options turn it on and off. Nothing is drawn
/// here.
/// </summary>
public class ImageEffect_Bloom : MonoBehaviour
{
}

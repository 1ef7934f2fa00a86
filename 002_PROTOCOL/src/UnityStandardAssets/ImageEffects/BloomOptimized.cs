/*
 * Declares the bloom blend-mode and HDR-mode enums, each numbered from zero.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public enum BloomScreenBlendMode
    {
        Screen,
        Add,
    }

    public enum HDRBloomMode
    {
        Auto,
        On,
        Off,
    }
}

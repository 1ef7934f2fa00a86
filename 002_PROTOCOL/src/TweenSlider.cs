/*
 * Drives a UISlider's value with a UITweener, blending between from and to as the tween advances.
 * The slider property looks up the UISlider on the same GameObject on first use and caches it,
 * logging an error and disabling this tweener if none exists. Begin starts a tween from the
 * slider's current value toward a target.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/Tween Slider")]
public class TweenSlider : UITweener
{
    public float from;
    public float to;

    UISlider mSlider;

    public UISlider slider
    {
        get
        {
            if (null == mSlider)
            {
                mSlider = gameObject.GetComponent<UISlider>();

                if (null == mSlider)
                {
                    mSlider = gameObject.GetComponent<UISlider>();
                    if (null == mSlider)
                    {
                        Debug.LogError("TweenSlider needs a TweenSlider to work with", this);
                        enabled = false;
                    }
                }
            }
            return mSlider;
        }
    }

    public float Value { get { return slider.value; } set { slider.value = value; } }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        // Linear blend: with from 0.2, to 1.0 and factor 0.5 the slider gets 0.2*0.5 + 1.0*0.5 =
        // 0.6.
        Value = from * (1f - factor) + to * factor;
    }

    static public TweenSlider Begin(GameObject go, float duration, float sliderval)
    {
        var comp = UITweener.Begin<TweenSlider>(go, duration);
        comp.from = comp.Value;
        comp.to = sliderval;

        // A zero or negative duration jumps straight to the target, samples the finished state
        // once and disables the component so no frames tween.
        if (duration <= 0f)
        {
            comp.Value = sliderval;
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}

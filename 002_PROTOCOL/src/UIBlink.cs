/*
 * Pulses the colors of the UIWidgets on this object's direct children between two colors, skipping
 * up to three excluded children. Each cycle lasts duration seconds, measured from prevTime, which
 * resets once a cycle is exceeded. Disabling restores the from color on the same children.
 */
using System;
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Blink")]
public class UIBlink : MonoBehaviour
{
    public GameObject exceptionObject1;
    public GameObject exceptionObject2;
    public GameObject exceptionObject3;
    public Color from = Color.white;
    public Color to = Color.gray;
    public float duration = 1f;

    float prevTime;

    void Start()
    {

        prevTime = Time.time;
        // Calling Update here colors the widgets before the first rendered frame.
        Update();
    }

    void Update()
    {
        var time = Time.time;
        var curTime = time - prevTime;

        var childCount = gameObject.transform.childCount;

        // Only immediate children are visited; deeper descendants keep their colors.
        for (var i = 0; i < childCount; ++i)
        {
            var child = gameObject.transform.GetChild(i);
            if (null == child) continue;

            if (child.gameObject == exceptionObject1) continue;
            if (child.gameObject == exceptionObject2) continue;
            if (child.gameObject == exceptionObject3) continue;

            var uiWidget = child.GetComponent<UIWidget>();
            if (null != uiWidget)
            {
                // In the first half the cosine falls from 1 to 0, so the color moves from to
                // toward from; with duration 1, at 0.25s it is cos(π/4) ≈ 0.71 of the way toward
                // to.
                if (duration * .5f > (time - prevTime))
                    uiWidget.color = Color.Lerp(from, to, (float)Math.Cos(Math.PI * curTime / duration));
                else
                    uiWidget.color = Color.Lerp(to, from, (float)Math.Cos(Math.PI * (curTime - duration * .5f) / duration));
            }
        }

        // A new cycle begins only after elapsed time passes duration, so a long frame can leave
        // the last color briefly held.
        if (duration < (time - prevTime))
            prevTime = time;
    }

    void OnDisable()
    {
        var childCount = gameObject.transform.childCount;

        for (var i = 0; i < childCount; ++i)
        {
            var child = gameObject.transform.GetChild(i);
            if (null == child) continue;

            if (child.gameObject == exceptionObject1) continue;
            if (child.gameObject == exceptionObject2) continue;
            if (child.gameObject == exceptionObject3) continue;

            var uiWidget = child.GetComponent<UIWidget>();
            // Excluded children are skipped here too, so they keep whatever color they had.
            if (null != uiWidget)
                uiWidget.color = from;
        }
    }
}

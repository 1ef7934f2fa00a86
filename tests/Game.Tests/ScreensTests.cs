/*
 * Checks the enable and disable patterns on a bare form driven by FrameLoop. Enabling plays the
 * child's tween forward. Disabling plays it back and turns the form off only when the tween ends,
 * or at once when there is none.
 */
using UnityEngine;
using Xunit;

// The screens' own parts that the UI forms rely on.
public class ScreensTests
{
    [Fact]
    public void ClosePatternTurnsTheFormOffOnlyOnceItsTweensHavePlayedBack()
    {
        GameObject form = new GameObject("form");
        GameObject panel = new GameObject("panel");
        panel.transform.SetParent(form.transform);
        TweenPosition tween = panel.AddComponent<TweenPosition>();
        tween.from = Vector3.zero;
        tween.to = new Vector3(0f, 100f, 0f);
        tween.duration = 1f;

        form.AddComponent<UIEnablePatternBase>().PlayEnablePattern();
        // Four half-second frames cover the one-second tween.
        FrameLoop.RunFrames(4, 0.5f);
        Assert.Equal(100f, panel.transform.localPosition.y, 3);

        form.AddComponent<UIDisablePatternBase>().PlayDisablePattern();
        // Half a second into the one-second reverse, the form is still on.
        FrameLoop.RunFrame(0.5f);
        Assert.True(form.activeSelf);
        FrameLoop.RunFrames(3, 0.5f);
        Assert.False(form.activeSelf);
        Assert.Equal(0f, panel.transform.localPosition.y, 3);

        // A form with no tweens has nothing to wait for.
        GameObject bare = new GameObject("bare");
        bare.AddComponent<UIDisablePatternBase>().PlayDisablePattern();
        Assert.False(bare.activeSelf);
    }
}

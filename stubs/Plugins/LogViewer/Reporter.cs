// Stand-in for the in-game log viewer plug-in (Reporter), written from the debug dialog that
// calls it: it can be shown and hidden, and measures the frames per second over the frame loop.
// Nothing is drawn on this machine.
using UnityEngine;

public class Reporter : MonoBehaviour
{
    public bool show;
    public bool showFps = true;
    public float fps;

    int frames;
    float frameTime;

    public void Initialize()
    {
        show = false;
        frames = 0;
        frameTime = 0f;
    }

    public void doShow()
    {
        show = true;
    }

    public void doHide()
    {
        show = false;
    }

    /// <summary>fps is the frame count over the last half second or more.</summary>
    void Update()
    {
        frames++;
        frameTime += Time.unscaledDeltaTime;
        if (frameTime >= 0.5f)
        {
            fps = frames / frameTime;
            frames = 0;
            frameTime = 0f;
        }
    }
}

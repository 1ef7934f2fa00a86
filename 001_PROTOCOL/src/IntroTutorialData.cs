using System.Collections;

/// <summary>
/// The tutorial after the intro: on the first entry of the territory it goes on from where the
/// intro left it.
/// </summary>
public static class IntroTutorialData
{
    /// <summary>
    /// Waits until the territory stage has loaded, then starts the next tutorial guide.
    /// </summary>
    public static IEnumerator StartTutorialContinue()
    {
        while (!GameMain.IsTerritoryStage || !NrTSingleton<User>.Instance.IsTerritoryLoadingComplete)
            yield return null;
        NrTSingleton<TutorialManager>.Instance.FindNextGuideAndStart();
    }
}

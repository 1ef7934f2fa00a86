using System.Collections;

/// <summary>
/// The intro tutorial's hand-over to the territory, for a player who has seen the intro but is
/// still at castle level 1: once the territory stage has set itself up, the next tutorial guide
/// starts.
/// </summary>
public static class IntroTutorialData
{
    public static IEnumerator StartTutorialContinue()
    {
        while (!TerritoryStage._InitComplete)
            yield return null;

        NrTSingleton<TutorialManager>.Instance.FindNextGuideAndStart();
    }
}

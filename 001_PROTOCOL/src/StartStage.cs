using Framework.CFSM;
using System.Collections;

/// <summary>
/// The first stage, and the one a logout returns to: the title music and the login screen, where
/// the login starts.
/// </summary>
public class StartStage : CoState
{
    public override void OnStart()
    {
        SetCoUpdater(OnUpdate());

        if (GameFramework.Instance.audioState)
        {
            AudioManager.Instance.StopAllAMB();
            AudioManager.Instance.PlayBGM("bgm_title", 1f);
        }

        NrTSingleton<LoginStageWorker>.Instance.Init();
    }

    public override void OnClear()
    {
    }

    public override IEnumerator OnUpdate()
    {
        while (true)
            yield return null;
    }
}

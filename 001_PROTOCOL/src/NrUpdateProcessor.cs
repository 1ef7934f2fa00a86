/// <summary>
/// The per-frame update of the game's managers that have no object of their own to update them;
/// GameFramework runs it once the territory is loaded.
/// </summary>
public class NrUpdateProcessor : NrTSingleton<NrUpdateProcessor>
{
    private NrUpdateProcessor()
    {
    }

    public void MainUpdate()
    {
        NrTSingleton<EVENT.EventDirectionQueueManager>.Instance.Update();
    }
}

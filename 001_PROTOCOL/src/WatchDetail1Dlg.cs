/// <summary>
/// An empty dialog form that adds no controls, events or state.
/// </summary>
public class WatchDetail1Dlg : UIForm
{
    public WatchDetail1Dlg()
    {
    }
}

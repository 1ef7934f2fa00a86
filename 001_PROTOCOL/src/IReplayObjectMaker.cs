/// <summary>
/// What makes the objects of a replay scene; a replay aircraft's hit is handed its maker.
/// </summary>
public interface IReplayObjectMaker
{
}

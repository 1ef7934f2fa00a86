/// <summary>
/// The camera's input area settings, held by GameCameraController (cur_value). No file reads a
/// value of it yet.
/// </summary>
public class CamInputRectController
{
}

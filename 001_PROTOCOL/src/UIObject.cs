/// <summary>
/// Base of the pieces built inside a dialog that bind their own controls like a form does
/// (BindUIControls, BindUIEvents, then the enum-based control helpers of UIForm), such as the rows
/// of a DynamicGrid. Unlike a form it is never opened or closed through UIFormManager.
/// </summary>
public class UIObject : UIForm
{
}

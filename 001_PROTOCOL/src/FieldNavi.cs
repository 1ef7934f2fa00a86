/// <summary>
/// The field navigation bar shown over the world field. Its callers only open, show, hide and
/// close it; the stage changes turn it on and off through PublicUIMethod.SetActiveFieldNavi.
/// </summary>
public class FieldNavi : UIForm
{
}

/// <summary>
/// Names of the UI roots that forms are opened under. The game has one root, so the top-most
/// root is that one.
/// </summary>
public static class UIHierarchy
{
	public const string TopMostRoot = UIFormManager.RootType.UIRoot;
}

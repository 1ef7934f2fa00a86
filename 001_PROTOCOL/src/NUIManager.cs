using System.Collections.Generic;

/// <summary>
/// The UI commands that are in force in each world (the scene's world name, as
/// PublicMethod.GetCurWorld gives it).
/// </summary>
public class NUIManager : NrTSingleton<NUIManager>
{
	Dictionary<string, HashSet<string>> _commandsByWorld = new Dictionary<string, HashSet<string>>();

	private NUIManager()
	{
	}

	/// <summary>
	/// True when that command is in force in that world.
	/// </summary>
	public bool IsCommand(string command, string world)
	{
		HashSet<string> commands;
		return _commandsByWorld.TryGetValue(world ?? string.Empty, out commands) && commands.Contains(command);
	}
}

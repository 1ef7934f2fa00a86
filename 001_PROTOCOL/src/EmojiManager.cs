/// <summary>
/// The emoji the chat labels show. Init runs once the game scene is loaded.
/// </summary>
public class EmojiManager : NrTSingleton<EmojiManager>
{
    public bool IsInit { get; private set; }

    private EmojiManager()
    {
    }

    public void Init()
    {
        IsInit = true;
    }
}

/// <summary>
/// A sprite the art draws through a mask, such as a guild flag cut to its frame: set and shown as
/// any sprite (enabled, spriteName) by the rankings and the trade city occupation rows.
/// </summary>
public class ArtUiMasking : UISprite
{
}

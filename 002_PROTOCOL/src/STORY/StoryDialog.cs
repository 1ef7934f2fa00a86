/*
 * Holds a story dialog message: a camera id plus portrait and text-kind strings, which the
 * constructor sets and nothing can change afterward.
 */
namespace STORY
{
	/// <summary>
	/// Story Server Message: StoryDialog
	/// </summary>
	public class StoryDialog
	{
		public StoryDialog( int cameraid, string charPortarit, string textKind )
		{
			CameraID = cameraid;
			CharPortrait = charPortarit;
			TextKind = textKind;
		}

		public int CameraID { get; private set; }
		public string CharPortrait { get; private set; }
		public string TextKind { get; private set; }
	}
}

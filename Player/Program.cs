// The start: does the Unity player's part for the game and no more.
namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            return 0;
        }
    }
}

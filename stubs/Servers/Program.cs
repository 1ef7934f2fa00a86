// Stand-in for the game's auth, game and web servers: a plain console program listening on 127.0.0.1 only.
namespace Servers
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            return 0;
        }
    }
}

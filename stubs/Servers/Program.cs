// Stand-in for the game's auth, game and web servers: a plain console program listening on 127.0.0.1 only.
// Ports: --auth-port, --game-port, --web-port; the defaults are the ports the game's settings name
// (GameFramework's auth and game server ports, and the web server address in Player/Data/player.settings).
// It runs until it is stopped (Ctrl+C).
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Servers
{
    public sealed class StandIns : IDisposable
    {
        public const int DEFAULT_AUTH_PORT = 34000;
        public const int DEFAULT_GAME_PORT = 9000;
        public const int DEFAULT_WEB_PORT = 8080;

        public readonly WebServer Web;
        public readonly GameServer Game;
        public readonly AuthServer Auth;

        /// <summary>
        /// Starts the three servers on 127.0.0.1; port 0 takes a free port (the Port of each server
        /// tells which). The game server starts first, so the others can name its port.
        /// </summary>
        public StandIns(int authPort, int gamePort, int webPort)
        {
            // The client encodes the bodies it sends, as the game's setting has it.
            MELLARO.Encrypter.SetIsEncrypt(true);

            Web = new WebServer(webPort != 0 ? webPort : FreePort());
            // The web server's answer carries the game server's port as a short.
            Game = new GameServer(gamePort != 0 ? gamePort : FreePort(), Web);
            Game.Start();
            Web.GamePort = Game.Port;
            Web.Game = Game;
            Web.Start();
            Auth = new AuthServer(authPort, Game.Port);
            Auth.Start();
        }

        /// <summary>
        /// A port that no one listens on, below 32768.
        /// </summary>
        static int FreePort()
        {
            Random random = new Random();
            while (true)
            {
                int port = random.Next(20000, short.MaxValue);
                TcpListener probe = new TcpListener(IPAddress.Loopback, port);
                try
                {
                    probe.Start();
                    probe.Stop();
                    return port;
                }
                catch (SocketException)
                {
                }
            }
        }

        public void Dispose()
        {
            Auth.Dispose();
            Web.Dispose();
            Game.Dispose();
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            int authPort = StandIns.DEFAULT_AUTH_PORT, gamePort = StandIns.DEFAULT_GAME_PORT, webPort = StandIns.DEFAULT_WEB_PORT;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                int port = int.Parse(args[i + 1]);
                switch (args[i])
                {
                    case "--auth-port": authPort = port; break;
                    case "--game-port": gamePort = port; break;
                    case "--web-port": webPort = port; break;
                    default:
                        Console.Error.WriteLine("usage: Servers [--auth-port N] [--game-port N] [--web-port N]");
                        return 1;
                }
            }

            using (StandIns servers = new StandIns(authPort, gamePort, webPort))
            {
                Console.WriteLine("auth server on 127.0.0.1:{0}, game server on 127.0.0.1:{1}, web server on http://127.0.0.1:{2}/",
                    servers.Auth.Port, servers.Game.Port, servers.Web.Port);
                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
            return 0;
        }
    }
}

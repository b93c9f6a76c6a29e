// Stand-in for the game server: a console program on loopback. Usage: GameServer <port>; UDP on port + 10000.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            Server server = new Server(port, port + 10000, Path.Combine(AppContext.BaseDirectory, "accounts.csv"));
            server.Start();
            Console.WriteLine("Game server stand-in on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

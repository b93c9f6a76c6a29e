using System;
using System.IO;
using Game;
using GameServer;
using GUIGlobal;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    // The program started once for the tests that need it (its tables load once a run): the game
    // server stand-in on free loopback ports, a copy of data/ whose server list names it, and the
    // start object, run until the line test has ended.
    public class ProgramFixture : IDisposable
    {
        public Server Server;
        public GameNetwork Net;
        public string LastMessage;

        public ProgramFixture()
        {
            Server = new Server(0, 0, Path.Combine(AppContext.BaseDirectory, "accounts.csv"));
            Server.Start();
            string data = Path.Combine(Path.GetTempPath(), "client-tests-" + Guid.NewGuid().ToString("N"), "data");
            Directory.CreateDirectory(data);
            foreach (string file in Directory.GetFiles(TestData.DataPath))
                File.Copy(file, Path.Combine(data, Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(data, "serverlist.csv"), "SendInterval,20,TypeOfService,184,PingMode,1,PackPerFrame,10\nGroup,1,Local,\n127.0.0.1,1," + Server.UdpPort + ",0\n");
            Engine.Start(data);
            bool loaded = false;
            UIGlobal.OnLoadEnd = () => loaded = true;
            UIGlobal.OnShowmessageBarInfo = (type, text, onReturn) => LastMessage = text;
            new GameObject("GameMain").AddComponent<GameMain>();
            RunUntil(() => loaded);
            Net = GameGloble.myNetwork;
        }

        // Runs frames in real time until the condition holds, for at most ten seconds.
        public bool RunUntil(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
                Engine.Run(0.05f);
            return condition();
        }

        // What the login screen does, then frames until the login passes or is refused.
        public bool Login(string account, string password)
        {
            LastMessage = null;
            UIEvent.OnLogin(account, password, string.Empty);
            return RunUntil(() => Net.LoginPassed || LastMessage != null) && Net.LoginPassed;
        }

        // How many packets with that id the server has received.
        public int Count(ushort id)
        {
            lock (Server.Received)
                return Server.Received.FindAll(p => BitConverter.ToUInt16(p, 2) == id).Count;
        }

        // Sends through the client and gives the packet as the server receives it.
        public byte[] Request(ushort id, Action send)
        {
            int before = Count(id);
            send();
            return Server.WaitFor(id, 3000, before);
        }

        public void Dispose()
        {
            Net.Disconnect(true);
            Server.Stop();
        }
    }

    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture>
    {
    }
}

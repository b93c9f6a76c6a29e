using Game;
using GUIBase;
using GUIGlobal;
using TyBase;

namespace Client.Tests
{
    // A network object with no server that processes the messages given to it, as a single game does.
    public static class Offline
    {
        public static GameNetwork Start()
        {
            TestData.StartEngine();
            UIGlobal.PrepareLoadFromFile("messages.csv");
            UIService.PrepareLoadFromFile("uitext.csv");
            FileLoader.StartLoad(null);
            GameNetwork net = new GameNetwork();
            GameGloble.myNetwork = net;
            net.PlaySingleGame();
            return net;
        }

        // As Start, with the battle's tables loaded and no scene loaded yet.
        public static GameNetwork StartBattle()
        {
            GameNetwork net = Start();
            GUIConsole.LoadedScenes.Clear();
            RoleList.PrepareLoadFromFile("roles.csv");
            HeroList.PrepareLoadFromFile("heroes.csv");
            MapList.PrepareLoadFromFile("maps.csv");
            SkillDesList.PrepareLoadFromFile("skills.csv");
            FileLoader.StartLoad(null);
            return net;
        }

        public static void Feed(GameNetwork net, params Msg[] messages)
        {
            foreach (Msg message in messages)
                net.AddMessage(message.ToArray());
            net.Update();
        }
    }
}

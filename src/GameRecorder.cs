using System;

// Records the battle messages and plays a recorded battle back.
public static class GameRecorder
{
    public static bool Recording;
    public static bool Playing;
    public static int NowVideoVersion;
    public static string VideoPlayerName;

    public static void StartRecord()
    {
        throw new NotImplementedException();
    }

    public static void Add(byte[] message)
    {
        throw new NotImplementedException();
    }
}

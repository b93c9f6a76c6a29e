using System;
using System.Collections.Generic;
using System.IO;
using Game;
using UnityEngine;

// Records the battle messages and plays a recorded battle back.
// A recording file: i32 version, the player's name (as BinaryWriter writes a string: its length,
// then UTF-8), then each message as an i32 time in ms from the start and its bytes as they came
// (the first two give their count).
public static class GameRecorder
{
    // The version this client records: start records with weapon, title and summon bytes.
    public const int VideoVersion = 3;

    public static bool Recording;
    public static bool Playing;
    public static int NowVideoVersion;
    public static string VideoPlayerName;

    private static MemoryStream record;
    private static BinaryWriter writer;
    private static float startTime;

    // A new recording of the battle that starts now; it is saved when the game ends.
    public static void StartRecord()
    {
        record = new MemoryStream();
        writer = new BinaryWriter(record);
        writer.Write(VideoVersion);
        writer.Write(GameGloble.PlayerInfo.NickName);
        startTime = Time.time;
        Recording = true;
        GameNetwork.OnGameEnd += Save;
    }

    // The message is at the start of the array; its first two bytes give its size.
    public static void Add(byte[] message)
    {
        writer.Write((int)((Time.time - startTime) * 1000));
        writer.Write(message, 0, BitConverter.ToUInt16(message, 0));
    }

    // The game has ended: the recording goes to Records/<date and time>.rec.
    private static void Save()
    {
        GameNetwork.OnGameEnd -= Save;
        Recording = false;
        string folder = Path.Combine(Application.persistentDataPath, "Records");
        Directory.CreateDirectory(folder);
        File.WriteAllBytes(Path.Combine(folder, DateTime.Now.ToString("yyyyMMddHHmmss") + ".rec"), record.ToArray());
    }

    // Plays a saved recording: the network leaves its server and a player feeds it the messages
    // at their times. A file cut short plays up to its last whole message.
    public static void Play(string file)
    {
        RecordPlayer player = new GameObject("RecordPlayer").AddComponent<RecordPlayer>();
        using (BinaryReader reader = new BinaryReader(new MemoryStream(File.ReadAllBytes(file))))
        {
            NowVideoVersion = reader.ReadInt32();
            VideoPlayerName = reader.ReadString();
            while (reader.BaseStream.Length - reader.BaseStream.Position >= 6)
            {
                int time = reader.ReadInt32();
                byte[] size = reader.ReadBytes(2);
                byte[] message = new byte[BitConverter.ToUInt16(size, 0)];
                size.CopyTo(message, 0);
                if (reader.Read(message, 2, message.Length - 2) < message.Length - 2)
                {
                    break;
                }
                player.Messages.Add(new KeyValuePair<int, byte[]>(time, message));
            }
        }
        Playing = true;
        GameGloble.myNetwork.PlayRecord();
    }
}

/*
 * Holds client settings in one shared ConfigInfo and fills it from a CSV file: LoadFromFile hands
 * LoadFromString to FileLoader and then starts the load. Each field keeps its default until that
 * parse runs.
 */
using UnityEngine;
using TyBase;

//configserver 解析出来以后
public class ConfigInfo
{
    public bool DebugMode = false;
    /// <summary>
    /// LoadFromString never sets CameraPos, and it sets only the x component of CameraRot.
    /// </summary>
    public Vector3 CameraPos = new Vector3(100, 130, 0);
    public Vector3 CameraRot = new Vector3(60, 0, 0);
    public float FOV = 50.0f;
    public float ViewDistance = 130.0f;
    public float ViewDistanceMin = 60.0f;
    public float ViewDistanceMax = 130.0f;
    public float TargetSearchRange = 80.0f;
    public float MaxAudioListenerDis = 150f;

    public string ServerHost = "127.0.0.1";
    public ushort ServerPort = 6661;

    public string UpdateHost = "http://127.0.0.1/";
    public string DownloadHost = "http://127.0.0.1/";
    public string MnaHost = "http://127.0.0.1/";
    public ushort MnaPort = 6661;
    public string ReserveUpdateHost = "http://127.0.0.1/";
    public string SupportURL = "http://127.0.0.1/";
}

public static class MyConfig
{
    public static ConfigInfo Info = new ConfigInfo();

    public static void LoadFromFile(string FileName, NormalEvent OnFinish)
    {
        FileLoader.PrepareLoadFileByPath(FileName, LoadFromString);

        //开始加载
        FileLoader.StartLoad(OnFinish);
    }

    private static void LoadFromString(string Text)
    {
        string[][] Rows = CSVUtil.SplitCSV(Text);
        // Rows are read by position, taking column 1 of each, so the file's row order must match
        // these assignments. A short file or a non-numeric cell throws.
        int i = 0;
        Info.DebugMode = MyCommon.IntToBool(int.Parse(Rows[i++][1]));
        Info.CameraRot.x = float.Parse(Rows[i++][1]);
        Info.FOV = float.Parse(Rows[i++][1]);
        Info.ViewDistance = float.Parse(Rows[i++][1]);
        Info.ViewDistanceMin = float.Parse(Rows[i++][1]);
        Info.ViewDistanceMax = float.Parse(Rows[i++][1]);
        Info.TargetSearchRange = float.Parse(Rows[i++][1]);
        Info.MaxAudioListenerDis = float.Parse(Rows[i++][1]);
        Info.ServerHost = Rows[i++][1];
        Info.ServerPort = ushort.Parse(Rows[i++][1]);

        Info.UpdateHost = Rows[i++][1];
        Info.DownloadHost = Rows[i++][1];
        Info.MnaHost = Rows[i++][1];
        // MnaPort copies ServerPort and takes no row, so fifteen rows are read in total.
        Info.MnaPort = Info.ServerPort;
        Info.ReserveUpdateHost = Rows[i++][1];
        Info.SupportURL = Rows[i++][1];
    }
}

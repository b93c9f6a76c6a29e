// Stand-in for NGUI: NGUIDebug, the on-screen debug lines; each line also goes to the console.
using System.Collections.Generic;
using UnityEngine;

public class NGUIDebug
{
    private static List<string> mLines = new List<string>();

    public static void Log(params object[] objs)
    {
        string text = string.Join(", ", objs);
        mLines.Add(text);
        Debug.Log(text);
    }

    public static void Clear()
    {
        mLines.Clear();
    }
}

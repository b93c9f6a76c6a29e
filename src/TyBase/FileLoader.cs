using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace TyBase
{
    // Queues files, then reads them in order and hands each text to its callback.
    public static class FileLoader
    {
        private static List<KeyValuePair<string, Action<string>>> files = new List<KeyValuePair<string, Action<string>>>();

        // A file by name, in the data folder.
        public static void PrepareLoadFile(string FileName, Action<string> OnLoaded)
        {
            files.Add(new KeyValuePair<string, Action<string>>(Path.Combine(Application.streamingAssetsPath, FileName), OnLoaded));
        }

        // A file by path, absolute or under the data folder.
        public static void PrepareLoadFileByPath(string FilePath, Action<string> OnLoaded)
        {
            files.Add(new KeyValuePair<string, Action<string>>(Path.Combine(Application.dataPath, FilePath), OnLoaded));
        }

        public static void StartLoad(NormalEvent OnFinish)
        {
            List<KeyValuePair<string, Action<string>>> loading = files;
            files = new List<KeyValuePair<string, Action<string>>>();
            foreach (KeyValuePair<string, Action<string>> file in loading)
            {
                file.Value(File.ReadAllText(file.Key));
            }
            if (OnFinish != null)
                OnFinish();
        }
    }
}

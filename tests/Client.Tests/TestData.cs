using System;
using System.IO;
using Xunit;

// The tests share the engine and the program's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Client.Tests
{
    public static class TestData
    {
        public static readonly string DataPath = Path.Combine(AppContext.BaseDirectory, "data");

        // A fresh engine scene on the project's data folder.
        public static void StartEngine()
        {
            UnityEngine.Engine.Start(DataPath);
        }
    }
}

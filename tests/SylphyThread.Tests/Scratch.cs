using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SylphyThread.Tests
{
    /// <summary>Runs each test in a new working directory, where the program keeps its files.</summary>
    public abstract class InScratchDirectory
    {
        protected InScratchDirectory()
        {
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "sylphy-" + Guid.NewGuid().ToString("N"))).FullName;
        }
    }
}

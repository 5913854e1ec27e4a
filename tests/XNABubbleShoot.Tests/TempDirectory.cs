using System;
using System.IO;
using Xunit;

// The game's SQLite file lands in the current folder, and the game is one per process: no test runs
// beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XNABubbleShoot.Tests
{
    /// <summary>Runs a test in a fresh, empty current folder, so it gets a database of its own.</summary>
    public class TempDirectory : IDisposable
    {
        readonly string previous = Environment.CurrentDirectory;

        public TempDirectory()
        {
            Environment.CurrentDirectory = Directory.CreateTempSubdirectory("xnabubbleshoot").FullName;
        }

        public virtual void Dispose()
        {
            var folder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = previous;
            Directory.Delete(folder, true);
        }
    }
}

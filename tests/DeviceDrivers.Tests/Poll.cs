using System;
using System.Diagnostics;
using System.Threading;
using Renmevik.Drivers;

namespace DeviceDrivers.Tests
{
    internal static class Poll
    {
        /// <summary>Starts a terminal until `done` holds (or `seconds` pass), then stops it.</summary>
        internal static void Run(ITerminal terminal, Func<bool> done, int seconds = 10)
        {
            terminal.Start();
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < seconds * 1000) Thread.Sleep(20);
            terminal.Stop();
        }
    }
}

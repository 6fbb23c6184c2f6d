/*
 * Starts a Cam230Device and a ModuleHost for one test and redirects the console into one shared
 * buffer, so each rig reads only the traces written since it was created. Drive feeds input lines
 * and asserts that each is accepted. Until polls a condition every 20 ms until a deadline. Dispose
 * disposes the host before stopping the device. Test parallelization is disabled because the
 * console redirection applies to the whole process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The device stand-in on free ports and the module started through the example's host.</summary>
sealed class Rig : IDisposable
{
    /// <summary>
    /// Appends every write under a lock on the builder, so Length and From never read the text
    /// while it is being appended.
    /// </summary>
    sealed class ConsoleLog : TextWriter
    {
        readonly StringBuilder text = new StringBuilder();
        public override Encoding Encoding => Encoding.UTF8;
        public override void Write(char value) { lock (text) text.Append(value); }
        public override void Write(string value) { lock (text) text.Append(value); }
        public int Length { get { lock (text) return text.Length; } }
        public string From(int start) { lock (text) return text.ToString(start, text.Length - start); }
    }

    static readonly ConsoleLog console = new ConsoleLog();
    /// <summary>
    /// The static constructor redirects Console output once for all rigs.
    /// </summary>
    static Rig() => Console.SetOut(console);

    readonly List<string> printed = new List<string>();
    /// <summary>
    /// Taken at construction, so Traces leaves out the output of earlier rigs.
    /// </summary>
    readonly int consoleStart = console.Length;
    public Cam230Device Device { get; } = Cam230Device.Start(0, 0, "admin", "admin");
    public ModuleHost Host { get; }

    /// <summary>Starts the module; in Serial mode it waits until the start-up STATUS and IP are answered.</summary>
    public Rig(string mode, string pass = "admin", bool debug = false, bool serialLine = true)
    {
        // A serial line exists only in Serial mode with serialLine true; otherwise null is passed
        // to the host.
        string line = mode == "Serial" && serialLine ? "127.0.0.1:" + Device.SerialPort : null;
        Host = new ModuleHost(mode, "127.0.0.1:" + Device.HttpsPort, "admin", pass, line, text => { lock (printed) printed.Add(text); });
        // DEBUG is driven before Start, so start-up traces are captured too.
        if (debug) Drive("DEBUG 1");
        Host.Start();
        // Waits only when a serial line exists, because without one the start-up commands are
        // never answered.
        if (line != null) Until(() => Device.Log.Length == 2 && Out("DEVICE_IP") == "127.0.0.1", "start-up STATUS and IP answered");
    }

    /// <summary>What the module traced and the device printed since this rig started.</summary>
    public string Traces => console.From(consoleStart);

    public string[] Printed { get { lock (printed) return printed.ToArray(); } }

    /// <summary>
    /// Returns null for an output the module never set.
    /// </summary>
    public string Out(string name) => Host.Outputs.TryGetValue(name, out string value) ? value : null;

    public void Drive(params string[] lines)
    {
        foreach (string line in lines) Assert.Null(Host.Drive(line));
    }

    /// <summary>The device's log from entry n on.</summary>
    public string[] LogFrom(int n) => Device.Log.Skip(n).ToArray();

    public static void Until(Func<bool> condition, string what, double seconds = 6)
    {
        var clock = Stopwatch.StartNew();
        while (!condition())
        {
            // Assert.Fail throws, which ends the loop once the deadline passes.
            if (clock.Elapsed.TotalSeconds > seconds) Assert.Fail("not seen within " + seconds + " s: " + what);
            Thread.Sleep(20);
        }
    }

    public void Dispose()
    {
        // The host is disposed before the device is stopped.
        Host.Dispose();
        Device.Stop();
    }
}

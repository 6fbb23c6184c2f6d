using System;
using System.Diagnostics;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ModuleTests
{
    static void Until(Func<bool> condition, string what, double seconds = 6)
    {
        var clock = Stopwatch.StartNew();
        while (!condition())
        {
            if (clock.Elapsed.TotalSeconds > seconds) Assert.Fail("not seen within " + seconds + " s: " + what);
            Thread.Sleep(20);
        }
    }

    [Fact]
    public void SerialStartSendsStatusThenTheQueuedIpOnAck()
    {
        using var host = new ModuleHost("Serial", "", "", "", null, _ => { });
        host.Start();
        Assert.Equal("STATUS\r\n", host.Outputs["TX$"]);
        Assert.Null(host.Drive("RX$ ACK\\n"));
        Until(() => host.Outputs["TX$"] == "IP\r\n", "IP sent after ACK");
    }
}

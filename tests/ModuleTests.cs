/*
 * Tests the module through a Rig in IP and Serial modes by driving input lines into the host, then
 * checking the device's request log, the module's outputs and the captured console traces. In IP
 * mode each log entry reads as method, endpoint and HTTP status. In Serial mode an entry reads as
 * "serial", the command and ACK. Checks that depend on later replies poll with Rig.Until, while
 * checks written directly after Drive expect the exchange to have finished by the time Drive
 * returns.
 */
using System.Linq;
using Xunit;

public class ModuleTests
{
    [Fact]
    public void SerialStartSendsStatusThenTheQueuedIpOnAck()
    {
        // This host is built without an HTTPS address, credentials or serial line, and its print
        // callback discards text, so only its Outputs are observed.
        using var host = new ModuleHost("Serial", "", "", "", null, _ => { });
        host.Start();
        Assert.Equal("STATUS\r\n", host.Outputs["TX$"]);
        // Drive returns null when the line is accepted. The doubled backslash gives the module a
        // literal backslash-n rather than a newline. Acknowledging STATUS lets the queued IP
        // command go out next.
        Assert.Null(host.Drive("RX$ ACK\\n"));
        Rig.Until(() => host.Outputs["TX$"] == "IP\r\n", "IP sent after ACK");
    }

    [Theory]
    [InlineData("IP")]
    [InlineData("Serial")]
    public void StartFillsTheFeedback(string mode)
    {
        using var rig = new Rig(mode);
        if (mode == "IP")
        {
            // The first status request is refused with 401, so the module fetches a token and
            // repeats the status request. That makes exactly three entries in this order.
            Assert.Equal(new[] { "GET status 401", "GET getAccessToken 200", "GET status 200" }, rig.Device.Log);
            Assert.Equal("1", rig.Out("IPCONECTED_FB"));
            Assert.Equal(rig.Device.Mac, rig.Out("DEVICE_MAC"));
            Assert.Equal("1920x1080@60", rig.Out("INPUT4_RES"));
        }
        else
        {
            // Serial start-up sends STATUS, then IP, and each is acknowledged; the Rig constructor
            // has already waited for both.
            Assert.Equal(new[] { "serial STATUS ACK", "serial IP ACK" }, rig.Device.Log);
        }
        Assert.Equal("2.1.4", rig.Out("FIRMV"));
        Assert.Equal("B", rig.Out("BOARDV"));
        Assert.Equal("45", rig.Out("TEMP_C"));
        Assert.Equal("1080P60", rig.Out("HDMI_OUT_RESOLUTION_FB"));
        Assert.Equal("1080P60", rig.Out("USB_RESOLUTION_FB"));
        Assert.Equal("MANUAL", rig.Out("VIDEO_SWITCHING_MODE_FB"));
        Assert.Equal("FOLLOW_VIDEO", rig.Out("AUDIO_SWITCHING_MODE_FB"));
        Assert.Equal("1", rig.Out("VIDEO_INPUT_SOURCE_FB"));
        Assert.Equal("1920x1080@60", rig.Out("INPUT1_RES"));
        Assert.Equal("1280x720@30", rig.Out("INPUT2_RES"));
        Assert.Equal("3840x2160@30", rig.Out("INPUT3_RES"));
        Assert.Equal("127.0.0.1", rig.Out("DEVICE_IP"));
    }

    [Theory]
    [InlineData("IP")]
    [InlineData("Serial")]
    public void PollFetchesFreshStatusOnlyAfterThePollDelay(string mode)
    {
        using var rig = new Rig(mode);
        // Counts what reached the device: device log entries in IP mode, or host prints starting
        // "TX$ = " in Serial mode.
        int Sent() => mode == "IP" ? rig.Device.Log.Length : rig.Printed.Count(p => p.StartsWith("TX$ = "));
        int before = Sent();
        rig.Device.Temperature = 51;
        // A POLL pulse straight after start must send nothing, because the poll delay has not yet
        // passed.
        rig.Drive("POLL 1", "POLL 0");
        Assert.Equal(before, Sent());
        // Each attempt pulses POLL again, until one lands after the delay and its status reply
        // carries the new temperature of 51.
        Rig.Until(() => { rig.Drive("POLL 1", "POLL 0"); return rig.Out("TEMP_C") == "51"; }, "TEMP_C from a later poll");
    }

    /// <summary>
    /// Each row pairs a setter input with the feedback it should produce; for example,
    /// VIDEO_SWITCHING_MODE 1 reads back as AUTO, and HDMI_OUT_RESOLUTION 4 reads back as 4K24.
    /// </summary>
    [Theory]
    [InlineData("IP", "VIDEO_INPUT_SELECT[2] 1", "VIDEO_INPUT_SOURCE_FB", "2")]
    [InlineData("Serial", "VIDEO_INPUT_SELECT[2] 1", "VIDEO_INPUT_SOURCE_FB", "2")]
    [InlineData("IP", "AUDIO_INPUT_SELECT 1", "AUDIO_INPUT_SOURCE_FB", "1")]
    [InlineData("Serial", "AUDIO_INPUT_SELECT 1", "AUDIO_INPUT_SOURCE_FB", "1")]
    [InlineData("IP", "VIDEO_SWITCHING_MODE 1", "VIDEO_SWITCHING_MODE_FB", "AUTO")]
    [InlineData("Serial", "VIDEO_SWITCHING_MODE 1", "VIDEO_SWITCHING_MODE_FB", "AUTO")]
    [InlineData("IP", "AUDIO_SWITCHING_MODE 1", "AUDIO_SWITCHING_MODE_FB", "MANUAL")]
    [InlineData("Serial", "AUDIO_SWITCHING_MODE 1", "AUDIO_SWITCHING_MODE_FB", "MANUAL")]
    [InlineData("IP", "HDMI_OUT_RESOLUTION 4", "HDMI_OUT_RESOLUTION_FB", "4K24")]
    [InlineData("Serial", "HDMI_OUT_RESOLUTION 4", "HDMI_OUT_RESOLUTION_FB", "4K24")]
    public void SetterChangesTheDeviceAndTheFeedbackFollows(string mode, string input, string feedback, string expected)
    {
        using var rig = new Rig(mode);
        rig.Drive(input);
        Rig.Until(() => rig.Out(feedback) == expected, feedback + " = " + expected);
    }

    [Theory]
    [InlineData("IP")]
    [InlineData("Serial")]
    public void UvcPressMovesAndReleaseStops(string mode)
    {
        using var rig = new Rig(mode);
        // Each entry gives an input, a reader for the device axis it moves, and the value expected
        // while the input is held: -1 for left, down and zoom out, and 1 for the others.
        var moves = new (string input, System.Func<int> axis, int pressed)[]
        {
            ("UVC_LEFT", () => rig.Device.Pan, -1), ("UVC_RIGHT", () => rig.Device.Pan, 1),
            ("UVC_UP", () => rig.Device.Tilt, 1), ("UVC_DOWN", () => rig.Device.Tilt, -1),
            ("UVC_ZOOM_IN", () => rig.Device.Zoom, 1), ("UVC_ZOOM_OUT", () => rig.Device.Zoom, -1),
        };
        foreach (var (input, axis, pressed) in moves)
        {
            rig.Drive(input + " 1");
            Rig.Until(() => axis() == pressed, input + " pressed");
            // Releasing must bring the axis back to 0 before the next input is tried.
            rig.Drive(input + " 0");
            Rig.Until(() => axis() == 0, input + " released");
        }
    }

    [Theory]
    [InlineData("IP")]
    [InlineData("Serial")]
    public void FactoryDefaultRestoresTheDeviceAndRefreshesStatus(string mode)
    {
        using var rig = new Rig(mode);
        rig.Drive("HDMI_OUT_RESOLUTION 4");
        Rig.Until(() => rig.Out("HDMI_OUT_RESOLUTION_FB") == "4K24", "HDMI mode set");
        rig.Drive("FACTORYDEFAULT 1");
        Rig.Until(() => rig.Out("HDMI_OUT_RESOLUTION_FB") == "1080P60", "HDMI mode back to default");
        // Only Serial mode is checked for REBOOTDEVICE here; the IP reboot is covered by the next
        // test.
        if (mode == "Serial")
        {
            rig.Drive("REBOOTDEVICE 1");
            Rig.Until(() => rig.Device.Resets == 1, "device reset");
        }
    }

    [Fact]
    public void AfterRebootQueuedCommandsGoOutInOrderWithStatusAndAQueuedTokenIsPosted()
    {
        using var rig = new Rig("IP");
        string oldToken = rig.Device.Token;
        rig.Drive("REBOOTDEVICE 1");
        // In IP mode the reset is already counted when Drive returns.
        Assert.Equal(1, rig.Device.Resets);
        int n = rig.Device.Log.Length;
        rig.Drive("VIDEO_INPUT_SELECT[2] 1", "GENERATE_NEW_API_TOKEN 1");
        // Commands driven during the reboot wait are held and do not reach the device yet.
        Assert.Equal(n, rig.Device.Log.Length);
        // Allows 36 seconds instead of the default 6, because the held commands go out only after
        // the reboot wait.
        Rig.Until(() => rig.Out("VIDEO_INPUT_SOURCE_FB") == "2", "switch queued during the reboot wait", 36);
        // The held commands leave in the order they were driven: the switch first, then the token
        // POST.
        Assert.Equal(new[] { "GET setVideoInput?input=2 200", "POST generateAccessToken 200" }, rig.LogFrom(n).Take(2));
        Assert.NotEqual(oldToken, rig.Device.Token);
        // A status request then succeeds with the newly generated token.
        Rig.Until(() => rig.Device.Log.Last() == "GET status 200", "status with the new token");
        rig.Drive("VIDEO_INPUT_SELECT[3] 1");
        // Once the queue has drained, a switch takes effect before Drive returns.
        Assert.Equal("3", rig.Out("VIDEO_INPUT_SOURCE_FB"));
    }

    [Fact]
    public void GetApiTokenFetchesATokenThatLaterRequestsCarry()
    {
        using var rig = new Rig("IP");
        string oldToken = rig.Device.Token;
        int n = rig.Device.Log.Length;
        rig.Drive("GET_API_TOKEN 1", "VIDEO_INPUT_SELECT[2] 1");
        Assert.NotEqual(oldToken, rig.Device.Token);
        // The token is fetched first; the switch then carries it, and a status request follows.
        Assert.Equal(new[] { "GET getAccessToken 200", "GET setVideoInput?input=2 200", "GET status 200" }, rig.LogFrom(n));
    }

    [Fact]
    public void NewApiTokenMakesTheOldOneFailAndTheModuleFetchesTheNewOne()
    {
        using var rig = new Rig("IP");
        string oldToken = rig.Device.Token;
        int n = rig.Device.Log.Length;
        rig.Drive("GENERATE_NEW_API_TOKEN 1");
        Assert.Equal(new[] { "POST generateAccessToken 200" }, rig.LogFrom(n));
        Assert.NotEqual(oldToken, rig.Device.Token);
        rig.Drive("VIDEO_INPUT_SELECT[2] 1");
        // Starting at n + 1 skips the POST checked above. The old token makes the switch fail with
        // 401, so the module fetches the current token and then requests status.
        Assert.Equal(new[] { "GET setVideoInput?input=2 401", "GET getAccessToken 200", "GET status 200" }, rig.LogFrom(n + 1));
        Assert.Equal("2.1.4", rig.Out("FIRMV"));
    }

    [Fact]
    public void DebugTracesWhatIsSentOnlyWhileOn()
    {
        using var rig = new Rig("IP");
        // Only the switch sent while DEBUG was 1 is traced, together with its reply under the
        // "ParsingThis:" prefix.
        rig.Drive("DEBUG 1", "VIDEO_INPUT_SELECT[2] 1", "DEBUG 0", "VIDEO_INPUT_SELECT[3] 1");
        Assert.Contains("Command sent : setVideoInput?input=2", rig.Traces);
        Assert.Contains("ParsingThis: {\"status\":\"success\"}", rig.Traces);
        Assert.DoesNotContain("Command sent : setVideoInput?input=3", rig.Traces);
    }

    [Fact]
    public void CommandsRaisedWhileAReplyIsPendingGoOutInOrder()
    {
        // In Serial mode one command waits for its ACK; commands raised meanwhile are held and
        // sent afterwards in order.
        using var rig = new Rig("Serial", debug: true);
        rig.Drive("UVC_LEFT 1", "UVC_LEFT 0", "UVC_UP 1", "UVC_UP 0", "VIDEO_INPUT_SELECT[4] 1");
        // The total is 2 start-up entries, 5 commands and 1 status request, which makes 8.
        Rig.Until(() => rig.Device.Log.Length == 8, "all queued commands answered");
        Assert.Equal(new[] { "serial PAN -1 ACK", "serial PAN 0 ACK", "serial TILT 1 ACK", "serial TILT 0 ACK",
            "serial SETVIDEOINPUT 4 ACK", "serial STATUS ACK" }, rig.LogFrom(2));
        Assert.Contains(" put in memory ", rig.Traces);
        Rig.Until(() => rig.Out("VIDEO_INPUT_SOURCE_FB") == "4", "feedback after the queue");
    }

    [Fact]
    public void NoReplyFromTheDeviceDropsTheLinkAndFreesTheSender()
    {
        using var rig = new Rig("IP", debug: true);
        // With the device stopped, the switch gets no reply; the module traces an error and drops
        // IPCONECTED_FB to 0.
        rig.Device.Stop();
        rig.Drive("VIDEO_INPUT_SELECT[2] 1");
        Rig.Until(() => rig.Out("IPCONECTED_FB") == "0", "IPCONECTED_FB low");
        Assert.Contains("Error No Reply from device", rig.Traces);
    }

    [Fact]
    public void NoReplyDropsTheSerialQueue()
    {
        // Without a serial line the Rig constructor does not wait, and the start-up STATUS is
        // written to TX$ but never answered.
        using var rig = new Rig("Serial", debug: true, serialLine: false);
        Rig.Until(() => rig.Traces.Contains("Error No Reply from device"), "reply timeout");
        rig.Drive("RX$ ACK\\n");
        Rig.Until(() => rig.Traces.Contains("Command send ACK received"), "ACK parsed");
        // The timeout dropped the queue, so this ACK triggers nothing further and TX$ still holds
        // STATUS instead of IP.
        Assert.Equal("STATUS\r\n", rig.Out("TX$"));
        rig.Drive("VIDEO_INPUT_SELECT[2] 1");
        // The sender is free again, so a new command goes out at once.
        Assert.Equal("SETVIDEOINPUT 2\r\n", rig.Out("TX$"));
    }

    [Fact]
    public void WrongPasswordDropsTheQueueAndLeavesTheFeedbackEmpty()
    {
        using var rig = new Rig("IP", pass: "wrong", debug: true);
        // Both the status request and the token request are refused, so no further requests are
        // made and FIRMV is never set.
        Assert.Equal(new[] { "GET status 401", "GET getAccessToken 401" }, rig.Device.Log);
        Assert.Contains("Authentification Error, verify Username and password", rig.Traces);
        Assert.Null(rig.Out("FIRMV"));
    }

    /// <summary>
    /// Each row gives the trace for a switch refused in locked mode and the trace for the
    /// out-of-range HDMI value 9.
    /// </summary>
    [Theory]
    [InlineData("IP", "Video switching mode Locked remote switching", "setHdmi?mode=9 - Error")]
    [InlineData("Serial", "NACK, Bad command received", "NACK, Bad command received")]
    public void RefusedCommandsAreTracedAndFreeTheSender(string mode, string lockedTrace, string badValueTrace)
    {
        using var rig = new Rig(mode, debug: true);
        rig.Drive("VIDEO_SWITCHING_MODE 2");
        Rig.Until(() => rig.Out("VIDEO_SWITCHING_MODE_FB") == "LOCKED", "locking mode set");
        // Searching from the current trace length keeps earlier text from matching.
        int start = rig.Traces.Length;
        rig.Drive("VIDEO_INPUT_SELECT[3] 1");
        Rig.Until(() => rig.Traces.IndexOf(lockedTrace, start) >= 0, "locked switch traced");
        // The locked device stays on input 1.
        Assert.Equal(1, rig.Device.VideoInput);
        start = rig.Traces.Length;
        rig.Drive("HDMI_OUT_RESOLUTION 9");
        Rig.Until(() => rig.Traces.IndexOf(badValueTrace, start) >= 0, "bad value traced");
        // A valid value accepted after both refusals shows that the sender was not left waiting.
        rig.Drive("HDMI_OUT_RESOLUTION 5");
        Rig.Until(() => rig.Out("HDMI_OUT_RESOLUTION_FB") == "4K25", "next command after the refusals");
    }
}

// Stand-in for the camera switcher (a device these machines lack): its REST API over HTTPS and
// its RS-232 protocol on a TCP port, answering from its own state in the shapes the module reads.
// It is not the device's firmware.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public sealed class Cam230Device
{
    enum Result { Ack, Bad, Locked, Unknown }

    static readonly string[] Ports = { "", "USB1", "USB2", "HDMI", "TESTPATTERN" };
    static readonly string[] VideoModes = { "MANUAL", "AUTO", "LOCKED" };
    const int LockingVideoMode = 2;
    static readonly string[] AudioModes = { "FOLLOW_VIDEO", "MANUAL" };
    static readonly string[] AudioNames = { "HDMI Audio", "USB Audio", "Line In" };
    static readonly string[] HdmiModes = { "1080P60", "1080P50", "720P60", "720P50", "4K24", "4K25", "4K30" };
    static readonly string[] Formats = { "", "1920x1080@60", "1280x720@30", "3840x2160@30", "1920x1080@60" };

    readonly string user, pass;
    readonly List<string> log = new List<string>();
    WebApplication web;
    TcpListener serial;

    public int HttpsPort { get; private set; }
    public int SerialPort { get; private set; }
    public int VideoInput { get; private set; }
    public int AudioInput { get; private set; }
    public int VideoMode { get; private set; }
    public int AudioMode { get; private set; }
    public int HdmiMode { get; private set; }
    public int Pan { get; private set; }
    public int Tilt { get; private set; }
    public int Zoom { get; private set; }
    public int Resets { get; private set; }
    public int Temperature { get; set; } = 45;
    public string Token { get; private set; }
    public string Firmware { get; } = "2.1.4";
    public string Board { get; } = "B";
    public string Ip { get; } = "127.0.0.1";
    public string Mac { get; } = "02:00:00:23:00:01";

    /// <summary>One line a request or serial command handled: "GET status 200", "serial PAN -1 ACK".</summary>
    public string[] Log { get { lock (this) return log.ToArray(); } }

    Cam230Device(string user, string pass)
    {
        this.user = user;
        this.pass = pass;
        RestoreDefaults();
    }

    /// <summary>Starts the device on 127.0.0.1; a port of 0 takes a free one.</summary>
    public static Cam230Device Start(int httpsPort, int serialPort, string user, string pass)
    {
        var device = new Cam230Device(user, pass);
        device.StartHttps(httpsPort);
        device.serial = new TcpListener(IPAddress.Loopback, serialPort);
        device.serial.Start();
        device.SerialPort = ((IPEndPoint)device.serial.LocalEndpoint).Port;
        new Thread(device.AcceptSerial) { IsBackground = true }.Start();
        return device;
    }

    public void Stop()
    {
        serial.Stop();
        web.StopAsync().Wait();
    }

    /// <summary>Blocks until the process is asked to stop (Ctrl+C, SIGTERM).</summary>
    public void WaitForShutdown() => web.WaitForShutdown();

    void RestoreDefaults()
    {
        VideoInput = 1;
        AudioInput = 0;
        VideoMode = AudioMode = HdmiMode = Pan = Tilt = Zoom = 0;
    }

    void Record(string line)
    {
        lock (this) log.Add(line);
        Console.WriteLine("Cam230: " + line);
    }

    /// <summary>A setter or command, named as in either protocol (case does not matter).</summary>
    Result Apply(string command, string argument)
    {
        bool number = int.TryParse(argument, out int value);
        bool In(int low, int high) => number && value >= low && value <= high;
        switch (command.ToLowerInvariant())
        {
            case "setvideoinput":
                if (!In(1, Ports.Length - 1)) return Result.Bad;
                if (VideoMode == LockingVideoMode) return Result.Locked;
                VideoInput = value; return Result.Ack;
            case "setaudioinput": if (!In(0, AudioNames.Length - 1)) return Result.Bad; AudioInput = value; return Result.Ack;
            case "setvideoinputmode": if (!In(0, VideoModes.Length - 1)) return Result.Bad; VideoMode = value; return Result.Ack;
            case "setaudioinputmode": if (!In(0, AudioModes.Length - 1)) return Result.Bad; AudioMode = value; return Result.Ack;
            case "sethdmi": if (!In(0, HdmiModes.Length - 1)) return Result.Bad; HdmiMode = value; return Result.Ack;
            case "pan": if (!In(-1, 1)) return Result.Bad; Pan = value; return Result.Ack;
            case "tilt": if (!In(-1, 1)) return Result.Bad; Tilt = value; return Result.Ack;
            case "zoom": if (!In(-1, 1)) return Result.Bad; Zoom = value; return Result.Ack;
            case "reset": Resets++; return Result.Ack;
            case "rstr": RestoreDefaults(); return Result.Ack;
            default: return Result.Unknown;
        }
    }

    // ---- REST over HTTPS ----

    void StartHttps(int port)
    {
        using RSA key = RSA.Create(2048);
        var request = new CertificateRequest("CN=127.0.0.1", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        using X509Certificate2 made = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
        X509Certificate2 certificate = X509CertificateLoader.LoadPkcs12(made.Export(X509ContentType.Pfx), null);

        WebApplicationBuilder builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = Array.Empty<string>() });
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, port, l => l.UseHttps(certificate)));
        web = builder.Build();
        web.Run(HandleHttps);
        web.StartAsync().Wait();
        string address = web.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
        HttpsPort = new Uri(address).Port;
    }

    async Task HandleHttps(HttpContext context)
    {
        string name = context.Request.Path.StartsWithSegments("/api/v1", out PathString rest) ? rest.Value.TrimStart('/') : "";
        string method = context.Request.Method;
        string authorization = context.Request.Headers.Authorization.ToString();
        int status;
        string body;
        lock (this)
        {
            (status, body) = Answer(method, name, authorization, context.Request.Query);
            Record(method + " " + name + context.Request.QueryString + " " + status);
        }
        context.Response.StatusCode = status;
        context.Response.ContentType = "application/json";
        await context.Response.WriteAsync(body);
    }

    (int, string) Answer(string method, string name, string authorization, IQueryCollection query)
    {
        const string Success = "{\"status\":\"success\"}";
        bool basicOk = authorization == "Basic " + Convert.ToBase64String(Encoding.Latin1.GetBytes(user + ":" + pass));
        if (name == "getAccessToken" || name == "generateAccessToken")
        {
            if (method != (name == "getAccessToken" ? "GET" : "POST")) return (404, "{\"message\":\"Not found\"}");
            if (!basicOk) return (401, "{\"message\":\"Error: wrong user or password\"}");
            Token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
            return name == "getAccessToken" ? (200, "{\"token\":\"" + Token + "\"}") : (200, Success);
        }
        if (Token == null || authorization != "Bearer " + Token) return (401, "{\"message\":\"Unauthorized\"}");
        if (method != "GET") return (404, "{\"message\":\"Not found\"}");
        if (name == "status") return (200, StatusJson());
        string argument = query["input"].FirstOrDefault() ?? query["mode"].FirstOrDefault() ?? query[name].FirstOrDefault();
        return Apply(name, argument) switch
        {
            Result.Ack => (200, Success),
            Result.Locked => (400, "{\"message\":\"Video input is locked.\"}"),
            Result.Bad => (400, "{\"message\":\"Invalid value\"}"),
            _ => (404, "{\"message\":\"Not found\"}"),
        };
    }

    /// <summary>Compact; the general keys first, each followed by a comma; no key's name before that key.</summary>
    string StatusJson() => JsonSerializer.Serialize(new
    {
        firmwareVersion = Firmware,
        boardRevision = Board,
        temperature = Temperature,
        hdmiOutput = HdmiModes[HdmiMode],
        usbOutput = "1080P60",
        videoInputSwitchMode = VideoModes[VideoMode],
        audioInputSwitchMode = AudioModes[AudioMode],
        networkEth0 = new { mode = "static", mac = Mac, ip = Ip, netmask = "255.0.0.0", gateway = Ip },
        videoInputs = Enumerable.Range(1, Ports.Length - 1).Select(i => new
        {
            name = "Camera " + i,
            port = Ports[i],
            index = i - 1,
            vid = i == 4 ? "0000" : "2e1a",
            pid = i == 4 ? "0000" : "4c0" + i,
            isSelected = VideoInput == i,
            selectedFormat = Formats[i],
        }),
        audioInputs = Enumerable.Range(0, AudioNames.Length).Select(i => new { name = AudioNames[i], index = i, isSelected = AudioInput == i }),
    });

    // ---- RS-232 on a TCP port ----

    void AcceptSerial()
    {
        try
        {
            while (true)
            {
                TcpClient client = serial.AcceptTcpClient();
                new Thread(() => ServeSerial(client)) { IsBackground = true }.Start();
            }
        }
        catch (SocketException) { }
    }

    void ServeSerial(TcpClient client)
    {
        using (client)
        {
            try
            {
                var reader = new StreamReader(client.GetStream(), Encoding.Latin1);
                var writer = new StreamWriter(client.GetStream(), Encoding.Latin1) { AutoFlush = true };
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0) continue;
                    string reply;
                    lock (this)
                    {
                        reply = SerialReply(line.Trim());
                        Record("serial " + line.Trim() + " " + reply.Split('\n')[^2]);
                    }
                    writer.Write(reply);
                }
            }
            catch (IOException) { }
        }
    }

    /// <summary>Reply lines, each ending in LF: "key => value" lines then ACK, or ACK, or NACK.</summary>
    string SerialReply(string line)
    {
        string[] words = line.Split(' ', 2);
        string command = words[0].ToUpperInvariant();
        if (command == "STATUS" && words.Length == 1)
        {
            var lines = new StringBuilder();
            void Line(string key, object value) => lines.Append(key + " => " + value + "\n");
            Line("firmwareVersion", Firmware);
            Line("boardRevision", Board);
            Line("temperature", Temperature);
            Line("hdmi_output", HdmiModes[HdmiMode]);
            Line("usb_output", "1080P60");
            Line("video_input_switch_mode", VideoModes[VideoMode]);
            Line("audio_input_switch_mode", AudioModes[AudioMode]);
            Line("video_input_port", Ports[VideoInput]);
            Line("audio_input_index", AudioInput);
            Line("audio_input_name", AudioNames[AudioInput]);
            for (int i = 0; i < AudioNames.Length; i++) Line("audio_input_index=" + i, AudioNames[i]);
            Line("usb1_video_input_format", Formats[1]);
            Line("usb2_video_input_format", Formats[2]);
            Line("hdmi_video_input_format", Formats[3]);
            return lines + "ACK\n";
        }
        if (command == "IP" && words.Length == 1) return "IP=>" + Ip + "\nACK\n";
        if (command.StartsWith("SET") || command is "PAN" or "TILT" or "ZOOM")
            return words.Length == 2 && Apply(command, words[1]) == Result.Ack ? "ACK\n" : "NACK\n";
        return words.Length == 1 && command is "RESET" or "RSTR" && Apply(command, null) == Result.Ack ? "ACK\n" : "NACK\n";
    }
}

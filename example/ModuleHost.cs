// The host's part of a control processor, and nothing more: makes the module as the processor
// does, tells each output change, drives inputs by the names the module gives its signals and, in
// Serial mode, joins TX$ and RX$ to a serial line (a TCP port standing in for RS-232).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Crestron.Logos.SplusObjects;
using UserModule_TELSALIN;

public sealed class ModuleHost : IDisposable
{
    const BindingFlags Fields = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
    static readonly Encoding LineEncoding = Encoding.Latin1;

    readonly UserModuleClass_TELSALIN module;
    readonly Dictionary<object, string> outputNames;
    readonly Action<string> print;
    readonly string serialLine;
    TcpClient line;

    /// <summary>The last value of each output, by name.</summary>
    public ConcurrentDictionary<string, string> Outputs { get; } = new ConcurrentDictionary<string, string>();

    /// <summary>Makes the module (constructor, both initializers, the four parameters); Start runs it.</summary>
    public ModuleHost(string commMode, string ip, string user, string pass, string serialLine, Action<string> print)
    {
        this.print = print;
        this.serialLine = serialLine;
        module = new UserModuleClass_TELSALIN("TELSALIN", "1", CrestronStringEncoding.eEncodingASCII);
        module.LogosSplusInitialize();
        module.LogosSimplSharpInitialize();
        Signal<StringParameter>("COMMMODE").Value = commMode;
        Signal<StringParameter>("IP").Value = ip;
        Signal<StringParameter>("USER").Value = user;
        Signal<StringParameter>("PASS").Value = pass;
        outputNames = typeof(UserModuleClass_TELSALIN).GetFields(Fields)
            .Where(f => f.GetValue(module) is ValueOutput or StringOutput)
            .ToDictionary(f => f.GetValue(module), f => f.Name.Replace("__DOLLAR__", "$"));
        module.OutputChanged += OnOutput;
    }

    /// <summary>Joins the serial line, if any, then runs FunctionMain.</summary>
    public void Start()
    {
        if (serialLine != null)
        {
            string[] hostPort = serialLine.Split(':');
            line = new TcpClient(hostPort[0], int.Parse(hostPort[1]));
            new Thread(ReadSerialLine) { IsBackground = true }.Start();
        }
        module.FunctionMain(null);
    }

    /// <summary>Drives the input named in "NAME value" ("POLL 1", "VIDEO_INPUT_SELECT[2] 1", "RX$ ACK\n"); null when done, else why not.</summary>
    public string Drive(string command)
    {
        Match m = Regex.Match(command.Trim(), @"^(\S+?)(?:\[(\d+)\])?\s+(.*)$");
        if (!m.Success) return "expected: NAME value";
        object signal = Signal<object>(m.Groups[1].Value);
        if (m.Groups[2].Success && signal is InOutArray<DigitalInput> array)
        {
            uint index = uint.Parse(m.Groups[2].Value);
            signal = index >= 1 && index <= array.Count ? array[index] : null;
        }
        string value = m.Groups[3].Value;
        switch (signal)
        {
            case DigitalInput digital when ushort.TryParse(value, out ushort d): digital.Value = d; return null;
            case AnalogInput analog when ushort.TryParse(value, out ushort a): analog.UshortValue = a; return null;
            case BufferInput buffer: buffer.Append(Regex.Unescape(value)); return null;
            case DigitalInput or AnalogInput: return "a number is expected for " + m.Groups[1].Value;
            default: return m.Groups[1].Value + " is not an input of the module";
        }
    }

    public void Dispose() => line?.Close();

    /// <summary>The module's field of that name; "$" stands for the compiler's __DOLLAR__.</summary>
    T Signal<T>(string name) where T : class =>
        typeof(UserModuleClass_TELSALIN).GetField(name.Replace("$", "__DOLLAR__"), Fields)?.GetValue(module) as T;

    void OnOutput(object signal, string value)
    {
        string name = outputNames[signal];
        Outputs[name] = value;
        print(name + " = " + value.Replace("\r", "\\r").Replace("\n", "\\n"));
        if (name == "TX$" && line != null)
        {
            byte[] bytes = LineEncoding.GetBytes(value);
            line.GetStream().Write(bytes, 0, bytes.Length);
        }
    }

    void ReadSerialLine()
    {
        var buffer = new byte[4096];
        BufferInput rx = Signal<BufferInput>("RX$");
        try
        {
            int n;
            while ((n = line.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                rx.Append(LineEncoding.GetString(buffer, 0, n));
        }
        catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException) { }
    }
}

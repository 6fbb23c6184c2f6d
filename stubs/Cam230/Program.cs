// Stand-in for the camera switcher: runs it on 127.0.0.1 until stopped (Ctrl+C).
// dotnet run --project stubs/Cam230 -- [--https-port 8443] [--serial-port 5000] [--user admin] [--pass admin]
using System;

int httpsPort = 8443, serialPort = 5000;
string user = "admin", pass = "admin";
for (int i = 0; i + 1 < args.Length; i += 2)
{
    switch (args[i])
    {
        case "--https-port": httpsPort = int.Parse(args[i + 1]); break;
        case "--serial-port": serialPort = int.Parse(args[i + 1]); break;
        case "--user": user = args[i + 1]; break;
        case "--pass": pass = args[i + 1]; break;
        default: Console.WriteLine("unknown option " + args[i]); return 2;
    }
}
Cam230Device device = Cam230Device.Start(httpsPort, serialPort, user, pass);
Console.WriteLine($"Cam230 stand-in: REST https://127.0.0.1:{device.HttpsPort}/api/v1/, serial line 127.0.0.1:{device.SerialPort}, user {user}");
device.WaitForShutdown();
return 0;

// Starts the module as a SIMPL program would, prints each output change as "NAME = value" and
// drives the module's inputs from lines "NAME value" on standard input.
using System;

if (args.Length < 4)
{
    Console.WriteLine("usage: dotnet run --project example -- <COMMMODE> <IP> <USER> <PASS> [<serial line host:port>]");
    return 2;
}
using var host = new ModuleHost(args[0], args[1], args[2], args[3], args.Length > 4 ? args[4] : null, Console.WriteLine);
host.Start();
string input;
while ((input = Console.ReadLine()) != null)
{
    if (input.Trim().Length == 0) continue;
    string answer = host.Drive(input);
    if (answer != null) Console.WriteLine(answer);
}
return 0;

// Stand-in for the Android device: the start. `dotnet run --project stubs/Device` shows the app
// on a text screen and reads commands, one a line, from standard input.
using System;
using DeviceHost;

var host = new Host().Start();
Console.WriteLine(Screen.Help);
Console.Write(host.Screen.Render());
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    try
    {
        if (!host.Screen.Execute(line)) break;
    }
    catch (Exception e)
    {
        host.Errors.Add(e.GetBaseException().Message);
    }
    Console.Write(host.Screen.Render());
}

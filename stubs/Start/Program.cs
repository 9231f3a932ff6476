// The start, the host's part (Android's, not the app's): starts the app on the device stand-in as
// Android would, the [Application] class and then the MainLauncher activity, and reads the user's
// commands from standard input. Usage: dotnet run --project stubs/Start [-- DATA_FOLDER]
using System;
using System.IO;
using System.Runtime.CompilerServices;

var root = Path.GetFullPath(Path.Combine(SourceFolder(), "..", ".."));
var data = args.Length > 0 ? args[0] : Path.Combine(root, ".device");
var device = StandIn.Device.Start(typeof(TelriRel.Droid.Resource).Assembly, Path.Combine(root, "004_TelriRelDroid", "src"), data);
Console.WriteLine(device.Screen);
string command;
while ((command = Console.ReadLine()) != null && command.Trim() != "quit")
	Console.WriteLine(device.Run(command));
device.Stop();

static string SourceFolder([CallerFilePath] string path = "") => Path.GetDirectoryName(path);

// Stand-in for the game loader (Windower or Ashita) that the launcher's PLAY button starts: it reads the
// settings.xml of its working folder and prints each profile's name and args, to show the --server that
// the launcher wrote there, then waits for Enter. It starts no game.
using System.Xml.Linq;

var settings = XDocument.Load(Path.Combine(Environment.CurrentDirectory, "settings.xml"));
foreach (var profile in settings.Root!.Elements("profile"))
{
    Console.WriteLine($"profile {profile.Attribute("name")?.Value}: args \"{profile.Element("args")?.Value}\"");
}
Console.WriteLine("Press Enter to close the loader.");
Console.ReadLine();

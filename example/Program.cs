// The start: does the host's part. Loads the plug-in through the stand-in's start-up, prints each
// ribbon tab's header and every registered site with the entries placed there, then runs each
// further argument as a command id, the way a click on its button would.
using System;
using System.Linq;
using VisualComponents;

if (args.Length == 0)
{
    Console.WriteLine("usage: dotnet run --project example -- COMMANDS_FOLDER [COMMAND_ID ...]");
    return 1;
}
var host = new PluginHost(typeof(SylevikLogoControl).Assembly, args[0], Console.Out);
foreach (var tab in host.Tabs)
{
    Console.WriteLine(tab.Header);
}
foreach (var site in host.Configuration.Sites)
{
    Console.WriteLine(site.UXSiteIdPath + ": " + string.Join(", ", host.Registry.EntriesAt(site.UXSiteIdPath)));
}
foreach (var id in args.Skip(1))
{
    var item = host.Registry.FindItem(id);
    if (item == null)
    {
        Console.WriteLine("No command " + id);
        continue;
    }
    item.Execute();
}
return 0;

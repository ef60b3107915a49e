using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using Caliburn.Micro;
using VisualComponents.Create3D;
using VisualComponents.UX.Shared;


/// <summary>
/// Ribbon action for the logo button. It reports the installed add-on version, read from a text
/// file kept next to a known Python script.
/// </summary>
[Export(typeof(IActionItem))]
[PartCreationPolicy(CreationPolicy.Shared)]
public class SylevikLogoControl : ActionItem
{
    public static string ID { get; set; }

    public override string Id => "SylevikLogoControl";

    public SylevikLogoControl()
    {
        // The tab finds this action by the static ID, so it is published when MEF creates the action.
        ID = Id;
    }

    private bool CanBeExecuted()
    {
        return true;
    }
    const string SEAM_PATH_COMMAND = "SeamPath";
    public override void Execute()
    {
        var python_command_directory = string.Empty;
        try
        {
            // The application lookup and path handling are wrapped so that a missing script or a
            // bad path ends in a message instead of an exception escaping the ribbon click.
            var app = IoC.Get<IApplication>();
            python_command_directory = app.GetPythonScriptLocation(SEAM_PATH_COMMAND);
            // Drops the last 11 characters of the script path (assumed to be the script's file
            // name) and puts the version file in its place. For example, "C:\x\abcdefghijk"
            // becomes "C:\x\SylevikRoboticsVersion.txt". A path shorter than 11 characters makes
            // Substring throw, which the catch below reports.
            python_command_directory = python_command_directory.Substring(0,python_command_directory.Length - 11) + "SylevikRoboticsVersion.txt";
        }
        catch(Exception)
        {
            printMsg("Error: Python command is missing.");
            return;
        }
        // A missing version file is reported but not treated as an error, so the action ends
        // quietly after the message.
        if (!File.Exists(python_command_directory))
        {
            printMsg("IungoRP version info file could not be found.");
            return;
        }
        string[] text_lines = File.ReadAllLines(python_command_directory);
        // An empty file shows nothing at all; otherwise only the first line is read as the
        // version.
        if(text_lines.Count() == 0)
        {
            return;
        }
        string version_number = text_lines[0];
        printMsg("Your IungoRP version is " + version_number);
    }
    private void printMsg(string message)
    {
        IoC.Get<IMessageService>().AppendMessage(message);
    }
}

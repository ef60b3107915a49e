/*
 * Ribbon action that recompiles the Python command "reCompile", looks it up by that name and
 * executes it. If the lookup returns null, it appends an error line to the message service
 * instead.
 */
using System.ComponentModel.Composition;
using Caliburn.Micro;
using VisualComponents.Create3D;
using VisualComponents.UX.Shared;

[Export(typeof(IActionItem))]
[PartCreationPolicy(CreationPolicy.Shared)]
public class ActionRecompile : ActionItem
{
    public static string ID { get; set; }

    public override string Id => "ActionRecompile";

    private bool CanBeExecuted()
    {
        return true;
    }
    const string SCRIPT_NOT_FOUND = "Error: Python command is missing";
    public override void Execute()
    {
        var app = IoC.Get<IApplication>();
        var function_name = "reCompile";
        // Recompiling comes first, so FindPythonCommand is called only after RecompileCommand has
        // returned for the same name.
        app.RecompileCommand(function_name);
        var python_command = app.FindPythonCommand(function_name);
        // A null lookup reports and returns, so python_command.Execute is only reached with a
        // found command.
        if (python_command == null)
        {
            printMsg(SCRIPT_NOT_FOUND);
            return;
        }
        python_command.Execute();
    }
    private void printMsg(string message)
    {
        IoC.Get<IMessageService>().AppendMessage(message);
    }
}

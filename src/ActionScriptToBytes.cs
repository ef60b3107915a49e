/*
 * Ribbon action that recompiles the Python command "ScriptToBytes", finds it under the same name
 * and runs it. When the lookup yields null, it posts an error line to the message service and
 * stops.
 */
using System.ComponentModel.Composition;
using Caliburn.Micro;
using VisualComponents.Create3D;
using VisualComponents.UX.Shared;

[Export(typeof(IActionItem))]
[PartCreationPolicy(CreationPolicy.Shared)]
public class ActionScriptToBytes : ActionItem
{
    public static string ID { get; set; }

    public override string Id => "ActionScriptToBytes";

    private bool CanBeExecuted()
    {
        return true;
    }
    const string SCRIPT_NOT_FOUND = "Error: Python command is missing";
    public override void Execute()
    {
        var app = IoC.Get<IApplication>();
        var function_name = "ScriptToBytes";
        // Both calls use function_name, so renaming the command means changing this one string.
        app.RecompileCommand(function_name);
        var python_command = app.FindPythonCommand(function_name);
        // Null ends the method after the message, so Execute never runs on a missing command.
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

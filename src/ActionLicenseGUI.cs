using System.ComponentModel.Composition;
using Caliburn.Micro;
using VisualComponents.Create3D;
using VisualComponents.UX.Shared;

/// <summary>
/// Ribbon action that opens the licence window by running the Python command "SylevikLicGUI",
/// which is compiled before it is looked up.
/// </summary>
[Export(typeof(IActionItem))]
[PartCreationPolicy(CreationPolicy.Shared)]
public class ActionLicenseGUI : ActionItem
{
    public static string ID { get; set; }

    public override string Id => "ActionLicenseGUI";

    private bool CanBeExecuted()
    {
        return true;
    }
    const string SCRIPT_NOT_FOUND = "Error: Python command is missing";
    public override void Execute()
    {
        var app = IoC.Get<IApplication>();
        var function_name = "SylevikLicGUI";
        app.RecompileCommand(function_name);
        var python_command = app.FindPythonCommand(function_name);
        // An absent licence script leaves only a message in the panel; nothing else happens.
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

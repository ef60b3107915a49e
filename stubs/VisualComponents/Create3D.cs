// Stand-in for the host application's VisualComponents.Create3D API: the Python commands the plug-in
// runs. A command N is the script N.py in the commands folder; the machine's python3 runs it.
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using VisualComponents.UX.Shared;

namespace VisualComponents.Create3D
{
    public interface IApplication
    {
        void RecompileCommand(string name);

        PythonCommand FindPythonCommand(string name);

        string GetPythonScriptLocation(string name);
    }

    /// <summary>A compiled Python command: the script text as it was when it was last compiled.</summary>
    public class PythonCommand
    {
        private readonly string script;
        private readonly IMessageService messages;

        public PythonCommand(string script, IMessageService messages)
        {
            this.script = script;
            this.messages = messages;
        }

        /// <summary>Runs the script and posts each line it prints to the messages panel.</summary>
        public void Execute()
        {
            var start = new ProcessStartInfo("python3", "-")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using (var process = Process.Start(start))
            {
                process.StandardInput.Write(script);
                process.StandardInput.Close();
                string line;
                while ((line = process.StandardOutput.ReadLine()) != null)
                {
                    messages.AppendMessage(line);
                }
                process.WaitForExit();
            }
        }
    }

    public class Application : IApplication
    {
        private readonly string commandsFolder;
        private readonly IMessageService messages;
        private readonly Dictionary<string, PythonCommand> commands = new Dictionary<string, PythonCommand>();

        public Application(string commandsFolder, IMessageService messages)
        {
            this.commandsFolder = commandsFolder;
            this.messages = messages;
        }

        /// <summary>Keeps the script's current text as the command; no script drops the command.</summary>
        public void RecompileCommand(string name)
        {
            var location = GetPythonScriptLocation(name);
            if (location == null)
            {
                commands.Remove(name);
                return;
            }
            commands[name] = new PythonCommand(File.ReadAllText(location), messages);
        }

        public PythonCommand FindPythonCommand(string name)
        {
            return commands.TryGetValue(name, out var command) ? command : null;
        }

        /// <summary>The full path of the script N.py, or null where there is none.</summary>
        public string GetPythonScriptLocation(string name)
        {
            var location = Path.GetFullPath(Path.Combine(commandsFolder, name + ".py"));
            return File.Exists(location) ? location : null;
        }
    }
}

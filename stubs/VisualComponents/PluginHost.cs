// Stand-in for the host application's start-up of a plug-in: a MEF container over the plug-in's
// assembly with the stand-in services, Caliburn.Micro's IoC pointed at it, the commands registered,
// then the plug-in's ribbon tabs created.
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using Caliburn.Micro;
using VisualComponents.Create3D;
using VisualComponents.UX.Ribbon;
using VisualComponents.UX.Shared;

namespace VisualComponents
{
    public class PluginHost
    {
        /// <summary>The host's own commands that the plug-in's tab places; the host's tools are not rebuilt.</summary>
        public static readonly string[] HostCommandIds =
        {
            "SetAreaSelectModeCommand", "Move", "Jog", "Measure", "SnapPrimitiveCommand", "AlignPrimitiveCommand",
            "ImportCADFiles", "Attach", "Detach", "ToggleJointSpeedLimitTest", "ToggleJointAccelerationLimitTest",
            "ToggleJointSingularityTest", "ToggleColorHighlightOnLimitExceedCommand", "ToggleStopOnLimitExceedCommand",
            "ToggleMessagePanelOutputOnLimitExceedCommand", "CollisionDetectionState", "CollisionDetectionStopOn",
            "CollisionSettings", "ToggleLockPositionsOff", "ToggleLockPositionsOn", "RestoreLayout", "TeachScreenToggleItem"
        };

        public CommandRegistry Registry { get; } = new CommandRegistry();

        public UXConfiguration Configuration { get; } = new UXConfiguration();

        public List<IRibbonTab> Tabs { get; }

        public PluginHost(Assembly plugin, string commandsFolder, TextWriter output)
        {
            var messages = new MessagePanel(output);
            var container = new CompositionContainer(new AssemblyCatalog(plugin));
            container.ComposeExportedValue<ILocalizationService>(new LocalizationService());
            container.ComposeExportedValue<IUXConfiguration>(Configuration);
            container.ComposeExportedValue<ICommandRegistry>(Registry);
            container.ComposeExportedValue<IMessageService>(messages);
            container.ComposeExportedValue<IApplication>(new Application(commandsFolder, messages));
            IoC.GetInstance = (type, key) => container.GetExports(type, null, key).Single().Value;
            foreach (var item in container.GetExportedValues<IActionItem>())
            {
                Registry.RegisterActionItem(item, null);
            }
            foreach (var id in HostCommandIds)
            {
                Registry.RegisterActionItem(new HostCommand(id), null);
            }
            Tabs = container.GetExportedValues<IRibbonTab>().ToList();
        }

        private class HostCommand : ActionItem
        {
            public HostCommand(string id)
            {
                Id = id;
            }

            public override string Id { get; }

            public override void Execute()
            {
            }
        }
    }
}

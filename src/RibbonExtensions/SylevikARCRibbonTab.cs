/*
 * Builds a custom ribbon tab and fills it with groups of registry commands while MEF constructs
 * the tab. The constructor copies the instance Id into the static ID, then registers the tab site
 * followed by one group site per helper, each at a path of the form ID + "/" + group name. Each
 * helper gets the configuration and the command registry through IoC and registers its group site
 * before any entry. Apart from the logo helper, it then finds each command by a string and
 * registers it with an entry whose EntryId is that same string. The logo group takes its path and
 * action from the static ID properties of SylevikLogoRibbonGroup and SylevikLogoControl.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Caliburn.Micro;
using VisualComponents.Create3D;
using VisualComponents.UX.Shared;
using VisualComponents.UX.Ribbon;

namespace RibbonExtensions
{
    [Export(typeof(IRibbonTab))]
    class SylevikARCRibbonTab : RibbonTabBase
    {
        /// <summary>
        /// Static copy of Id, set in the constructor. Every site path in this class is built from
        /// it, and it stays null until the constructor body runs.
        /// </summary>
        public static string ID { get; set; }

        public override string ContextualTabGroupKey => string.Empty;

        public override string Header => "IUNGORP";

        /// <summary>
        /// Id is the root of every site path here, for example "SylevikARCRibbonTab/VcRibbonTools",
        /// so changing it moves all groups and entries.
        /// </summary>
        public override string Id => "SylevikARCRibbonTab";

        /// <summary>
        /// Name returns Id, so the two always change together.
        /// </summary>
        public override string Name => Id;

        public override double Order => 0d;

        /// <summary>
        /// MEF resolves the localization service and every exported IRibbonGroup before this body
        /// runs. The base class keeps the groups, and the later path code can read
        /// SylevikLogoRibbonGroup.ID.
        /// </summary>
        [ImportingConstructor]
        public SylevikARCRibbonTab(
            [Import]ILocalizationService localizationService,
            [ImportMany]IEnumerable<IRibbonGroup> ribbonGroups)
            : base(localizationService, ribbonGroups)
        {
            // Must come before the register call: C# concatenates a null string as empty, so with
            // ID unset the paths would lose their tab prefix, e.g. "/VcRibbonTools".
            ID = Id;
            // Runs inside the constructor, so all sites and entries are registered as soon as MEF
            // has created the tab.
            registerSylevikRibbonTab();
        }
        // Sylevik Tab Control Components.
        private void registerSylevikRibbonTab()
        {
            // The tab's own site is registered first, with type RibbonTab, so each group path
            // below starts with an ID that is already registered as a site.
            var sylevikTabSite = new UXSiteSetup { UXSiteIdPath = ID, UXSiteType = UXSiteType.RibbonTab };
            // The configuration and the registry are fetched through IoC in each helper rather
            // than stored. The static ID is the only state the helpers share.
            var uxConfiguration = IoC.Get<IUXConfiguration>();
            uxConfiguration.RegisterSite(sylevikTabSite);
            registerSylevikLogoControl();
            registerManipulationControls();
            registerVCTools();
            registerImportControl();
            registerHierarchy();
            registerJointLimits();
            registerCollisionDetection();
            registerLockPositions();
            registerShowGroup();
        }
        private void registerSylevikLogoControl()
        {
            // With both IDs published, this path is "SylevikARCRibbonTab/SylevikLogoRibbonGroup",
            // the same path the entry below uses.
            var logoGroupSite = new UXSiteSetup { UXSiteIdPath = ID + "/" + SylevikLogoRibbonGroup.ID, UXSiteType = UXSiteType.RibbonGroup };
            var uxConfiguration = IoC.Get<IUXConfiguration>();
            uxConfiguration.RegisterSite(logoGroupSite);
            var registry = IoC.Get<ICommandRegistry>();
            // The action is looked up by the static SylevikLogoControl.ID. Its entry reuses the
            // found item's own Id, so the entry and the command always agree.
            var actionItem = registry.FindItem(SylevikLogoControl.ID);
            var entrySite = new UXSiteSetup { UXSiteIdPath = ID + "/" + SylevikLogoRibbonGroup.ID, EntryId = actionItem.Id };
            registry.RegisterActionItem(actionItem, entrySite);
        }
        private void registerManipulationControls()
        {
            // The group path, e.g. "SylevikARCRibbonTab/VcRibbonManipulation", serves both as the
            // group site and as the path of each entry, which places the entries in this group.
            string site_location = ID + "/VcRibbonManipulation";
            var manipulationGroupSite = new UXSiteSetup { UXSiteIdPath = site_location, UXSiteType = UXSiteType.RibbonGroup };
            var uxConfiguration = IoC.Get<IUXConfiguration>();
            // The group site is registered before any entry points at its path. The same order is
            // kept in every helper below.
            uxConfiguration.RegisterSite(manipulationGroupSite);
            var registry = IoC.Get<ICommandRegistry>();
            var select_tool = registry.FindItem("SetAreaSelectModeCommand");
            // Entry setups carry only a path and an EntryId and go to RegisterActionItem rather
            // than RegisterSite. Here the EntryId repeats the FindItem key as a separate literal,
            // unlike the logo helper, which reads actionItem.Id.
            var select_tool_entry = new UXSiteSetup { UXSiteIdPath = site_location, EntryId = "SetAreaSelectModeCommand" };
            registry.RegisterActionItem(select_tool, select_tool_entry);
            var move_tool = registry.FindItem("Move");
            var move_tool_entry = new UXSiteSetup { UXSiteIdPath = site_location, EntryId = "Move" };
            registry.RegisterActionItem(move_tool, move_tool_entry);
            var jog_tool = registry.FindItem("Jog");
            var jog_tool_entry = new UXSiteSetup { UXSiteIdPath = site_location, EntryId = "Jog" };
            registry.RegisterActionItem(jog_tool, jog_tool_entry);
        }
        private void registerVCTools()
        {
            string site_location = ID + "/VcRibbonTools";
            var toolGroupSite = new UXSiteSetup { UXSiteIdPath = site_location, UXSiteType = UXSiteType.RibbonGroup };
            var uxConfiguration = IoC.Get<IUXConfiguration>();
            uxConfiguration.RegisterSite(toolGroupSite);
            var registry = IoC.Get<ICommandRegistry>();
            // Each FindItem key and its EntryId are written as two separate literals, so renaming
            // a command means changing both strings.
            var measure_tool = registry.FindItem("Measure");
            var measure_tool_entry = new UXSiteSetup { UXSiteIdPath = site_location, EntryId = "Measure" };
            registry.RegisterActionItem(measure_tool, measure_tool_entry);
            var snap_tool = registry.FindItem("SnapPrimitiveCommand");
            var snap_tool_entry = new UXSiteSetup { UXSiteIdPath = site_location, EntryId = "SnapPrimitiveCommand" };
            registry.RegisterActionItem(snap_tool, snap_tool_entry);
            var align_tool = registry.FindItem("AlignPrimitiveCommand");
            var align_tool_entry = new UXSiteSetup { UXSiteIdPath = site_location, EntryId = "AlignPrimitiveCommand" };
            registry.RegisterActionItem(align_tool, align_tool_entry);
        }
        private void registerImportControl()
        {
            // A group with a single command. Its site is still registered on its own, because an
            // entry only names a path and does not create one.
            string site_location = ID + "/VcRibbonImport";
            var toolGroupSite = new UXSiteSetup { UXSiteIdPath = site_location, UXSiteType = UXSiteType.RibbonGroup };
            var uxConfiguration = IoC.Get<IUXConfiguration>();
            uxConfiguration.RegisterSite(toolGroupSite);
            var registry = IoC.Get<ICommandRegistry>();
            var import_command = registry.FindItem("ImportCADFiles");
            var import_command_entry = new UXSiteSetup { UXSiteIdPath = site_location, EntryId = "ImportCADFiles" };
            registry.RegisterActionItem(import_command, import_command_entry);
        }
        private void registerHierarchy()
        {
            // Attach and Detach share this path, so both entries go under
            // "SylevikARCRibbonTab/VcRibbonHierarchy".
            string site_location = ID + "/VcRibbonHierarchy";
            var toolGroupSite = new UXSiteSetup { UXSiteIdPath = site_location, UXSiteType = UXSiteType.RibbonGroup };
            var uxConfiguration = IoC.Get<IUXConfiguration>();
            uxConfiguration.RegisterSite(toolGroupSite);
            var registry = IoC.Get<ICommandRegistry>();
            var attach_tool = registry.FindItem("Attach");
            var attach_tool_entry = new UXSiteSetup { UXSiteIdPath = site_location, EntryId = "Attach" };
            registry.RegisterActionItem(attach_tool, attach_tool_entry);
            var detach_tool = registry.FindItem("Detach");
            var detach_tool_entry = new UXSiteSetup { UXSiteIdPath = site_location, EntryId = "Detach" };
            registry.RegisterActionItem(detach_tool, detach_tool_entry);
        }
        private void registerJointLimits()
        {
            // The largest group: six commands, found by id and registered one after another under
            // the same path.
            string site_location = ID + "/VcRibbonJointLimits";
            var toolGroupSite = new UXSiteSetup { UXSiteIdPath = site_location, UXSiteType = UXSiteType.RibbonGroup };
            var uxConfiguration = IoC.Get<IUXConfiguration>();
            uxConfiguration.RegisterSite(toolGroupSite);
            var registry = IoC.Get<ICommandRegistry>();
            // The three limit-test commands come first, followed by the three toggles for
            // behaviour on a limit exceed. Each pairs an identical key and EntryId.
            var speed_limit_test = registry.FindItem("ToggleJointSpeedLimitTest");
            var speed_limit_test_entry = new UXSiteSetup { UXSiteIdPath = site_location, EntryId = "ToggleJointSpeedLimitTest" };
            registry.RegisterActionItem(speed_limit_test, speed_limit_test_entry);
            var acceleration_limit_test = registry.FindItem("ToggleJointAccelerationLimitTest");
            var acceleration_limit_test_entry = new UXSiteSetup { UXSiteIdPath = site_location, EntryId = "ToggleJointAccelerationLimitTest" };
            registry.RegisterActionItem(acceleration_limit_test, acceleration_limit_test_entry);
            var singularity_test = registry.FindItem("ToggleJointSingularityTest");
            var singularity_test_entry = new UXSiteSetup { UXSiteIdPath = site_location, EntryId = "ToggleJointSingularityTest" };
            registry.RegisterActionItem(singularity_test, singularity_test_entry);
            var color_highlight_toggle = registry.FindItem("ToggleColorHighlightOnLimitExceedCommand");
            var color_highlight_toggle_entry = new UXSiteSetup { UXSiteIdPath = site_location, EntryId = "ToggleColorHighlightOnLimitExceedCommand" };
            registry.RegisterActionItem(color_highlight_toggle, color_highlight_toggle_entry);
            var stop_on_limit_toggle = registry.FindItem("ToggleStopOnLimitExceedCommand");
            var stop_on_limit_toggle_entry = new UXSiteSetup { UXSiteIdPath = site_location, EntryId = "ToggleStopOnLimitExceedCommand" };
            registry.RegisterActionItem(stop_on_limit_toggle, stop_on_limit_toggle_entry);
            var message_output_toggle = registry.FindItem("ToggleMessagePanelOutputOnLimitExceedCommand");
            var message_output_toggle_entry = new UXSiteSetup { UXSiteIdPath = site_location, EntryId = "ToggleMessagePanelOutputOnLimitExceedCommand" };
            registry.RegisterActionItem(message_output_toggle, message_output_toggle_entry);

        }
        private void registerCollisionDetection()
        {
            // Three collision commands, each registered with an EntryId equal to its FindItem key.
            string site_location = ID + "/VcRibbonCollisionDetection";
            var toolGroupSite = new UXSiteSetup { UXSiteIdPath = site_location, UXSiteType = UXSiteType.RibbonGroup };
            var uxConfiguration = IoC.Get<IUXConfiguration>();
            uxConfiguration.RegisterSite(toolGroupSite);
            var registry = IoC.Get<ICommandRegistry>();
            var detection_tool = registry.FindItem("CollisionDetectionState");
            var detection_tool_entry = new UXSiteSetup { UXSiteIdPath = site_location, EntryId = "CollisionDetectionState" };
            registry.RegisterActionItem(detection_tool, detection_tool_entry);
            var stop_tool = registry.FindItem("CollisionDetectionStopOn");
            var stop_tool_entry = new UXSiteSetup { UXSiteIdPath = site_location, EntryId = "CollisionDetectionStopOn" };
            registry.RegisterActionItem(stop_tool, stop_tool_entry);
            var setting_tool = registry.FindItem("CollisionSettings");
            var setting_tool_entry = new UXSiteSetup { UXSiteIdPath = site_location, EntryId = "CollisionSettings" };
            registry.RegisterActionItem(setting_tool, setting_tool_entry);
        }
        private void registerLockPositions()
        {
            // Off and on are registered as two separate entries, each with its own registry id.
            string site_location = ID + "/VcRibbonLockPositions";
            var toolGroupSite = new UXSiteSetup { UXSiteIdPath = site_location, UXSiteType = UXSiteType.RibbonGroup };
            var uxConfiguration = IoC.Get<IUXConfiguration>();
            uxConfiguration.RegisterSite(toolGroupSite);
            var registry = IoC.Get<ICommandRegistry>();
            var lock_positions_off = registry.FindItem("ToggleLockPositionsOff");
            var lock_positions_off_entry = new UXSiteSetup { UXSiteIdPath = site_location, EntryId = "ToggleLockPositionsOff" };
            registry.RegisterActionItem(lock_positions_off, lock_positions_off_entry);
            var lock_positions_on = registry.FindItem("ToggleLockPositionsOn");
            var lock_positions_on_entry = new UXSiteSetup { UXSiteIdPath = site_location, EntryId = "ToggleLockPositionsOn" };
            registry.RegisterActionItem(lock_positions_on, lock_positions_on_entry);
        }
        private void registerShowGroup()
        {
            // The group path ends in "VcRibbonWindow". The entries refer to this site id, not to
            // the method name.
            string site_location = ID + "/VcRibbonWindow";
            var showGroupSite = new UXSiteSetup { UXSiteIdPath = site_location, UXSiteType = UXSiteType.RibbonGroup };
            var uxConfiguration = IoC.Get<IUXConfiguration>();
            uxConfiguration.RegisterSite(showGroupSite);
            var registry = IoC.Get<ICommandRegistry>();
            var restoreLayout = registry.FindItem("RestoreLayout");
            var restoreLayoutEntry = new UXSiteSetup { UXSiteIdPath = site_location, EntryId = "RestoreLayout" };
            registry.RegisterActionItem(restoreLayout, restoreLayoutEntry);
            // The entry id is "TeachScreenToggleItem". Only this string reaches the registry; the
            // local variable name does not.
            var toggleTeachingPendant = registry.FindItem("TeachScreenToggleItem");
            var toggleTeachingPendantEntry = new UXSiteSetup { UXSiteIdPath = site_location, EntryId = "TeachScreenToggleItem" };
            registry.RegisterActionItem(toggleTeachingPendant, toggleTeachingPendantEntry);
        }
    }
}

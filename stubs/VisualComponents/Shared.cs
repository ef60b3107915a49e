// Stand-in for the host application's VisualComponents.UX.Shared API: only the members the plug-in
// calls, with plain in-memory services behind them.
using System.Collections.Generic;
using System.IO;

namespace VisualComponents.UX.Shared
{
    public interface IActionItem
    {
        string Id { get; }

        void Execute();
    }

    public abstract class ActionItem : IActionItem
    {
        public abstract string Id { get; }

        public abstract void Execute();
    }

    public interface ILocalizationService
    {
    }

    public class LocalizationService : ILocalizationService
    {
    }

    public enum UXSiteType
    {
        None,
        RibbonTab,
        RibbonGroup
    }

    public class UXSiteSetup
    {
        public string UXSiteIdPath { get; set; }

        public UXSiteType UXSiteType { get; set; }

        public string EntryId { get; set; }
    }

    public interface IUXConfiguration
    {
        void RegisterSite(UXSiteSetup site);
    }

    /// <summary>Keeps the registered sites in the order they came.</summary>
    public class UXConfiguration : IUXConfiguration
    {
        public List<UXSiteSetup> Sites { get; } = new List<UXSiteSetup>();

        public void RegisterSite(UXSiteSetup site)
        {
            Sites.Add(site);
        }
    }

    public interface ICommandRegistry
    {
        IActionItem FindItem(string id);

        void RegisterActionItem(IActionItem item, UXSiteSetup site);
    }

    /// <summary>Keeps commands by id and, for each site path, the ids of the entries placed there in order.</summary>
    public class CommandRegistry : ICommandRegistry
    {
        private readonly Dictionary<string, IActionItem> items = new Dictionary<string, IActionItem>();
        private readonly Dictionary<string, List<string>> entries = new Dictionary<string, List<string>>();

        public IActionItem FindItem(string id)
        {
            return items.TryGetValue(id, out var item) ? item : null;
        }

        /// <summary>Keeps the item under its id; a site given also places the item's entry there.</summary>
        public void RegisterActionItem(IActionItem item, UXSiteSetup site)
        {
            items[item.Id] = item;
            if (site != null)
            {
                if (!entries.ContainsKey(site.UXSiteIdPath))
                {
                    entries[site.UXSiteIdPath] = new List<string>();
                }
                entries[site.UXSiteIdPath].Add(site.EntryId);
            }
        }

        public IReadOnlyList<string> EntriesAt(string siteIdPath)
        {
            return entries.TryGetValue(siteIdPath, out var placed) ? placed : new List<string>();
        }
    }

    public interface IMessageService
    {
        void AppendMessage(string message);
    }

    /// <summary>The messages panel: each message becomes a line of the writer it is given.</summary>
    public class MessagePanel : IMessageService
    {
        private readonly TextWriter output;

        public MessagePanel(TextWriter output)
        {
            this.output = output;
        }

        public void AppendMessage(string message)
        {
            output.WriteLine(message);
        }
    }
}

// Stand-in for the host application's VisualComponents.UX.Ribbon API: only the members the plug-in uses.
using System;
using System.Collections.Generic;
using VisualComponents.UX.Shared;

namespace VisualComponents.UX.Ribbon
{
    public interface IRibbonGroup
    {
    }

    public abstract class RibbonGroupBase : IRibbonGroup
    {
        protected RibbonGroupBase(ILocalizationService localizationService)
        {
        }

        public abstract string Header { get; }

        public abstract string Icon { get; }

        public abstract string Id { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RibbonGroupMetadataAttribute : Attribute
    {
        public int MinRows { get; set; }
    }

    public interface IRibbonTab
    {
        string Header { get; }
    }

    public abstract class RibbonTabBase : IRibbonTab
    {
        protected RibbonTabBase(ILocalizationService localizationService, IEnumerable<IRibbonGroup> ribbonGroups)
        {
        }

        public abstract string ContextualTabGroupKey { get; }

        public abstract string Header { get; }

        public abstract string Id { get; }

        public abstract string Name { get; }

        public abstract double Order { get; }
    }
}

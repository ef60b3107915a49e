using System.ComponentModel.Composition;
using VisualComponents.Create3D;
using VisualComponents.UX.Ribbon;
using VisualComponents.UX.Shared;


/// <summary>
/// Label-less group that holds the logo button; both Header and Icon are empty. MinRows = 3
/// reserves ribbon height for it.
/// </summary>
[Export(typeof(IRibbonGroup))]
[PartCreationPolicy(CreationPolicy.Shared)]
[RibbonGroupMetadata(MinRows = 3)]
class SylevikLogoRibbonGroup : RibbonGroupBase
{
    public static string ID { get; set; }
    public override string Header { get { return ""; } }

    public override string Icon { get { return ""; } }

    public override string Id => "SylevikLogoRibbonGroup";

    [ImportingConstructor]
    public SylevikLogoRibbonGroup(
        [Import]ILocalizationService localizationService)
        : base(localizationService)
    {
        // Publishes the Id through the static ID, because the tab builds its site paths from
        // SylevikLogoRibbonGroup.ID. MEF creates this group while resolving the tab's ImportMany,
        // so the value is set before the tab constructor runs.
        ID = Id;
    }
}

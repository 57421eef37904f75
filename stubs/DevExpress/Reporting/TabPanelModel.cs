// Stand-in for the DevExpress reports, written for this project: the viewer's side tabs, as a
// setting that pages can change (the plain viewer draws no tabs).
namespace DevExpress.Blazor.Reporting.Models;

public enum TabContentKind { Edit, Search, Parameters, Report, DocumentMap, Print, ExportDropDown, Email, Thumbnails, Export }

public class TabPanelModel
{
    private readonly Dictionary<TabContentKind, TabModel> tabs = new();

    public TabModel this[TabContentKind kind] => tabs.TryGetValue(kind, out var tab) ? tab : tabs[kind] = new TabModel();
}

public class TabModel
{
    public bool Visible { get; set; } = true;
}

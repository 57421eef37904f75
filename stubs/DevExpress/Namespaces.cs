// Stand-in for the DevExpress components, written for this project.
// The project imports these namespaces without using anything from them; a namespace only exists
// while it holds a type, so each gets an empty internal one.
namespace DevExpress.Blazor.Popup { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPrinting { internal static class NamespaceMarker { } }
namespace DevExpress.XtraReports.Parameters { internal static class NamespaceMarker { } }
namespace DevExpress.DataProcessing { internal static class NamespaceMarker { } }
namespace DevExpress.Data.Filtering { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Extensions { internal static class NamespaceMarker { } }

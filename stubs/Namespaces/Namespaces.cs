// Stands in for libraries that the code names only in `using` lines and never calls:
// Tulpep.NotificationWindow, FoxLearn.License (a licence library: nothing here validates anything),
// FastReport.Utils, zxing / zxing.common, Microsoft.Web.WebView2 (WinForms, Core), OfficeOpenXml
// (EPPlus) and ICSharpCode.SharpZipLib.Zip. A namespace exists in an assembly only through a type,
// so each holds one empty internal marker.
namespace Tulpep.NotificationWindow { internal static class NamespaceMarker { } }
namespace FoxLearn.License { internal static class NamespaceMarker { } }
namespace FastReport.Utils { internal static class NamespaceMarker { } }
namespace zxing { internal static class NamespaceMarker { } }
namespace zxing.common { internal static class NamespaceMarker { } }
namespace Microsoft.Web.WebView2.Core { internal static class NamespaceMarker { } }
namespace Microsoft.Web.WebView2.WinForms { internal static class NamespaceMarker { } }
namespace OfficeOpenXml { internal static class NamespaceMarker { } }
namespace OfficeOpenXml.Table.PivotTable { internal static class NamespaceMarker { } }
namespace ICSharpCode.SharpZipLib.Zip { internal static class NamespaceMarker { } }

// Stand-in for the ReportViewer libraries: the namespace Microsoft.ReportingServices.ReportProcessing.
// ReportObjectModel is only imported by the code, which uses nothing from it.
namespace Microsoft.ReportingServices.ReportProcessing.ReportObjectModel
{
    internal static class ReportObjectModel
    {
    }
}

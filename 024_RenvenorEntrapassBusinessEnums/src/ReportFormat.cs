namespace Renvenor.Entrapass.Business.Enums
{
    /// <summary>
    /// The file format of a report sent by e-mail. The custom report names PDF as PDF, the quick report as Pdf.
    /// </summary>
    public enum ReportFormat
    {
        PDF,
        Excel,
        Pdf = PDF
    }
}

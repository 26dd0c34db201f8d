namespace TORLATIX.ValvaRia.Reporting.UI
{
    /// <summary>
    /// Kind of object a row of the report information list is about (ReportInformation.Add).
    /// </summary>
    public enum InformationKind
    {
        Unknown,
        Project,
        Section,
        Lateral,
        Node
    }
}

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    #region Enums and Delegates

    /// <summary>
    /// Source or target of a data exchange run: reading from a file or another system, or writing
    /// to one.
    /// </summary>
    public enum WizardWorkflowType
    {
        FromFile, FromCityWorks, FromCiti, ToFile,
        ToCityWorksImportedProject, ToCityWorksNewProject, ToTv3
    }

    /// <summary>
    /// A delegate to trigger a refresh in the project selection window after an 
    /// export has been conducted.
    /// </summary>
    public delegate void RereshPoject();

    #endregion

}

namespace TORLATIX.ValvaRia.Template
{
    // ReSharper disable once InconsistentNaming
    public partial class WCTemplate
    {

    }
}

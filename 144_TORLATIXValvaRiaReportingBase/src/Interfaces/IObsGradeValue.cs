/*
 * Declares an observation grade taken from a selected value, as a number and as text, plus a
 * catalog-entry flag.
 */
namespace TORLATIX.ValvaRia.Reporting.Base.Interfaces
{
    public interface IObsGradeValue
    {
        decimal? OBS_GradeFromSelectedValue { get; set; }
        string OBS_GradeFromSelectedValueString { get; set; }
        bool OBS_IsTakenCatalogEntry { get; set; }
    }
}

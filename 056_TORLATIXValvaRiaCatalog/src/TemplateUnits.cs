/*
 * Length units; after Unspecified = 1, mm through mile take 2 to 10.
 */
namespace TORLATIX.ValvaRia.Catalog;

public enum TemplateUnits
{
    Unknown = 0,


    Unspecified = 1,


    mm,


    cm,


    dm,


    m,


    km,


    inch,


    ft,


    yard,
    mile
}

/*
 * Declares an internal interface whose single member is ResetControl, for catalog tables.
 */
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Standards
{
    internal interface ICatalogTable
    {
        void ResetControl();
    }
}

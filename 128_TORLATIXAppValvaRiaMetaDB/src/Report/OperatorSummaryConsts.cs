/*
 * Holds the key used for rows that have no operator name.
 */
namespace TORLATIX.App.ValvaRia.MetaDB.Report
{
    public class OperatorSummaryConsts
    {
        public const string NoOperatorItemKey = "NO_OPERATOR";
    }
}

/*
 * Fills two derived values in an imported user data set where they are empty: an inspection's
 * inspected length from its observations, and an observation's remaining distance from its section
 * length. Both methods find related rows with DataTable.Select filters whose key values are
 * escaped first. They can run in either order, since neither reads a field the other writes.
 */
using System;
using System.Data;
using System.Linq;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    internal class MiraculixExtras
    {
        public static void SetInspectionInspectedLengthIfMissing(DataSet dataSetUser)
        {
            foreach (DataRow insRow in dataSetUser.Tables[BaseObjects<SecInspection, SECINSP>.TABLE_NAME].Rows)
            {
                // A DBNull value converts to an empty string, so null and blank lengths are both
                // treated as missing.
                if (string.IsNullOrEmpty(insRow["INS_InspectedLength"].ToString()))
                {
                    string insPk = insRow["INS_PK"].ToString();
                    DataRow[] obsRows = dataSetUser.Tables[BaseObjects<SecObservation, SECOBS>.TABLE_NAME]
                        .Select(string.Format("{0} = '{1}'", "OBS_Inspection_FK", EscapeFilterValue(insPk)));

                    if (obsRows.Length > 0)
                    {
                        // Takes the last row of the ascending OBS_Distance sort, which for a
                        // numeric column is the largest distance: observations at 2.5, 10 and 7
                        // give 10. Inspections without observations keep their empty value.
                        DataView view = new DataView(obsRows.CopyToDataTable()) { Sort = "OBS_Distance asc" };
                        decimal lastObservationLength = Convert.ToDecimal(view[view.Count - 1]["OBS_Distance"]);
                        insRow["INS_InspectedLength"] = lastObservationLength;
                    }
                }
            }
        }

        public static void SetObservationDistanceToGoIfMissing(DataSet dataSetUser)
        {
            foreach (DataRow obsRow in dataSetUser.Tables[BaseObjects<SecObservation, SECOBS>.TABLE_NAME].Rows)
            {
                if (string.IsNullOrEmpty(obsRow["OBS_DistanceToGo"].ToString()))
                {
                    string insPk = obsRow["OBS_Inspection_FK"].ToString();
                    DataRow insRow = dataSetUser.Tables[BaseObjects<SecInspection, SECINSP>.TABLE_NAME]
                        .Select(string.Format("{0} = '{1}'", "INS_PK", EscapeFilterValue(insPk)))
                        .FirstOrDefault();
                    if (insRow != null)
                    {
                        string secPk = insRow["INS_Section_FK"].ToString();
                        DataRow secRow = dataSetUser.Tables[BaseObjects<Section, SECTION>.TABLE_NAME]
                            .Select(string.Format("{0} = '{1}'", "OBJ_PK", EscapeFilterValue(secPk)))
                            .FirstOrDefault();
                        if (secRow != null)
                        {
                            var sectionLength = ToDecimal(secRow["OBJ_Length"].ToString());
                            var distance = ToDecimal(obsRow["OBS_Distance"].ToString());
                            if (sectionLength.HasValue && distance.HasValue)
                            {
                                // A section of 50 and a distance of 12.5 store 37.5. The field
                                // stays empty if either value fails to parse or the inspection or
                                // section row is not found.
                                obsRow["OBS_DistanceToGo"] = sectionLength - distance;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Doubles single quotes so that a key can sit inside the quoted literal of a Select
        /// filter.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Parses with the current culture and returns null instead of throwing for empty or
        /// non-numeric text.
        /// </summary>
        private static decimal? ToDecimal(string value)
        {
            if (decimal.TryParse(value, out decimal result))
            {
                return result;
            }

            return null;
        }
    }
}

/*
 * Plain data row for one object and one inspection, holding their keys, the object's type and
 * optional length, and a result text; every property is settable and nothing is checked.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
    public class QueryConditionResult
    {
        #region Constructors

        public QueryConditionResult()
        {
        }

        #endregion Constructors

        #region Properties

        public Guid OBJ_PK { get; set; }

        public Guid INS_PK { get; set; }

        public string OBJ_Type { get; set; }

        public decimal? OBJ_Length { get; set; }

        public string Result { get; set; }

        #endregion Properties
    }
}

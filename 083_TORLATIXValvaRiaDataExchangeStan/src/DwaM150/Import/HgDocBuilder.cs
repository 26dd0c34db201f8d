/*
 * Declares BuildDocu and helper methods that take DATAHG-family entities, a SECTION and the import
 * model. Every body is empty, so calling any of them leaves the section and the model unchanged.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import
{
    internal class HgDocBuilder
    {
        public void BuildDocu(DATAHG hg, SECTION section, ValvariaModelImport vxModel)
        {
        }

        private void BuildHgDocu(List<DATAHGGO> go, SECTION section, ValvariaModelImport vxModel)
        {
        }

        private void BuildDocuGo(DATAHGGO go, SECTION section, ValvariaModelImport vxModel)
        {
        }

        /// <summary>
        /// Which BuildDocuGo overload runs depends on the static argument type: DATAHGGO, DATAHGHI
        /// or DATAHGHIHZ.
        /// </summary>
        private void BuildDocuGo(DATAHGHI hi, SECTION section, ValvariaModelImport vxModel)
        {
        }

        private void BuildDocuGo(DATAHGHIHZ hz, SECTION section, ValvariaModelImport vxModel)
        {
        }
    }
}

/*
 * Builds the OH1 header record for one section inspection: it finds the inspection's section, job
 * and operator by their keys and copies their identifiers into the record.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v3.Entities
{
    public class OH1Builder : BaseBuilder<OH1>
    {
        public OH1Builder(ValvariaModelExport e) : base(e)
        {
        }

        public override OH1 Build(SECINSP inspection)
        {
            var parentSection = ValvaRiaModel.Sections.FirstOrDefault(i => i.OBJ_PK == inspection.INS_Section_FK);
            var job = ValvaRiaModel.Jobs.FirstOrDefault(i => i.JOB_PK == inspection.INS_Job_FK);
            // Any of these lookups may find nothing. The null-conditional access then leaves those
            // fields null, and OH1.ToString pads them with blanks.
            var op = ValvaRiaModel.Operators.FirstOrDefault(i => i.OP_PK == inspection.INS_Operator_REF);
            var result = new OH1
            {
                OperatorKey = op?.OP_Key,
                JobNumber = job?.JOB_Number,
                JobKey = job?.JOB_Key,
                Catchment = parentSection?.OBJ_Catchment,
                StreetKey = parentSection?.OBJ_StreetKey,
                District = parentSection?.OBJ_District,
                SectionKey = parentSection?.OBJ_Key,
            };

            return result;
        }
    }
}

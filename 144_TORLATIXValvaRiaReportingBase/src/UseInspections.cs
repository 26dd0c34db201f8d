/*
 * Gathers summary records for section inspections under one main ID. Each record holds the
 * inspection key, its abandoned and combined flags, and a derived inspected length. AddInspection
 * calls FindAbortInspection to get observation indices and reads their distances. The number of
 * those distances decides how the length is worked out, and the method returns the same object so
 * calls can be chained.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Reporting.Base
{
    public class UseInspectionData
    {
        public Guid INS_PK;
        public bool V_INS_Abandoned;
        public bool V_INS_Combined;
        public decimal inspectedLength;
    }

    public class UseInspections
    {
        public Guid MainID = Guid.Empty;

        public List<UseInspectionData> Inspections = new List<UseInspectionData>();

        public UseInspections(Guid mainID)
        {
            this.MainID = mainID;
        }

        public UseInspections AddInspection(ReportObjectAndInspection objectAndInspection)
        {
            UseInspectionData oneInspection = new UseInspectionData();

            oneInspection.INS_PK = objectAndInspection.m_sectionInspection.INS_PK;
            oneInspection.V_INS_Abandoned = objectAndInspection.m_sectionInspection.V_INS_Abandoned;
            oneInspection.V_INS_Combined = objectAndInspection.m_sectionInspection.V_INS_Combined;

            bool useVideoCounter = false;
            bool abortpipehit = false;
            float replaylength = 0f;

            List<int> deletedObsIndices = new List<int>();
            Database.UserDatabase.FindAbortInspection(objectAndInspection.m_sectionObservationList.ToList(), objectAndInspection.m_sectionInspection, ref useVideoCounter, ref abortpipehit, ref replaylength, deletedObsIndices);
            var obsPos = deletedObsIndices.Select(idx => Core.CoreLib.DataField(objectAndInspection.m_sectionObservationList[idx].OBS_Distance)).ToList();
            var objectLength = Core.CoreLib.DataField(objectAndInspection.m_section.OBJ_Length);

            // With one position, the length is that distance (12.5 gives 12.5). With two, it is
            // the object length minus the gap between them: 50 − (30 − 20) = 40. With any other
            // count, including zero, the recorded inspected length is used, or the object length
            // if that is null.
            switch (obsPos.Count)
            {
                case 1:
                    oneInspection.inspectedLength = obsPos[0];
                    break;
                case 2:
                    oneInspection.inspectedLength = objectLength - (obsPos[1] - obsPos[0]);
                    break;
                default:
                    oneInspection.inspectedLength = objectAndInspection.m_sectionInspection.INS_InspectedLength.GetValueOrDefault(objectLength);
                    break;
            }

            // Records are appended in call order with no duplicate check, so adding the same
            // inspection twice gives two entries.
            this.Inspections.Add(oneInspection);

            return this;
        }
    }
}

/*
 * Static helpers that turn one inspection record (SECINSP) and its linked SECTION into the value
 * types of the exchange format, plus one reverse mapping for the direction code. Most take a
 * default that is returned when the source field is null or empty, so each caller decides the
 * fallback. Text fields become enum values through ToEnum, numeric fields are cast, and several
 * codes are wrapped in choice objects that pair an element name with an item. The two name lookups
 * search the export model's operators and its participant–job links. No state is kept between
 * calls, so the methods can be called in any order.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS
{
    internal class BEFDSSConverter
    {
        /// <summary>
        /// Mappers that read inspection.SECTION expect it to be loaded; a null SECTION makes them
        /// throw NullReferenceException.
        /// </summary>
        public static AAL MapAAL(SECINSP inspection) { return new AAL(inspection.SECTION.OBJ_Locality, inspection.SECTION.OBJ_Memo); }

        public static ACA MapACA(SECINSP inspection)
        {
            return new ACA(inspection.SECTION.OBJ_Shape, inspection.SECTION.OBJ_Memo);
        }

        public static ACD MapACD(SECINSP inspection) { return new ACD(inspection.SECTION.OBJ_Material); }

        public static ABC MapABC(SECINSP inspection) { return new ABC(inspection.INS_AxialRef, inspection.INS_Memo); }

        public static ACK MapACK(SECINSP inspection) { return new ACK(inspection.SECTION.OBJ_Usage, inspection.SECTION.OBJ_Memo); }

        public static ABH MapABH(SECINSP inspection, ValvariaModelExport model)
        {
            // The inspector name comes from this inspection's operator, but the company name is
            // the first "CON" participant tied to any job in the model, not to this inspection.
            var abhGroup = new ABH
            {
                NAME_INSPECTOR = GetOperatorName(inspection.INS_Operator_REF, model),
                NAME_INSPECTORS_COMPANY = MapParticipantName("CON", model),
            };

            return abhGroup;
        }

        public static ABK MapABK(SECINSP inspection) { return new ABK(inspection.INS_VideoType, inspection.INS_Memo); }

        public static AAK MapAAK(SECINSP inspection)
        {
            // Direction 1 maps to A and 2 maps to B; every other value falls through to C.
            return inspection.INS_InspectionDir == 1 ? AAK.A :
                   inspection.INS_InspectionDir == 2 ? AAK.B : AAK.C;
        }

        public static int? MapFromAAK(AAK aak)
        {
            // Reverses MapAAK only for A and B, so C and any other value give null rather than the
            // original direction number.
            switch (aak)
            {
                case AAK.A: return 1;
                case AAK.B: return 2;
                default: return null;
            }
        }

        public static ACJ MapACJ(SECINSP inspection, ACJ defaultValue)
        {
            // A null or empty section type returns the caller's default; any other text is parsed
            // by ToEnum.
            if (!String.IsNullOrEmpty(inspection.SECTION.OBJ_SectionType))
            {
                return inspection.SECTION.OBJ_SectionType.ToEnum<ACJ>();
            }
            else
            {
                return defaultValue;
            }
        }

        public static ACM MapACM(SECINSP inspection, ACM defaultValue)
        {
            // A missing cleaned flag returns the default; 1 maps to A, and any other value, 0
            // included, maps to B.
            if (!inspection.INS_Cleaned.HasValue)
                return defaultValue;

            return (inspection.INS_Cleaned.Value == 1) ? ACM.A : ACM.B;
        }

        public static AAQ MapAAQ(SECINSP inspection, AAQ defaultValue)
        {
            if (!String.IsNullOrEmpty(inspection.SECTION.OBJ_Ownership))
            {
                return inspection.SECTION.OBJ_Ownership.ToEnum<AAQ>();
            }
            else
            {
                return defaultValue;
            }
        }

        public static ABE MapABE(SECINSP inspection, ABE defaultValue)
        {
            if (!String.IsNullOrEmpty(inspection.INS_Method))
            {
                return inspection.INS_Method.ToEnum<ABE>();
            }
            else
            {
                return defaultValue;
            }
        }

        public static ABL MapABL(SECINSP inspection, ABL defaultValue = null)
        {
            // The code "Z" keeps the inspection memo through the two-argument constructor; any
            // other code is stored as the ABL_CODE1_1 item without the memo.
            if (!String.IsNullOrEmpty(inspection.INS_PhotoMedia))
                if (inspection.INS_PhotoMedia == "Z")
                    return new ABL(inspection.INS_PhotoMedia, inspection.INS_Memo);
                else
                    return new ABL()
                    {
                        AblElementName = ABLItemsChoiceType.ABL_CODE1_1,
                        Item = inspection.INS_PhotoMedia
                    };
            else
                return defaultValue;
        }

        /// <summary>
        /// Section length takes priority over inspected length; for example, OBJ_Length null and
        /// INS_InspectedLength 42.5 give 42.5, and both null give the default.
        /// </summary>
        public static decimal MapABQ(SECINSP inspection, decimal defaultValue)
        {
            if (inspection.SECTION.OBJ_Length.HasValue)
                return inspection.SECTION.OBJ_Length.Value;
            if (inspection.INS_InspectedLength.HasValue)
                return inspection.INS_InspectedLength.Value;
            return defaultValue;
        }

        public static ABP MapABP(SECINSP inspection, ABP defaultValue = null)
        {
            if (!String.IsNullOrEmpty(inspection.INS_Purpose))
                return new ABP()
                {
                    AbpElementName = ABPChoiceType.ABP_CODE1_1,
                    Item = inspection.INS_Purpose.ToEnum<ABPABP_CODE1_1>()
                };
            return defaultValue;
        }

        public static int MapACB(SECINSP inspection, int defaultValue)
        {
            if (inspection.SECTION.OBJ_Size1.HasValue)
            {
                // If the stored size has a fraction, the cast drops it toward zero, so 300.9
                // becomes 300.
                return (int)inspection.SECTION.OBJ_Size1.Value;
            }
            return defaultValue;
        }

        public static int MapACC(SECINSP inspection, int defaultValue)
        {
            if (inspection.SECTION.OBJ_Size2.HasValue)
            { return (int)inspection.SECTION.OBJ_Size2.Value; }
            return defaultValue;
        }

        public static ACE MapACE(SECINSP inspection, ACE defaultValue = null)
        {
            if (!String.IsNullOrEmpty(inspection.SECTION.OBJ_Lining))
                return new ACE()
                {
                    AceElementName = AceItemsChoiceType.ACE_CODE1_1,
                    Item = inspection.SECTION.OBJ_Lining.ToEnum<ACEACE_CODE1_1>()
                };

            return defaultValue;
        }

        public static ACF MapACF(SECINSP inspection, ACF defaultValue = null)
        {
            if (!String.IsNullOrEmpty(inspection.SECTION.OBJ_LiningMaterial))
                return new ACF()
                {
                    AcfItemsElementName = ACFItemsChoiceType.ACF_CODE1_1,
                    Item = inspection.SECTION.OBJ_LiningMaterial.ToEnum<C4_TABLE>()
                };

            return defaultValue;
        }

        public static int MapACG(SECINSP inspection, int defaultValue)
        {
            // A zero or negative pipe length counts as missing and returns the default.
            if (inspection.SECTION.OBJ_PipeLength.HasValue && inspection.SECTION.OBJ_PipeLength.Value > 0)
                return (int)inspection.SECTION.OBJ_PipeLength.Value;
            return defaultValue;
        }

        public static decimal MapACH(SECINSP inspection, decimal defaultValue)
        {
            if (inspection.SECTION.OBJ_FromNodeDepth.HasValue)
            {
                // Depths are cast to decimal so that the caller's decimal default and the stored
                // value share one type.
                return (decimal)inspection.SECTION.OBJ_FromNodeDepth.Value;
            }
            return defaultValue;
        }

        public static decimal MapACI(SECINSP inspection, decimal defaultValue)
        {
            if (inspection.SECTION.OBJ_ToNodeDepth.HasValue)
            {
                return (decimal)inspection.SECTION.OBJ_ToNodeDepth.Value;
            }
            return defaultValue;
        }

        public static ADA MapADA(SECINSP inspection, ADA defaultValue)
        {
            if (!String.IsNullOrEmpty(inspection.INS_Weather))
            {
                return inspection.INS_Weather.ToEnum<ADA>();
            }
            else
            {
                return defaultValue;
            }
        }

        public static ADB MapADB(SECINSP inspection, ADB defaultValue = null)
        {
            if (!String.IsNullOrEmpty(inspection.INS_Temperature))
                return new ADB()
                {
                    AdbItemsElementName = ADBItemsChoiceType.ADB_CODE1_1,
                    Item = inspection.INS_Temperature.ToEnum<ADBADB_CODE1_1>()
                };
            return defaultValue;
        }

        public static ADC MapADC(SECINSP inspection, ADC defaultValue = null)
        {
            if (!String.IsNullOrEmpty(inspection.INS_Drainage))
                return new ADC()
                {
                    AdcItemsElementName = ADCItemsChoiceType.ADC_CODE1_1,
                    Item = inspection.INS_Drainage.ToEnum<ADCADC_CODE1_1>()
                };
            return defaultValue;
        }

        public static ACN MapACN(SECINSP inspection)
        {
            // Empty year text becomes a year range holding the literal "*UNKNOWN*"; whole-number
            // text such as "1975" becomes YEAR_C_I_O with the int 1975; other text such as
            // "1960-1970" is kept unchanged as a range.
            if (string.IsNullOrEmpty(inspection.SECTION.OBJ_ConstructionYearText))
                return new ACN() { AcnItemsElementName = AcnItemsChoiceType.YEAR_RANGE_C_I_O, Item = "*UNKNOWN*" };

            int res;
            if (int.TryParse(inspection.SECTION.OBJ_ConstructionYearText, out res))
                return new ACN() { AcnItemsElementName = AcnItemsChoiceType.YEAR_C_I_O, Item = res };
            else
                return new ACN() { AcnItemsElementName = AcnItemsChoiceType.YEAR_RANGE_C_I_O, Item = inspection.SECTION.OBJ_ConstructionYearText };
        }

        public static string GetOperatorName(Guid? insOperatorRef, ValvariaModelExport model)
        {
            // Without an operator reference the method returns null without searching the model.
            if (!insOperatorRef.HasValue) return null;

            // Only the key, the first name and the primary key are projected; the first operator
            // whose OP_PK equals the reference is taken.
            var op = model.Operators.Select(t => new { t.OP_PK, t.OP_Key, t.OP_Name1 }).FirstOrDefault(f => f.OP_PK == insOperatorRef.Value);
            if (op != null)
            {
                // An empty name, or a placeholder name starting with "New Operator", falls back to
                // OP_Key; an unmatched reference ends as null through the null-conditional.
                if ((string.IsNullOrEmpty(op.OP_Name1) || op.OP_Name1.StartsWith("New Operator")))
                {
                    return op.OP_Key;
                }
            }
            return op?.OP_Name1;
        }

        public static string MapParticipantName(String type, ValvariaModelExport model)
        {
            // The inner joins keep only participants that are linked through a Jobpx row to an
            // existing job, so a participant not on any job is never returned. The first name of
            // the requested type wins, in the order the sequences yield them, and null results
            // when there is none.
            var participant = (from participant1 in model.Participants
                               join jobpx in model.Jobpxs on participant1.P_PK equals jobpx.JPX_Participant_REF
                               select new { participant = participant1, jobpx }
                            into a
                               join job in model.Jobs on a.jobpx.JPX_Job_FK equals job.JOB_PK
                               select new { participant = a, job }
                            into a
                               where a.participant.participant.P_Type == type
                               select a.participant.participant.P_Name1
                ).FirstOrDefault();

            return participant;
        }

        #region ContinuousDefectDefinitions

        /// <summary>
        /// The number is padded to at least two digits: ("BAB", 3) gives "BAB03", 12 gives "BAB12"
        /// and 123 gives "BAB123". An empty or null code gives an empty string whatever num is.
        /// </summary>
        public static string ContinuousDefectCode1(string code, int num)
        {
            if (String.IsNullOrEmpty(code)) return String.Empty;
            return String.Format("{0}{1:00}", code, num);
        }

        public static string ContinuousDefectCode2(string cd)
        {
            // "A" gives "1", "B" gives "9", and any other value, null included, gives "0".
            if (cd == "A")
                return "1";
            if (cd == "B")
                return "9";
            return "0";
        }

        #endregion
    }
}

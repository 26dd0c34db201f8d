/*
 * Fills inspection records for pipe sections and for nodes, using one inspected facility's optical
 * inspection block together with its pipe or node entry. Each method reuses the first inspection
 * already on the section or node; if there is none, it creates one and adds it to the import
 * model. The job's default catalog and template references are copied onto the inspection. Date,
 * time, method, weather and video fields come from the optical inspection block in the same way
 * for both kinds. The pipe variant also takes abort reasons, direction, length and pipe base data.
 */
using System;
using System.Globalization;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers.Creators
{
    public class InspectionCreator
    {
        private readonly DataExchangeContext m_context;
        private readonly ValvariaModelImport m_valvariaModel;
        private const string UPSTREAM = "U";

        public InspectionCreator(DataExchangeContext context)
        {
            m_context = context;
            m_valvariaModel = m_context.GetValvariaModel<ValvariaModelImport>();
        }

        /// <summary>
        /// Only the first existing inspection is updated, and any further ones stay untouched. A
        /// new inspection takes its key from the pipe entry's InspectionPk. Fields that are guarded
        /// by a condition below keep their old values on a reused record when the condition fails.
        /// </summary>
        public SECINSP UpdateSecOrLatInspection(InspizierteAbwassertechnischeAnlageType anlage,
            RohrType rohrleitung,
            SECTION section,
            JOB job,
            OPERATOR op)
        {
            var tvi = anlage.OptischeInspektion;
            var insp = section.SECINSP.FirstOrDefault();
            if (insp == null)
            {
                insp = new SECINSP
                {
                    INS_PK = rohrleitung.InspectionPk,
                    INS_Section_FK = section.OBJ_PK
                };
                m_valvariaModel.SectionInspections.Add(insp);
            }
            insp.INS_Job_FK = job.JOB_PK;
            insp.INS_Type = "TVI";
            // Sections typed "LAT" take the job's lateral defaults, and every other section type
            // takes the section defaults.
            if (section.OBJ_Type == "LAT")
            {
                insp.INS_Catalog_REF = job.JOB_DefLateralCat_REF;
                insp.INS_Template_REF = job.JOB_DefLateralTpl_REF;
            }
            else
            {
                insp.INS_Catalog_REF = job.JOB_DefSectionCat_REF;
                insp.INS_Template_REF = job.JOB_DefSectionTpl_REF;
            }
            if(rohrleitung.Inspektionsdaten != null)
            {
                // Joins the abort reasons of all inspection data entries, in order and with no
                // separator; for example "A" and "B" give "AB".
                insp.INS_AbortReason = string.Concat(rohrleitung.Inspektionsdaten.Select(i => i.GrundAbbruch));
            }
            // "U" maps to 2; any other value, including null, maps to 1.
            insp.INS_InspectionDir = (rohrleitung.Inspektionsrichtung == UPSTREAM) ? 2 : 1;
            insp.INS_InspectedLength = rohrleitung.Inspektionslaenge.ToValueWhenSpecified(rohrleitung.InspektionslaengeSpecified);
            insp.INS_Purpose = rohrleitung.Inspektionsart;
            insp.INS_VideoType = rohrleitung.ArtVideoreferenz;
            insp.INS_AxialRef = rohrleitung.BezugspunktLage;

            insp.INS_StartDate = tvi.Inspektionsdatum.ToSpecifiedDateTime(tvi.InspektionsdatumSpecified);
            // ParseExact throws a FormatException unless the text is exactly in 24-hour "HH:mm:ss"
            // form; "14:05:30" parses, but "2:05 PM" throws. Because the format has no date part,
            // the resulting DateTime carries the current date.
            if (tvi.UhrzeitSpecified)
            {
                insp.INS_StartTime = DateTime.ParseExact(tvi.Uhrzeit, "HH:mm:ss",
                    CultureInfo.InvariantCulture);
            }
            insp.INS_Method = tvi.Inspektionsverfahren;
            insp.INS_Drainage = tvi.Wasserhaltung;
            insp.INS_Weather = tvi.Wetter;
            insp.INS_Temperature = tvi.Temperatur;
            // Converts the cleaning flag only when it is marked as specified; otherwise the field
            // is set to null, which overwrites any earlier value.
            insp.INS_Cleaned = tvi.ReinigungSpecified ? tvi.Reinigung.ToInteger() : null;
            insp.INS_ContractNumber = tvi.Auftragskennung;
            insp.INS_VideoMedia = tvi.VideoSpeichermedium;
            insp.INS_VideoRef = tvi.Videoablagereferenz;
            insp.INS_Memo = tvi.Bemerkung;
            
            // When there is no base data, the material and profile fields are not assigned at all.
            if(rohrleitung.RGrunddaten != null)
            {
                insp.INS_MaterialOrigin = rohrleitung.RGrunddaten.HerkunftMaterial.ToInteger();
                insp.INS_ShapeOrigin = rohrleitung.RGrunddaten.HerkunftProfilmasse.ToInteger();
                insp.INS_Material = rohrleitung.RGrunddaten.Material;
                insp.INS_Size1 = rohrleitung.RGrunddaten.Profilhoehe.ToDecimal();
                insp.INS_Size2 = rohrleitung.RGrunddaten.Profilbreite.ToDecimal();
            }
            // A null operator leaves any existing operator reference unchanged.
            if (op != null)
            {
                insp.INS_Operator_REF = op.OP_PK;
            }
            return insp;
        }

        /// <summary>
        /// Node counterpart of the section method. Unlike there, a new inspection gets a fresh GUID
        /// instead of a key from the input. The direction is fixed at 1. The horizontal reference
        /// point goes to INS_RadialRef and the vertical one to INS_AxialRef.
        /// </summary>
        public NODINSP UpdateNodInspection(InspizierteAbwassertechnischeAnlageType anlage,
            KnotenType knoten,
            NODE node,
            JOB job,
            OPERATOR op)
        {
            var tvi = anlage.OptischeInspektion;
            var insp = node.NODINSP.FirstOrDefault();
            if (insp == null)
            {
                insp = new NODINSP();
				insp.INS_PK = Guid.NewGuid();
                insp.INS_Node_FK = node.OBJ_PK;
                m_valvariaModel.NodeInspections.Add(insp);
            }
            insp.INS_Job_FK = job.JOB_PK;
            insp.INS_Type = "TVI";
            insp.INS_Catalog_REF = job.JOB_DefNodeCat_REF;
            insp.INS_Template_REF = job.JOB_DefNodeTpl_REF;
            insp.INS_VideoType = knoten.ArtVideoreferenz;
            insp.INS_RadialRef = knoten.BezugspunktHorizontal;
            insp.INS_AxialRef = knoten.BezugspunktVertikal;
            insp.INS_InspectionDir = 1;

            insp.INS_StartDate = tvi.Inspektionsdatum.ToSpecifiedDateTime(tvi.InspektionsdatumSpecified);
            if (tvi.UhrzeitSpecified)
            {
                insp.INS_StartTime = DateTime.ParseExact(tvi.Uhrzeit, "HH:mm:ss",
                    CultureInfo.InvariantCulture);
            }
            insp.INS_Method = tvi.Inspektionsverfahren;
            insp.INS_Drainage = tvi.Wasserhaltung;
            insp.INS_Weather = tvi.Wetter;
            insp.INS_Temperature = tvi.Temperatur;
            insp.INS_Cleaned = tvi.ReinigungSpecified ? tvi.Reinigung.ToInteger() : null;
            insp.INS_ContractNumber = tvi.Auftragskennung;
            insp.INS_StatWaterType = tvi.Wasserhaltung;
            insp.INS_VideoMedia = tvi.VideoSpeichermedium;
            insp.INS_VideoRef = tvi.Videoablagereferenz;
            insp.INS_Memo = tvi.Bemerkung;
            
            if (op != null)
            {
                insp.INS_Operator_REF = op.OP_PK;
            }
            return insp;
        }
    }
}

/*
 * Builds statistics rows for one inspection from classification data and adds them to the import
 * model: SECSTAT for sections or laterals, NODSTAT for nodes. Overloads are picked by the static
 * type of the second argument. KDichtheitType yields type "HYD", KStandsicherheitType yields "STR"
 * and KBetriebssicherheitType yields "OPE". When that argument is null, nothing is created or
 * added and null is returned. Otherwise klassifizierung and inspection are dereferenced, so they
 * must not be null. All six overloads use the same field mapping.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;

using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers.Creators
{
    internal class StatisticsCreator
    {
        private readonly DataExchangeContext m_context;
        private readonly ValvariaModelImport m_valvariaModel;

        public StatisticsCreator(DataExchangeContext context)
        {
            m_context = context;
            // Fetched once, so the context must already hold the import model when this creator is
            // built. Every row made afterwards is added to this same model.
            m_valvariaModel = m_context.GetValvariaModel<ValvariaModelImport>();
        }

        internal SECSTAT CreateSecOrLatStatistics(KlassifizierungType klassifizierung, KDichtheitType dichtheit, SECINSP inspection)
        {
            if (dichtheit == null)
            {
                return null;
            }

            SECSTAT result = new SECSTAT();

            // Each call makes a new key, so calling twice for the same inspection adds two
            // separate rows.
            result.STA_PK = Guid.NewGuid();
            // Links the row to an inspection whose key must already be set.
            result.STA_Inspection_FK = inspection.INS_PK;
            result.STA_Type = "HYD";
            // DefectGrade and HighestGrade come from the overall classification (MaxSZeAuto,
            // MaxSKeAuto). The remaining values come from the category object.
            result.STA_DefectGrade = klassifizierung.MaxSZeAuto.ToDecimal();
            result.STA_HighestGrade = klassifizierung.MaxSKeAuto.ToDecimal();
            // AverageGrade and MeanScore below are both read from SKDvAuto, so they always hold
            // the same value.
            result.STA_AverageGrade = dichtheit.SKDvAuto.ToDecimal();
            result.STA_ManualGrade = dichtheit.SKDvManu.ToDecimal();
            result.STA_TotalScore = dichtheit.SKDeAuto.ToDecimal();
            result.STA_PeakScore = dichtheit.SZDeAuto.ToDecimal();
            result.STA_MeanScore = dichtheit.SKDvAuto.ToDecimal();

            // Sections and laterals share the SectionStat collection; the row is returned after it
            // has been added.
            m_valvariaModel.SectionStat.Add(result);

            return result;
        }

        internal SECSTAT CreateSecOrLatStatistics(KlassifizierungType klassifizierung, KStandsicherheitType standsicherheit, SECINSP inspection)
        {
            if (standsicherheit == null)
            {
                return null;
            }

            SECSTAT result = new SECSTAT();

            result.STA_PK = Guid.NewGuid();
            result.STA_Inspection_FK = inspection.INS_PK;
            result.STA_Type = "STR";
            result.STA_DefectGrade = klassifizierung.MaxSZeAuto.ToDecimal();
            result.STA_HighestGrade = klassifizierung.MaxSKeAuto.ToDecimal();
            // Same mapping as the "HYD" overload, using the SKS/SZS fields of the category object.
            result.STA_AverageGrade = standsicherheit.SKSvAuto.ToDecimal();
            result.STA_ManualGrade = standsicherheit.SKSvManu.ToDecimal();
            result.STA_TotalScore = standsicherheit.SKSeAuto.ToDecimal();
            result.STA_PeakScore = standsicherheit.SZSeAuto.ToDecimal();
            result.STA_MeanScore = standsicherheit.SKSvAuto.ToDecimal();

            m_valvariaModel.SectionStat.Add(result);

            return result;
        }

        internal SECSTAT CreateSecOrLatStatistics(KlassifizierungType klassifizierung, KBetriebssicherheitType betriebssicherheit, SECINSP inspection)
        {
            if (betriebssicherheit == null)
            {
                return null;
            }

            SECSTAT result = new SECSTAT();

            result.STA_PK = Guid.NewGuid();
            result.STA_Inspection_FK = inspection.INS_PK;
            result.STA_Type = "OPE";
            result.STA_DefectGrade = klassifizierung.MaxSZeAuto.ToDecimal();
            result.STA_HighestGrade = klassifizierung.MaxSKeAuto.ToDecimal();
            // Same mapping using the SKB/SZB fields. AverageGrade and MeanScore again share
            // SKBvAuto.
            result.STA_AverageGrade = betriebssicherheit.SKBvAuto.ToDecimal();
            result.STA_ManualGrade = betriebssicherheit.SKBvManu.ToDecimal();
            result.STA_TotalScore = betriebssicherheit.SKBeAuto.ToDecimal();
            result.STA_PeakScore = betriebssicherheit.SZBeAuto.ToDecimal();
            result.STA_MeanScore = betriebssicherheit.SKBvAuto.ToDecimal();

            m_valvariaModel.SectionStat.Add(result);

            return result;
        }

        /// <summary>
        /// Node counterpart of the section overloads. The values are mapped the same way, but rows
        /// go into NodeStat. This overload is public while its siblings are internal.
        /// </summary>
        public NODSTAT CreateNodeStatistics(KlassifizierungType klassifizierung, KDichtheitType dichtheit, NODINSP inspection)
        {
            if (dichtheit == null)
            {
                return null;
            }

            NODSTAT result = new NODSTAT();

            result.STA_PK = Guid.NewGuid();
            result.STA_Inspection_FK = inspection.INS_PK;
            result.STA_Type = "HYD";
            result.STA_DefectGrade = klassifizierung.MaxSZeAuto.ToDecimal();
            result.STA_HighestGrade = klassifizierung.MaxSKeAuto.ToDecimal();
            result.STA_AverageGrade = dichtheit.SKDvAuto.ToDecimal();
            result.STA_ManualGrade = dichtheit.SKDvManu.ToDecimal();
            result.STA_TotalScore = dichtheit.SKDeAuto.ToDecimal();
            result.STA_PeakScore = dichtheit.SZDeAuto.ToDecimal();
            result.STA_MeanScore = dichtheit.SKDvAuto.ToDecimal();

            // Node rows are kept apart from section rows and go only into NodeStat.
            m_valvariaModel.NodeStat.Add(result);

            return result;
        }

        internal NODSTAT CreateNodeStatistics(KlassifizierungType klassifizierung, KStandsicherheitType standsicherheit, NODINSP inspection)
        {
            if (standsicherheit == null)
            {
                return null;
            }

            NODSTAT result = new NODSTAT();

            result.STA_PK = Guid.NewGuid();
            result.STA_Inspection_FK = inspection.INS_PK;
            // "STR" node row, built from the same structural fields as the section version.
            result.STA_Type = "STR";
            result.STA_DefectGrade = klassifizierung.MaxSZeAuto.ToDecimal();
            result.STA_HighestGrade = klassifizierung.MaxSKeAuto.ToDecimal();
            result.STA_AverageGrade = standsicherheit.SKSvAuto.ToDecimal();
            result.STA_ManualGrade = standsicherheit.SKSvManu.ToDecimal();
            result.STA_TotalScore = standsicherheit.SKSeAuto.ToDecimal();
            result.STA_PeakScore = standsicherheit.SZSeAuto.ToDecimal();
            result.STA_MeanScore = standsicherheit.SKSvAuto.ToDecimal();

            m_valvariaModel.NodeStat.Add(result);

            return result;
        }

        internal NODSTAT CreateNodeStatistics(KlassifizierungType klassifizierung, KBetriebssicherheitType betriebssicherheit, NODINSP inspection)
        {
            if (betriebssicherheit == null)
            {
                return null;
            }

            NODSTAT result = new NODSTAT();

            result.STA_PK = Guid.NewGuid();
            result.STA_Inspection_FK = inspection.INS_PK;
            // "OPE" node row, built from the same operational fields as the section version.
            result.STA_Type = "OPE";
            result.STA_DefectGrade = klassifizierung.MaxSZeAuto.ToDecimal();
            result.STA_HighestGrade = klassifizierung.MaxSKeAuto.ToDecimal();
            result.STA_AverageGrade = betriebssicherheit.SKBvAuto.ToDecimal();
            result.STA_ManualGrade = betriebssicherheit.SKBvManu.ToDecimal();
            result.STA_TotalScore = betriebssicherheit.SKBeAuto.ToDecimal();
            result.STA_PeakScore = betriebssicherheit.SZBeAuto.ToDecimal();
            result.STA_MeanScore = betriebssicherheit.SKBvAuto.ToDecimal();

            m_valvariaModel.NodeStat.Add(result);

            return result;
        }
    }
}

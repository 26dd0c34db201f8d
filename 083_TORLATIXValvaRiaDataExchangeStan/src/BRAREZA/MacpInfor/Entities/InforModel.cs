/*
 * Describes the tables of the Infor database as classes. InforModel holds one list per table, each
 * named through PacpName by one of its table-name constants. The row classes map each property to
 * an upper-case or named column. DataRowToStandardModelConverter fills these objects from rows by
 * reflection, and BrarezaStandardModelToSqlConverter turns each non-empty list into one INSERT per
 * item. The Valid_ tables all share the Value and Abbreviation shape that GetAbbreviationValue
 * searches.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
// ReSharper disable InconsistentNaming

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.MacpInfor.Entities
{
    public class InforModel
    {
        /// <summary>
        /// The attributes below reuse these constants, so each property and its table name are the
        /// same string.
        /// </summary>
        public const string InforInspectionTableName = "Infor_MH_Inspection_Project";
        public const string InfoTableName = "INFO";
        public const string InforPipesTableName = "Infor_Pipes";
        public const string InforOperatorsTableName = "Infor_Operator";
        public const string InforValidMHPurposesTableName = "Valid_MH_Purposes";
        public const string InforValidPreCleaningTableName = "Valid_Pre-Cleaning";
        public const string InforValidWeatherTableName = "Valid_Weather";
        public const string InforValidMHPotentialRunoffTableName = "Valid_MH_Potential_Runoff";
        public const string InforValidMHInspectionStatusTableName = "Valid_MH_Inspection_Status";
        public const string InforValidEvidenceSurchargeTableName = "Valid_CI_EOS";
        public const string InforValidInspectionLevelTableName = "Valid_Inspection_Level";

        [PacpName(InforInspectionTableName)]
        public List<InforInspection> InforInspections { get; set; }
        [PacpName(InforPipesTableName)]
        public List<InforPipe> InforPipes { get; set; }
        [PacpName(InforOperatorsTableName)]
        public List<InforOperator> InforOperators { get; set; }
        /// <summary>
        /// The seven valid-value lists share InforValidTable; GetAbbreviationValue maps a value to
        /// its abbreviation in any of them.
        /// </summary>
        [PacpName(InforValidMHPurposesTableName)]
        public List<InforValidTable> InforValidMHPurposes { get; set; }
        [PacpName(InforValidPreCleaningTableName)]
        public List<InforValidTable> InforValidPreCleaning { get; set; }
        [PacpName(InforValidWeatherTableName)]
        public List<InforValidTable> InforValidWeather { get; set; }
        [PacpName(InforValidMHPotentialRunoffTableName)]
        public List<InforValidTable> InforValidMHPotentialRunoff { get; set; }
        [PacpName(InforValidMHInspectionStatusTableName)]
        public List<InforValidTable> InforValidMHInspectionStatus { get; set; }
        [PacpName(InforValidEvidenceSurchargeTableName)]
        public List<InforValidTable> InforValidEvidenceSurcharge { get; set; }
        [PacpName(InforValidInspectionLevelTableName)]
        public List<InforValidTable> InforValidInspectionLevel { get; set; }

        /// <summary>
        /// This property has no PacpName, so the converters use the name Country itself.
        /// </summary>
        public string Country { get; set; }
    }

    /// <summary>
    /// Every column here is text, so the SQL converter writes each non-empty value as a quoted
    /// string.
    /// </summary>
    public class InforOperator
    {
        [PacpName("CERTNO")]
        public string Certno { get; set; }

        [PacpName("CERTTYPE")]
        public string Certtype { get; set; }

        [PacpName("CODE")]
        public string Code { get; set; }

        [PacpName("CREWLEAD")]
        public string Crewlead { get; set; }

        [PacpName("FIRSTNAME")]
        public string Firstname { get; set; }

        [PacpName("LASTNAME")]
        public string Lastname { get; set; }

        [PacpName("NAME")]
        public string Name { get; set; }

        [PacpName("OPERGROUP")]
        public string Opergroup { get; set; }
    }

    /// <summary>
    /// The numeric columns are not nullable. A DBNull in a row leaves them at 0, and since 0
    /// formats as "0", which is not empty, the export writes it as '0' rather than leaving the
    /// column out.
    /// </summary>
    public class InforPipe
    {
        [PacpName("COMPKEY")]
        public long Compkey { get; set; }

        [PacpName("INSPKEY")]
        public long Inspkey { get; set; }

        [PacpName("DIAM")]
        public decimal Diam { get; set; }

        [PacpName("DNDEPTH")]
        public decimal Dndepth { get; set; }

        [PacpName("FROMID")]
        public string Fromid { get; set; }

        [PacpName("HEIGHT")]
        public decimal Height { get; set; }

        [PacpName("INOUT")]
        public string Inout { get; set; }

        [PacpName("MATERIAL")]
        public string Material { get; set; }

        [PacpName("SHAPE")]
        public string Shape { get; set; }

        [PacpName("TOID")]
        public string Toid { get; set; }

        [PacpName("UPDEPTH")]
        public decimal Updepth { get; set; }
    }

    /// <summary>
    /// GetAbbreviationValue matches Value ignoring case and returns Abbreviation.
    /// </summary>
    public class InforValidTable
    {
        [PacpName("Value")]
        public string Value { get; set; }

        [PacpName("Abbreviation")]
        public string Abbreviation { get; set; }
    }
}

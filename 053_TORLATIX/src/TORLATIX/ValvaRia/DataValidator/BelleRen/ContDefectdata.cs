/*
 * Holds one continuous-defect observation and the values derived for it, and exposes them by
 * position or by name so they can be written as extra result columns. ALL_PROPERTIES gives the
 * column names. The PROPERTY_INDEX_ constants give each name's position. GetPropertyIndex turns a
 * name into a position, and GetPropertyValue turns a position into a value, so the list, the
 * constants and the switch must stay in the same order. The seven string parameters share one
 * backing array. IsAnyChange, IsInSequence and IsInvalid are computed from other members rather
 * than stored.
 */
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataValidator.BelleRen
{
    /// <summary>
    /// Wrapper for CONTDefect-Customerinfos data that is collected by ValvaRia in adition to normal assessment data
    /// Allows calculation of additional values, like sequence lenghts
    /// ... not very nice, but works.
    /// </summary>
    public class ContDefectData
    {
        #region Constants

        /// <summary>
        /// Suffix of a table name that marks a data record as continuous-defect data; the provider
        /// checks it with EndsWith.
        /// </summary>
        public const string TABLE_IDENTIFIER = "~CD";
        /// <summary>
        /// Evaluates to 19, which is the number of entries in ALL_PROPERTIES.
        /// </summary>
        public const int PROPERTY_COUNT = 5 + 7 + 7; //added items + datarecord property count + param count

        #region PROPERTY_INDEXEN

        /// <summary>
        /// Any index outside 0..ALL_PROPERTIES.Length-1 gives an empty string instead of throwing.
        /// </summary>
        public static string GetPropertyName(int i)
        {
            if ((i < 0) || (i > ALL_PROPERTIES.Length -1))
                return String.Empty;
            return ALL_PROPERTIES[i];
        }

        /// <summary>
        /// Tries an exact match first and then a case-insensitive scan, returning the first
        /// position found or -1. For example, "obs~cd_length" fails the exact match, matches in the
        /// scan, and gives 11.
        /// </summary>
        public static int GetPropertyIndex(string name)
        {
            int result = -1;
            if (ALL_PROPERTIES.Contains(name))
                result = ALL_PROPERTIES.ToList().IndexOf(name);
            else
            {
                for (int curIndex = 0; curIndex < ALL_PROPERTIES.Length; curIndex++)
                {
                    if (ALL_PROPERTIES[curIndex].ToUpperInvariant() == name.ToUpperInvariant())
                    {
                        result = curIndex;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Position in this array is the property index. Entry 0 must stay SequenceNumber and entry
        /// 18 must stay IsAnyChange so that the constants below and the switch in GetPropertyValue
        /// keep resolving to the right values.
        /// </summary>
        public static string[] ALL_PROPERTIES =
        {
            //added items
            "OBS~CD_SequenceNumber",
            "OBS~CD_Number",
            "OBS~CD_IsStart",
            "OBS~CD_IsChange",
            "OBS~CD_IsEnd",
            "OBS~CD_HasStart",
            "OBS~CD_HasChange",
            "OBS~CD_HasEnd",
            "OBS~CD_StartDistance",
            "OBS~CD_DistanceInCD",
            "OBS~CD_EndDistance",
            "OBS~CD_Length",
            "OBS~CD_PK",
            "OBS~CD_IsInvalid",
            "OBS~CD_IsInSequence",
            "OBS~CD_IsOpCodeChange",
            "OBS~CD_IsClockPosChange",
            "OBS~CD_IsQuantChange",
            "OBS~CD_IsAnyChange"
            
        };
        public const int PROPERTY_INDEX_SequenceNumber = 0;
        public const int PROPERTY_INDEX_Number = 1;
        public const int PROPERTY_INDEX_IsStart = 2;
        public const int PROPERTY_INDEX_IsChange = 3;
        public const int PROPERTY_INDEX_IsEnd = 4;
        public const int PROPERTY_INDEX_HasStart = 5;
        public const int PROPERTY_INDEX_HasChange = 6;
        public const int PROPERTY_INDEX_HasEnd = 7;
        public const int PROPERTY_INDEX_StartDistance = 8;
        public const int PROPERTY_INDEX_DistanceInCD = 9;
        public const int PROPERTY_INDEX_EndDistance = 10;
        public const int PROPERTY_INDEX_Length = 11;
        /// <summary>
        /// Position 12 holds the name "OBS~CD_PK", and GetPropertyValue returns ObservationKey for
        /// it.
        /// </summary>
        public const int PROPERTY_INDEX_ObservationKey = 12;
        public const int PROPERTY_INDEX_IsInvalid = 13;
        public const int PROPERTY_INDEX_IsInSequence = 14;
        public const int PROPERTY_INDEX_IsOpCodeChange = 15;
        public const int PROPERTY_INDEX_IsClockPosChange = 16;
        public const int PROPERTY_INDEX_IsQuantChange = 17;
        public const int PROPERTY_INDEX_IsAnyChange = 18;

        /// <summary>
        /// Boxes the member selected by the index. Any index without a case, including the -1 that
        /// GetPropertyIndex returns for an unknown name, yields null.
        /// </summary>
        public object GetPropertyValue(int i)
        {
            object result = null;
            switch (i)
            {
                case PROPERTY_INDEX_SequenceNumber:
                    result = this.SequenceNumber;
                    break;
                case PROPERTY_INDEX_Number:
                    result = this.Number;
                    break;
                case PROPERTY_INDEX_IsStart:
                    result = this.IsStart;
                    break;
                case PROPERTY_INDEX_IsChange:
                    result = this.IsChange;
                    break;
                case PROPERTY_INDEX_IsEnd:
                    result = this.IsEnd;
                    break;
                case PROPERTY_INDEX_HasStart:
                    result = this.HasStart;
                    break;
                case PROPERTY_INDEX_HasChange:
                    result = this.HasChange;
                    break;
                case PROPERTY_INDEX_HasEnd:
                    result = this.HasEnd;
                    break;
                case PROPERTY_INDEX_StartDistance:
                    result = this.StartDistance;
                    break;
                case PROPERTY_INDEX_DistanceInCD:
                    result = this.DistanceInCD;
                    break;
                case PROPERTY_INDEX_EndDistance:
                    result = this.EndDistance;
                    break;
                case PROPERTY_INDEX_Length:
                    result = this.Length;
                    break;
                case PROPERTY_INDEX_ObservationKey:
                    result = this.ObservationKey;
                    break;
                case PROPERTY_INDEX_IsInvalid:
                    result = this.IsInvalid;
                    break;
                case PROPERTY_INDEX_IsInSequence:
                    result = this.IsInSequence;
                    break;
                case PROPERTY_INDEX_IsOpCodeChange:
                    result = this.IsOpCodeChange;
                    break;
                case PROPERTY_INDEX_IsClockPosChange:
                    result = this.IsClockPosChange;
                    break;
                case PROPERTY_INDEX_IsQuantChange:
                    result = this.IsQuantChange;
                    break;
                case PROPERTY_INDEX_IsAnyChange:
                    result = this.IsAnyChange;
                    break;

            }
            return result;
        }

        #endregion

        #endregion

        #region Properties changes

        /// <summary>
        /// Slot 0 backs Param_OpCode, slots 1–3 back Q1–Q3 and slots 4–6 back O1–O3. Their getters
        /// turn an unset slot into an empty string, so comparing with Equals never meets a null.
        /// </summary>
        private string[] m_paramValues = new string[7];
        public bool IsOpCodeChange { get; set; }
        public bool IsClockPosChange { get; set; }
        public bool IsQuantChange { get; set; }
        /// <summary>
        /// True as soon as any one of the three change flags stored on the instance is set.
        /// </summary>
        public bool IsAnyChange { get { return (this.IsOpCodeChange || this.IsClockPosChange || IsQuantChange); } }
        #endregion

        #region Additional properties (for ValvaRia contdefect data)

        public string Param_OpCode
        {
            get { return m_paramValues[0] ?? String.Empty; }
            set { m_paramValues[0] = value; }
        }

        /// <summary>
        /// Clock positions and C values are nullable and kept outside the array, so "not read"
        /// stays distinct from zero when neighbours are compared.
        /// </summary>
        public int? Param_ClockPos1 { get; set; }
        public int? Param_ClockPos2 { get; set; }
        public decimal? Param_C1Value { get; set; }
        public decimal? Param_C2Value { get; set; }
        public string Param_Q1Value
        {
            get { return m_paramValues[1] ?? String.Empty; }
            set { m_paramValues[1] = value; }
        }

        public string Param_Q2Value
        {
            get { return m_paramValues[2] ?? String.Empty; }
            set { m_paramValues[2] = value; }
        }

        public string Param_Q3Value
        {
            get { return m_paramValues[3] ?? String.Empty; }
            set { m_paramValues[3] = value; }
        }
        public string Param_O1Value
        {
            get { return m_paramValues[4] ?? String.Empty; }
            set { m_paramValues[4] = value; }
        }

        public string Param_O2Value
        {
            get { return m_paramValues[5] ?? String.Empty; }
            set { m_paramValues[5] = value; }
        }

        public string Param_O3Value
        {
            get { return m_paramValues[6] ?? String.Empty; }
            set { m_paramValues[6] = value; }
        }
        #endregion

        public Guid ObservationKey { get; set; }
        public Guid InspectionKey { get; set; }

        public double ObservationDistance { get; set; }
        public int ObservationOrder { get; set; }

        public int SequenceNumber { get; set; }
        public string Number { get; set; }
        /// <summary>
        /// True only when Number parses as an integer equal to SequenceNumber. For example, Number
        /// "3" or "03" with SequenceNumber 3 gives true, while "A3" or a null Number gives false.
        /// </summary>
        public bool IsInSequence 
        { get
            {
                int i = 0;
                return (int.TryParse(this.Number, out i)) && (i == SequenceNumber);
            }
        }
        public bool IsStart { get; set; }
        public bool IsChange { get; set; }
        public bool IsEnd { get; set; }
        /// <summary>
        /// Set when the observation carried none of the start, change or end markers.
        /// </summary>
        public bool IsInvalid { get { return (!IsStart && !IsChange && !IsEnd); } }
        public bool HasStart { get; set; }
        public bool HasChange { get; set; }
        public bool HasEnd { get; set; }
        /// <summary>
        /// Left null until the observation is linked to a start; EndDistance also stays null when
        /// no matching end exists.
        /// </summary>
        public double? StartDistance { get; set; }
        public double? DistanceInCD { get; set; }
        public double? EndDistance { get; set; }
        public double? Length { get; set; }
    }
}

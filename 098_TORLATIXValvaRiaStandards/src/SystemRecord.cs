/*
 * Holds a rating record that adds five system-level decimal totals to the fields inherited from
 * RatingRecord, and exposes all of them to COM callers through one string-keyed indexer. The
 * indexer uppercases the key and looks it up in a lazily built static map from key name to case
 * number. It then switches on that number to read or write one field. Reads of an unknown key
 * return null, and writes to one are dropped. Writes through the indexer go through
 * CoreLib.ToDecimal, while the internal properties at the end assign the five system fields
 * directly, without that conversion.
 */
namespace TORLATIX.ValvaRia.Standards
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The fixed Guid sets the class identity seen by COM, and ClassInterfaceType.None means COM
    /// clients reach the class only through the interfaces it implements, not through an
    /// automatically generated class interface.
    /// </summary>
    [Guid("E5339114-ABBA-43f8-97DA-47802C699A2A"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class SystemRecord : RatingRecord, ISystemRecord, IRatingRecord
    {
        /// <summary>
        /// Maps key names to case numbers for the getter. It is created on the first read and then
        /// shared by every instance, and the setter keeps its own map with the same 21 entries in
        /// the next field.
        /// </summary>
        private static Dictionary<string, int> s_getKeyMap;
        private static Dictionary<string, int> s_setKeyMap;

        /// <summary>
        /// These five fields are the only state this class adds. The indexer reaches them under the
        /// keys S_DISTCOUNT, S_DISTANCE, S_POINTSUM, S_POINTRAT and S_GRADE, in that order.
        /// </summary>
        private decimal m_sysSumCount;
        private decimal m_sysSumLength;
        private decimal m_sysSumScore;
        private decimal m_sysRatPoints;
        private decimal m_sysRatGrade;

        /// <summary>
        /// A new record starts with all five system values at zero, and the inherited fields are
        /// left as the base constructor sets them.
        /// </summary>
        public SystemRecord()
        {
            this.m_sysSumCount = 0M;
            this.m_sysSumLength = 0M;
            this.m_sysSumScore = 0M;
            this.m_sysRatPoints = 0M;
            this.m_sysRatGrade = 0M;
        }

        /// <summary>
        /// Gives access by name without regard to case, so "rpoints", "RPoints" and "RPOINTS" all
        /// reach the same field. Twenty-one names map to seventeen distinct fields, because keys 4
        /// to 7 are aliases of keys 0 to 3.
        /// </summary>
        public override object this[string id]
        {
            get
            {
                string str = id.ToUpperInvariant();
                if (str != null)
                {
                    int keyNumber;
                    if (s_getKeyMap == null)
                    {
                        // The initial capacity of 0x15, which is 21, equals the number of keys
                        // added below, so the map is filled without growing.
                        Dictionary<string, int> dictionary = new Dictionary<string, int>(0x15);
                        dictionary.Add("RPOINTS", 0);
                        dictionary.Add("GRADE", 1);
                        dictionary.Add("RPOINTSC", 2);
                        dictionary.Add("GRADEC", 3);
                        dictionary.Add("SPOINTS", 4);
                        dictionary.Add("SGRADE", 5);
                        dictionary.Add("SPOINTSC", 6);
                        dictionary.Add("SGRADEC", 7);
                        dictionary.Add("RSPOINTS", 8);
                        dictionary.Add("RSGRADE", 9);
                        dictionary.Add("RSPOINTSC", 10);
                        dictionary.Add("RSGRADEC", 11);
                        dictionary.Add("LPOINTS", 12);
                        dictionary.Add("LGRADE", 13);
                        dictionary.Add("LPOINTSC", 14);
                        dictionary.Add("LGRADEC", 15);
                        dictionary.Add("S_DISTCOUNT", 0x10);
                        dictionary.Add("S_DISTANCE", 0x11);
                        dictionary.Add("S_POINTSUM", 0x12);
                        dictionary.Add("S_POINTRAT", 0x13);
                        dictionary.Add("S_GRADE", 20);
                        s_getKeyMap = dictionary;
                    }
                    // A key missing from the map skips the switch and falls through to the final
                    // return null. A recognised key never reaches that line, since every number
                    // from 0 to 20 in the map has a case.
                    if (s_getKeyMap.TryGetValue(str, out keyNumber))
                    {
                        switch (keyNumber)
                        {
                            // The keys numbered 0 to 3 and 4 to 7 name the same four fields in the
                            // same order: points, grade, points count, grade count.
                            case 0:
                            case 4:
                                return this.m_Score;

                            case 1:
                            case 5:
                                return this.m_Grade;

                            case 2:
                            case 6:
                                return this.m_ScoreCount;

                            case 3:
                            case 7:
                                return this.m_GradeCount;

                            // Keys 8 to 11 read the inherited fields with the S suffix, again in
                            // the order points, grade, points count, grade count. Keys 12 to 15 do
                            // the same for the O-suffixed fields, under names starting with L.
                            case 8:
                                return this.m_ScoreS;

                            case 9:
                                return this.m_GradeS;

                            case 10:
                                return this.m_ScoreCountS;

                            case 11:
                                return this.m_GradeCountS;

                            case 12:
                                return this.m_ScoreO;

                            case 13:
                                return this.m_GradeO;

                            case 14:
                                return this.m_ScoreCountO;

                            case 15:
                                return this.m_GradeCountO;

                            // Keys 0x10 to 20 (16 to 20 in decimal) return the system fields
                            // declared in this class, boxed as decimal.
                            case 0x10:
                                return this.m_sysSumCount;

                            case 0x11:
                                return this.m_sysSumLength;

                            case 0x12:
                                return this.m_sysSumScore;

                            case 0x13:
                                return this.m_sysRatPoints;

                            case 20:
                                return this.m_sysRatGrade;
                        }
                    }
                }
                return null;
            }
            set
            {
                // Uses the same normalisation as the getter, so a value written under "s_grade"
                // can be read back as "S_GRADE".
                string str = id.ToUpperInvariant();
                if (str != null)
                {
                    int keyNumber;
                    // This map is built separately from the getter's even though the entries
                    // match, so the first write does not depend on an earlier read having created
                    // s_getKeyMap.
                    if (s_setKeyMap == null)
                    {
                        Dictionary<string, int> dictionary = new Dictionary<string, int>(0x15);
                        dictionary.Add("RPOINTS", 0);
                        dictionary.Add("GRADE", 1);
                        dictionary.Add("RPOINTSC", 2);
                        dictionary.Add("GRADEC", 3);
                        dictionary.Add("SPOINTS", 4);
                        dictionary.Add("SGRADE", 5);
                        dictionary.Add("SPOINTSC", 6);
                        dictionary.Add("SGRADEC", 7);
                        dictionary.Add("RSPOINTS", 8);
                        dictionary.Add("RSGRADE", 9);
                        dictionary.Add("RSPOINTSC", 10);
                        dictionary.Add("RSGRADEC", 11);
                        dictionary.Add("LPOINTS", 12);
                        dictionary.Add("LGRADE", 13);
                        dictionary.Add("LPOINTSC", 14);
                        dictionary.Add("LGRADEC", 15);
                        dictionary.Add("S_DISTCOUNT", 0x10);
                        dictionary.Add("S_DISTANCE", 0x11);
                        dictionary.Add("S_POINTSUM", 0x12);
                        dictionary.Add("S_POINTRAT", 0x13);
                        dictionary.Add("S_GRADE", 20);
                        s_setKeyMap = dictionary;
                    }
                    // An unrecognised key leaves the record unchanged and raises nothing, so a
                    // misspelt name on a write is lost silently.
                    if (s_setKeyMap.TryGetValue(str, out keyNumber))
                    {
                        switch (keyNumber)
                        {
                            // As in the getter, SPOINTS and RPOINTS write the same field, so
                            // setting "SPOINTS" and then reading "RPOINTS" returns the newly
                            // converted value. The same pairing holds for the three cases below.
                            case 0:
                            case 4:
                                // Every case converts the incoming object with the same
                                // CoreLib.ToDecimal call and the same arguments 4 and 0M, so all
                                // 21 keys store values under one conversion rule.
                                this.m_Score = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0M);
                                return;

                            case 1:
                            case 5:
                                this.m_Grade = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0M);
                                return;

                            case 2:
                            case 6:
                                this.m_ScoreCount = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0M);
                                return;

                            case 3:
                            case 7:
                                this.m_GradeCount = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0M);
                                return;

                            case 8:
                                this.m_ScoreS = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0M);
                                return;

                            case 9:
                                this.m_GradeS = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0M);
                                return;

                            case 10:
                                this.m_ScoreCountS = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0M);
                                return;

                            case 11:
                                this.m_GradeCountS = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0M);
                                return;

                            case 12:
                                this.m_ScoreO = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0M);
                                return;

                            case 13:
                                this.m_GradeO = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0M);
                                return;

                            case 14:
                                this.m_ScoreCountO = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0M);
                                return;

                            case 15:
                                this.m_GradeCountO = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0M);
                                return;

                            // These five cases write the fields declared in this class, and the
                            // converted value replaces the previous total rather than adding to
                            // it.
                            case 0x10:
                                this.m_sysSumCount = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0M);
                                return;

                            case 0x11:
                                this.m_sysSumLength = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0M);
                                return;

                            case 0x12:
                                this.m_sysSumScore = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0M);
                                return;

                            case 0x13:
                                this.m_sysRatPoints = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0M);
                                return;

                            case 20:
                                this.m_sysRatGrade = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0M);
                                return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The internal properties below give code in the same assembly typed access to the system
        /// fields. Unlike the indexer, they store the decimal as given, with no CoreLib.ToDecimal
        /// conversion.
        /// </summary>
        internal decimal SysSumCount
        {
            get
            {
                return this.m_sysSumCount;
            }
            set
            {
                this.m_sysSumCount = value;
            }
        }

        internal decimal SysSumLength
        {
            get
            {
                return this.m_sysSumLength;
            }
            set
            {
                this.m_sysSumLength = value;
            }
        }

        internal decimal SysSumScore
        {
            get
            {
                return this.m_sysSumScore;
            }
            set
            {
                this.m_sysSumScore = value;
            }
        }

        internal decimal SysRatPoints
        {
            get
            {
                return this.m_sysRatPoints;
            }
            set
            {
                this.m_sysRatPoints = value;
            }
        }

        /// <summary>
        /// Holds the same value that is read and written through the S_GRADE key of the indexer.
        /// </summary>
        internal decimal SysRatGrade
        {
            get
            {
                return this.m_sysRatGrade;
            }
            set
            {
                this.m_sysRatGrade = value;
            }
        }
    }
}

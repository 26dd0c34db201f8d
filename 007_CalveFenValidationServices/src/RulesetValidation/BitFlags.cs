/*
 * Translates named or numeric flag references into single-bit masks and tests them against a
 * stored flag word. A static table maps uppercase "TABLE.~NAME" keys to 1-based bit positions and
 * is filled once when the class is first touched. GetBitFlagNumber resolves a column name plus a
 * value, which is either a short number, a table symbol or a longer numeric string, to a position.
 * BitMask turns that position into a long mask, and IsBitFlagOn ANDs the mask with the incoming
 * flag value. Any input that resolves to position zero or below yields a mask of 0, which
 * IsBitFlagOn reports as off.
 */
using System;
using System.Collections.Generic;

namespace CalveFen.Validation.Services.RulesetValidation
{
    /// <summary>
    /// Holds no instance state; every member works on the one shared lookup table, so results
    /// depend only on the table contents and the arguments.
    /// </summary>
    internal static class BitFlags
    {
        /// <summary>
        /// Keys are stored already uppercased because the dictionary uses the default
        /// case-sensitive comparer; GetBitFlagNumber uppercases its lookup key to match. Values are
        /// 1-based bit positions, not masks.
        /// </summary>
        static readonly Dictionary<string, int> m_bitFlagConstants;

        /// <summary>
        /// The CLR runs a static constructor once, before the first call to IsBitFlagOn or
        /// GetBitFlagNumber, so the table is always filled before any lookup. If it throws, the
        /// type stays unusable.
        /// </summary>
        static BitFlags()
        {
            m_bitFlagConstants = new Dictionary<string, int>();

            // Filling the table here keeps all lookups read-only afterwards.
            InitializeBitFlagConstants();
        }

        /// <summary>
        /// Registers every known symbol with its bit position. Each key must be unique:
        /// Dictionary.Add throws on a duplicate, which would abort type initialisation.
        /// </summary>
        private static void InitializeBitFlagConstants()
        {
            // Guards against filling twice. Calling this again after the constructor would
            // otherwise hit duplicate keys on the first Add.
            if (m_bitFlagConstants.Count > 0)
            {
                return;
            }

            // Positions are numbered per table prefix, so the same number means a different flag
            // under a different prefix. For example, "JOB_CONDITION.~FLUSH" and
            // "JV_CONTROL.~SHORTLINER" both map to position 2.
            m_bitFlagConstants.Add("PRJ_CONTROL.~GROUP", 1);
            m_bitFlagConstants.Add("JOB_CONDITION.~CLEAN", 1);
            m_bitFlagConstants.Add("JOB_CONDITION.~FLUSH", 2);
            m_bitFlagConstants.Add("JOB_CONDITION.~SUCTION", 3);
            m_bitFlagConstants.Add("JOB_CONDITION.~REHAB", 4);
            m_bitFlagConstants.Add("JOB_CONDITION.~VERIFY", 5);
            m_bitFlagConstants.Add("JOB_CONDITION.~COMPLETE", 6);
            m_bitFlagConstants.Add("JOB_INVOICE.~ISSUBSCRIPTION", 1);
            m_bitFlagConstants.Add("JOB_INVOICE.~FIXATION", 2);
            m_bitFlagConstants.Add("JOB_INVOICE.~SEPARATEINVOICE", 3);
            m_bitFlagConstants.Add("JV_CONTROL.~KATE_EDS", 1);
            m_bitFlagConstants.Add("JV_CONTROL.~SHORTLINER", 2);
            m_bitFlagConstants.Add("JV_CONTROL.~SATROBO", 3);
            m_bitFlagConstants.Add("JV_CONTROL.~QUICKLOCK", 4);
            m_bitFlagConstants.Add("JV_CONTROL.~ATMOSPHERE", 5);
            m_bitFlagConstants.Add("JV_CONTROL.~DRAINAGE", 6);
            m_bitFlagConstants.Add("JV_CONTROL.~CLEANINGBEFORE", 7);
            m_bitFlagConstants.Add("JV_CONTROL.~CLEANINGAFTER", 8);
            m_bitFlagConstants.Add("JV_CONTROL.~GWENTRY", 9);
            m_bitFlagConstants.Add("JV_CONTROL.~TVINSPECTION", 10);
            m_bitFlagConstants.Add("JV_CONTROL.~CALIBARATION", 11);
            m_bitFlagConstants.Add("JV_CONTROL.~WASTEWATERLIBERTY", 12);
            m_bitFlagConstants.Add("JV_CONTROL.~DOMILLCUT", 13);
            m_bitFlagConstants.Add("JV_CONTROL.~PRESEALING", 14);
            m_bitFlagConstants.Add("JV_CONTROL.~TVACCEPTANCE", 15);
            m_bitFlagConstants.Add("JV_CONTROL.~DOLEAKTEST", 16);
            m_bitFlagConstants.Add("JV_CONTROL.~PUTBACKPROBE", 17);
            // POS_CONTROL skips positions 6 and 7; a numeric value of 6 or 7 still produces a mask
            // but matches no named symbol here.
            m_bitFlagConstants.Add("POS_CONTROL.~PICTURE1", 1);
            m_bitFlagConstants.Add("POS_CONTROL.~PICTURE2", 2);
            m_bitFlagConstants.Add("POS_CONTROL.~CLIP", 3);
            m_bitFlagConstants.Add("POS_CONTROL.~CLIP2", 4);
            m_bitFlagConstants.Add("POS_CONTROL.~CLIP3", 5);
            m_bitFlagConstants.Add("POS_CONTROL.~PICTURE3", 8);
            m_bitFlagConstants.Add("POS_CONTROL.~PICTURE4", 9);
            m_bitFlagConstants.Add("POS_CONTROL.~PICTURE5", 10);
            m_bitFlagConstants.Add("POS_CONTROL.~PICTURE6", 11);
            m_bitFlagConstants.Add("POS_CONTROL.~INSTALLPROTOCOL", 12);
            m_bitFlagConstants.Add("POS_CONTROL.~TYPE", 13);
            m_bitFlagConstants.Add("POS_CONTROL.~ISFROMMASSPLANNING", 14);
            m_bitFlagConstants.Add("POS_CONTROL.~HASPROTOCOLS", 15);
            m_bitFlagConstants.Add("COST_CONTROL.~DOMILLCUT", 1);
            m_bitFlagConstants.Add("COST_CONTROL.~GWENTRY", 2);
            m_bitFlagConstants.Add("COST_CONTROL.~PACKINGOK", 3);
            m_bitFlagConstants.Add("COST_CONTROL.~PREPARESOIL", 4);
            m_bitFlagConstants.Add("COST_CONTROL.~MANUFACTURERRESIN", 5);
            m_bitFlagConstants.Add("COST_CONTROL.~DOUVCHECK", 6);
            m_bitFlagConstants.Add("COST_CONTROL.~CALIBRATION", 7);
            m_bitFlagConstants.Add("COST_CONTROL.~DISPOSECONDENSATE", 8);
            m_bitFlagConstants.Add("COST_CONTROL.~VISUALINSPECTION", 9);
            m_bitFlagConstants.Add("COST_CONTROL.~FIXPOINTS", 10);
            m_bitFlagConstants.Add("COST_CONTROL.~PACKAGEINTACT", 11);
            m_bitFlagConstants.Add("COST_CONTROL.~REPAIRDEFECTS", 12);
            m_bitFlagConstants.Add("COST_CONTROL.~REPAIRCORROSION", 13);
            m_bitFlagConstants.Add("COST_CONTROL.~WATERSATURATION", 14);
            m_bitFlagConstants.Add("COST_CONTROL.~BONDINGBRIDGE", 15);
            m_bitFlagConstants.Add("COST_CONTROL.~LIGHTBACKGND", 16);
            m_bitFlagConstants.Add("COST_CONTROL.~DOAFTERCARE", 17);
            m_bitFlagConstants.Add("COST_CONTROL.~TENSILESTRENGTH", 18);
            m_bitFlagConstants.Add("COST_CONTROL.~DOGRINDING", 19);
            // The JR_CONTROL entries repeat the JV_CONTROL names and positions one for one, so
            // both prefixes resolve the same suffix to the same bit.
            m_bitFlagConstants.Add("JR_CONTROL.~KATE_EDS", 1);
            m_bitFlagConstants.Add("JR_CONTROL.~SHORTLINER", 2);
            m_bitFlagConstants.Add("JR_CONTROL.~SATROBO", 3);
            m_bitFlagConstants.Add("JR_CONTROL.~QUICKLOCK", 4);
            m_bitFlagConstants.Add("JR_CONTROL.~ATMOSPHERE", 5);
            m_bitFlagConstants.Add("JR_CONTROL.~DRAINAGE", 6);
            m_bitFlagConstants.Add("JR_CONTROL.~CLEANINGBEFORE", 7);
            m_bitFlagConstants.Add("JR_CONTROL.~CLEANINGAFTER", 8);
            m_bitFlagConstants.Add("JR_CONTROL.~GWENTRY", 9);
            m_bitFlagConstants.Add("JR_CONTROL.~TVINSPECTION", 10);
            m_bitFlagConstants.Add("JR_CONTROL.~CALIBARATION", 11);
            m_bitFlagConstants.Add("JR_CONTROL.~WASTEWATERLIBERTY", 12);
            m_bitFlagConstants.Add("JR_CONTROL.~DOMILLCUT", 13);
            m_bitFlagConstants.Add("JR_CONTROL.~PRESEALING", 14);
            m_bitFlagConstants.Add("JR_CONTROL.~TVACCEPTANCE", 15);
            m_bitFlagConstants.Add("JR_CONTROL.~DOLEAKTEST", 16);
            m_bitFlagConstants.Add("JR_CONTROL.~PUTBACKPROBE", 17);
            m_bitFlagConstants.Add("OBJ_CONTROL.~HASSCANS", 1);
            m_bitFlagConstants.Add("OBJ_CONTROL.~HASVIDEO", 2);
            m_bitFlagConstants.Add("OBJ_CONTROL.~HASMEASUREMENT", 3);
            m_bitFlagConstants.Add("OBJ_CONTROL.~HASSAT", 4);
            m_bitFlagConstants.Add("OBJ_CONTROL.~HASMHPROTOCOL", 5);
            m_bitFlagConstants.Add("OBJ_CONTROL.~HASCOMBINEDORABANDONED", 6);
            m_bitFlagConstants.Add("OBJ_CONTROL.~HASMULTIINSPECTIONS", 7);
            m_bitFlagConstants.Add("OBJ_CONTROL.~TOBEINSPECTED", 8);
            m_bitFlagConstants.Add("INS_CONTROL.~ABANDONED", 1);
            m_bitFlagConstants.Add("INS_CONTROL.~COMPLETED", 2);
            m_bitFlagConstants.Add("INS_CONTROL.~COMBINED", 3);
            m_bitFlagConstants.Add("INS_CONTROL.~UNKNOWNLENGTH", 4);
            m_bitFlagConstants.Add("INS_CONTROL.~CCTV", 5);
            m_bitFlagConstants.Add("INS_CONTROL.~LASER", 6);
            m_bitFlagConstants.Add("INS_CONTROL.~SONAR", 7);
            m_bitFlagConstants.Add("INS_CONTROL.~SIDEWALL", 8);
            m_bitFlagConstants.Add("INS_CONTROL.~ZOOM", 9);
            m_bitFlagConstants.Add("INS_CONTROL.~OTHER", 10);
            m_bitFlagConstants.Add("INS_CONTROL.~OLD", 11);
            m_bitFlagConstants.Add("INS_CONTROL.~STARTED", 12);
            // OBS_CONTROL lists positions out of order; only the key matters for lookup, so
            // insertion order has no effect.
            m_bitFlagConstants.Add("OBS_CONTROL.~PICTURE1", 1);
            m_bitFlagConstants.Add("OBS_CONTROL.~PICTURE2", 2);
            m_bitFlagConstants.Add("OBS_CONTROL.~CLIP", 3);
            m_bitFlagConstants.Add("OBS_CONTROL.~OPENCONTDEFECT", 4);
            m_bitFlagConstants.Add("OBS_CONTROL.~SCAN", 5);
            m_bitFlagConstants.Add("OBS_CONTROL.~LASERSCAN", 6);
            m_bitFlagConstants.Add("OBS_CONTROL.~TALLADOR", 7);
            m_bitFlagConstants.Add("OBS_CONTROL.~PICTURE3", 8);
            m_bitFlagConstants.Add("OBS_CONTROL.~PICTURE4", 9);
            m_bitFlagConstants.Add("OBS_CONTROL.~PICTURE5", 10);
            m_bitFlagConstants.Add("OBS_CONTROL.~PICTURE6", 11);
            m_bitFlagConstants.Add("OBS_CONTROL.~SONARSCAN", 12);
            m_bitFlagConstants.Add("OBS_CONTROL.~CLIP2", 13);
            m_bitFlagConstants.Add("OBS_CONTROL.~CLIP3", 14);
            m_bitFlagConstants.Add("MES_CONTROL.~INITIALIZED", 1);
            m_bitFlagConstants.Add("MES_CONTROL.~EXECUTED", 2);
            m_bitFlagConstants.Add("MES_CONTROL.~CANCELLED", 3);
            m_bitFlagConstants.Add("OBJ_SURFACETYPE.~SURFACETYPEASPHALT", 1);
            m_bitFlagConstants.Add("OBJ_SURFACETYPE.~SURFACETYPECPAVEMENT", 2);
            m_bitFlagConstants.Add("OBJ_SURFACETYPE.~SURFACETYPECCOLLAR", 3);
            m_bitFlagConstants.Add("OBJ_SURFACETYPE.~SURFACETYPEGRASSDIRT", 4);
            m_bitFlagConstants.Add("OBJ_SURFACETYPE.~SURFACETYPEGRAVEL", 5);
            m_bitFlagConstants.Add("OBJ_SURFACETYPE.~SURFACETYPEOTHER", 6);
            // NOP_CONDITION skips positions 7 and 8 and runs up to 49, which is beyond 31. This is
            // why masks are built as long rather than int.
            m_bitFlagConstants.Add("NOP_CONDITION.~CONDITION", 1);
            m_bitFlagConstants.Add("NOP_CONDITION.~HASCONE", 2);
            m_bitFlagConstants.Add("NOP_CONDITION.~HASPLATE", 3);
            m_bitFlagConstants.Add("NOP_CONDITION.~HASLANDING", 4);
            m_bitFlagConstants.Add("NOP_CONDITION.~HASMUDFLAP", 5);
            m_bitFlagConstants.Add("NOP_CONDITION.~SCREWED", 6);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPESOLID", 9);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPEVENTED", 10);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPEGASKETED", 11);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPEBOLTED", 12);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPEINNERCOVER", 13);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPELOCKING", 14);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPEHATCHSINGLE", 15);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPEHATCHDOUBLE", 16);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPELAMPHOLE", 17);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERCONDITIONSOUND", 18);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERCONDITIONCRACKED", 19);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERCONDITIONBROKEN", 20);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERCONDITIONCORRODED", 21);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERCONDITIONBOLTSMISSING", 22);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERCONDITIONMISSING", 23);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERCONDITIONRESTRAINTMISSING", 24);
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERCONDITIONRESTRAINTDEFECTIVE", 25);
            m_bitFlagConstants.Add("NOP_CONDITION.~INSERTCONDITIONSOUND", 26);
            m_bitFlagConstants.Add("NOP_CONDITION.~INSERTCONDITIONPOORLYFITTING", 27);
            m_bitFlagConstants.Add("NOP_CONDITION.~INSERTCONDITIONCRACKED", 28);
            m_bitFlagConstants.Add("NOP_CONDITION.~INSERTCONDITIONLEAKING", 29);
            m_bitFlagConstants.Add("NOP_CONDITION.~INSERTCONDITIONINSERTFELL", 30);
            m_bitFlagConstants.Add("NOP_CONDITION.~INSERTCONDITIONCORRODED", 31);
            m_bitFlagConstants.Add("NOP_CONDITION.~RINGCONDITIONSOUND", 32);
            m_bitFlagConstants.Add("NOP_CONDITION.~RINGCONDITIONCRACKED", 33);
            m_bitFlagConstants.Add("NOP_CONDITION.~RINGCONDITIONBROKEN", 34);
            m_bitFlagConstants.Add("NOP_CONDITION.~RINGCONDITIONCORRODED", 35);
            m_bitFlagConstants.Add("NOP_CONDITION.~RINGCONDITIONLEAKING", 36);
            m_bitFlagConstants.Add("NOP_CONDITION.~RINGCONDITIONPOORINSTALL", 37);
            m_bitFlagConstants.Add("NOP_CONDITION.~FRAMECONDITIONSOUND", 38);
            m_bitFlagConstants.Add("NOP_CONDITION.~FRAMECONDITIONCRACKED", 39);
            m_bitFlagConstants.Add("NOP_CONDITION.~FRAMECONDITIONBROKEN", 40);
            m_bitFlagConstants.Add("NOP_CONDITION.~FRAMECONDITIONMISSING", 41);
            m_bitFlagConstants.Add("NOP_CONDITION.~FRAMECONDITIONCORRODED", 42);
            m_bitFlagConstants.Add("NOP_CONDITION.~FRAMECONDITIONCOATED", 43);
            m_bitFlagConstants.Add("NOP_CONDITION.~SEALCONDITIONSOUND", 44);
            m_bitFlagConstants.Add("NOP_CONDITION.~SEALCONDITIONCRACKED", 45);
            m_bitFlagConstants.Add("NOP_CONDITION.~SEALCONDITIONLOOSE", 46);
            m_bitFlagConstants.Add("NOP_CONDITION.~SEALCONDITIONOFFSET", 47);
            m_bitFlagConstants.Add("NOP_CONDITION.~SEALCONDITIONMISSING", 48);
            // This is the highest position in the table; 49 gives mask 1L << 48, well inside a
            // 64-bit long.
            m_bitFlagConstants.Add("NOP_CONDITION.~COVERTYPEREMOVABLECENTER", 49);
        }

        /// <summary>
        /// Creates a bit mask of an integer value 
        /// </summary>
        /// <param name="bit">Index of the bit to create speficif bit mask value</param>
        /// <returns>bit mask</returns>
        private static long BitMask(int bit)
        {
            // Zero and negative positions mean "unresolved". GetBitFlagNumber returns 0 for
            // unknown symbols, and a value such as "-1" parses to -1. Returning 0 here lets
            // IsBitFlagOn treat both cases as off.
            if (bit <= 0)
            {
                return 0;
            }

            // Positions are 1-based, so position 1 gives mask 1, position 3 gives 1L << 2 = 4, and
            // position 17 gives 65536. For long shifts C# uses only the low six bits of the count,
            // so position 65 would give the same mask as position 1.
            return 1L << (bit - 1);
        }

        /// <summary>
        /// Determine whether a specified flag is active
        /// </summary>
        /// <param name="bitFlags">Bit flgas as floating value</param>
        /// <param name="field">Name of the database column that is compare with the bit flag value</param>
        /// <param name="value">Flag numerical value or name from the constant symbols available</param>
        /// <returns>Boolean value that determine whether a flag is active</returns>
        public static bool IsBitFlagOn(float bitFlags, string field, string value)
        {
              // Get the bit mask of the provided input value.
            long check = (BitMask(GetBitFlagNumber(field, value)));

            // A zero mask comes from an unknown symbol or a non-positive number. Returning false
            // here avoids any AND test that could only be zero anyway.
            if (check == 0)
            {
                // Convert.ToInt64 rounds the float to the nearest integer, with ties going to
                // even, before the AND. It throws OverflowException for NaN or values outside the
                // long range. Example: flags 6.0 with "~FLUSH" under JOB_CONDITION gives mask 2,
                // and 6 & 2 = 2, so the result is true.
                return false;
            }

              // Perform bitwise AND with the received flags and bit mask to check whether the flag bit is set.
            return ((Convert.ToInt64(bitFlags) & check) != 0);
        }

        /// <summary>
        /// Get equivalent bit flag value of the provided symbol name
        /// </summary>
        /// <param name="field">Table column name</param>
        /// <param name="value">Symbol name or numeric flag value</param>
        /// <returns>Corresponding integer value to the given flag</returns>
        public static int GetBitFlagNumber(string field, string value)
        {
            // Receives each TryParse output in turn; its value only matters on the branch that
            // returns it.
            int result;

            //has numeric value and length in 2 chars
            if (value.Length < 3 && int.TryParse(value, out result))
            {
                // One- and two-character numeric strings such as "7", "12" or "-1" are taken as
                // positions directly, skipping the table. Accessing value.Length throws
                // NullReferenceException when value is null.
                return result;
            }

            // The key joins column and value with a dot, so the caller's value must carry the "~"
            // prefix to match. For example, field "job_condition" with value "~clean" becomes
            // "JOB_CONDITION.~CLEAN", which maps to 1.
            string key = string.Format("{0}.{1}", field, value).ToUpper();

            //string is the constant bitflag name and not include length
            if (m_bitFlagConstants.TryGetValue(key, out result))
            {
                // A symbol found in the table wins over the numeric fallback below; no stored key
                // is purely numeric, so the two never overlap.
                return result;
            }

            //value is just a string with number
            if (int.TryParse(value, out result))
            {
                // Reached only for numeric strings of three or more characters, such as "017",
                // which gives 17, or " 5" with surrounding whitespace, which int.TryParse accepts
                // by default.
                return result;
            }

            // Unknown symbols and non-numeric text end here. The 0 returned makes BitMask produce
            // 0 and IsBitFlagOn return false rather than throw.
            return 0;
        }
    }
}

/*
 * Computes the STGrade and OMGrade of an MACPCondition from a static table of grading rules keyed
 * by code string. Each table entry is a MACPGradeCalculation holding eight delegates: one ST and
 * one OM delegate for each of the chimney, cone, bench and channel component groups.
 * CalculateGradesFor picks the pair that matches the condition's MH_Component_ID, runs both
 * delegates, and writes their results onto the condition. It writes 0 where a delegate is null or
 * the component ID is not recognized. Most delegates return constants. Some band Value_Percent
 * through GradeForPercentRange or GradeForPercentRangeNI, which throw InvalidValueException when
 * no band fits, and a few branch on HasMultipleClockPositions. CalculateGradesFor never reads the
 * code itself, so an instance, such as one taken from All, must be chosen before it is called.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace EvteVik
{
    /// <summary>
    /// Each instance is one row of the grading table. It holds no state beyond its eight optional
    /// delegates, so one instance can grade any number of conditions and is shared by everything
    /// that reads it from All.
    /// </summary>
    public class MACPGradeCalculation
    {
        /// <summary>
        /// ST and OM delegates for chimney components, which are MH_Component_ID "CME" or "CMI".
        /// Any delegate field may be null, and CalculateGradesFor turns a null delegate into grade
        /// 0 without calling it. Entries that carry only ST delegates, such as CC or DFBR, leave
        /// every OM delegate null and so produce OMGrade 0 for any component. The fields are public
        /// and writable, so assigning one on an instance held in All changes the grade for every
        /// later use of that code.
        /// </summary>
        public System.Func<Condition, int> ChimneyST;
        public System.Func<Condition, int> ChimneyOM;
        /// <summary>
        /// Cone delegates serve four component IDs: "COE", "COI", "WE" and "WI" all route here in
        /// CalculateGradesFor, so changing ConeST or ConeOM affects all of them. Entries such as
        /// DAGS and DAR give cone OM a constant 1, while their bench and channel OM depend on
        /// Value_Percent.
        /// </summary>
        public System.Func<Condition, int> ConeST;
        public System.Func<Condition, int> ConeOM;
        /// <summary>
        /// Bench delegates apply only to component ID "B". This ID is unrelated to the table key
        /// "B" in All, which selects a whole instance rather than a component.
        /// </summary>
        public System.Func<Condition, int> BenchST;
        public System.Func<Condition, int> BenchOM;
        /// <summary>
        /// Channel delegates apply only to component ID "C". In the table the channel OM delegate
        /// is often the one that differs from the other three components. For example, RBB gives 2
        /// for chimney, cone and bench OM but 5 for channel OM.
        /// </summary>
        public System.Func<Condition, int> ChannelST;
        public System.Func<Condition, int> ChannelOM;

        /// <summary>
        /// The parameters come as all four ST delegates followed by all four OM delegates. This
        /// differs from the field declaration order, which pairs ST and OM per component. The table
        /// passes them by name; a positional call must follow this parameter order or the grades
        /// land on the wrong component.
        /// </summary>
        public MACPGradeCalculation(System.Func<Condition,int> chimneyST, System.Func<Condition, int> coneST, System.Func<Condition, int> benchST, System.Func<Condition, int> channelST, System.Func<Condition, int> chimneyOM, System.Func<Condition, int> coneOM, System.Func<Condition, int> benchOM, System.Func<Condition, int> channelOM)
        {
            // Delegates are stored as given, with no validation, and null is accepted for any of
            // them. The RPZD entry passes null for all eight, so it grades every component as ST 0
            // and OM 0.
            ChimneyST = chimneyST;
            ConeST = coneST;
            BenchST = benchST;
            ChannelST = channelST;
            ChimneyOM = chimneyOM;
            ConeOM = coneOM;
            BenchOM = benchOM;
            ChannelOM = channelOM;
        }

        /// <summary>
        /// Maps Value_Percent to a grade from 1 to 5 using inclusive upper bounds. g1Max through
        /// g5Max are tested in order, and the first bound the value is at or below wins. A bound of
        /// 0 switches that grade off entirely, so 0 cannot serve as a real bound. Bounds need to be
        /// ascending; otherwise a lower grade can shadow a higher one. If no active bound holds the
        /// value, InvalidValueException is thrown with the field name and the value's text.
        /// </summary>
        public static int GradeForPercentRange(Condition c, int g1Max, int g2Max, int g3Max, int g4Max, int g5Max)
        {
            // Example with the DFBR bounds (0, 0, 5, 10, 100). Grades 1 and 2 are switched off, so
            // a value of 0 or 3 gives 3, a value of 7 or 10 gives 4 (10 counts because of <=), 50
            // gives 5, and 150 throws.
            if (c.Value_Percent <= g1Max && g1Max != 0)
            {
                return 1;
            }
            // With the OBB channel OM bounds (0, 10, 20, 30, 100), grade 1 is off, so the lowest
            // reachable grade is 2: a value of 0 or 10 gives 2 and 15 gives 3.
            if (c.Value_Percent <= g2Max && g2Max != 0)
            {
                return 2;
            }
            if (c.Value_Percent <= g3Max && g3Max != 0)
            {
                return 3;
            }
            // With the DR bounds (0, 0, 0, 5, 100), the first three tests are skipped because
            // their bounds are zero, so grading effectively starts here: 5 gives 4 and 6 gives 5.
            if (c.Value_Percent <= g4Max && g4Max != 0)
            {
                return 4;
            }
            if (c.Value_Percent <= g5Max && g5Max != 0)
            {
                return 5;
            }
            else
            {
                // Reached when the value is above every nonzero bound, or when all five bounds are
                // 0. The exception is not caught here or in CalculateGradesFor, so it propagates
                // to whoever asked for the grades.
                throw new InvalidValueException("Value_Percent", c.Value_Percent.ToString());
            }
        }

        /// <summary>
        /// Uses the same banding as GradeForPercentRange, but with exclusive upper bounds: a value
        /// equal to a bound falls into the next active grade instead. Zero bounds are still
        /// skipped, and the same InvalidValueException is thrown when no band matches.
        /// </summary>
        public static int GradeForPercentRangeNI(Condition c, int g1Max, int g2Max, int g3Max, int g4Max, int g5Max)
        {
            // Example with the bounds (30, 100, 0, 0, 0) used by many OM delegates: 29 gives 1, 30
            // gives 2 because 30 < 30 is false, and 99 gives 2.
            if (c.Value_Percent < g1Max && g1Max != 0)
            {
                return 1;
            }
            // With (30, 100, 0, 0, 0) only grades 1 and 2 are active, so this is the last test
            // that can succeed; the later tests are all skipped by their zero bounds.
            if (c.Value_Percent < g2Max && g2Max != 0)
            {
                return 2;
            }
            if (c.Value_Percent < g3Max && g3Max != 0)
            {
                return 3;
            }
            if (c.Value_Percent < g4Max && g4Max != 0)
            {
                return 4;
            }
            if (c.Value_Percent < g5Max && g5Max != 0)
            {
                return 5;
            }
            else
            {
                throw new InvalidValueException("Value_Percent", c.Value_Percent.ToString());
            }
        }

        /// <summary>
        /// Writes STGrade and OMGrade onto the given condition in place and returns nothing. The
        /// component ID picks one of four delegate pairs, and the condition itself is passed to
        /// each delegate, so percentage-based or clock-based delegates read its fields. The
        /// delegates take a Condition, so they see the MACPCondition only through Condition
        /// members.
        /// </summary>
        public void CalculateGradesFor(MACPCondition c)
        {
            // String matching is exact and case-sensitive. A null MH_Component_ID matches no case
            // and lands in the default branch, as does any unlisted ID.
            switch (c.MH_Component_ID)
            {
                case "CME":
                case "CMI":
                    // ST is evaluated and stored before OM. If the ST delegate throws, neither
                    // field changes. If the OM delegate throws, STGrade already holds its new
                    // value while OMGrade keeps its old one.
                    c.STGrade = ChimneyST != null ? ChimneyST(c) : 0;
                    c.OMGrade = ChimneyOM != null ? ChimneyOM(c) : 0;
                    break;
                case "COE":
                case "COI":
                case "WE":
                case "WI":
                    // Four IDs share the cone pair. With the DAE entry and a Value_Percent of 45,
                    // ConeOM runs GradeForPercentRangeNI with bounds (30, 100, 0, 0, 0) and yields
                    // 2, while ConeST is null and yields 0.
                    c.STGrade = ConeST != null ? ConeST(c) : 0;
                    c.OMGrade = ConeOM != null ? ConeOM(c) : 0;
                    break;
                case "B":
                    // The RPRD entry passes null for BenchST, so a bench condition under that code
                    // gets STGrade 0, even though chimney and cone get 4 under the same code.
                    c.STGrade = BenchST != null ? BenchST(c) : 0;
                    c.OMGrade = BenchOM != null ? BenchOM(c) : 0;
                    break;
                case "C":
                    // Entries such as DAE and DNF grade channel OM with GradeForPercentRange
                    // bounds (10, 20, 30, 100, 0). A value of 10 gives 1, 25 gives 3, and 60 gives
                    // 4.
                    c.STGrade = ChannelST != null ? ChannelST(c) : 0;
                    c.OMGrade = ChannelOM != null ? ChannelOM(c) : 0;
                    break;
                default:
                    // Unknown components get 0 for both grades, the same value a null delegate
                    // produces, so a 0 alone does not show which of the two happened.
                    c.STGrade = 0;
                    c.OMGrade = 0;
                    break;
            }
        }

        /// <summary>
        /// Grading table keyed by code string, where each value is a shared MACPGradeCalculation.
        /// It is built once during type initialization by a collection initializer, which calls Add
        /// for each entry, so a duplicate key would throw and fail type initialization. Keys are
        /// compared with the default ordinal, case-sensitive string comparer, and reading an absent
        /// code through the indexer throws KeyNotFoundException. The readonly modifier fixes only
        /// the reference; entries and their delegate fields can still be changed at run time. The
        /// lambdas run only when grades are computed, not when the table is built.
        /// </summary>
        public static readonly Dictionary<string, MACPGradeCalculation> All = new Dictionary<string, MACPGradeCalculation>
        {
            { "CC", new MACPGradeCalculation(chimneyST: (Condition c) => (2), coneST: (Condition c) => (2), benchST: (Condition c) => (2), channelST: (Condition c) => (2), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "CL", new MACPGradeCalculation(chimneyST: (Condition c) => (2), coneST: (Condition c) => (2), benchST: (Condition c) => (2), channelST: (Condition c) => (2), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "CM", new MACPGradeCalculation(chimneyST: (Condition c) => (3), coneST: (Condition c) => (3), benchST: (Condition c) => (3), channelST: (Condition c) => (3), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "CS", new MACPGradeCalculation(chimneyST: (Condition c) => (2), coneST: (Condition c) => (2), benchST: (Condition c) => (2), channelST: (Condition c) => (2), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "FC", new MACPGradeCalculation(chimneyST: (Condition c) => (3), coneST: (Condition c) => (3), benchST: (Condition c) => (3), channelST: (Condition c) => (3), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "FL", new MACPGradeCalculation(chimneyST: (Condition c) => (3), coneST: (Condition c) => (3), benchST: (Condition c) => (3), channelST: (Condition c) => (3), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "FM", new MACPGradeCalculation(chimneyST: (Condition c) => (4), coneST: (Condition c) => (4), benchST: (Condition c) => (4), channelST: (Condition c) => (4), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "FS", new MACPGradeCalculation(chimneyST: (Condition c) => (3), coneST: (Condition c) => (3), benchST: (Condition c) => (3), channelST: (Condition c) => (3), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "B", new MACPGradeCalculation(chimneyST: (Condition c) => (5), coneST: (Condition c) => (5), benchST: (Condition c) => (5), channelST: (Condition c) => (5), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "BSV", new MACPGradeCalculation(chimneyST: (Condition c) => (5), coneST: (Condition c) => (5), benchST: (Condition c) => (5), channelST: (Condition c) => (5), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "BVV", new MACPGradeCalculation(chimneyST: (Condition c) => (5), coneST: (Condition c) => (5), benchST: (Condition c) => (5), channelST: (Condition c) => (5), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "H", new MACPGradeCalculation(chimneyST: (Condition c) => (2), coneST: (Condition c) => (2), benchST: (Condition c) => (2), channelST: (Condition c) => (HasMultipleClockPositions(c) ? 5 : 4), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "HSV", new MACPGradeCalculation(chimneyST: (Condition c) => (5), coneST: (Condition c) => (5), benchST: (Condition c) => (5), channelST: (Condition c) => (5), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "HVV", new MACPGradeCalculation(chimneyST: (Condition c) => (5), coneST: (Condition c) => (5), benchST: (Condition c) => (5), channelST: (Condition c) => (5), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "BTL", new MACPGradeCalculation(chimneyST: (Condition c) => (2), coneST: (Condition c) => (2), benchST: (Condition c) => (2), channelST: (Condition c) => (2), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "BTM", new MACPGradeCalculation(chimneyST: (Condition c) => (HasMultipleClockPositions(c) ? 4 : 3), coneST: (Condition c) => (HasMultipleClockPositions(c) ? 4 : 3), benchST: (Condition c) => (HasMultipleClockPositions(c) ? 4 : 3), channelST: (Condition c) => (HasMultipleClockPositions(c) ? 4 : 3), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "X", new MACPGradeCalculation(chimneyST: (Condition c) => (5), coneST: (Condition c) => (5), benchST: (Condition c) => (5), channelST: (Condition c) => (5), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "JAL", new MACPGradeCalculation(chimneyST: (Condition c) => (5), coneST: (Condition c) => (5), benchST: (Condition c) => (5), channelST: (Condition c) => (5), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "JAM", new MACPGradeCalculation(chimneyST: (Condition c) => (5), coneST: (Condition c) => (5), benchST: (Condition c) => (5), channelST: (Condition c) => (5), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "JOL", new MACPGradeCalculation(chimneyST: (Condition c) => (5), coneST: (Condition c) => (5), benchST: (Condition c) => (5), channelST: (Condition c) => (5), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "JOM", new MACPGradeCalculation(chimneyST: (Condition c) => (5), coneST: (Condition c) => (5), benchST: (Condition c) => (5), channelST: (Condition c) => (5), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "JSL", new MACPGradeCalculation(chimneyST: (Condition c) => (5), coneST: (Condition c) => (5), benchST: (Condition c) => (5), channelST: (Condition c) => (5), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "JSM", new MACPGradeCalculation(chimneyST: (Condition c) => (5), coneST: (Condition c) => (5), benchST: (Condition c) => (5), channelST: (Condition c) => (5), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "SAM", new MACPGradeCalculation(chimneyST: (Condition c) => (4), coneST: (Condition c) => (4), benchST: (Condition c) => (4), channelST: (Condition c) => (4), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "SAP", new MACPGradeCalculation(chimneyST: (Condition c) => (3), coneST: (Condition c) => (3), benchST: (Condition c) => (3), channelST: (Condition c) => (3), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "SAV", new MACPGradeCalculation(chimneyST: (Condition c) => (2), coneST: (Condition c) => (2), benchST: (Condition c) => (2), channelST: (Condition c) => (2), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "SMW", new MACPGradeCalculation(chimneyST: (Condition c) => (5), coneST: (Condition c) => (5), benchST: (Condition c) => (5), channelST: (Condition c) => (5), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "SRC", new MACPGradeCalculation(chimneyST: (Condition c) => (5), coneST: (Condition c) => (5), benchST: (Condition c) => (5), channelST: (Condition c) => (5), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "SRI", new MACPGradeCalculation(chimneyST: (Condition c) => (1), coneST: (Condition c) => (1), benchST: (Condition c) => (1), channelST: (Condition c) => (1), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "SRP", new MACPGradeCalculation(chimneyST: (Condition c) => (5), coneST: (Condition c) => (5), benchST: (Condition c) => (5), channelST: (Condition c) => (5), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "SRV", new MACPGradeCalculation(chimneyST: (Condition c) => (5), coneST: (Condition c) => (5), benchST: (Condition c) => (5), channelST: (Condition c) => (5), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "SSC", new MACPGradeCalculation(chimneyST: (Condition c) => (2), coneST: (Condition c) => (2), benchST: (Condition c) => (2), channelST: (Condition c) => (2), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "SSS", new MACPGradeCalculation(chimneyST: (Condition c) => (2), coneST: (Condition c) => (2), benchST: (Condition c) => (2), channelST: (Condition c) => (2), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "SZD", new MACPGradeCalculation(chimneyST: (Condition c) => (3), coneST: (Condition c) => (3), benchST: (Condition c) => (3), channelST: (Condition c) => (3), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "SCP", new MACPGradeCalculation(chimneyST: (Condition c) => (3), coneST: (Condition c) => (3), benchST: (Condition c) => (3), channelST: (Condition c) => (3), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "SPP", new MACPGradeCalculation(chimneyST: (Condition c) => (4), coneST: (Condition c) => (4), benchST: (Condition c) => (4), channelST: (Condition c) => (4), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "LFAS", new MACPGradeCalculation(chimneyST: (Condition c) => (3), coneST: (Condition c) => (3), benchST: (Condition c) => (3), channelST: (Condition c) => (3), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "LFB", new MACPGradeCalculation(chimneyST: (Condition c) => (3), coneST: (Condition c) => (3), benchST: (Condition c) => (3), channelST: (Condition c) => (3), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "LFCS", new MACPGradeCalculation(chimneyST: (Condition c) => (3), coneST: (Condition c) => (3), benchST: (Condition c) => (3), channelST: (Condition c) => (3), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "LFD", new MACPGradeCalculation(chimneyST: (Condition c) => (4), coneST: (Condition c) => (4), benchST: (Condition c) => (3), channelST: (Condition c) => (3), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "LFDC", new MACPGradeCalculation(chimneyST: (Condition c) => (3), coneST: (Condition c) => (3), benchST: (Condition c) => (3), channelST: (Condition c) => (3), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "LFDE", new MACPGradeCalculation(chimneyST: (Condition c) => (3), coneST: (Condition c) => (3), benchST: (Condition c) => (3), channelST: (Condition c) => (3), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "LFDL", new MACPGradeCalculation(chimneyST: (Condition c) => (4), coneST: (Condition c) => (4), benchST: (Condition c) => (4), channelST: (Condition c) => (4), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "LFOC", new MACPGradeCalculation(chimneyST: (Condition c) => (2), coneST: (Condition c) => (2), benchST: (Condition c) => (2), channelST: (Condition c) => (2), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "LFRS", new MACPGradeCalculation(chimneyST: (Condition c) => (3), coneST: (Condition c) => (3), benchST: (Condition c) => (3), channelST: (Condition c) => (3), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "LFUC", new MACPGradeCalculation(chimneyST: (Condition c) => (2), coneST: (Condition c) => (2), benchST: (Condition c) => (2), channelST: (Condition c) => (2), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "LFW", new MACPGradeCalculation(chimneyST: (Condition c) => (2), coneST: (Condition c) => (2), benchST: (Condition c) => (2), channelST: (Condition c) => (2), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "WFC", new MACPGradeCalculation(chimneyST: (Condition c) => (2), coneST: (Condition c) => (2), benchST: (Condition c) => (2), channelST: (Condition c) => (2), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "WFL", new MACPGradeCalculation(chimneyST: (Condition c) => (2), coneST: (Condition c) => (2), benchST: (Condition c) => (2), channelST: (Condition c) => (2), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "WFM", new MACPGradeCalculation(chimneyST: (Condition c) => (3), coneST: (Condition c) => (3), benchST: (Condition c) => (3), channelST: (Condition c) => (3), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "WFS", new MACPGradeCalculation(chimneyST: (Condition c) => (2), coneST: (Condition c) => (2), benchST: (Condition c) => (2), channelST: (Condition c) => (2), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "RPLD", new MACPGradeCalculation(chimneyST: (Condition c) => (4), coneST: (Condition c) => (4), benchST: (Condition c) => (4), channelST: (Condition c) => (4), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "RPPD", new MACPGradeCalculation(chimneyST: (Condition c) => (4), coneST: (Condition c) => (4), benchST: (Condition c) => (4), channelST: (Condition c) => (4), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "RPRD", new MACPGradeCalculation(chimneyST: (Condition c) => (4), coneST: (Condition c) => (4), benchST: (null), channelST: (null), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "RPZD", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "DB", new MACPGradeCalculation(chimneyST: (Condition c) => (3), coneST: (Condition c) => (3), benchST: (Condition c) => (3), channelST: (Condition c) => (3), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "MB", new MACPGradeCalculation(chimneyST: (Condition c) => (4), coneST: (Condition c) => (4), benchST: (Condition c) => (4), channelST: (Condition c) => (4), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "MML", new MACPGradeCalculation(chimneyST: (Condition c) => (4), coneST: (Condition c) => (4), benchST: (Condition c) => (4), channelST: (Condition c) => (4), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "MMM", new MACPGradeCalculation(chimneyST: (Condition c) => (3), coneST: (Condition c) => (3), benchST: (Condition c) => (3), channelST: (Condition c) => (3), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "MMS", new MACPGradeCalculation(chimneyST: (Condition c) => (2), coneST: (Condition c) => (2), benchST: (Condition c) => (2), channelST: (Condition c) => (2), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "DFBI", new MACPGradeCalculation(chimneyST: (Condition c) => (5), coneST: (Condition c) => (5), benchST: (Condition c) => (5), channelST: (Condition c) => (5), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "DFBR", new MACPGradeCalculation(chimneyST: (Condition c) => GradeForPercentRange(c, 0,  0,  5,  10,  100), coneST: (Condition c) => GradeForPercentRange(c, 0,  0,  5,  10,  100), benchST: (Condition c) => GradeForPercentRange(c, 0,  0,  5,  10,  100), channelST: (Condition c) => GradeForPercentRange(c, 0,  0,  5,  10,  100), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "DFC", new MACPGradeCalculation(chimneyST: (Condition c) => (5), coneST: (Condition c) => (5), benchST: (Condition c) => (5), channelST: (Condition c) => (5), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "DFE", new MACPGradeCalculation(chimneyST: (Condition c) => (3), coneST: (Condition c) => (3), benchST: (Condition c) => (3), channelST: (Condition c) => (3), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "DR", new MACPGradeCalculation(chimneyST: (Condition c) => GradeForPercentRange(c, 0,  0,  0,  5,  100), coneST: (Condition c) => GradeForPercentRange(c, 0,  0,  0,  5,  100), benchST: (Condition c) => GradeForPercentRange(c, 0,  0,  0,  5,  100), channelST: (Condition c) => GradeForPercentRange(c, 0,  0,  0,  5,  100), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "DTBI", new MACPGradeCalculation(chimneyST: (Condition c) => (5), coneST: (Condition c) => (5), benchST: (Condition c) => (5), channelST: (Condition c) => (5), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "DTBR", new MACPGradeCalculation(chimneyST: (Condition c) => GradeForPercentRange(c, 0,  0,  0,  5,  100), coneST: (Condition c) => GradeForPercentRange(c, 0,  0,  0,  5,  100), benchST: (Condition c) => GradeForPercentRange(c, 0,  0,  0,  5,  100), channelST: (Condition c) => GradeForPercentRange(c, 0,  0,  0,  5,  100), chimneyOM: null, coneOM: null, benchOM: null, channelOM: null) },
            { "DAE", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), coneOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), benchOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), channelOM: (Condition c) => GradeForPercentRange(c, 10,  20,  30,  100,  0)) },
            { "DAGS", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), channelOM: (Condition c) => GradeForPercentRange(c, 10,  20,  30,  100,  0)) },
            { "DAR", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), channelOM: (Condition c) => GradeForPercentRange(c, 10,  20,  30,  100,  0)) },
            { "DAZ", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), coneOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), benchOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), channelOM: (Condition c) => GradeForPercentRange(c, 10,  20,  30,  100,  0)) },
            { "DNF", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: null, coneOM: null, benchOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), channelOM: (Condition c) => GradeForPercentRange(c, 10,  20,  30,  100,  0)) },
            { "DNGV", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: null, coneOM: null, benchOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), channelOM: (Condition c) => GradeForPercentRange(c, 10,  20,  30,  100,  0)) },
            { "DNZ", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: null, coneOM: null, benchOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), channelOM: (Condition c) => GradeForPercentRange(c, 10,  20,  30,  100,  0)) },
            { "DSC", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: null, coneOM: null, benchOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), channelOM: (Condition c) => GradeForPercentRange(c, 10,  20,  30,  100,  0)) },
            { "DSF", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: null, coneOM: null, benchOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), channelOM: (Condition c) => GradeForPercentRange(c, 10,  20,  30,  100,  0)) },
            { "DSGV", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: null, coneOM: null, benchOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), channelOM: (Condition c) => GradeForPercentRange(c, 10,  20,  30,  100,  0)) },
            { "DSZ", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: null, coneOM: null, benchOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), channelOM: (Condition c) => GradeForPercentRange(c, 10,  20,  30,  100,  0)) },
            { "RBB", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (2), coneOM: (Condition c) => (2), benchOM: (Condition c) => (2), channelOM: (Condition c) => (5)) },
            { "RBC", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (2), coneOM: (Condition c) => (2), benchOM: (Condition c) => (2), channelOM: (Condition c) => (4)) },
            { "RBJ", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (2), coneOM: (Condition c) => (2), benchOM: (Condition c) => (2), channelOM: (Condition c) => (4)) },
            { "RBL", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (2), coneOM: (Condition c) => (2), benchOM: (Condition c) => (2), channelOM: (Condition c) => (4)) },
            { "RFB", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => (1), channelOM: (Condition c) => (2)) },
            { "RFC", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => (1), channelOM: (Condition c) => (1)) },
            { "RFJ", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => (1), channelOM: (Condition c) => (1)) },
            { "RFL", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => (1), channelOM: (Condition c) => (1)) },
            { "RMB", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => (1), channelOM: (Condition c) => (4)) },
            { "RMC", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => (1), channelOM: (Condition c) => (3)) },
            { "RMJ", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => (1), channelOM: (Condition c) => (3)) },
            { "RML", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => (1), channelOM: (Condition c) => (3)) },
            { "RTB", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => (1), channelOM: (Condition c) => (3)) },
            { "RTC", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => (1), channelOM: (Condition c) => (2)) },
            { "RTJ", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => (1), channelOM: (Condition c) => (2)) },
            { "RTL", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => (1), channelOM: (Condition c) => (2)) },
            { "IDB", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (3), coneOM: (Condition c) => (3), benchOM: (Condition c) => (3), channelOM: (Condition c) => (3)) },
            { "IDC", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (3), coneOM: (Condition c) => (3), benchOM: (Condition c) => (3), channelOM: (Condition c) => (3)) },
            { "IDJ", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (3), coneOM: (Condition c) => (3), benchOM: (Condition c) => (3), channelOM: (Condition c) => (3)) },
            { "IDL", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (3), coneOM: (Condition c) => (3), benchOM: (Condition c) => (3), channelOM: (Condition c) => (3)) },
            { "IGB", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (5), coneOM: (Condition c) => (5), benchOM: (Condition c) => (5), channelOM: (Condition c) => (5)) },
            { "IGC", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (5), coneOM: (Condition c) => (5), benchOM: (Condition c) => (5), channelOM: (Condition c) => (5)) },
            { "IGJ", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (5), coneOM: (Condition c) => (5), benchOM: (Condition c) => (5), channelOM: (Condition c) => (5)) },
            { "IGL", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (5), coneOM: (Condition c) => (5), benchOM: (Condition c) => (5), channelOM: (Condition c) => (5)) },
            { "IRB", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (4), coneOM: (Condition c) => (4), benchOM: (Condition c) => (4), channelOM: (Condition c) => (4)) },
            { "IRC", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (4), coneOM: (Condition c) => (4), benchOM: (Condition c) => (4), channelOM: (Condition c) => (4)) },
            { "IRJ", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (4), coneOM: (Condition c) => (4), benchOM: (Condition c) => (4), channelOM: (Condition c) => (4)) },
            { "IRL", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (4), coneOM: (Condition c) => (4), benchOM: (Condition c) => (4), channelOM: (Condition c) => (4)) },
            { "ISB", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => (1), channelOM: (Condition c) => (1)) },
            { "ISC", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => (1), channelOM: (Condition c) => (1)) },
            { "ISJ", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => (1), channelOM: (Condition c) => (1)) },
            { "ISL", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => (1), channelOM: (Condition c) => (1)) },
            { "ISZ", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => (1), channelOM: (Condition c) => (1)) },
            { "IWB", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (2), coneOM: (Condition c) => (2), benchOM: (Condition c) => (2), channelOM: (Condition c) => (2)) },
            { "IWC", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (2), coneOM: (Condition c) => (2), benchOM: (Condition c) => (2), channelOM: (Condition c) => (2)) },
            { "IWJ", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (2), coneOM: (Condition c) => (2), benchOM: (Condition c) => (2), channelOM: (Condition c) => (2)) },
            { "IWL", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (2), coneOM: (Condition c) => (2), benchOM: (Condition c) => (2), channelOM: (Condition c) => (2)) },
            { "OBB", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), coneOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), benchOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), channelOM: (Condition c) => GradeForPercentRange(c, 0,  10,  20,  30,  100)) },
            { "OBC", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), coneOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), benchOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), channelOM: (Condition c) => GradeForPercentRange(c, 0,  10,  20,  30,  100)) },
            { "OBI", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (5), coneOM: (Condition c) => (5), benchOM: (Condition c) => (5), channelOM: (Condition c) => (5)) },
            { "OBJ", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), coneOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), benchOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), channelOM: (Condition c) => GradeForPercentRange(c, 0,  10,  20,  30,  100)) },
            { "OBM", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), coneOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), benchOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), channelOM: (Condition c) => GradeForPercentRange(c, 0,  10,  20,  30,  100)) },
            { "OBN", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), coneOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), benchOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), channelOM: (Condition c) => GradeForPercentRange(c, 0,  10,  20,  30,  100)) },
            { "OBP", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), coneOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), benchOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), channelOM: (Condition c) => GradeForPercentRange(c, 0,  10,  20,  30,  100)) },
            { "OBR", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), coneOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), benchOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), channelOM: (Condition c) => GradeForPercentRange(c, 0,  10,  20,  30,  100)) },
            { "OBS", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), coneOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), benchOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), channelOM: (Condition c) => GradeForPercentRange(c, 0,  10,  20,  30,  100)) },
            { "OBZ", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), coneOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), benchOM: (Condition c) => GradeForPercentRangeNI(c, 30,  100,  0,  0,  0), channelOM: (Condition c) => GradeForPercentRange(c, 0,  10,  20,  30,  100)) },
            { "VC", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => (1), channelOM: (Condition c) => (1)) },
            { "VR", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (2), coneOM: (Condition c) => (2), benchOM: (Condition c) => (2), channelOM: (Condition c) => (2)) },
            { "VZ", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => (1), channelOM: (Condition c) => (1)) },
            { "ISGT", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => (1), channelOM: (Condition c) => (1)) },
            { "ISSR", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => (1), channelOM: (Condition c) => (1)) },
            { "ISSRB", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => (1), channelOM: (Condition c) => (1)) },
            { "ISSRH", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => (1), channelOM: (Condition c) => (1)) },
            { "ISSRL", new MACPGradeCalculation(chimneyST: null, coneST: null, benchST: null, channelST: null, chimneyOM: (Condition c) => (1), coneOM: (Condition c) => (1), benchOM: (Condition c) => (1), channelOM: (Condition c) => (1)) }
        };

        /// <summary>
        /// Forwarder that lets the table lambdas call the check without qualification. It is
        /// invoked only when a delegate runs. H uses it for channel ST only (5 when it returns
        /// true, otherwise 4), and BTM uses it for all four ST delegates (4 when true, otherwise
        /// 3).
        /// </summary>
        public static bool HasMultipleClockPositions(Condition c)
        {
            // The decision rests entirely on PACPGradeCalculation, so any change to that method
            // also changes these grades.
            return PACPGradeCalculation.HasMultipleClockPositions(c);
        }
    }
}

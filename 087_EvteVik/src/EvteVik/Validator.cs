/*
 * Holds a static rule table, keyed by condition code, that says for each code which of the PACP,
 * LACP and MACP condition tables may use it. For each field of a condition record, the table says
 * whether the field must be filled, must be left out, or is free, and it can add lower and upper
 * bounds on Value_Percent. Validate on one entry takes a record, the name of its table, a
 * ValidationOutput and a record id. It checks table compatibility first, then calls
 * ValidateRequiredField once per field, then applies the Value_Percent bounds. Every failure is
 * added to the output and nothing stops early. The table and its entries are built once, when the
 * type is first used, and validation only reads them.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvteVik
{
    /// <summary>
    /// Three-state rule for one field of a condition record. Only Absence and Always make
    /// ValidateRequiredField do anything. Any name whose underlying value is -1 imposes no check.
    /// Comparisons use the underlying number, so an alias behaves exactly like the primary name it
    /// equals.
    /// </summary>
    public enum Required
    {
        /// <summary>
        /// Zero is the default value of any enum, so a Required field or variable that is never
        /// assigned reads as Absence. A missing assignment therefore forbids the field instead of
        /// leaving it free.
        /// </summary>
        Absence = 0,    // Prefer absence
        /// <summary>
        /// Matches neither the Always branch nor the Absence branch in ValidateRequiredField, so a
        /// field with this rule passes whatever value it holds, including null, empty or zero.
        /// </summary>
        Optional = -1,  // No preference
        /// <summary>
        /// Triggers the missing-value check. Null fails for any field type, an empty string fails
        /// for String fields, and 0 fails for Boolean fields, while a numeric 0 still counts as
        /// present.
        /// </summary>
        Always = 1,     // Prefer presence

        // The field lists of the PACP, LACP and MACP tables name the same rules otherwise.
        Mandatory = Always,
        /// <summary>
        /// Same underlying value as Always, so it is indistinguishable from Always in every ==
        /// comparison in this file. Calling ToString on such a value may yield any of the names
        /// that share it.
        /// </summary>
        REQUIRED = Always,
        /// <summary>
        /// Equal to Optional, so it produces no check at all. The rule table below writes only the
        /// three primary names, so these aliases matter only to code that builds entries from the
        /// other tables' field lists.
        /// </summary>
        OPTIONAL = Optional,
        /// <summary>
        /// Shares the value -1 with Optional. A field marked this way is not checked against any
        /// condition; ValidateRequiredField simply falls through both of its branches.
        /// </summary>
        Conditional = Optional,
        /// <summary>
        /// Another name for the value -1. Like every other -1 member, it leaves the field unchecked
        /// by ValidateRequiredField.
        /// </summary>
        Curr = Optional,
        Never = Optional,
    }

    /// <summary>
    /// One immutable-by-convention row of the rule table. It holds a code, three
    /// table-compatibility flags, one Required rule per checked field and optional Value_Percent
    /// bounds. Its Validate method applies the whole row to one condition record. The instances in
    /// All are shared by every validation, and their fields are public and writable. Assigning to
    /// one of them changes the rule for every later record with that code.
    /// </summary>
    public class PACPCode
    {
        /// <summary>
        /// Used only inside error messages, such as "... when code is RMC." Nothing ties it to the
        /// dictionary key it is stored under, so a mismatch would only show up in message text.
        /// </summary>
        public string Code;
        /// <summary>
        /// Read only by the first branch of Validate. When false and the table name is exactly
        /// "PACP_Conditions", an INVALID_CODE error is reported against the PACP_Code field.
        /// </summary>
        public bool PACPCompatible;
        /// <summary>
        /// Checked only when the table name is exactly "LACP_Conditions". The entries from TD
        /// through TSI set this false, so any of them on that table produces an INVALID_CODE error
        /// for LACP_Code.
        /// </summary>
        public bool LACPCompatible;
        /// <summary>
        /// Checked only for "MACP_Conditions". When it is false there, the error names the
        /// MACP_Code field, while the field checks below still run in full.
        /// </summary>
        public bool MACPCompatible;

        /// <summary>
        /// Validated as a String field. With Always, both null and "" fail. With Absence, any
        /// non-null value fails, including "", because the Absence branch tests only for null.
        /// </summary>
        public Required ContinuousRequired;
        /// <summary>
        /// Validated with the default Numeric type, so only null counts as missing. For example,
        /// the DI entry marks it Always: a value of 0 passes, and null yields
        /// MISSING_REQUIRED_VALUE.
        /// </summary>
        public Required ValueDimension1Required;
        /// <summary>
        /// Numeric rule for the second dimension. TBI, TDI, TFI, TRI and TSI are entries that mark
        /// both dimensions Always, so both must be non-null for them.
        /// </summary>
        public Required ValueDimension2Required;
        /// <summary>
        /// Presence rule for Value_Percent, applied before the bound checks. Entries with bounds,
        /// such as DFBI, RBB, RMC and X, also mark it Always, so a null value is reported as
        /// missing rather than out of range.
        /// </summary>
        public Required ValuePercentRequired;
        /// <summary>
        /// Inclusive lower bound, checked with &lt;. It is set only when the constructor gets
        /// vpMinIsInclusive true, as RMC, RMJ and RML do with 5. For those entries a value of 5
        /// passes and 4 fails with "must not be under 5".
        /// </summary>
        public int? ValuePercentMin;
        /// <summary>
        /// Exclusive lower bound, checked with &lt;=. It receives vpMin whenever vpMinIsInclusive
        /// is false, which is the default. DFBI passes 0, so 0 fails and 1 passes. RBB passes 50,
        /// so 50 fails and 51 passes.
        /// </summary>
        public int? ValuePercentMinExclusive;
        /// <summary>
        /// Inclusive upper bound, checked with &gt;. With DFBI's 40, a value of 40 passes and 41
        /// fails. RMB sets only this bound to 50, with no lower bound.
        /// </summary>
        public int? ValuePercentMax;
        /// <summary>
        /// Joint is validated as a Boolean field. Under Always, 0 counts as missing. Under Absence,
        /// null or 0 passes and any other number fails with "must be 0". For example, J marks it
        /// Always, so Joint 0 on a J record is an error.
        /// </summary>
        public Required JointRequired;
        /// <summary>
        /// Boolean rule like Joint. The value must arrive boxed as an int, because
        /// ValidateRequiredField unboxes it with (int). A boxed value of another type would throw
        /// InvalidCastException whenever the rule is Always or Absence.
        /// </summary>
        public Required StepRequired;
        /// <summary>
        /// Numeric rule for Clock_At_From. Only null counts as missing, so a clock value of 0
        /// satisfies Always but violates Absence.
        /// </summary>
        public Required ClockAtRequired;
        /// <summary>
        /// Numeric rule for Clock_To, with the same null-only meaning of missing as Clock_At_From.
        /// The CC, CM and CS entries require both clock fields.
        /// </summary>
        public Required ClockToRequired;
        /// <summary>
        /// String rule for Remarks. Entries such as ACOM, DAZ and SZ mark it Always, so null or ""
        /// there produces MISSING_REQUIRED_VALUE. Absence is not used for this field in the table.
        /// </summary>
        public Required RemarksRequired;

        /// <summary>
        /// Arguments are positional, and eleven of them share the Required type. The compiler
        /// cannot catch two swapped columns in a table row, and a swap silently moves a rule to the
        /// wrong field. The order is code, the three compatibility flags, Continuous, dimension 1,
        /// dimension 2, Value_Percent, min, max, Joint, Step, Clock_At_From, Clock_To, Remarks,
        /// then the optional inclusive flag.
        /// </summary>
        public PACPCode(string code,
                        bool pacpCompatible,
                        bool lacpCompatible,
                        bool macpCompatible,
                        Required continuousRequired,
                        Required vd1Required,
                        Required vd2Required,
                        Required vpRequired,
                        int? vpMin,
                        int? vpMax,
                        Required jointRequired,
                        Required stepRequired,
                        Required clockAtRequired,
                        Required clockToRequired,
                        Required remarksRequired,
                        bool vpMinIsInclusive = false)
        {
            // Stored as given; the constructor does not compare it with the dictionary key or
            // check it for null or empty.
            Code = code;

            // The three flags are independent. An entry can be valid for any combination of
            // tables, and nothing requires at least one of them to be true.
            PACPCompatible = pacpCompatible;
            LACPCompatible = lacpCompatible;
            MACPCompatible = macpCompatible;

            // The field rules are copied straight through without checking. Any Required value,
            // including an alias, is accepted here, and its effect is decided later by its
            // underlying number.
            ContinuousRequired = continuousRequired;
            // Dimension rules are always checked as Numeric fields by Validate. The parameter name
            // does not have to match the field type used there.
            ValueDimension1Required = vd1Required;
            ValueDimension2Required = vd2Required;
            // This rule is independent of the bounds assigned below. An entry could have bounds
            // with Value_Percent marked Optional, and a null value would then escape both the
            // presence check and the range checks.
            ValuePercentRequired = vpRequired;

            // Only one of the two lower-bound fields ever receives vpMin. The other keeps its
            // default null, so at most one lower bound is checked per entry. When vpMin is null,
            // whichever field receives it stays null too.
            if(vpMinIsInclusive)
            {
                // Inclusive path: the boundary value itself is accepted. For RMC with vpMin 5,
                // Validate rejects only values below 5.
                ValuePercentMin = vpMin;
            }
            else
            {
                // Default path, taken by every entry that omits the last argument. A vpMin of 0,
                // as in DFBI, DFC and DR, therefore rejects 0 itself. A null vpMin leaves the
                // entry without any lower bound.
                ValuePercentMinExclusive = vpMin;
            }

            // The maximum has no inclusive or exclusive switch; it is always inclusive. Validate
            // reports only values strictly greater than it.
            ValuePercentMax = vpMax;
            // The remaining rules are stored unchanged. The Boolean handling for Joint and Step is
            // chosen in Validate, not here.
            JointRequired = jointRequired;
            StepRequired = stepRequired;
            ClockAtRequired = clockAtRequired;
            ClockToRequired = clockToRequired;
            RemarksRequired = remarksRequired;
        }

        /// <summary>
        /// Static and readonly, but only the reference is fixed: entries can still be added,
        /// removed or changed at run time, and every caller sees the change. The collection
        /// initializer calls Add per row, so a repeated key throws when the type is first
        /// initialised, and no code in PACPCode works after that. Lookups use the default
        /// case-sensitive string comparer. Example row: RMC is valid in all three tables, has
        /// Value_Percent Always with an inclusive 5 and an inclusive 50, forbids both dimensions
        /// and Step, and requires Clock_At_From.
        /// </summary>
        public static readonly Dictionary<string, PACPCode> All = new Dictionary<string, PACPCode>
        {
            { "ABP",    new PACPCode("ABP", false, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "ACB",    new PACPCode("ACB", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "ACBS",   new PACPCode("ACBS", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "ACOH",   new PACPCode("ACOH", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "ACOM",   new PACPCode("ACOM", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Always) },
            { "ACOP",   new PACPCode("ACOP", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "ACOS",   new PACPCode("ACOS", false, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "ADP",    new PACPCode("ADP", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "AEP",    new PACPCode("AEP", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "AIN",    new PACPCode("AIN", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "AJB",    new PACPCode("AJB", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Always) },
            { "ALT",    new PACPCode("ALT", false, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "AM",     new PACPCode("AM", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Always) },
            { "AMH",    new PACPCode("AMH", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Always) },
            { "AML",    new PACPCode("AML", false, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "AOC",    new PACPCode("AOC", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "ARV",    new PACPCode("ARV", false, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "ASC",    new PACPCode("ASC", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Always) },
            { "ATC",    new PACPCode("ATC", true, true, false,
                                        Required.Absence, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Optional, Required.Absence, Required.Optional) },
            { "AVB",    new PACPCode("AVB", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "AVBF",   new PACPCode("AVBF", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "AVG",    new PACPCode("AVG", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "AVH",    new PACPCode("AVH", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "AVP",    new PACPCode("AVP", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "AW",     new PACPCode("AW", false, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Optional, Required.Absence, Required.Optional) },
            { "AWA",    new PACPCode("AWA", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Always) },
            { "AWD",    new PACPCode("AWD", false, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Optional, Required.Absence, Required.Optional) },
            { "AWW",    new PACPCode("AWW", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "AZ",     new PACPCode("AZ", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Always) },

            { "B",      new PACPCode("B", true, true, true,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "BSV",    new PACPCode("BSV", true, true, true,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "BTL",    new PACPCode("BTL", true, true, true,
                                        Required.Optional, Required.Optional, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "BTM",    new PACPCode("BTM", true, true, true,
                                        Required.Optional, Required.Optional, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "BVV",    new PACPCode("BVV", true, true, true,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "CC",     new PACPCode("CC", true, true, true,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Always, Required.Optional) },
            { "CH2",    new PACPCode("CH2", true, true, false,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Always, Required.Optional) },
            { "CH3",    new PACPCode("CH3", true, true, false,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Always, Required.Optional) },
            { "CH4",    new PACPCode("CH4", true, true, false,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Always, Required.Optional) },
            { "CL",     new PACPCode("CL", true, true, true,
                                        Required.Optional, Required.Optional, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Absence, Required.Optional) },
            { "CM",     new PACPCode("CM", true, true, true,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Always, Required.Optional) },
            { "CS",     new PACPCode("CS", true, true, true,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Always, Required.Optional) },
            { "DAE",    new PACPCode("DAE", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "DAGS",   new PACPCode("DAGS", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "DAR",    new PACPCode("DAR", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "DAZ",    new PACPCode("DAZ", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Always) },
            { "DB",     new PACPCode("DB", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "DFBI",   new PACPCode("DFBI", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, 0, 40, Required.Absence, Required.Absence, Required.Optional, Required.Optional, Required.Optional) },
            { "DFBR",   new PACPCode("DFBR", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, 0, 40, Required.Absence, Required.Absence, Required.Optional, Required.Optional, Required.Optional) },
            { "DFC",    new PACPCode("DFC", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, 0, 40, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "DFE",    new PACPCode("DFE", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, 0, 40, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "DI",     new PACPCode("DI", true, true, true,
                                        Required.Optional, Required.Always, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "DNF",    new PACPCode("DNF", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "DNGV",   new PACPCode("DNGV", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "DNZ",    new PACPCode("DNZ", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Always) },
            { "DR",     new PACPCode("DR", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, 0, 40, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "DSC",    new PACPCode("DSC", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "DSF",    new PACPCode("DSF", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "DSGV",   new PACPCode("DSGV", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "DSS",    new PACPCode("DSS", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Always) },
            { "DSZ",    new PACPCode("DSZ", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Always) },
            { "DTBI",   new PACPCode("DTBI", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, 0, 40, Required.Absence, Required.Absence, Required.Optional, Required.Optional, Required.Optional) },
            { "DTBR",   new PACPCode("DTBR", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, 0, 40, Required.Absence, Required.Absence, Required.Optional, Required.Optional, Required.Optional) },
            { "FBEMD",  new PACPCode("FBEMD", false, true, false,
                                        Required.Absence, Required.Optional, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "FBEML",  new PACPCode("FBEML", false, true, false,
                                        Required.Absence, Required.Optional, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "FBEMLD", new PACPCode("FBEMLD", false, true, false,
                                        Required.Absence, Required.Optional, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "FBEMLU", new PACPCode("FBEMLU", false, true, false,
                                        Required.Absence, Required.Optional, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "FBEMR",  new PACPCode("FBEMR", false, true, false,
                                        Required.Absence, Required.Optional, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "FBEMRD", new PACPCode("FBEMRD", false, true, false,
                                        Required.Absence, Required.Optional, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "FBEMRU", new PACPCode("FBEMRU", false, true, false,
                                        Required.Absence, Required.Optional, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "FBEMU",  new PACPCode("FBEMU", false, true, false,
                                        Required.Absence, Required.Optional, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "FBESD",  new PACPCode("FBESD", false, true, false,
                                        Required.Absence, Required.Optional, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "FBESL",  new PACPCode("FBESL", false, true, false,
                                        Required.Absence, Required.Optional, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "FBESLD", new PACPCode("FBESLD", false, true, false,
                                        Required.Absence, Required.Optional, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "FBESLU", new PACPCode("FBESLU", false, true, false,
                                        Required.Absence, Required.Optional, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "FBESR",  new PACPCode("FBESR", false, true, false,
                                        Required.Absence, Required.Optional, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "FBESRD", new PACPCode("FBESRD", false, true, false,
                                        Required.Absence, Required.Optional, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "FBESRU", new PACPCode("FBESRU", false, true, false,
                                        Required.Absence, Required.Optional, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "FBESU",  new PACPCode("FBESU", false, true, false,
                                        Required.Absence, Required.Optional, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "FCA",    new PACPCode("FCA", false, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "FCAF",   new PACPCode("FCAF", false, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "FC",     new PACPCode("FC", true, true, true,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Always, Required.Optional) },
            { "FCAS",   new PACPCode("FCAS", false, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "FH2",    new PACPCode("FH2", true, true, false,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Always, Required.Optional) },
            { "FH3",    new PACPCode("FH3", true, true, false,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Always, Required.Optional) },
            { "FH4",    new PACPCode("FH4", true, true, false,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Always, Required.Optional) },
            { "FL",     new PACPCode("FL", true, true, true,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Absence, Required.Optional) },
            { "FM",     new PACPCode("FM", true, true, true,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Always, Required.Optional) },
            { "FRV",    new PACPCode("FRV", false, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "FS",     new PACPCode("FS", true, true, true,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Always, Required.Optional) },
            { "FTDS",   new PACPCode("FTDS", false, true, false,
                                        Required.Absence, Required.Optional, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "FTS",    new PACPCode("FTS", false, true, false,
                                        Required.Absence, Required.Optional, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "GRT",    new PACPCode("GRT", true, true, true,
                                        Required.Absence, Required.Always, Required.Optional, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "GTFJ",   new PACPCode("GTFJ", true, true, true,
                                        Required.Absence, Required.Always, Required.Optional, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "GTFL",   new PACPCode("GTFL", true, true, true,
                                        Required.Absence, Required.Always, Required.Optional, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "GTPJ",   new PACPCode("GTPJ", true, true, true,
                                        Required.Absence, Required.Absence, Required.Optional, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "GTPL",   new PACPCode("GTPL", true, true, true,
                                        Required.Absence, Required.Absence, Required.Optional, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "GTUJ",   new PACPCode("GTUJ", true, true, true,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Always) },
            { "GTUL",   new PACPCode("GTUL", true, true, true,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Always) },
            { "H",      new PACPCode("H", true, true, true,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "HSV",    new PACPCode("HSV", true, true, true,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "HVV",    new PACPCode("HVV", true, true, true,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "IDB",    new PACPCode("IDB", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "IDC",    new PACPCode("IDC", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "IDJ",    new PACPCode("IDJ", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Always, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "IDL",    new PACPCode("IDL", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "IGB",    new PACPCode("IGB", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "IGC",    new PACPCode("IGC", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "IGJ",    new PACPCode("IGJ", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Always, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "IGL",    new PACPCode("IGL", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "IRB",    new PACPCode("IRB", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "IRC",    new PACPCode("IRC", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "IRJ",    new PACPCode("IRJ", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Always, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "IRL",    new PACPCode("IRL", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "ISB",    new PACPCode("ISB", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "ISC",    new PACPCode("ISC", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "ISGT",   new PACPCode("ISGT", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Always, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "ISJ",    new PACPCode("ISJ", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Always, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "ISL",    new PACPCode("ISL", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "ISSR",   new PACPCode("ISSR", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Always, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "ISSRB",  new PACPCode("ISSRB", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Always, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "ISSRH",  new PACPCode("ISSRH", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Always, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "ISSRL",  new PACPCode("ISSRL", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Always, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "ISZ",    new PACPCode("ISZ", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Always, Required.Absence, Required.Always, Required.Optional, Required.Always) },
            { "IWB",    new PACPCode("IWB", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "IWC",    new PACPCode("IWC", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "IWJ",    new PACPCode("IWJ", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Always, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "IWL",    new PACPCode("IWL", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "J",      new PACPCode("J", true, true, true,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Always, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "JAL",    new PACPCode("JAL", true, true, true,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Always, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "JAM",    new PACPCode("JAM", true, true, true,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Always, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "JAS",    new PACPCode("JAS", true, true, false,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Always, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "JOL",    new PACPCode("JOL", true, true, true,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Always, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "JOLD",   new PACPCode("JOLD", true, true, true,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Always, Required.Absence, Required.Absence, Required.Absence, Required.Always) },
            { "JOM",    new PACPCode("JOM", true, true, true,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Always, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "JOMD",   new PACPCode("JOMD", true, true, true,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Always, Required.Absence, Required.Absence, Required.Absence, Required.Always) },
            { "JOS",    new PACPCode("JOS", true, true, false,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Always, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "JOSD",   new PACPCode("JOSD", true, true, false,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Always, Required.Absence, Required.Absence, Required.Absence, Required.Always) },
            { "JSL",    new PACPCode("JSL", true, true, true,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Always, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "JSM",    new PACPCode("JSM", true, true, true,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Always, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "JSS",    new PACPCode("JSS", true, true, false,
                                        Required.Optional, Required.Optional, Required.Optional, Required.Absence, null, null, Required.Always, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "LD",     new PACPCode("LD", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "LFAC",   new PACPCode("LFAC", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Absence, Required.Optional) },
            { "LFAS",   new PACPCode("LFAS", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "LFB",    new PACPCode("LFB", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "LFCS",   new PACPCode("LFCS", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "LFD",    new PACPCode("LFD", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "LFDC",   new PACPCode("LFDC", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "LFDE",   new PACPCode("LFDE", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "LFDL",   new PACPCode("LFDL", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "LFOC",   new PACPCode("LFOC", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "LFRS",   new PACPCode("LFRS", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "LFUC",   new PACPCode("LFUC", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "LFW",    new PACPCode("LFW", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "LFZ",    new PACPCode("LFZ", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Always) },
            { "LK",     new PACPCode("LK", true, true, false,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Optional, Required.Optional, Required.Optional) },
            { "LKB",    new PACPCode("LKB", true, true, false,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Optional, Required.Optional, Required.Optional) },
            { "LKJ",    new PACPCode("LKJ", true, true, false,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Always, Required.Absence, Required.Optional, Required.Optional, Required.Optional) },
            { "LL",     new PACPCode("LL", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "LLD",    new PACPCode("LLD", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "LLU",    new PACPCode("LLU", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "LR",     new PACPCode("LR", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "LRD",    new PACPCode("LRD", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "LRU",    new PACPCode("LRU", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "LU",     new PACPCode("LU", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "MAD",    new PACPCode("MAD", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "MAP",    new PACPCode("MAP", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "MB",     new PACPCode("MB", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "MT",     new PACPCode("MT", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "MTA",    new PACPCode("MTA", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "MCU",    new PACPCode("MCU", true, true, false,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "MDC",    new PACPCode("MDC", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "MGO",    new PACPCode("MGO", true, true, true,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Always) },
            { "MGP",    new PACPCode("MGP", true, true, true,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Optional, Required.Optional, Required.Optional) },
            { "MJL",    new PACPCode("MJL", true, true, true,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "MLC",    new PACPCode("MLC", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Always) },
            { "MMC",    new PACPCode("MMC", true, true, true,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Always) },
            { "MML",    new PACPCode("MML", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "MMM",    new PACPCode("MMM", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "MMS",    new PACPCode("MMS", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "MSA",    new PACPCode("MSA", true, true, true,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Always) },
            { "MSC",    new PACPCode("MSC", true, true, true,
                                        Required.Absence, Required.Always, Required.Optional, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Always) },
            { "MWL",    new PACPCode("MWL", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "MWLS",   new PACPCode("MWLS", true, true, false,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "MWM",    new PACPCode("MWM", true, true, true,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Always, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "MYN",    new PACPCode("MYN", true, true, true,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
            { "MYV",    new PACPCode("MYV", true, true, true,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Always) },
            { "OBB",    new PACPCode("OBB", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Optional, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "OBC",    new PACPCode("OBC", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Optional, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "OBI",    new PACPCode("OBI", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Optional, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "OBJ",    new PACPCode("OBJ", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Always, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "OBM",    new PACPCode("OBM", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Optional, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "OBN",    new PACPCode("OBN", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Optional, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "OBP",    new PACPCode("OBP", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Optional, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "OBR",    new PACPCode("OBR", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Optional, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "OBS",    new PACPCode("OBS", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Optional, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "OBZ",    new PACPCode("OBZ", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Optional, Required.Absence, Required.Always, Required.Optional, Required.Always) },
            { "RBB",    new PACPCode("RBB", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, 50, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "RBC",    new PACPCode("RBC", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, 50, null, Required.Optional, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "RBJ",    new PACPCode("RBJ", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, 50, null, Required.Always, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "RBL",    new PACPCode("RBL", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, 50, null, Required.Optional, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "RFB",    new PACPCode("RFB", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "RFC",    new PACPCode("RFC", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "RFJ",    new PACPCode("RFJ", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Always, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "RFL",    new PACPCode("RFL", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "RMB",    new PACPCode("RMB", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, 50, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "RMC",    new PACPCode("RMC", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, 5, 50, Required.Optional, Required.Absence, Required.Always, Required.Optional, Required.Optional, true) },
            { "RMJ",    new PACPCode("RMJ", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, 5, 50, Required.Always, Required.Absence, Required.Always, Required.Optional, Required.Optional, true) },
            { "RML",    new PACPCode("RML", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, 5, 50, Required.Optional, Required.Absence, Required.Always, Required.Optional, Required.Optional, true) },
            { "RPL",    new PACPCode("RPL", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Absence, Required.Absence, Required.Always) },
            { "RPLD",   new PACPCode("RPLD", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Absence, Required.Absence, Required.Always) },
            { "RPM",    new PACPCode("RPM", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Absence, Required.Absence, Required.Always) },
            { "RPMD",   new PACPCode("RPMD", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Absence, Required.Absence, Required.Always) },
            { "RPP",    new PACPCode("RPP", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Always) },
            { "RPPD",   new PACPCode("RPPD", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Always) },
            { "RPR",    new PACPCode("RPR", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Absence, Required.Absence, Required.Always) },
            { "RPRD",   new PACPCode("RPRD", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Absence, Required.Absence, Required.Always) },
            { "RPZ",    new PACPCode("RPZ", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Absence, Required.Absence, Required.Always) },
            { "RPZD",   new PACPCode("RPZD", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Absence, Required.Absence, Required.Always) },
            { "RTB",    new PACPCode("RTB", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "RTC",    new PACPCode("RTC", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Optional, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "RTJ",    new PACPCode("RTJ", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Always, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "RTL",    new PACPCode("RTL", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Always, null, null, Required.Optional, Required.Absence, Required.Always, Required.Optional, Required.Optional) },
            { "SAM",    new PACPCode("SAM", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "SAP",    new PACPCode("SAP", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "SAV",    new PACPCode("SAV", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "SCP",    new PACPCode("SCP", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "SMW",    new PACPCode("SMW", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "SPP",    new PACPCode("SPP", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Absence, Required.Optional) },
            { "SRC",    new PACPCode("SRC", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "SRI",    new PACPCode("SRI", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "SRP",    new PACPCode("SRP", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "SRV",    new PACPCode("SRV", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "SSC",    new PACPCode("SSC", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "SSS",    new PACPCode("SSS", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "SZ",     new PACPCode("SZ", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Always) },
            { "SZD",    new PACPCode("SZD", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Absence, Required.Always) },

            { "TB",     new PACPCode("TB", true, true, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "TBA",    new PACPCode("TBA", true, true, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "TBB",    new PACPCode("TBB", true, true, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "TBC",    new PACPCode("TBC", true, true, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "TBD",    new PACPCode("TBD", true, true, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Always) },
            { "TBI",    new PACPCode("TBI", true, true, false,
                                        Required.Absence, Required.Always, Required.Always, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "TD",     new PACPCode("TD", true, false, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "TDA",    new PACPCode("TDA", true, false, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "TDB",    new PACPCode("TDB", true, false, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "TDC",    new PACPCode("TDC", true, false, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "TDD",    new PACPCode("TDD", true, false, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Always) },
            { "TDI",    new PACPCode("TDI", true, false, false,
                                        Required.Absence, Required.Always, Required.Always, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "TF",     new PACPCode("TF", true, false, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "TFA",    new PACPCode("TFA", true, false, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "TFB",    new PACPCode("TFB", true, false, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "TFC",    new PACPCode("TFC", true, false, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "TFD",    new PACPCode("TFD", true, false, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Always) },
            { "TFI",    new PACPCode("TFI", true, false, false,
                                        Required.Absence, Required.Always, Required.Always, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "TR",     new PACPCode("TR", true, false, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "TRA",    new PACPCode("TRA", true, false, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "TRB",    new PACPCode("TRB", true, false, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "TRC",    new PACPCode("TRC", true, false, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "TRD",    new PACPCode("TRD", true, false, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Always) },
            { "TRI",    new PACPCode("TRI", true, false, false,
                                        Required.Absence, Required.Always, Required.Always, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "TS",     new PACPCode("TS", true, false, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "TSA",    new PACPCode("TSA", true, false, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "TSB",    new PACPCode("TSB", true, false, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "TSC",    new PACPCode("TSC", true, false, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "TSD",    new PACPCode("TSD", true, false, false,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Always) },
            { "TSI",    new PACPCode("TSI", true, false, false,
                                        Required.Absence, Required.Always, Required.Always, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Always, Required.Absence, Required.Optional) },
            { "VAAR",   new PACPCode("VAAR", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Optional, Required.Absence, Required.Optional) },
            { "VAB",    new PACPCode("VAB", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Optional, Required.Absence, Required.Optional) },
            { "VABO",   new PACPCode("VABO", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Optional, Required.Absence, Required.Optional) },
            { "VABP",   new PACPCode("VABP", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Optional, Required.Absence, Required.Optional) },
            { "VAC",    new PACPCode("VAC", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Optional, Required.Absence, Required.Optional) },
            { "VAG",    new PACPCode("VAG", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Optional, Required.Absence, Required.Optional) },
            { "VAP",    new PACPCode("VAP", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Optional, Required.Absence, Required.Optional) },
            { "VAPG",   new PACPCode("VAPG", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Optional, Required.Absence, Required.Optional) },
            { "VAPR",   new PACPCode("VAPR", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Optional, Required.Absence, Required.Optional) },
            { "VAVB",   new PACPCode("VAVB", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Optional, Required.Absence, Required.Optional) },
            { "VAZ",    new PACPCode("VAZ", true, true, false,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Absence, Required.Optional, Required.Absence, Required.Always) },
            { "VC",     new PACPCode("VC", true, true, true,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Absence, Required.Absence, Required.Optional) },
            { "VR",     new PACPCode("VR", true, true, true,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Absence, Required.Absence, Required.Optional) },
            { "VZ",     new PACPCode("VZ", true, true, true,
                                        Required.Absence, Required.Always, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Absence, Required.Absence, Required.Always) },
            { "WFC",    new PACPCode("WFC", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "WFL",    new PACPCode("WFL", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Absence, Required.Optional) },
            { "WFM",    new PACPCode("WFM", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "WFS",    new PACPCode("WFS", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Optional) },
            { "WFZ",    new PACPCode("WFZ", true, true, true,
                                        Required.Optional, Required.Absence, Required.Absence, Required.Absence, null, null, Required.Optional, Required.Optional, Required.Always, Required.Optional, Required.Always) },
            { "X",      new PACPCode("X", true, true, true,
                                        Required.Absence, Required.Absence, Required.Absence, Required.Always, 40, null, Required.Absence, Required.Absence, Required.Absence, Required.Absence, Required.Optional) },
        };

        /// <summary>
        /// Static initializers run in text order, so this line must stay below All; moved above it,
        /// All would still be null and the type would fail to initialise. ToArray makes a separate
        /// copy, so rows later added to or removed from All do not show up in it.
        /// </summary>
        public static readonly string[] AllKeys = All.Keys.ToArray();

        /// <summary>
        /// Chooses how ValidateRequiredField decides that a value is "missing" under Always and
        /// "present" under Absence. It also fixes which cast is applied to the boxed value.
        /// </summary>
        public enum FieldType
        {
            /// <summary>
            /// The value must be a string or null, because the check casts it with (String), which
            /// throws for other types. An empty string counts as missing under Always, but under
            /// Absence it still counts as present because it is not null.
            /// </summary>
            String,
            /// <summary>
            /// The default for ValidateRequiredField. Only null means missing, and no cast is made,
            /// so any boxed number or other object is accepted. Zero counts as a real value in both
            /// branches.
            /// </summary>
            Numeric,
            /// <summary>
            /// Treated as an int flag, not a bool: 0 means unset and any other int means set. A
            /// null value passes Absence and fails Always. A non-null value that is not a boxed int
            /// throws InvalidCastException when unboxed.
            /// </summary>
            Boolean
        }

        /// <summary>
        /// Applies every rule of this entry to one record and reports failures through output,
        /// using id and tableName to place each error. Nothing returns early, so one record can
        /// collect several errors. These can include an INVALID_CODE error together with field
        /// errors. Any table name other than the three exact strings skips the compatibility step
        /// but still gets all field and range checks.
        /// </summary>
        public void Validate(Condition condition, String tableName, ValidationOutput output, string id)
        {
            // The comparison is exact and case-sensitive, so "pacp_conditions" would not match.
            // Because a table name can equal at most one of the three strings, the else-if chain
            // can report at most one compatibility error.
            if (!PACPCompatible && tableName == "PACP_Conditions")
            {
                // The error is reported against the code column of the table in use, with the
                // record's code as the value. Validation continues with the field checks
                // afterwards.
                output.AddError(tableName, id, "PACP_Code", condition.Code(), "INVALID_CODE", "The code is not applicable to PACP.");

            }
            else if (!LACPCompatible && tableName == "LACP_Conditions")
            {
                // This branch is reached only when the first condition is false. For example, a TD
                // record on "LACP_Conditions" lands here because TD's LACPCompatible is false.
                output.AddError(tableName, id, "LACP_Code", condition.Code(), "INVALID_CODE", "The code is not applicable to LACP.");
            }
            else if (!MACPCompatible && tableName == "MACP_Conditions")
            {
                // For codes such as JAS, LK or TB on "MACP_Conditions", MACPCompatible is false
                // and this error is raised.
                output.AddError(tableName, id, "MACP_Code", condition.Code(), "INVALID_CODE", "The code is not applicable to MACP.");
            }
            // Continuous is passed as a String field. This matters for the empty string: "" fails
            // an Always rule, while under Absence it is reported as present because only null
            // counts as absent.
            ValidateRequiredField(tableName, "Continuous", ContinuousRequired, condition.Continuous, output, id, FieldType.String);
            // The dimension and percent checks use the default Numeric type, so 0 is a legitimate
            // value. Only null satisfies Absence or violates Always.
            ValidateRequiredField(tableName, "Value_1st_Dimension", ValueDimension1Required, condition.Value_1st_Dimension, output, id);
            ValidateRequiredField(tableName, "Value_2nd_Dimension", ValueDimension2Required, condition.Value_2nd_Dimension, output, id);
            // A null Value_Percent under an Always rule is reported here as
            // MISSING_REQUIRED_VALUE. The range checks below add nothing for it, because a lifted
            // comparison against null evaluates to false.
            ValidateRequiredField(tableName, "Value_Percent", ValuePercentRequired, condition.Value_Percent, output, id);
            // Joint and Step are passed as Boolean fields. Their values must be boxed ints
            // whenever the rule is Always or Absence, or the (int) casts in ValidateRequiredField
            // throw.
            ValidateRequiredField(tableName, "Joint", JointRequired, condition.Joint, output, id, FieldType.Boolean);
            ValidateRequiredField(tableName, "Step", StepRequired, condition.Step, output, id, FieldType.Boolean);
            // Clock fields are checked as Numeric, so 0 passes Always. Under Absence, any non-null
            // clock value, including 0, is reported as INVALID_VALUE.
            ValidateRequiredField(tableName, "Clock_At_From", ClockAtRequired, condition.Clock_At_From, output, id);
            ValidateRequiredField(tableName, "Clock_To", ClockToRequired, condition.Clock_To, output, id);
            // Remarks is checked last among the fields, as a String. For entries marking it
            // Always, whitespace-only text still passes, because only "" and null are treated as
            // missing.
            ValidateRequiredField(tableName, "Remarks", RemarksRequired, condition.Remarks, output, id, FieldType.String);
            // The null test on the bound comes first so that entries without an inclusive minimum
            // skip this check. Only RMC, RMJ and RML set it, each to 5: a value of 4 fails and 5
            // passes. If Value_Percent is a nullable value holding null, the comparison is false
            // and no error is added.
            if(ValuePercentMin != null && condition.Value_Percent < ValuePercentMin)
            {
                // Reported as INVALID_VALUE with the offending number as the value string. The
                // message wording "not be under" reflects the inclusive bound.
                output.AddError(tableName, id, "Value_Percent", condition.Value_Percent.ToString(), "INVALID_VALUE", $"Value_Percent must not be under {ValuePercentMin} when code is {Code}.");
            }
            // Exclusive check with <=. For DFBI, DFBR, DFC, DFE, DR, DTBI and DTBR the bound is 0,
            // so 0 fails. For RBB through RBL it is 50, so exactly 50 fails. For X it is 40, so
            // exactly 40 fails.
            if (ValuePercentMinExclusive != null && condition.Value_Percent <= ValuePercentMinExclusive)
            {
                // The message says "above", matching the <= test: the bound value itself is
                // rejected.
                output.AddError(tableName, id, "Value_Percent", condition.Value_Percent.ToString(), "INVALID_VALUE", $"Value_Percent must be above {ValuePercentMinExclusive} when code is {Code}.");
            }
            // Upper bound, inclusive. For the entries bounded at 40, a value of 40.0 passes and
            // anything larger fails. RMB, RMC, RMJ and RML cap at 50.
            if (ValuePercentMax != null && condition.Value_Percent > ValuePercentMax)
            {
                // All three range checks run independently. One value can therefore trip only one
                // of them, since a value cannot be both below a minimum and above the maximum of
                // the same entry.
                output.AddError(tableName, id, "Value_Percent", condition.Value_Percent.ToString(), "INVALID_VALUE", $"Value_Percent must not be above {ValuePercentMax} when code is {Code}.");
            }
        }

        /// <summary>
        /// Applies one Required rule to one field value and adds at most one error to output per
        /// call. Optional, or any other -1 value, returns without doing anything. The default
        /// FieldType is Numeric, so callers must pass String or Boolean explicitly for fields where
        /// "" or 0 should mean unset.
        /// </summary>
        public void ValidateRequiredField(string tableName, string fieldName, Required required, Object value, ValidationOutput output, string id, FieldType fieldType=FieldType.Numeric)
        {
            // Always branch. It runs before the Absence test, but since required holds a single
            // value, at most one of the two branches can apply.
            if (required == Required.Always)
            {
                // The null test comes first and short-circuits, so neither cast ever sees null.
                // Unboxing null with (int) would throw NullReferenceException. Examples: a Boolean
                // value of 0 fails, a Numeric 0 passes, and a String "" fails.
                if (value == null || ((fieldType == FieldType.String) && ((String)value == "")) || (fieldType == FieldType.Boolean && ((int)value == 0)))
                {
                    // The value string is null when the field was null, "" for an empty string,
                    // and "0" for an unset Boolean. The message names the field and the entry's
                    // Code.
                    output.AddError(tableName, id, fieldName, value?.ToString(), "MISSING_REQUIRED_VALUE", fieldName + " is required when code is " + Code + ".");
                    // Leaves after the single missing-value error. Nothing else in the method
                    // could apply to an Always rule anyway.
                    return;
                }
            }
            // Absence branch. The two inner checks split on FieldType: non-Boolean fields must be
            // null, and Boolean fields may be null or 0.
            if (required == Required.Absence)
            {
                // Any non-null value counts as present here, including "" for String fields and 0
                // for Numeric fields. For example, Clock_To of 0 on a CL record fails, because CL
                // marks Clock_To as Absence.
                if (fieldType != FieldType.Boolean && value != null)
                {
                    // Reported as INVALID_VALUE, not as a missing-value error. value.ToString() is
                    // safe because the guard already excluded null.
                    output.AddError(tableName, id, fieldName, value.ToString(), "INVALID_VALUE", fieldName + " must not be present when code is " + Code + ".");
                }
                // The value != null test precedes the cast so that a null Boolean field passes
                // without unboxing. A boxed 1 on an entry whose Joint or Step rule is Absence
                // fails, and 0 passes.
                if (fieldType == FieldType.Boolean && value != null && ((int)value != 0))
                {
                    // For Boolean fields the message asks for 0 rather than absence, because 0 is
                    // the accepted "not set" value for these int flags.
                    output.AddError(tableName, id, fieldName, value.ToString(), "INVALID_VALUE", fieldName + " must be 0 when code is " + Code + ".");
                }
            }
        }
    }
}

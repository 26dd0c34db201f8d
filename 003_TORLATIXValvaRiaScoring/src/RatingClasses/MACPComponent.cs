/*
 * Holds scoring input data. FormulaParameter stores a typed formula with its value, class ID, up
 * to eight string parameters and optional nested parameters. MACPComponent is a plain record of
 * one component's hole number, frame fit, condition codes, structural and operating result arrays,
 * offset and inflow values and pipe conditions. FormulaParameter objects are built through New,
 * which runs the constructor's reset before passing the formula to Parse. MACPComponent only
 * stores what callers assign.
 */
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.Scoring.RatingClasses
{
    class FormulaParameter
    {
        public string m_Type;
        public string m_Formula;

        /// <summary>
        /// The setter replaces each "." with the current culture's decimal separator. For example,
        /// under a culture whose separator is ",", the input "2.5" is stored as "2,5". Null is kept
        /// as null, and the text is left unchanged when the culture already uses ".".
        /// </summary>
        public string m_Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                if (_value != null && System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator != ".")
                {
                    if (_value.Contains("."))
                    {
                        _value = _value.Replace(".",
                            System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                    }
                }
            }
        }

        public string m_ClassID;
        /// <summary>
        /// The constructor runs Clear and sets the type first, so Parse starts from emptied fields.
        /// Parse receives the formula with true as its second argument.
        /// </summary>
        public static FormulaParameter New(string type, string formula)
        {
            var p = new FormulaParameter(type);
            p.Parse(formula, true);
            return p;
        }

        public string m_paramType;
        public string m_Param1;
        public string m_Param2;
        public string m_Param3;
        public string m_Param4;
        public string m_Param5;
        public string m_Param6;
        public string m_Param7;
        public string m_Param8;

        /// <summary>
        /// This is null until assigned, and Clear sets it back to null, so callers must check for
        /// null before iterating it.
        /// </summary>
        public FormulaParameter[] AdditionalFormulaParameters = null;

        private string _value;

        /// <summary>
        /// Resets every field except m_Type to an empty string or null. m_Value is assigned through
        /// its setter, which leaves an empty string unchanged.
        /// </summary>
        public void Clear()
        {
            this.m_Formula = "";
            this.m_Value = "";
            this.m_ClassID = "";
            this.m_paramType = "";
            this.m_Param1 = "";
            this.m_Param2 = "";
            this.m_Param3 = "";
            this.m_Param4 = "";
            this.m_Param5 = "";
            this.m_Param6 = "";
            this.m_Param7 = "";
            this.m_Param8 = "";
            this.AdditionalFormulaParameters = null;
        }

        /// <summary>
        /// Clear does not touch m_Type, so the supplied type survives, and every other string field
        /// starts as an empty string rather than null.
        /// </summary>
        public FormulaParameter(string type)
        {
            this.Clear();
            this.m_Type = type;
        }
    }

    public class MACPComponent
    {
        private int m_holeNumber;

        public int HoleNumber
        {
            get { return m_holeNumber; }
            set { m_holeNumber = value; }
        }

        private string m_frameFit;

        public string FrameFit
        {
            get { return m_frameFit; }
            set { m_frameFit = value; }
        }
        /// <summary>
        /// Starts as eleven zeros. The setter accepts an array of any length or null, and the
        /// getter returns the stored array itself, so callers that write into it change this
        /// component's state.
        /// </summary>
        private int[] m_structuralResult = new int[11];

        public int[] StructuralResult
        {
            get { return m_structuralResult; }
            set { m_structuralResult = value; }
        }
        /// <summary>
        /// Follows the same rules as StructuralResult: eleven zeros by default, no length check on
        /// assignment, and the array is shared with callers.
        /// </summary>
        private int[] m_operatingResult = new int[11];

        public int[] OperatingResult
        {
            get { return m_operatingResult; }
            set { m_operatingResult = value; }
        }
        private int m_coverCondition;

        public int CoverCondition
        {
            get { return m_coverCondition; }
            set { m_coverCondition = value; }
        }
        private int m_coverInsertCondition;

        public int CoverInsertCondition
        {
            get { return m_coverInsertCondition; }
            set { m_coverInsertCondition = value; }
        }
        private int m_adjRingCondition;

        public int AdjRingCondition
        {
            get { return m_adjRingCondition; }
            set { m_adjRingCondition = value; }
        }
        private int m_frameCondition;

        public int FrameCondition
        {
            get { return m_frameCondition; }
            set { m_frameCondition = value; }
        }
        private int m_sealCondition;

        public int SealCondition
        {
            get { return m_sealCondition; }
            set { m_sealCondition = value; }
        }
        /// <summary>
        /// Nullable, so a distance that was never set can be told apart from a zero distance.
        /// </summary>
        private decimal? m_frameOffsetDist;

        public decimal? FrameOffsetDist
        {
            get { return m_frameOffsetDist; }
            set { m_frameOffsetDist = value; }
        }
        private string m_frameSealInflow;

        public string FrameSealInflow
        {
            get { return m_frameSealInflow; }
            set { m_frameSealInflow = value; }
        }
        private string m_chimneyInflow;

        public string ChimneyInflow
        {
            get { return m_chimneyInflow; }
            set { m_chimneyInflow = value; }
        }
        /// <summary>
        /// This backing field serves only PipeConditionOutlet. Inlet values are kept separately in
        /// PipeConditionInlets.
        /// </summary>
        private string m_pipeCondition;

        public string PipeConditionOutlet
        {
            get { return m_pipeCondition; }
            set { m_pipeCondition = value; }
        }
        /// <summary>
        /// An auto-property with no default, so it stays null until a caller assigns an array.
        /// </summary>
        public string[] PipeConditionInlets
        {
            get; set;
        }
    }
}

/*
 * Holds one code in Situation and maps it to three XML choice elements: a plain string under
 * AAL_CODE1_1, a prefixed subcode from SubCode under AAL_CODE1_2 for "X", and a general remark
 * from Remarks under AAL_CODE1_3 for "Z". Item and ItemsElementName store nothing of their own.
 * Both derive from Situation, so XmlSerializer always reads an element name and payload type that
 * agree. Item's setter writes Situation back, with SubCode or Remarks, and replaces codes outside
 * the list with "A".
 */
#region <<  USING >>

using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

#endregion


namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class AAL
    {
        #region <  PROPERTIES  >

        /// <summary>
        /// Codes the getter returns unchanged. "X" and "Z" are listed, but the getter returns
        /// wrappers for them before this check. Contains is case-sensitive, so "b" falls back to
        /// "A".
        /// </summary>
        private static System.Collections.Generic.List<string> _ValidCodes = new System.Collections.Generic.List<string>(new string[] {
                        "A",
                        "B",
                        "C",
                        "D",
                        "E",
                        "F",
                        "G",
                        "H",
                        "I",
                        "J",
                        "K",
                        "X",
                        "Z"});

        [XmlIgnore()]
        public string Situation { get; set; }

        [XmlIgnore()]
        public string SubCode { get; set; }

        [XmlIgnore()]
        public string Remarks { get; set; }

        #endregion

        public AAL()
        { }

        public AAL(string situation, string remarks)
        {
            Situation = situation;
            Remarks = remarks;

            // Assigning the identifier only changes state for "Z" and "X", where it writes the
            // same code again. The AAL_CODE1_1 branch leaves Situation as given, so an unlisted
            // argument such as "Q" stays stored and reads back through Item as "A".
            if (Situation == "Z")
            {
                ItemsElementName = AALChoiceIdentifier.AAL_CODE1_3;
            }
            else if (Situation == "X")
            {
                ItemsElementName = AALChoiceIdentifier.AAL_CODE1_2;
            }
            else
            {
                ItemsElementName = AALChoiceIdentifier.AAL_CODE1_1;
            }
        }

        #region <  ISSUESVALIDATION IMPLEMENTATION  >

        [XmlChoiceIdentifier("ItemsElementName")]
        [XmlElement("AAL_CODE1_1", typeof(System.String))]
        [XmlElement("AAL_CODE1_2", typeof(Base_CodeWithPrefix))]
        [XmlElement("AAL_CODE1_3", typeof(Base_CodeWithGeneralRemark))]
        public object Item
        {
            get
            {
                if (Situation == "Z")
                {
                    return Base_CodeWithGeneralRemark.Create(Remarks);
                }

                if (Situation == "X")
                {
                    return Base_CodeWithPrefix.Create(SubCode);
                }

                if (_ValidCodes.Contains(Situation))
                {
                    return Situation;
                }

                return "A";
            }
            set
            {
                // Wrapper types are tested first. Any other value, null included, goes through
                // Convert.ToString, so null becomes an empty string and then "A".
                if (value is Base_CodeWithPrefix)
                {
                    Situation = "X";
                    SubCode = ((Base_CodeWithPrefix)(value)).SUBCODE_X;
                }
                else if (value is Base_CodeWithGeneralRemark)
                {
                    Situation = "Z";
                    Remarks = ((Base_CodeWithGeneralRemark)(value)).ADE;
                }
                else
                {
                    Situation = Convert.ToString(value);

                    if (!_ValidCodes.Contains(Situation))
                    {
                        Situation = "A";
                    }

                    // Only the plain-code branch clears SubCode. The "Z" branch keeps an earlier
                    // SubCode, which the getter ignores while Situation is "Z".
                    SubCode = null;
                }
            }
        }

        [XmlIgnore()]
        public AALChoiceIdentifier ItemsElementName
        {
            get
            {
                if (Situation == "Z")
                {
                    return AALChoiceIdentifier.AAL_CODE1_3;
                }

                if (Situation == "X")
                {
                    return AALChoiceIdentifier.AAL_CODE1_2;
                }

                return AALChoiceIdentifier.AAL_CODE1_1;
            }
            // Only the two wrapper identifiers change Situation. AAL_CODE1_1 leaves an earlier "Z"
            // or "X" in place until Item assigns a plain code.
            set
            {
                if (value == AALChoiceIdentifier.AAL_CODE1_3)
                {
                    Situation = "Z";
                }
                else if (value == AALChoiceIdentifier.AAL_CODE1_2)
                {
                    Situation = "X";
                }
            }
        }

        #endregion
    }
}

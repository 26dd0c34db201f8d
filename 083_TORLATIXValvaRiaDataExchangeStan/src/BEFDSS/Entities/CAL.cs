/*
 * Holds a situation code, an optional subcode and remarks, and serializes them as one of three XML
 * elements chosen through XmlChoiceIdentifier. These are a plain letter in CAL_CODE1_1, an "X"
 * code with a prefixed subcode in CAL_CODE1_2, or a "Z" code with a general remark in CAL_CODE1_3.
 * Situation alone drives both Item and ItemsElementName, so the element name and the object type
 * agree. Plain codes are limited to _ValidCodes. Anything else, null included, is written out as
 * "A", and on reading it is stored as "A".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class CAL
    {
        #region Constructors

        public CAL() : base()
        {
        }

        /// <summary>
        /// Assigning ItemsElementName here only re-sets Situation to the "Z" or "X" it already
        /// holds and does nothing for other codes. The net effect is that Situation equals the
        /// argument.
        /// </summary>
        public CAL(string situation)
        {
            Situation = situation;

            if (Situation == "Z")
            {
                ItemsElementName = CALChoiceIdentifier.CAL_CODE1_3;
            }
            else if (Situation == "X")
            {
                ItemsElementName = CALChoiceIdentifier.CAL_CODE1_2;
            }
            else
            {
                ItemsElementName = CALChoiceIdentifier.CAL_CODE1_1;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Shared by all instances. In the getter, "X" and "Z" are handled before this list is
        /// consulted.
        /// </summary>
        private static List<string> _ValidCodes = new List<string> { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "X", "Z" };

        [XmlIgnore]
        public string Situation { get; set; }

        [XmlIgnore]
        public string SubCode { get; set; }

        [XmlIgnore]
        public string Remarks { get; set; }

        #endregion

        #region Xml Serialization

        [XmlChoiceIdentifier("ItemsElementName")]
        [XmlElement("CAL_CODE1_1", typeof(string))]
        [XmlElement("CAL_CODE1_2", typeof(Base_CodeWithPrefix))]
        [XmlElement("CAL_CODE1_3", typeof(Base_CodeWithGeneralRemarkManhole))]
        public object Item
        {
            get
            {
                if (Situation == "Z")
                {
                    return Base_CodeWithGeneralRemarkManhole.Create(Remarks);
                }
                else if (Situation == "X")
                {
                    return Base_CodeWithPrefix.Create(SubCode);
                }
                else
                {
                    // An unknown or null Situation is written as "A" without changing the stored
                    // value; for example, "Q" is serialized as "A".
                    if (_ValidCodes.Contains(Situation)) { return Situation; }
                    else { return "A"; }
                }
            }
            set
            {
                // A prefix element switches the situation to "X" and keeps its subcode; Remarks
                // are left as they were.
                if (value is Base_CodeWithPrefix)
                {
                    Situation = "X";
                    SubCode = ((Base_CodeWithPrefix)value).SUBCODE_X;
                }
                else if (value is Base_CodeWithGeneralRemarkManhole)
                {
                    Situation = "Z";
                    Remarks = ((Base_CodeWithGeneralRemarkManhole)value).ADE;
                }
                else
                {
                    // Convert.ToString turns null into an empty string, which is not in the list
                    // and so becomes "A". The subcode is cleared for every plain code.
                    Situation = Convert.ToString(value); ;
                    if (!_ValidCodes.Contains(Situation)) { Situation = "A"; }
                    SubCode = null;
                }
            }
        }

        [XmlIgnore]
        public CALChoiceIdentifier ItemsElementName
        {
            get
            {
                if (Situation == "Z")
                {
                    return CALChoiceIdentifier.CAL_CODE1_3;
                }
                else if (Situation == "X")
                {
                    return CALChoiceIdentifier.CAL_CODE1_2;
                }
                else
                {
                    return CALChoiceIdentifier.CAL_CODE1_1;
                }
            }
            // Only the two special names change Situation. CAL_CODE1_1 leaves it alone, so a plain
            // letter already set through Item is not overwritten.
            set
            {
                if (value == CALChoiceIdentifier.CAL_CODE1_3)
                {
                    Situation = "Z";
                }
                else if (value == CALChoiceIdentifier.CAL_CODE1_2)
                {
                    Situation = "X";
                }
            }
        }
        #endregion
    }
}

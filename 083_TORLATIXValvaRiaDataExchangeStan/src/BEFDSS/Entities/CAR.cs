/*
 * Stores a situation code with an optional subcode and remarks, and writes them as exactly one of
 * three XML elements. A plain letter goes to CAR_CODE1_1, an "X" code with its prefixed subcode to
 * CAR_CODE1_2, and a "Z" code with a general remark to CAR_CODE1_3. Item and ItemsElementName both
 * branch on Situation in the same order, so the chosen element always fits the returned object.
 * Plain codes outside _ValidCodes are replaced by "A". Item's getter substitutes "A" only in its
 * output, while its setter stores "A".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class CAR
    {
        #region Constructors

        public CAR() : base()
        {
        }

        /// <summary>
        /// The identifier assignment only re-applies "Z" or "X", so the constructor effectively
        /// just stores the given situation.
        /// </summary>
        public CAR(string situation)
        {
            Situation = situation;

            if (Situation == "Z")
            {
                ItemsElementName = CARChoiceIdentifier.CAR_CODE1_3;
            }
            else if (Situation == "X")
            {
                ItemsElementName = CARChoiceIdentifier.CAR_CODE1_2;
            }
            else
            {
                ItemsElementName = CARChoiceIdentifier.CAR_CODE1_1;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Static and shared. Both special codes appear in it, though the getter tests for them
        /// before checking the list.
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
        [XmlElement("CAR_CODE1_1", typeof(string))]
        [XmlElement("CAR_CODE1_2", typeof(Base_CodeWithPrefix))]
        [XmlElement("CAR_CODE1_3", typeof(Base_CodeWithGeneralRemarkManhole))]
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
                    // Out-of-list values are replaced by "A" in the output only; for example, a
                    // stored "M" stays "M" but is written as "A".
                    if (_ValidCodes.Contains(Situation)) { return Situation; }
                    else { return "A"; }
                }
            }
            set
            {
                // A subcode element sets "X" and copies SUBCODE_X, leaving any remark untouched.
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
                    // A null value becomes "" through Convert.ToString and then falls back to "A".
                    // Any previous subcode is dropped.
                    Situation = Convert.ToString(value); ;
                    if (!_ValidCodes.Contains(Situation)) { Situation = "A"; }
                    SubCode = null;
                }
            }
        }

        [XmlIgnore]
        public CARChoiceIdentifier ItemsElementName
        {
            get
            {
                if (Situation == "Z")
                {
                    return CARChoiceIdentifier.CAR_CODE1_3;
                }
                else if (Situation == "X")
                {
                    return CARChoiceIdentifier.CAR_CODE1_2;
                }
                else
                {
                    return CARChoiceIdentifier.CAR_CODE1_1;
                }
            }
            // CAR_CODE1_1 is ignored on purpose so a plain letter read through Item survives; only
            // the remark and prefix names force "Z" or "X".
            set
            {
                if (value == CARChoiceIdentifier.CAR_CODE1_3)
                {
                    Situation = "Z";
                }
                else if (value == CARChoiceIdentifier.CAR_CODE1_2)
                {
                    Situation = "X";
                }
            }
        }
        #endregion
    }
}

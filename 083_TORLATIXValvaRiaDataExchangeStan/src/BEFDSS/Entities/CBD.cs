/*
 * Holds a code and a remark in private properties and writes them as a plain code string in
 * CBD_CODE1_1. When the code is "Z", it writes a general remark in CBD_CODE1_2 instead. Item and
 * ItemsElementName both read Code, and Item's setter also assigns ItemsElementName. As a result, a
 * remark element leaves Code at "Z", while a plain element clears a "Z". No list of valid codes is
 * checked. The parameterless constructor starts at "A" with an empty remark.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class CBD
    {
        private const string DEFAULT_CODE = "A";

        #region Constructors

        public CBD()
            : this(DEFAULT_CODE)
        {
        }

        public CBD(string code, string remarks = "")
        {
            Code = code;
            Remarks = remarks;
        }

        #endregion

        #region Xml Serialization

        /// <summary>
        /// XmlSerializer handles only public members, so this data reaches XML solely through Item.
        /// </summary>
        [XmlIgnore]
        private string Code { get; set; }

        [XmlIgnore]
        private string Remarks { get; set; }

        [XmlChoiceIdentifier("ItemsElementName")]
        [XmlElement("CBD_CODE1_1", typeof(string))]
        [XmlElement("CBD_CODE1_2", typeof(Base_CodeWithGeneralRemarkManhole))]
        public object Item
        {
            get
            {
                if (Code == "Z")
                {
                    return Base_CodeWithGeneralRemarkManhole.Create(Remarks);
                }
                else
                {
                    // A null code is written as an empty string.
                    return Code ?? "";
                }
            }
            set
            {
                if (value is Base_CodeWithGeneralRemarkManhole)
                {
                    Code = "Z";
                    Remarks = ((Base_CodeWithGeneralRemarkManhole)value).ADE;
                    ItemsElementName = CBDChoiceIdentifier.CBD_CODE1_2;
                }
                else if (value is string && value != null)
                {
                    // Stored without any check, so "Q" is kept and written back as "Q". The
                    // identifier assignment below turns a plain "Z" into an empty code.
                    Code = (string)value;
                    ItemsElementName = CBDChoiceIdentifier.CBD_CODE1_1;
                }
            }
        }

        [XmlIgnore]
        public CBDChoiceIdentifier ItemsElementName
        {
            get
            {
                if (Code == "Z")
                {
                    return CBDChoiceIdentifier.CBD_CODE1_2;
                }
                else
                {
                    return CBDChoiceIdentifier.CBD_CODE1_1;
                }
            }
            set
            {
                // Setting CBD_CODE1_1 blanks only a "Z" code, so the order the two are set in
                // does not matter.
                if (value == CBDChoiceIdentifier.CBD_CODE1_2)
                {
                    Code = "Z";
                }
                else if (Code == "Z")
                {
                    Code = String.Empty;
                }
            }
        }
        #endregion
    }
}

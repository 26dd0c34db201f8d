/*
 * Holds a code and remark text in private properties, so XmlSerializer sees only Item and
 * ItemsElementName: a plain string under ABM_CODE1_1, or, for "Z", a general remark under
 * ABM_CODE1_2. No code list is checked, so any string such as "Q" passes through unchanged and a
 * null code is written as an empty string. The parameterless constructor delegates with "A" and an
 * empty remark.
 */
#region <<  USING >>

using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

#endregion

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class ABM
    {
        private const string DEFAULT_CODE = "A";

        private string Code { get; set; }
        
        private string Remarks { get; set; }

        public ABM() : this(DEFAULT_CODE)
        { }

        /// <summary>
        /// remarks defaults to an empty string, so a "Z" code built with one argument yields a
        /// remark wrapper with empty text.
        /// </summary>
        public ABM(string code, string remarks = "")
        {
            Code = code;
            Remarks = remarks;
        }

        [XmlChoiceIdentifier("ItemsElementName")]
        [XmlElement("ABM_CODE1_1", typeof(string))]
        [XmlElement("ABM_CODE1_2", typeof(Base_CodeWithGeneralRemark))]
        public object Item
        {
            get
            {
                if (Code == "Z") // general remark used
                {
                    return Base_CodeWithGeneralRemark.Create(Remarks);
                }
                
                // Null reads as an empty string rather than a fallback code.
                return Code ?? string.Empty;
            }
            set
            {
                // A value that is neither a remark wrapper nor a string, null included, leaves
                // Code and Remarks unchanged.
                if (value is Base_CodeWithGeneralRemark remark) // general remark used
                {
                    Code = "Z";
                    Remarks = remark.ADE;

                    ItemsElementName = ABMChoiceIdentifier.ABM_CODE1_2;
                }
                else if (value is string s)
                {
                    Code = s;
                    // Setting ABM_CODE1_1 keeps the plain code just stored.
                    ItemsElementName = ABMChoiceIdentifier.ABM_CODE1_1;
                }
            }
        }

        [XmlIgnore()]
        public ABMChoiceIdentifier ItemsElementName
        {
            get
            {
                return Code == "Z" ? ABMChoiceIdentifier.ABM_CODE1_2 : ABMChoiceIdentifier.ABM_CODE1_1;
            }

            set
            {

                if (value == ABMChoiceIdentifier.ABM_CODE1_2)
                {
                    Code = "Z";
                }
                else if (Code == "Z")
                {
                    // Any identifier other than ABM_CODE1_2 empties only a "Z" code.
                    Code = string.Empty;
                }
            }
        }
    }
}

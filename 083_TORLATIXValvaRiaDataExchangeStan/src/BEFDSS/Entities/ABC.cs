/*
 * Keeps one code in AxialRef and exposes it to XmlSerializer as a two-way choice: a plain string
 * element ABC_CODE1_1, or, for "Z", a general-remark element ABC_CODE1_2 built from Remarks. The
 * Item getter and the ABCCodeElementName getter both test AxialRef for "Z", so they always agree
 * on the element. The two-argument constructor stores its arguments unchecked. An unlisted code is
 * replaced by "A" only when it is read through Item or written through Item's setter.
 */
#region <<  USING >>


using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

#endregion


namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class ABC
    {
        #region <  PROPERTIES  >

        /// <summary>
        /// Valid plain codes. "Z" is listed, but the getter handles it before this check.
        /// </summary>
        private static List<string> _ValidCodes = new List<string>(new string[] {
                        "A",
                        "B",
                        "C",
                        "D",
                        "Z"});

        [XmlIgnore()]
        public string AxialRef { get; set; }

        [XmlIgnore()]
        public string Remarks { get; set; }

        #endregion


        public ABC()
        { }

        public ABC(string axialRef, string remarks)
        {
            AxialRef = axialRef;
            Remarks = remarks;
        }

        #region <  IDATAISSUEVALIDATION IMPLEMENTATION  >

        [XmlChoiceIdentifier("ABCCodeElementName")]
        [XmlElement("ABC_CODE1_1", typeof(string))]
        [XmlElement("ABC_CODE1_2", typeof(Base_CodeWithGeneralRemark))]
        public object Item
        {
            get
            {
                // Example: AxialRef "Z" with Remarks "r1" yields a remark wrapper carrying "r1",
                // while AxialRef "E" or null yields "A".
                if (AxialRef == "Z")
                {
                    return Base_CodeWithGeneralRemark.Create(Remarks);
                }

                if (_ValidCodes.Contains(AxialRef))
                {
                    return AxialRef;
                }

                return "A";
            }
            set
            {
                // A wrapper forces "Z" and copies its ADE text into Remarks. Any other value is
                // converted to a string and checked against the list, so null, "" or "E" becomes
                // "A". Remarks is left unchanged for plain codes.
                if (value is Base_CodeWithGeneralRemark)
                {
                    AxialRef = "Z";
                    Remarks = ((Base_CodeWithGeneralRemark)(value)).ADE;
                }
                else
                {
                    AxialRef = Convert.ToString(value);

                    if (!_ValidCodes.Contains(AxialRef))
                    {
                        AxialRef = "A";
                    }
                }
            }
        }

        [XmlIgnore()]
        public ABCCodeChoiceType ABCCodeElementName
        {
            get
            {
                if (AxialRef == "Z")
                {
                    return ABCCodeChoiceType.ABC_CODE1_2;
                }
                else
                {
                    return ABCCodeChoiceType.ABC_CODE1_1;
                }
            }
            // Any value other than ABC_CODE1_2 clears a "Z" AxialRef and keeps any other code. If Item is set later it supplies
            // the code; if it is not, the getter falls back to "A".
            set
            {
                if (value == ABCCodeChoiceType.ABC_CODE1_2)
                {
                    AxialRef = "Z";
                }
                else if (AxialRef == "Z")
                {
                    AxialRef = String.Empty;
                }
            }
        }

        #endregion
    }
}

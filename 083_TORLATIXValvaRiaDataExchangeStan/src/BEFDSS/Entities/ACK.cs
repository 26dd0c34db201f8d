/*
 * Stores one code in SectionUsage and exposes it as an XML choice: listed codes as a plain string
 * under ACK_CODE1_1, and "Z" as a general remark under ACK_CODE1_2 carrying Remarks. Item and
 * AckItemsElementName both read SectionUsage, so the element name always matches the payload.
 * Unlisted codes become "A", both when read and when written through Item.
 */
#region <<  USING >>

using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

#endregion

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class ACK
    {
        private static System.Collections.Generic.List<string> _ValidCodes = new System.Collections.Generic.List<string>(new string[] {
                        "A",
                        "B",
                        "C",
                        "D",
                        "E",
                        "Z"});

        const string _DEFAULT_CODE = "A";

        [XmlIgnore()]
        public string SectionUsage { get; set; }

        [XmlIgnore()]
        public string Remarks { get; set; }

        public ACK()
        { }

        public ACK(string sectionUsage, string remarks)
        {
            SectionUsage = sectionUsage;
            Remarks = remarks;

            // Assigning ACK_CODE1_2 writes "Z" again. ACK_CODE1_1 changes nothing, so a raw
            // argument such as "Q" stays stored and reads back through Item as "A".
            if (SectionUsage == "Z")
            {
                AckItemsElementName = ACKItemsChoiceType.ACK_CODE1_2;
            }
            else
            {
                AckItemsElementName = ACKItemsChoiceType.ACK_CODE1_1;
            }
        }

        #region <  IDATAISSUEVALIDATION IMPLEMENTATION  >

        [XmlChoiceIdentifier("AckItemsElementName")]
        [XmlElement("ACK_CODE1_1", typeof(System.String))]
        [XmlElement("ACK_CODE1_2", typeof(Base_CodeWithGeneralRemark))]
        public object Item
        {
            get
            {
                if (SectionUsage == "Z")
                {
                    return Base_CodeWithGeneralRemark.Create(Remarks);
                }
                if (_ValidCodes.Contains(SectionUsage))
                {
                    return SectionUsage;
                }

                return "A";
            }
            set
            {
                // Example: a remark wrapper stores "Z" with its ADE text, while "c" or null is
                // converted, fails the case-sensitive list check and becomes "A". Remarks is left
                // unchanged for plain codes.
                if (value is Base_CodeWithGeneralRemark)
                {
                    SectionUsage = "Z";
                    Remarks = ((Base_CodeWithGeneralRemark)(value)).ADE;
                }
                else
                {
                    SectionUsage = Convert.ToString(value);

                    if (!_ValidCodes.Contains(SectionUsage))
                    {
                        SectionUsage = "A";
                    }
                }
            }
        }

        [XmlIgnore()]
        public ACKItemsChoiceType AckItemsElementName
        {
            get
            {
                if (SectionUsage == "Z")
                {
                    return ACKItemsChoiceType.ACK_CODE1_2;
                }

                return ACKItemsChoiceType.ACK_CODE1_1;
            }
            set
            {
                // Only ACK_CODE1_2 acts. ACK_CODE1_1 leaves a stored "Z", so the plain code has to
                // come from Item's setter.
                if (value == ACKItemsChoiceType.ACK_CODE1_2)
                {
                    SectionUsage = "Z";
                }
            }
        }

        #endregion
    }
}

/*
 * Keeps one code in PhotoMedia and maps it to three XML choice elements: "A" as a plain string
 * under ABL_CODE1_1, "B" as a comment wrapper under ABL_CODE1_2, and "Z" as a general remark under
 * ABL_CODE1_3. Remarks supplies the text for both wrappers. Item and AblElementName both read
 * PhotoMedia, so the element name and payload type always match. Writing through Item or
 * AblElementName can only leave "A", "B", "Z" or an empty string, and the Item getter turns
 * anything unlisted into "A".
 */
#region <<  USING >>

using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

#endregion

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class ABL
    {
        static List<string> _ValidCodes = new List<string>(new string[] {
                        "A",
                        "B",
                        "Z"});

        const string _DEFAULT_CODE = "A";

        [XmlIgnore()]
        public string PhotoMedia { get; set; }

        [XmlIgnore()]
        public string Remarks { get; set; }

        public ABL()
        { }

        public ABL(string photoMedia, string remarks)
        {
            PhotoMedia = photoMedia;
            Remarks = remarks;

            // The constructor normalises any code other than "A" or "B", null included, to "Z". So
            // ABL("C", "r") serializes as a general remark carrying "r".
            if (PhotoMedia == "A")
            {
                AblElementName = ABLItemsChoiceType.ABL_CODE1_1;
            }
            else if (PhotoMedia == "B")
            {
                AblElementName = ABLItemsChoiceType.ABL_CODE1_2;
            }
            else
            {
                AblElementName = ABLItemsChoiceType.ABL_CODE1_3;
                PhotoMedia = "Z";
            }
        }

        #region <  IDATAISSUEVALIDATION IMPLEMENTATION  >

        [XmlChoiceIdentifier("AblElementName")]
        [XmlElement("ABL_CODE1_1", typeof(System.String))]
        [XmlElement("ABL_CODE1_2", typeof(Base_CodeWithComment))]
        [XmlElement("ABL_CODE1_3", typeof(Base_CodeWithGeneralRemark))]
        public object Item
        {
            get
            {
                if (PhotoMedia == "Z")
                {
                    return Base_CodeWithGeneralRemark.Create(Remarks);
                }
                if (PhotoMedia == "B")
                {
                    return Base_CodeWithComment.Create(Remarks);
                }
                if (_ValidCodes.Contains(PhotoMedia))
                {
                    return PhotoMedia;
                }

                return "A";
            }
            set
            {
                // Each wrapper branch returns early. Every other value, including a string such as
                // "B", stores "A" and leaves Remarks unchanged.
                if (value is Base_CodeWithComment)
                {
                    PhotoMedia = "B";
                    Remarks = ((Base_CodeWithComment)(value)).COMMENT;

                    return;
                }
                if (value is Base_CodeWithGeneralRemark)
                {
                    PhotoMedia = "Z";
                    Remarks = ((Base_CodeWithGeneralRemark)(value)).ADE;

                    return;
                }

                PhotoMedia = "A";
            }
        }

        [XmlIgnore()]
        public ABLItemsChoiceType AblElementName
        {
            get
            {
                if (PhotoMedia == "B")
                {
                    return ABLItemsChoiceType.ABL_CODE1_2;
                }
                if (PhotoMedia == "Z")
                {
                    return ABLItemsChoiceType.ABL_CODE1_3;
                }

                return ABLItemsChoiceType.ABL_CODE1_1;
            }
            set
            {
                // Identifiers other than ABL_CODE1_2 and ABL_CODE1_3 clear PhotoMedia to an empty
                // string. The getters read that as ABL_CODE1_1 and a plain "A".
                if (value == ABLItemsChoiceType.ABL_CODE1_3)
                {
                    PhotoMedia = "Z";

                    return;
                }
                if (value == ABLItemsChoiceType.ABL_CODE1_2)
                {
                    PhotoMedia = "B";

                    return;
                }

                PhotoMedia = string.Empty;
            }
        }

        #endregion
    }
}

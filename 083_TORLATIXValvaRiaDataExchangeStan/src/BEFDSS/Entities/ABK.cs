/*
 * Stores one code in VideoMedia and presents it to XmlSerializer either as a plain string under
 * ABK_CODE1_1 or, for "Z", as a general remark under ABK_CODE1_2 built from Remarks. Item and
 * ItemsElementName both derive from VideoMedia, so serializing always pairs the element name with
 * the matching payload type. Codes outside the list fall back to "B", both when read and when
 * written through Item.
 */
#region <<  USING >>

using System.Collections.Generic;
using System.Xml.Serialization;

using TORLATIX.ValvaRia.DataExchange.Base.Common;

#endregion

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class ABK
    {
        static List<string> _ValidCodes = new List<string>(new string[]
        {
            "A",
            "B",
            "Z"
        });

        /// <summary>
        /// Fallback for unlisted, empty or null codes in both directions of Item. For example,
        /// VideoMedia "C" reads back as "B", and setting Item to "C" stores "B".
        /// </summary>
        const string _DEFAULT_CODE = "B";

        [XmlIgnore()]
        public string VideoMedia { get; set; }

        [XmlIgnore()]
        public string Remarks { get; set; }

        public ABK()
        { }

        public ABK (string videoMedia, string remarks)
        {
            VideoMedia = videoMedia;
            Remarks = remarks;

            // Setting ABK_CODE1_2 writes "Z" again. The ABK_CODE1_1 branch changes nothing, so a
            // raw argument stays stored until Item's setter replaces it.
            if (VideoMedia == "Z")
            {
                ItemsElementName = ABKItemsChoiceType.ABK_CODE1_2;
            }
            else
            {
                ItemsElementName = ABKItemsChoiceType.ABK_CODE1_1;
            }
        }


        [XmlChoiceIdentifier("ItemsElementName")]
        [XmlElement("ABK_CODE1_1", typeof(string))]
        [XmlElement("ABK_CODE1_2", typeof(Base_CodeWithGeneralRemark))]
        public object Item
        {
            get
            {
                if (VideoMedia == "Z")
                {
                    return Base_CodeWithGeneralRemark.Create(Remarks);
                }

                if (_ValidCodes.Contains(VideoMedia))
                {
                    return VideoMedia;
                }

                return _DEFAULT_CODE;
            }
            set
            {
                if (value is Base_CodeWithGeneralRemark)
                {
                    VideoMedia = "Z";
                    Remarks = ((Base_CodeWithGeneralRemark)(value)).ADE;
                }
                else
                {
                    VideoMedia = System.Convert.ToString(value);

                    if (!_ValidCodes.Contains(VideoMedia))
                    {
                        VideoMedia = _DEFAULT_CODE;
                    }
                }
            }
        }

        [XmlIgnore()]
        public ABKItemsChoiceType ItemsElementName
        {
            get
            {
                if (VideoMedia == "Z")
                {
                    return ABKItemsChoiceType.ABK_CODE1_2;
                }
                else
                {
                    return ABKItemsChoiceType.ABK_CODE1_1;
                }
            }
            set
            {
                // Only ABK_CODE1_2 acts. ABK_CODE1_1 leaves a stored "Z" in place, so a later
                // plain Item value has to overwrite it.
                if (value == ABKItemsChoiceType.ABK_CODE1_2)
                {
                    VideoMedia = "Z";
                }
            }
        }
    }
}

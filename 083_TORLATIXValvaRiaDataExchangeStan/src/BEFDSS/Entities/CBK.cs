/*
 * Holds a video media code and remarks, and writes them either as a plain code in CBK_CODE1_1
 * limited to "A" or "B", or as a general remark in CBK_CODE1_2 when the code is "Z". Item and
 * ItemsElementName both key on VideoMedia being "Z", so the element name and content match.
 * Invalid or null plain codes fall back to _DEFAULT_CODE, "B", both when written out and when read
 * in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class CBK
    {
        private const string _DEFAULT_CODE = "B";

        #region Constructors

        public CBK()
            : base()
        {
        }

        /// <summary>
        /// The identifier assignment only re-applies "Z". Other codes are stored as given and
        /// checked against the list only when Item is read.
        /// </summary>
        public CBK(string videoMedia)
        {
            VideoMedia = videoMedia;

            if (VideoMedia == "Z")
            {
                ItemsElementName = CBKItemsChoiceType.CBK_CODE1_2;
            }
            else
            {
                ItemsElementName = CBKItemsChoiceType.CBK_CODE1_1;
            }
        }

        #endregion

        #region Properties

        private static List<string> _ValidCodes = new List<string> { "A", "B", "Z" };

        [XmlIgnore]
        public string VideoMedia { get; set; }

        [XmlIgnore]
        public string Remarks { get; set; }
        #endregion

        #region Xml Serialization

        [XmlChoiceIdentifier("ItemsElementName")]
        [XmlElement("CBK_CODE1_1", typeof(string))]
        [XmlElement("CBK_CODE1_2", typeof(Base_CodeWithGeneralRemarkManhole))]
        public object Item
        {
            get
            {
                if (VideoMedia == "Z")
                {
                    return Base_CodeWithGeneralRemarkManhole.Create(Remarks);
                }
                else
                {
                    // Out-of-list values are replaced only in the output; for example, a stored
                    // "C" is written as "B" while VideoMedia stays "C".
                    if (_ValidCodes.Contains(VideoMedia)) { return VideoMedia; }
                    else { return _DEFAULT_CODE; }
                }
            }
            set
            {
                // A remark element forces "Z" and copies the remark text from ADE.
                if (value is Base_CodeWithGeneralRemarkManhole)
                {
                    VideoMedia = "Z";
                    Remarks = ((Base_CodeWithGeneralRemarkManhole)value).ADE;
                }
                else
                {
                    // Null becomes "" through Convert.ToString and then "B".
                    VideoMedia = Convert.ToString(value);
                    if (!_ValidCodes.Contains(VideoMedia)) { VideoMedia = _DEFAULT_CODE; }
                }
            }
        }

        [XmlIgnore]
        public CBKItemsChoiceType ItemsElementName
        {
            get
            {
                if (VideoMedia == "Z")
                {
                    return CBKItemsChoiceType.CBK_CODE1_2;
                }
                else
                {
                    return CBKItemsChoiceType.CBK_CODE1_1;
                }
            }
            // Only CBK_CODE1_2 has an effect, forcing "Z". Choosing CBK_CODE1_1 does not clear an
            // existing "Z".
            set
            {
                if (value == CBKItemsChoiceType.CBK_CODE1_2)
                {
                    VideoMedia = "Z";
                }
            }
        }
        #endregion
    }
}

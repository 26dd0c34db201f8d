using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    /// <summary>
    /// Holds the chosen element directly instead of deriving it from a stored code.
    /// </summary>
    public class CBE
    {
        #region Constructors

        public CBE()
            : base()
        {
            // The identifier says CBE_CODE1_1 and Item holds a CBECBE_CODE1_1 value;
            // XmlSerializer needs Item's type to match the identifier's element.
            CBECodeElementName = CBECodeChoiceType.CBE_CODE1_1;
            Item = CBECBE_CODE1_1.A;
        }
        #endregion

        #region Xml Serialization

        [XmlChoiceIdentifier("CBECodeElementName")]
        [XmlElement("CBE_CODE1_1", typeof(CBECBE_CODE1_1))]
        [XmlElement("CBE_CODE1_2", typeof(Base_CodeWithGeneralRemarkManhole))]
        public object Item { get; set; }

        [XmlIgnore]
        public CBECodeChoiceType CBECodeElementName { get; set; }

        #endregion
    }
}

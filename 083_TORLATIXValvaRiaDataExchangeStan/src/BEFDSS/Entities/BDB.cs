/*
 * Carries an observation code whose only XML content is free text. The Value property reads and
 * writes the inherited Remarks directly.
 */
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class BDB : ObservationCode
    {
        #region Constructors

        public BDB()
            : base()
        {
        }
        public BDB(string codeChar4, string codeChar5, string codeChar6) : base(codeChar4, codeChar5, codeChar6)
        {
        }

        #endregion

        #region XML Mapping

        public override ItemChoiceType ChoiceType
        {
            get
            {
                return ItemChoiceType.BDB;
            }
        }

        /// <summary>
        /// XmlText makes the remark the element's inner text rather than a child element.
        /// </summary>
        [System.Xml.Serialization.XmlText]
        public string Value
        {
            get
            {
                return Remarks;
            }
            set
            {
                Remarks = value;
            }
        }
        #endregion
    }
}

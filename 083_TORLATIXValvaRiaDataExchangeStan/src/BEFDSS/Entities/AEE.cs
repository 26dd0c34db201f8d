/*
 * Holds two independent XML choice pairs for the AEE observation, each an object slot with its
 * element-name identifier. These are plain auto-properties, so whoever fills an Item must also set
 * its identifier to match the stored type.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class AEE : ObservationCode
    {
        public AEE()
        {
        }

        public AEE(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6)
        {
        }

        public override ItemChoiceType ChoiceType => ItemChoiceType.AEE;

        /// <summary>
        /// When reading, XmlSerializer puts either an AEEAEE_C1_1 or a Base_CodeWithComment here
        /// and records which element it read in AEEItems1ElementName.
        /// </summary>
        [XmlChoiceIdentifier("AEEItems1ElementName")]
        [XmlElement("AEE_C1_1", typeof(AEEAEE_C1_1))]
        [XmlElement("AEE_C1_2", typeof(Base_CodeWithComment))]
        public object? Item1 { get; set; }

        [XmlIgnore]
        public AEEItems1ChoiceType AEEItems1ElementName { get; set; }

        [XmlChoiceIdentifier("AEEItems2ElementName")]
        [XmlElement("AEE_C2_1", typeof(C4_TABLE))]
        [XmlElement("AEE_C2_2", typeof(Base_CodeWithComment))]
        public object? Item2 { get; set; }

        [XmlIgnore]
        public AEEItems2ChoiceType AEEItems2ElementName { get; set; }

    }
}

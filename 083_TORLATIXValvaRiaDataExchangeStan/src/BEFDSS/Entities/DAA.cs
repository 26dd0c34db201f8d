using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities

{
    //	<!-- General remark -->
    //	<xsd:complexType name="DAA">
    //		<xsd:annotation>
    //			<xsd:documentation xml:lang="en">combined code as 'AH' or 'EC' (only codes with two characters in simple pipe inspection) and observation coding (e.g. 'AHZ1' = 'Other' for single character observation codes or 'AHZZ' = 'Other' for codes with additional characters ('AJB','BGZ',...) which may not be from the standard ('AJ','PX','QZ', ...).</xsd:documentation>
    //		</xsd:annotation>
    //		<xsd:sequence>
    //			<xsd:choice>
    //				<xsd:element name="DAA_C1_1" type="CodeTwoFields">
    //					<xsd:annotation>
    //						<xsd:documentation xml:lang="en">occurrence level: 1..1</xsd:documentation>
    //					</xsd:annotation>
    //				</xsd:element>
    //				<xsd:element name="DAAU" type="DAAU_Detail">
    //					<xsd:annotation>
    //						<xsd:documentation xml:lang="en">intended for future extensions occurrence level: 0..1</xsd:documentation>
    //					</xsd:annotation>
    //				</xsd:element>
    //			</xsd:choice>
    //			<xsd:element name="DAA_Q1_1" type="Value_Percentage">
    //				<xsd:annotation>
    //					<xsd:documentation xml:lang="en">occurrence level: 1..1</xsd:documentation>
    //				</xsd:annotation>
    //			</xsd:element>
    //			<xsd:sequence minOccurs="0">
    //				<xsd:element name="DAA_CL1" minOccurs="0">
    //					<xsd:annotation>
    //						<xsd:documentation xml:lang="en">  Clock position in hours</xsd:documentation>
    //					</xsd:annotation>
    //					<xsd:simpleType>
    //						<xsd:restriction base="xsd:byte">
    //							<xsd:minInclusive value="1"/>
    //							<xsd:maxInclusive value="12"/>
    //						</xsd:restriction>
    //					</xsd:simpleType>
    //				</xsd:element>
    //				<xsd:element name="DAA_CL2" minOccurs="0">
    //					<xsd:annotation>
    //						<xsd:documentation xml:lang="en">  Clock position in hours</xsd:documentation>
    //					</xsd:annotation>
    //					<xsd:simpleType>
    //						<xsd:restriction base="xsd:byte">
    //							<xsd:minInclusive value="1"/>
    //							<xsd:maxInclusive value="12"/>
    //						</xsd:restriction>
    //					</xsd:simpleType>
    //				</xsd:element>
    //				<xsd:element name="DAA_Q1_2" type="Value_Percentage" minOccurs="0">
    //					<xsd:annotation>
    //						<xsd:documentation xml:lang="en">occurrence level: 0..1</xsd:documentation>
    //					</xsd:annotation>
    //				</xsd:element>
    //			</xsd:sequence>
    //		</xsd:sequence>
    //	</xsd:complexType>
    public class DAA : ObservationCode
    {
        public DAA() { }
        public DAA(string codeChar4, string codeChar5, string codeChar6)
            : base(codeChar4, codeChar5, codeChar6) 
        {
        }

        public override ItemChoiceType ChoiceType { get { return ItemChoiceType.DAA; } }

        /// <summary>
        /// Maps only the first observation character; the other inherited characters are not
        /// written here.
        /// </summary>
        public string DAA_C1_1
        {
            get => OpCodeChar4;
            set => OpCodeChar4 = value;
        }

        private Base_ValuePercentage m_DAA_Q1_1;
        /// <summary>
        /// Tracks an explicit assignment so a value read from XML wins over the one derived from
        /// Quantification1.
        /// </summary>
        private bool m_IsSet_DAA_Q1_1;

        public Base_ValuePercentage DAA_Q1_1
        {
            // Until set, each read builds a new object from Quantification1, so edits to the
            // returned object are lost.
            get => m_IsSet_DAA_Q1_1 ? m_DAA_Q1_1 : Base_ValuePercentage.Create(Quantification1);
            set
            {
                m_DAA_Q1_1 = value;
                m_IsSet_DAA_Q1_1 = true;
            }
        }

        /// <summary>
        /// A missing clock position reads as 0, outside the allowed 1 to 12.
        /// </summary>
        public int CL1
        {
            get => ClockPos1 ?? 0;
            set => ClockPos1 = value;
        }

        /// <summary>
        /// Omits CL1 when no first clock position is stored, so the 0 placeholder is not written.
        /// </summary>
        public bool ShouldSerializeCL1() => ClockPos1 != null;

        /// <summary>
        /// A missing clock position reads as 0, outside the allowed 1 to 12.
        /// </summary>
        public int CL2
        {
            get => ClockPos2 ?? 0;
            set => ClockPos2 = value;
        }

        /// <summary>
        /// Omits CL2 when no second clock position is stored, so the 0 placeholder is not written.
        /// </summary>
        public bool ShouldSerializeCL2() => ClockPos2 != null;
    }
}

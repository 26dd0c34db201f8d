/*
 * Keeps a two-letter code in MaterialCode and exposes it as an XML choice. Listed codes other than
 * "AZ" are written as a plain string under ACD_CODE1_1, and "AZ" as a comment wrapper under
 * ACD_CODE1_2 carrying Remarks. Item and AcdItemsElementName both derive from MaterialCode, so the
 * element name matches the payload type. Unlisted, empty or null codes become "AG", whether read
 * through Item or written through its setter.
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
    public class ACD
    {
        /// <summary>
        /// Codes "AA" to "AZ". "AZ" is caught by the getter before this list. Matching is
        /// case-sensitive, so "ag" falls back to "AG".
        /// </summary>
        private static System.Collections.Generic.List<string> _ValidCodes = new System.Collections.Generic.List<string>(new string[] {
                        "AA",
                        "AB",
                        "AC",
                        "AD",
                        "AE",
                        "AF",
                        "AG",
                        "AH",
                        "AI",
                        "AJ",
                        "AK",
                        "AL",
                        "AM",
                        "AN",
                        "AO",
                        "AP",
                        "AQ",
                        "AR",
                        "AS",
                        "AT",
                        "AU",
                        "AV",
                        "AW",
                        "AX",
                        "AY",
                        "AZ"});

        /// <summary>
        /// Example: MaterialCode "BA" reads back from Item as "AG", and setting Item to null stores
        /// "AG".
        /// </summary>
        private const string _DEFAULT_CODE = "AG";

        [XmlIgnore()]
        public string MaterialCode { get; set; }

        [XmlIgnore()]
        public string Remarks { get; set; }

        public ACD()
        { }

        /// <summary>
        /// MaterialCode is assigned last, so the stored code is exactly the argument, and both
        /// getters derive from it. Remarks stays null unless set separately, and it is the text an
        /// "AZ" code passes to Base_CodeWithComment.Create.
        /// </summary>
        public ACD(string materialCode)
        {
            if (materialCode == "AZ")
            {
                AcdItemsElementName = ACDChoiceType.ACD_CODE1_2;
            }
            else
            {
                AcdItemsElementName = ACDChoiceType.ACD_CODE1_1;
            }

            MaterialCode = materialCode;
        }

        #region <  IDATAISSUEVALIDATION IMPLEMENTATION  >

        [XmlChoiceIdentifier("AcdItemsElementName")]
        [XmlElement("ACD_CODE1_1", typeof(System.String))]
        [XmlElement("ACD_CODE1_2", typeof(Base_CodeWithComment))]
        public object Item
        {
            get
            {
                if (MaterialCode == "AZ")
                {
                    return Base_CodeWithComment.Create(Remarks);
                }
                if (_ValidCodes.Contains(MaterialCode))
                {
                    return MaterialCode;
                }

                return _DEFAULT_CODE;
            }
            set
            {
                // A comment wrapper stores "AZ" with its COMMENT text. Other values are converted
                // and validated, so "AZ" given as a plain string is also kept and later reads back
                // as a comment wrapper.
                if (value is Base_CodeWithComment)
                {
                    MaterialCode = "AZ";
                    Remarks = ((Base_CodeWithComment)(value)).COMMENT;
                }
                else
                {
                    MaterialCode = Convert.ToString(value);

                    if (!_ValidCodes.Contains(MaterialCode))
                    {
                        MaterialCode = _DEFAULT_CODE;
                    }
                }
            }
        }

        [XmlIgnore()]
        public ACDChoiceType AcdItemsElementName
        {
            get
            {
                if (MaterialCode == "AZ")
                {
                    return ACDChoiceType.ACD_CODE1_2;
                }

                return ACDChoiceType.ACD_CODE1_1;
            }
            set
            {
                // Only ACD_CODE1_2 acts. ACD_CODE1_1 leaves an "AZ" code in place.
                if (value == ACDChoiceType.ACD_CODE1_2)
                {
                    MaterialCode = "AZ";
                }
            }
        }

        #endregion
    }
}

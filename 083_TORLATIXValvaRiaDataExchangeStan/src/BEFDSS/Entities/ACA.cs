/*
 * Stores one code in Shape and maps it to three XML choice elements: a plain string under
 * ACA_CODE1_1, a prefixed subcode from SubCode under ACA_CODE1_2 for "X", and a general remark
 * from Remarks under ACA_CODE1_3 for "Z". Item and AcaElementName both read Shape, so the element
 * name and payload type stay paired during serialization. Item's setter writes Shape, with SubCode
 * or Remarks, and swaps unlisted codes for "A". AcaElementName's setter can empty a "Z" or "X"
 * Shape, and after that only Item's setter puts a code back.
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
    public class ACA
    {
        /// <summary>
        /// Plain codes the getter passes through. "X" and "Z" are matched earlier and are never
        /// returned as strings. Matching is case-sensitive.
        /// </summary>
        private static System.Collections.Generic.List<string> _ValidCodes = new System.Collections.Generic.List<string>(new string[] {
                        "A",
                        "B",
                        "C",
                        "D",
                        "E",
                        "F",
                        "X",
                        "Z"});

        [XmlIgnore()]
        public string Shape { get; set; }

        [XmlIgnore()]
        public string SubCode { get; set; }

        [XmlIgnore()]
        public string Remarks { get; set; }

        public ACA()
        { }

        /// <summary>
        /// Assigning AcaElementName for "Z" or "X" rewrites the same code. For other codes it keeps
        /// the plain code in Shape, and Item's getter falls back to "A" only for unlisted codes.
        /// </summary>
        public ACA(string shape, string remarks)
        {
            Shape = shape;
            Remarks = remarks;

            if (Shape == "Z")
            {
                AcaElementName = ACAItemsChoiceType.ACA_CODE1_3;
            }
            else if (Shape == "X")
            {
                AcaElementName = ACAItemsChoiceType.ACA_CODE1_2;
            }
            else
            {
                AcaElementName = ACAItemsChoiceType.ACA_CODE1_1;
            }
        }

        #region <  IDATAISSUEVALIDATION IMPLEMENTATION  >

        [XmlChoiceIdentifier("AcaElementName")]
        [XmlElement("ACA_CODE1_1", typeof(System.String))]
        [XmlElement("ACA_CODE1_2", typeof(Base_CodeWithPrefix))]
        [XmlElement("ACA_CODE1_3", typeof(Base_CodeWithGeneralRemark))]
        public object Item
        {
            get
            {
                // Order matters here: "Z" and "X" return wrappers before the list check. Example:
                // Shape "X" with SubCode "7" gives a prefix wrapper for "7", and Shape "G" or an
                // empty Shape gives "A".
                if (Shape == "Z")
                {
                    return Base_CodeWithGeneralRemark.Create(Remarks);
                }

                if (Shape == "X")
                {
                    return Base_CodeWithPrefix.Create(SubCode);
                }

                if (_ValidCodes.Contains(Shape))
                {
                    return Shape;
                }

                return "A";
            }
            set
            {
                // Wrapper types are tested first. Every other value is converted to a string, so
                // null becomes an empty string and then "A", and SubCode is cleared. The "Z"
                // branch keeps SubCode, and the "X" branch keeps Remarks.
                if (value is Base_CodeWithPrefix)
                {
                    Shape = "X";
                    SubCode = ((Base_CodeWithPrefix)(value)).SUBCODE_X;
                }
                else if (value is Base_CodeWithGeneralRemark)
                {
                    Shape = "Z";
                    Remarks = ((Base_CodeWithGeneralRemark)(value)).ADE;
                }
                else
                {
                    Shape = Convert.ToString(value);

                    if (!_ValidCodes.Contains(Shape))
                    {
                        Shape = "A";
                    }
                    SubCode = null;
                }
            }
        }

        [XmlIgnore()]
        public ACAItemsChoiceType AcaElementName
        {
            get
            {
                if (Shape == "Z")
                {
                    return ACAItemsChoiceType.ACA_CODE1_3;
                }
                else if (Shape == "X")
                {
                    return ACAItemsChoiceType.ACA_CODE1_2;
                }
                else
                {
                    return ACAItemsChoiceType.ACA_CODE1_1;
                }
            }
            set
            {
                // These two branches set the wrapper codes directly, while the payload text still
                // comes from Remarks or SubCode when Item is read.
                if (value == ACAItemsChoiceType.ACA_CODE1_3)
                {
                    Shape = "Z";
                }
                else if (value == ACAItemsChoiceType.ACA_CODE1_2)
                {
                    Shape = "X";
                }
                else if (Shape == "Z" || Shape == "X")
                {
                    // Clears a "Z" or "X" shape so that Item's setter supplies the plain code. If
                    // Item is not set, the getter writes "A".
                    Shape = string.Empty;
                }
            }
        }

        #endregion
    }
}

/*
 * Serves as the base type for observation codes and turns a code string into the matching
 * subclass. A code string is split into an upper-cased three-letter prefix and the three following
 * characters. The prefix picks the class, and the characters go to its constructor and are stored
 * through SetOpCodeChars. Three factories form a chain: CreateV2_S handles BCA, CreateV2 handles
 * BAO and BAP, and Create handles the full prefix list, each deferring to the next. The remaining
 * virtual properties are XmlIgnore'd holders for detail values that subclasses can override.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    using TORLATIX.ValvaRia.DataExchange.Base.Common;
    using System.Xml.Serialization;
    using System;

    public abstract class ObservationCode
    {
        #region abstract

        /// <summary>
        /// Each subclass reports its own ItemChoiceType here; because it is XmlIgnore'd, it is
        /// never written itself.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public abstract ItemChoiceType ChoiceType { get; }

        #endregion

        #region static

        /// <summary>
        /// Returns BAO_V2 or BAP_V2 for those prefixes and otherwise defers to Create. Every other
        /// prefix therefore yields the same object as a direct Create call, or null. Upper-casing
        /// makes "bao..." and "BAO..." take the same branch; ToUpper uses the current culture.
        /// </summary>
        public static ObservationCode CreateV2(string fullOpCode)
        {
            string code = fullOpCode.SubstringSafe(0, 3).ToUpper();


            // Only BAO and BAP reach this branch. SubCode is set to the three-letter prefix, not
            // the full input.
            if (code == "BAO" || code == "BAP")
            {
                string codeChar4 = fullOpCode.SubstringSafe(3, 1).ToUpper();
                string codeChar5 = fullOpCode.SubstringSafe(4, 1).ToUpper();
                string codeChar6 = fullOpCode.SubstringSafe(5, 1).ToUpper();
                switch (code)
                {
                    case "BAO":
                        return new BEFDSS.EntitiesV2.BAO_V2(codeChar4, codeChar5, codeChar6){
                            SubCode = code
                        }; 
                    case "BAP":
                        return new BEFDSS.EntitiesV2.BAP_V2(codeChar4, codeChar5, codeChar6){
                            SubCode = code
                        };
                    default:
                        return null;
                }
            }
            else
            {
                // Unknown prefixes go through Create and come back as null.
                return Create(fullOpCode); 
            }
            
            
        }
        /// <summary>
        /// Adds one more level in front of CreateV2. A BCA prefix gives BCA_V2_S here, while
        /// through CreateV2 it yields a plain BCA; "BAO..." still becomes BAO_V2.
        /// </summary>
        public static ObservationCode CreateV2_S(string fullOpCode)
        {
            string code = fullOpCode.SubstringSafe(0, 3).ToUpper();


            if (code == "BCA")
            {
                string codeChar4 = fullOpCode.SubstringSafe(3, 1).ToUpper();
                string codeChar5 = fullOpCode.SubstringSafe(4, 1).ToUpper();
                string codeChar6 = fullOpCode.SubstringSafe(5, 1).ToUpper();
                switch (code)
                {
                    case "BCA":
                        return new BEFDSS.EntitiesV2.BCA_V2_S(codeChar4, codeChar5, codeChar6)
                        {
                            SubCode = code
                        };
                    default:
                        return null;
                }
            }
            else
            {
                // Any prefix other than BCA, including unknown ones, follows CreateV2 and then
                // Create, so null still means no match.
                return CreateV2(fullOpCode);
            }


        }

        /// <summary>
        /// Maps each known prefix to its class, passing characters 4 to 6 to the constructor and
        /// setting SubCode to the prefix. An unknown prefix returns null, so callers must check the
        /// result.
        /// </summary>
        public static ObservationCode Create(string fullOpCode)
        {
            // Every later comparison uses this upper-cased prefix, so the case labels are written
            // in capitals.
            string code = fullOpCode.SubstringSafe(0, 3).ToUpper();
            string codeChar4 = fullOpCode.SubstringSafe(3, 1).ToUpper();
            string codeChar5 = fullOpCode.SubstringSafe(4, 1).ToUpper();
            string codeChar6 = fullOpCode.SubstringSafe(5, 1).ToUpper();
            switch (code)
            {
                case "AEA":
                    return new AEA(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "AEB":
                    return new AEB(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "AEC":
                    return new AEC(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "AED":
                    return new AED(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "AEE":
                    return new AEE(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "AEF":
                    return new AEF(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "AEG":
                    return new AEG(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BAA":
                    return new BAA(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BAB":
                    return new BAB(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BAC":
                    return new BAC(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BAD":
                    return new BAD(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BAE":
                    return new BAE(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BAF":
                    return new BAF(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BAG":
                    return new BAG(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BAH":
                    return new BAH(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BAI":
                    return new BAI(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BAJ":
                    return new BAJ(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BAK":
                    return new BAK(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BAL":
                    return new BAL(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "TALLETRA":
                    return new TALLETRA(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BAN":
                    return new BAN(codeChar4, codeChar5, codeChar6) { SubCode = code };
                // Create returns the plain BAO and BAP classes; only CreateV2 and CreateV2_S
                // return the V2 variants.
                case "BAO":
                    return new BAO(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BAP":
                    return new BAP(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BBA":
                    return new BBA(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BBB":
                    return new BBB(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BBC":
                    return new BBC(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BBD":
                    return new BBD(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BBE":
                    return new BBE(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BBF":
                    return new BBF(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BBG":
                    return new BBG(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BBH":
                    return new BBH(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BCA":
                    return new BCA(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BCB":
                    return new BCB(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BCC":
                    return new BCC(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BCD":
                    return new BCD(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BCE":
                    return new BCE(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BDA":
                    return new BDA(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BDB":
                    return new BDB(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BDC":
                    return new BDC(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BDD":
                    return new BDD(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BDE":
                    return new BDE(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BDF":
                    return new BDF(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "BDG":
                    return new BDG(codeChar4, codeChar5, codeChar6) { SubCode = code };

                // Create also builds these C and D prefixed codes. They are not among the element
                // names listed on the observations' ItemCommonOpCode.
                case "CED":
                    return new CED(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "CEG":
                    return new CEG(codeChar4, codeChar5, codeChar6) { SubCode = code };

                case "DAA":
                    return new DAA(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "DAD":
                    return new DAD(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "DAF":
                    return new DAF(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "DAG":
                    return new DAG(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "DBB":
                    return new DBB(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "DBC":
                    return new DBC(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "DCA":
                    return new DCA(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "DCG":
                    return new DCG(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "DCH":
                    return new DCH(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "DCI":
                    return new DCI(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "DCO":
                    return new DCO(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "DDB":
                    return new DDB(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "DDC":
                    return new DDC(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "DDD":
                    return new DDD(codeChar4, codeChar5, codeChar6) { SubCode = code };
                case "DDE":
                    return new DDE(codeChar4, codeChar5, codeChar6) { SubCode = code };

                default:
                    return null;
            }
        }

        #endregion

        /// <summary>
        /// Parameterless construction leaves all three code characters null. XmlSerializer needs
        /// parameterless constructors to create objects, and derived types can chain to this one.
        /// </summary>
        public ObservationCode()
        {
        }

        /// <summary>
        /// Runs SetOpCodeChars during base construction. Because the three properties are virtual,
        /// an overriding setter runs before the derived constructor body.
        /// </summary>
        public ObservationCode(string codeChar4, string codeChar5, string codeChar6)
        {
            this.SetOpCodeChars(codeChar4, codeChar5, codeChar6);
        }

        /// <summary>
        /// Calling it with no arguments sets all three characters to empty strings rather than
        /// null.
        /// </summary>
        internal void SetOpCodeChars(string codeChar4 = "", string codeChar5 = "", string codeChar6 = "")
        {
            this.OpCodeChar4 = codeChar4;
            this.OpCodeChar5 = codeChar5;
            this.OpCodeChar6 = codeChar6;
        }


        /// <summary>
        /// The factories shown set this to the three-letter prefix, e.g. "BAO", never to the full
        /// input string.
        /// </summary>
        [XmlIgnore]
        public string SubCode
        {
            get; set;
        }

        [XmlIgnore]
        public virtual string OpCodeChar4 { get; set; }

        [XmlIgnore]
        public virtual string OpCodeChar5 { get; set; }

        [XmlIgnore]
        public virtual string OpCodeChar6 { get; set; }

        /// <summary>
        /// Like every property below, this is XmlIgnore'd and virtual, so the base writes none of
        /// these values and a subclass may override any of them.
        /// </summary>
        [XmlIgnore]
        public virtual string ContDefectCode { get; set; }

        /// <summary>
        /// Nullable, so null can stand for a value that was not given, distinct from false.
        /// </summary>
        [XmlIgnore]
        public virtual bool? AtJoint { get; set; }

        /// <summary>
        /// ClockPos1 and ClockPos2 are plain nullable ints; no range is checked here.
        /// </summary>
        [XmlIgnore]
        public virtual int? ClockPos1 { get; set; }

        [XmlIgnore]
        public virtual int? ClockPos2 { get; set; }

        /// <summary>
        /// Quantification values are kept as strings; no parsing or validation happens in this
        /// class.
        /// </summary>
        [XmlIgnore]
        public virtual string Quantification1 { get; set; }

        [XmlIgnore]
        public virtual string Quantification2 { get; set; }

        [XmlIgnore]
        public virtual string Quantification3 { get; set; }

        [XmlIgnore]
        public virtual string QuantificationOther1 { get; set; }

        [XmlIgnore]
        public virtual string QuantificationOther2 { get; set; }

        [XmlIgnore]
        public virtual string Remarks { get; set; }

    }
}

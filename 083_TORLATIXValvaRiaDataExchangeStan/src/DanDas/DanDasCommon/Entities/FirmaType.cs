/*
 * Holds one company record for XML exchange. Every value is kept in the base class's property
 * store through GetPropValue and SetPropValue rather than in backing fields. When XmlSerializer
 * writes an instance, Firmanavn becomes an attribute and the other properties become child
 * elements. Each ShouldSerializeX method lets the serializer skip X whenever IsPropValueNull
 * reports it null, so unset fields leave no trace in the output.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities
{
    public class FirmaType
        : Common.XmlModels.XmlModelBaseType
    {
        public virtual string Adresse
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual string Bynavn
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        /// <summary>
        /// Written as an attribute of the company element rather than a child element;
        /// ShouldSerializeFirmanavn still decides whether it appears at all.
        /// </summary>
        [XmlAttribute]
        public virtual string Firmanavn
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        /// <summary>
        /// For nullable value types like this one and the two dates, the ShouldSerialize methods
        /// below make a null value be left out; without them the serializer would write a null one
        /// as an element marked xsi:nil.
        /// </summary>
        public virtual int? CVRnr
        {
            get { return GetPropValue<int?>(); }
            set { SetPropValue(value); }
        }

        public virtual DateTime? DatoOpdateret
        {
            get { return GetPropValue<DateTime?>(); }
            set { SetPropValue(value); }
        }

        public virtual DateTime? DatoOprettet
        {
            get { return GetPropValue<DateTime?>(); }
            set { SetPropValue(value); }
        }

        public virtual string Email
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual string Initialer
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual string Postnr
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        public virtual string Telefon
        {
            get { return GetPropValue<string>(); }
            set { SetPropValue(value); }
        }

        /// <summary>
        /// The serializer finds each of these methods by the name ShouldSerialize plus the exact
        /// property name, and each passes that same name as a string literal to IsPropValueNull, so
        /// renaming a property means renaming both its method and the literal.
        /// </summary>
        public bool ShouldSerializeAdresse()
        {
            return !IsPropValueNull("Adresse");
        }

        public bool ShouldSerializeBynavn()
        {
            return !IsPropValueNull("Bynavn");
        }

        public bool ShouldSerializeCVRnr()
        {
            return !IsPropValueNull("CVRnr");
        }

        public bool ShouldSerializeDatoOpdateret()
        {
            return !IsPropValueNull("DatoOpdateret");
        }

        public bool ShouldSerializeDatoOprettet()
        {
            return !IsPropValueNull("DatoOprettet");
        }

        public bool ShouldSerializeEmail()
        {
            return !IsPropValueNull("Email");
        }

        public bool ShouldSerializeInitialer()
        {
            return !IsPropValueNull("Initialer");
        }

        public bool ShouldSerializePostnr()
        {
            return !IsPropValueNull("Postnr");
        }

        public bool ShouldSerializeTelefon()
        {
            return !IsPropValueNull("Telefon");
        }

        public bool ShouldSerializeFirmanavn()
        {
            return !IsPropValueNull("Firmanavn");
        }
    }
}

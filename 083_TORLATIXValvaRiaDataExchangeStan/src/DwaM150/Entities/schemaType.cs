namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities
{
    /// <summary>
    /// Serialized by XmlSerializer under its member names, so renaming a member changes the value
    /// written to and read from XML.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public enum schemaType
    {
        /// <summary>
        /// Datenaustausch von Objekten der Objektgruppe Abwasserkanal einer Arbeitsstätte in einer Sanierungsmaßnahme.
        /// </summary>
        A,

        /// <summary>
        /// Datenaustausch von Schachtbauwerken in einer Sanierungsmaßnahme.
        /// </summary>
        B,

        /// <summary>
        /// Datenaustausch der Objekte "Entwässerungsgebiet" in einer Sanierungsmaßnahme bzw. eines Ortsnetzabschnittes.
        /// </summary>
        D,

        /// <summary>
        /// Datenaustausch von Stationsbildern in einer Eigentümermaßnahme bzw. einem Ortsnetzbeschnitt einer Entwässerung.
        /// </summary>
        Z,
    }

}

using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.InterlisTransfer
{
    /// <summary>
    /// Datasection
    /// </summary>
    [XmlType(AnonymousType = true)]
    public abstract class DataSectionBase
    {
        //Zentraler Datensatz
        internal abstract object VsaKekModelInstance { get; set; }

        //ABWASSER Datensatz

        internal abstract object AbwasserModelInstance { get; set; }
    }
}

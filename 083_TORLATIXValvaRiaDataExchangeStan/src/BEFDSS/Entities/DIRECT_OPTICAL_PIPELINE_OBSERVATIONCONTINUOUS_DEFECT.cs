/*
 * Carries a continuous-defect entry as a TYPE value and an integer CODE, each written by
 * XmlSerializer under its property name.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    using System.Xml.Serialization;

    public class DIRECT_OPTICAL_PIPELINE_OBSERVATIONCONTINUOUS_DEFECT
    {
        public DIRECT_OPTICAL_PIPELINE_OBSERVATIONCONTINUOUS_DEFECTTYPE TYPE { get; set; }

        public int CODE { get; set; }
    }
}

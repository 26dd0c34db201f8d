/*
 * Reuses every MeetSufrib property and only changes the record tag to "*MPUT".
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities
{
    public class MputSufrib : MeetSufrib
    {
        private const string RECORD_TYPE = "*MPUT";
        public override string RecordType => RECORD_TYPE;
    }
}

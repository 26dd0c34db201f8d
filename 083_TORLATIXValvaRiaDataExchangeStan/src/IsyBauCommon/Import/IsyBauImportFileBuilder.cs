/*
 * Base for parsers that turn the lines of one file type into a typed file model. Subclasses
 * implement Parse and share the header routing and the generic record construction.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import
{
    public abstract class IsyBauImportFileBuilder<T> where T : IsyBauFileBase
    {
        public abstract T Parse();

        protected void BuildHeader(LineTypeRecognizer recognizer, IsyBauFileBase model)
        {
            // Record number 1 fills HeaderA and any other number fills HeaderB, so a repeated
            // header line overwrites the earlier one.
            if (recognizer.RecordNumber == 1)
                model.HeaderA = BuildRecord<RecordA>(recognizer);
            else
                model.HeaderB = BuildRecord<RecordB>(recognizer);
        }

        protected TRecord BuildRecord<TRecord>(LineTypeRecognizer recognizer)
            where TRecord : BaseRecord, new()
        {
            // The new record fills itself from the recognised line through DoRead.
            TRecord record = new TRecord();
            record.DoRead(recognizer);
            return record;
        }
    }
}

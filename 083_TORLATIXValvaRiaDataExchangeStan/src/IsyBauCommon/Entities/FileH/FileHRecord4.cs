/*
 * Fourth H record, one observation line of a section, with distance, time counters, media, file
 * name and an operation code. Columns 57 to 80 hold either five numeric values or one free-text
 * Remarks field, and DoWrite and DoRead choose between them from OpCode. Both overrides call the
 * base first and then place the chosen set by property name into the result or read it from the
 * recognizer. That is why the overlapping fields are marked IgnoredByDefault.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileH
{
    using Base.Common;
    using System;

    public class FileHRecord4 : BaseRecord
    {
        public FileHRecord4() : base(80)
        {
        }

        [TextSpecificSize(1, 2, CommonExtensions.Align.Left)]
        public string Title => "HI";

        [TextSpecificSize(3, 2, CommonExtensions.Align.Right)]
        public int RecordNumber => 4;

        [TextSpecificSize(5, 10)]
        public string SectionKey { get; set; }

        [TextSpecificSize(15, 6, "{0:F2}", CommonExtensions.Align.Right)]
        public decimal? Distance { get; set; }

        /// <summary>
        /// TimeCtr takes columns 22 to 26. Minute, second and screen follow with two digits each,
        /// so 7 is written as 07.
        /// </summary>
        [TextSpecificSize(22, 5, "{0:D2}", CommonExtensions.Align.Right)]
        public int? TimeCtr { get; set; }

        [TextSpecificSize(27, 2, "{0:D2}", CommonExtensions.Align.Right)]
        public int? TimeCtrMin { get; set; }

        [TextSpecificSize(29, 2, "{0:D2}", CommonExtensions.Align.Right)]
        public int? TimeCtrSec { get; set; }

        [TextSpecificSize(31, 2, "{0:D2}", CommonExtensions.Align.Right)]
        public int? TimeCtrScreen { get; set; }

        [TextSpecificSize(33, 5)]
        public string VideoMedia { get; set; }

        [TextSpecificSize(38, 12)]
        public string FileName { get; set; }

        [TextSpecificSize(50, 7)]
        public string OpCode { get; set; }

        /// <summary>
        /// Q1Value, Q2Value, OtherValue, ClockPos1 and ClockPos2 fill columns 57 to 80 with
        /// one-column gaps. Remarks spans the same range below, so only one of the two sets can
        /// occupy the line.
        /// </summary>
        [TextSpecificSize(57, 7, "{0:F2}", CommonExtensions.Align.Right, IgnoredByDefault = true)]
        public decimal? Q1Value { get; set; }

        [TextSpecificSize(65, 6, "{0:F1}", CommonExtensions.Align.Right, IgnoredByDefault = true)]
        public decimal? Q2Value { get; set; }

        [TextSpecificSize(72, 4, "{0:F1}", CommonExtensions.Align.Right, IgnoredByDefault = true)]
        public decimal? OtherValue { get; set; }

        [TextSpecificSize(77, 2, "{0:00}", CommonExtensions.Align.Right, IgnoredByDefault = true)]
        public int? ClockPos1 { get; set; }

        [TextSpecificSize(79, 2, "{0:00}", CommonExtensions.Align.Right, IgnoredByDefault = true)]
        public int? ClockPos2 { get; set; }

        [TextSpecificSize(57, 24, CommonExtensions.Align.Left, IgnoredByDefault = true, CanBeUnlimited = true)]
        public string Remarks { get; set; }

        /// <summary>
        /// Builds the base line, then writes either the numeric set or Remarks into it. OpCode is
        /// trimmed first, so "II" padded with spaces still selects Remarks.
        /// </summary>
        public override string DoWrite()
        {
            var res = base.DoWrite();

            if (OpCode.Trim() != "II")
            {
                this.SetTextInResult(nameof(Q1Value), ref res);
                this.SetTextInResult(nameof(Q2Value), ref res);
                this.SetTextInResult(nameof(OtherValue), ref res);
                this.SetTextInResult(nameof(ClockPos1), ref res);
                this.SetTextInResult(nameof(ClockPos2), ref res);
            }
            else
            {
                this.SetTextInResult(nameof(Remarks), ref res);
            }

            return res;
        }

        /// <summary>
        /// Reads the shared fields through the base, which must set OpCode before the branch. The
        /// value read here is compared with "II" without trimming.
        /// </summary>
        public override void DoRead(LineTypeRecognizer recognizer)
        {
            base.DoRead(recognizer);

            if (OpCode != "II")
            {
                this.SetPropertyValueFromText(nameof(Q1Value), recognizer);
                this.SetPropertyValueFromText(nameof(Q2Value), recognizer);
                this.SetPropertyValueFromText(nameof(OtherValue), recognizer);
                this.SetPropertyValueFromText(nameof(ClockPos1), recognizer);
                this.SetPropertyValueFromText(nameof(ClockPos2), recognizer);
            }
            else
            {
                this.SetPropertyValueFromText(nameof(Remarks), recognizer);
            }
        }
    }
}

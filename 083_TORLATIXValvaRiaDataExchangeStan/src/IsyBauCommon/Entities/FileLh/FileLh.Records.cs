/*
 * Describes the LI records of a lateral inspection exchange file as fixed-width lines. A
 * FileLhRecord1 header holds the start date, city and operator and lists its laterals. Each
 * lateral record (record 2) links one detail record (record 3) and a list of observation records
 * (record 4), so the records form a tree rather than a flat sequence. Record 4 overrides reading
 * and writing because its columns 60–80 hold either five numeric values or a free-text remark,
 * chosen by OpCode.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileLh
{
    public class FileLhRecord1 : BaseRecord
    {
        [TextSpecificSize(1, 2)]
        public string Title => "LI";
        [TextSpecificSize(3, 2, CommonExtensions.Align.Right)]
        public int RecordNumber => 1;
        /// <summary>
        /// The dd.MM.yyyy pattern always gives ten characters, which matches the width of the
        /// field.
        /// </summary>
        [TextSpecificSize(5, 10, "dd.MM.yyyy")]
        public DateTime? StartDate { get; set; }
        [TextSpecificSize(15, 30)]
        public string CityName { get; set; }
        [TextSpecificSize(45, 36)]
        public string OperatorName { get; set; }
        /// <summary>
        /// This property has no column attribute. It links the record-2 lines that belong under
        /// this header.
        /// </summary>
        public List<FileLhRecord2> Laterals { get; set; }

        public FileLhRecord1() : base(80)
        {

        }
    }

    public class FileLhRecord2 : BaseRecord
    {
        [TextSpecificSize(1, 2)]
        public string Title => "LI";
        [TextSpecificSize(3, 2, CommonExtensions.Align.Right)]
        public int RecordNumber => 2;
        [TextSpecificSize(5, 14)]
        public string LateralKey { get; set; }
        [TextSpecificSize(23, 30)]
        public string StreetName { get; set; }

        /// <summary>
        /// These child records have no column attributes: the single detail line and the
        /// observation lines of this lateral.
        /// </summary>
        public FileLhRecord3 LateralDetails { get; set; }
        public List<FileLhRecord4> Observations { get; set; }

        /// <summary>
        /// Line length 52 ends where StreetName ends, since it spans columns 23 to 52 (23 + 30 −
        /// 1).
        /// </summary>
        public FileLhRecord2() : base(52)
        {
        }
    }

    public class FileLhRecord3 : BaseRecord
    {
        [TextSpecificSize(1, 2)]
        public string Title => "LI";
        [TextSpecificSize(3, 2, CommonExtensions.Align.Right)]
        public int RecordNumber => 3;
        [TextSpecificSize(5, 14)]
        public string LateralKey { get; set; }
        [TextSpecificSize(19, 14)]
        public string FromNodeKey { get; set; }
        [TextSpecificSize(33, 14)]
        public string ToNodeKey { get; set; }
        [TextSpecificSize(49, 2, CommonExtensions.Align.Right)]
        public int? ProfilShape { get; set; }
        [TextSpecificSize(51, 4, CommonExtensions.Align.Right)]
        public int? ProfilHeight { get; set; }
        [TextSpecificSize(56, 4, CommonExtensions.Align.Right)]
        public int? ProfilWidth { get; set; }
        [TextSpecificSize(60, 4)]
        public string Material { get; set; }
        [TextSpecificSize(64, 7)]
        public string Protection { get; set; }
        [TextSpecificSize(72, 1)]
        public int? Method { get; set; }
        [TextSpecificSize(73, 1)]
        public string Direction { get; set; }
        [TextSpecificSize(74, 3)]
        public string VideoTape { get; set; }
        [TextSpecificSize(79, 1)]
        public int? Rate { get; set; }
        [TextSpecificSize(80, 1)]
        public int? RateManual { get; set; }

        public FileLhRecord3() : base(80)
        {

        }
    }

    public class FileLhRecord4 : BaseRecord
    {
        [TextSpecificSize(1, 2)]
        public string Title => "LI";
        [TextSpecificSize(3, 2, CommonExtensions.Align.Right)]
        public int RecordNumber => 4;
        [TextSpecificSize(5, 14)]
        public string LateralKey { get; set; }
        /// <summary>
        /// Two decimals in six columns, for example 123.45.
        /// </summary>
        [TextSpecificSize(19, 6, "{0:F2}", CommonExtensions.Align.Right)]
        public decimal? Distance { get; set; }
        /// <summary>
        /// D2 pads with zeros to at least two digits, so 5 is written as 05 and right-aligned in
        /// its field.
        /// </summary>
        [TextSpecificSize(25, 5, "{0:D2}", CommonExtensions.Align.Right)]
        public int? TimeCtr { get; set; }
        [TextSpecificSize(30, 2, "{0:D2}", CommonExtensions.Align.Right)]
        public int? TimeCtrMin { get; set; }
        [TextSpecificSize(32, 2, "{0:D2}", CommonExtensions.Align.Right)]
        public int? TimeCtrSec { get; set; }
        [TextSpecificSize(34, 2, "{0:D2}", CommonExtensions.Align.Right)]
        public int? TimeCtrScreen { get; set; }
        [TextSpecificSize(36, 5)]
        public string VideoMedia { get; set; }
        [TextSpecificSize(41, 12)]
        public string FileName { get; set; }
        [TextSpecificSize(53, 7)]
        public string OpCode { get; set; }
        /// <summary>
        /// This field, the four after it and Remarks share columns 60–80. The numeric fields chain
        /// 60+7=67, 67+6=73, 73+4=77, 77+2=79 and 79+2=81, while Remarks spans 60+21=81. All six
        /// are flagged IgnoredByDefault and are set explicitly in DoWrite and DoRead.
        /// </summary>
        [TextSpecificSize(60, 7, "{0:0.00}", CommonExtensions.Align.Right, IgnoredByDefault = true)]
        public decimal? Q1Value { get; set; }
        [TextSpecificSize(67, 6, "{0:0.0}", CommonExtensions.Align.Right, IgnoredByDefault = true)]
        public decimal? Q2Value { get; set; }
        [TextSpecificSize(73, 4, "{0:0.0}", CommonExtensions.Align.Right, IgnoredByDefault = true)]
        public decimal? OtherValue { get; set; }
        [TextSpecificSize(77, 2, "{0:00}", CommonExtensions.Align.Right, IgnoredByDefault = true)]
        public int? ClockPos1 { get; set; }
        [TextSpecificSize(79, 2, "{0:00}", CommonExtensions.Align.Right, IgnoredByDefault = true)]
        public int? ClockPos2 { get; set; }
        [TextSpecificSize(60, 21, IgnoredByDefault = true, CanBeUnlimited = true)]
        public string Remarks { get; set; }

        public FileLhRecord4() : base(80)
        {

        }

        /// <summary>
        /// Builds the line from the base layout, then fills columns 60–80 with one of two
        /// overlapping layouts. Any OpCode other than "II", including null, writes the five numeric
        /// values, and an OpCode of exactly "II" writes Remarks. Each call receives result by ref
        /// and returns it with that field's text placed in it.
        /// </summary>
        public override string DoWrite()
        {
            var result = base.DoWrite();
            if (OpCode != "II")
            {
                SetTextInResult(nameof(Q1Value), ref result);
                SetTextInResult(nameof(Q2Value), ref result);
                SetTextInResult(nameof(OtherValue), ref result);
                SetTextInResult(nameof(ClockPos1), ref result);
                SetTextInResult(nameof(ClockPos2), ref result);
            }
            else
            {
                SetTextInResult(nameof(Remarks), ref result);
            }
            return result;
        }

        /// <summary>
        /// The OpCode test must come after base.DoRead, because it uses the OpCode value set by
        /// that read. The same split as in DoWrite then decides whether columns 60–80 are parsed as
        /// five numbers or as a single remark.
        /// </summary>
        public override void DoRead(LineTypeRecognizer recognizer)
        {
            base.DoRead(recognizer);

            if (OpCode != "II")
            {
                SetPropertyValueFromText(nameof(Q1Value), recognizer);
                SetPropertyValueFromText(nameof(Q2Value), recognizer);
                SetPropertyValueFromText(nameof(OtherValue), recognizer);
                SetPropertyValueFromText(nameof(ClockPos1), recognizer);
                SetPropertyValueFromText(nameof(ClockPos2), recognizer);
            }
            else
            {
                SetPropertyValueFromText(nameof(Remarks), recognizer);
            }
        }
    }
}

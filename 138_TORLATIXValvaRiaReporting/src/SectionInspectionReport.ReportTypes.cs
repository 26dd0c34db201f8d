/*
 * Plain data holders that the partial SectionInspectionReport fills and hands to the report: a
 * section, an inspection, an observation and a picture. ReportObservation is the only type with
 * logic. Its constructors turn absent values into empty strings, zeros, Guid.Empty or the default
 * clock string. Each observation owns its own list of ReportPicture entries. Objects are built and
 * then mutated through public setters; nothing here checks ranges or keeps links between the
 * types.
 */
using combit.ListLabel18;
using combit.ListLabel18.DataProviders;
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Standards.Business;
using System.Xml.XPath;
using TORLATIX.ValvaRia.Inclination;

namespace TORLATIX.ValvaRia.Reporting
{
	public partial class SectionInspectionReport
	{
		#region internal classes for holding report data
		#region class ReportSection
		/// <summary>
		/// One section row. The constructor with arguments copies its values unchecked. The
		/// parameterless one leaves SectionID as Guid.Empty, Counter and Length at 0 and Name null.
		/// </summary>
		protected class ReportSection
		{
			public Guid SectionID { get; set; }
			public int Counter { get; set; }        // Sort Counter of the Section
			public string Name { get; set; }        // Section Name
			public Decimal Length { get; set; }     // Section Length
			public ReportSection() { }
			public ReportSection(Guid sectionID, int counter, string name, Decimal length)
			{
				this.SectionID = sectionID;
				this.Counter = counter;
				this.Name = name;
				this.Length = length;
			}
		}
		#endregion

		#region class ReportInspection
		/// <summary>
		/// Inspection header values with no constructor logic. A new instance has Guid.Empty keys,
		/// InspectedLength 0 and InspectionDir 0, and InspectionDir accepts any int.
		/// </summary>
		protected class ReportInspection
		{
			private Guid guidInspectionPK;
			private Guid tempMasterPK;
			private Decimal inspectedLength;
			private int inspectionDir;
			public Guid InspectionID { get { return guidInspectionPK; } set { guidInspectionPK = value; } }
			public Guid TemplatePK { get { return tempMasterPK; } set { tempMasterPK = value; } }
			public Decimal InspectedLength { get { return inspectedLength; } set { inspectedLength = value; } }
			public int InspectionDir { get { return inspectionDir; } set { inspectionDir = value; } }
		}
		#endregion

		#region class ReportObservation
		protected class ReportObservation
		{
			/// <summary>
			/// Backing list for PictureList. Its setter swaps the reference, so a caller may
			/// replace the list or set it to null after construction.
			/// </summary>
			private List<ReportPicture> _picList;
			private Guid observationID;
			private int counter;
			private Decimal distance;
			private string cdcode1;
			private string cdcode2;
			private string opcode;
			private string observationText;
			private int codeTypeFlag;
			private string mpegCounter;
			private string videoCounter;
			private string contDefect;
			private string level;
			private string rate;
			private string maintGrade;
			private Decimal waterLevel;
			private Guid lateralSectionRef;
			private string clockPosition1;
			private string clockPosition2;
			private string char1;
			private string char2;
			private string q3Value;
			private string o1Value;
			private int printPageNo;
			private int symbol;
			private decimal guidelineStartX;
			private decimal guidelineEndX;
			private decimal guidelineStartY;
			private decimal guidelineEndY;

			public Guid ID { get { return observationID; } set { observationID = value; } }
			public int Counter { get { return counter; } set { counter = value; } }
			public Decimal Distance { get { return distance; } set { distance = value; } }
			public string CDcode1 { get { return cdcode1; } set { cdcode1 = value; } }
			public string CDcode2 { get { return cdcode2; } set { cdcode2 = value; } }
			public string Opcode { get { return opcode; } set { opcode = value; } }
			public string ObsText { get { return observationText; } set { observationText = value; } }
			public int CodeTypeFlag { get { return codeTypeFlag; } set { codeTypeFlag = value; } }
			public string MPEGCounter { get { return mpegCounter; } set { mpegCounter = value; } }
			public string VideoCounter { get { return videoCounter; } set { videoCounter = value; } }
			public string ContinuousDefect { get { return contDefect; } set { contDefect = value; } }
			public string Level { get { return level; } set { level = value; } }
			public string Rate { get { return rate; } set { rate = value; } }
			public string MaintGrade { get { return maintGrade; } set { maintGrade = value; } }
			public Decimal WaterLevel { get { return waterLevel; } set { waterLevel = value; } }
			public Guid LateralSectionRef { get { return lateralSectionRef; } set { lateralSectionRef = value; } }
			public string ClockPosition1 { get { return clockPosition1; } set { clockPosition1 = value; } }
			public string ClockPosition2 { get { return clockPosition2; } set { clockPosition2 = value; } }
			public string Char1 { get { return char1; } set { char1 = value; } }
			public string Char2 { get { return char2; } set { char2 = value; } }
			public string Q3Value { get { return q3Value; } set { q3Value = value; } }
			public string O1Value { get { return o1Value; } set { o1Value = value; } }
			public List<ReportPicture> PictureList { get { return _picList; } set { _picList = value; } }
			public int PrintPageNo { get { return printPageNo; } set {  printPageNo = value; } }
			public int Symbol { get { return symbol; } set { symbol = value; } }
			public decimal GuidelineStartX { get { return guidelineStartX; } set { guidelineStartX = value; } }
			public decimal GuidelineEndX { get { return guidelineEndX; } set { guidelineEndX = value; } }
			public decimal GuidelineStartY { get { return guidelineStartY; } set { guidelineStartY = value; } }
			public decimal GuidelineEndY { get { return guidelineEndY; } set { guidelineEndY = value; } }

			/// <summary>
			/// The object ends with an empty picture list and every property at its default.
			/// InitializeClass assigns a fresh list through PictureList after the one created here.
			/// </summary>
			public ReportObservation()
			{
				_picList = new List<ReportPicture>();
				InitializeClass();
			}

			/// <summary>
			/// Sets only the values passed in, plus fixed defaults. LateralSectionRef is forced to
			/// Guid.Empty, and print page, symbol and the four guideline coordinates are set to 0.
			/// CDcode1, CDcode2, Char1, Char2, Q3Value and O1Value are not assigned and stay null.
			/// That differs from the other two constructors, which give them "".
			/// </summary>
			public ReportObservation(Guid obsPK, int counter, Decimal distance, string opcode, string obstext, int typeflag, string mpegcounter, string videocounter,
				string contdef, string level, string rate, string maintgrade, decimal waterLevel, string clockPosition1, string clockPosition2)
			{
				_picList = new List<ReportPicture>();
				this.ID = obsPK;
				this.Counter = counter;
				this.Distance = distance;
				this.Opcode = opcode;
				this.ObsText = obstext;
				this.CodeTypeFlag = typeflag;
				this.MPEGCounter = mpegcounter;
				this.VideoCounter = videocounter;
				this.ContinuousDefect = contdef;
				this.Level = level;
				this.Rate = rate;
				this.MaintGrade = maintgrade;
				this.WaterLevel = waterLevel;
				this.LateralSectionRef = Guid.Empty;
				this.ClockPosition1 = clockPosition1;
				this.ClockPosition2 = clockPosition2;
				this.PrintPageNo = 0;
				this.Symbol = 0;
				this.GuidelineStartX = 0;
				this.GuidelineStartY = 0;
				this.GuidelineEndX = 0;
				this.GuidelineEndY = 0;
			}

			/// <summary>
			/// Maps a database observation entity onto the report shape. Nullable numeric columns
			/// become 0, nullable strings become "", and a missing lateral reference becomes
			/// Guid.Empty.
			/// </summary>
			public ReportObservation(TORLATIX.ValvaRia.Data.EF.SECOBS secobs)
			{
				_picList = new List<ReportPicture>();
				this.ID = secobs.OBS_PK;
				// Example: OBS_SortOrder null gives Counter 0, and OBS_SortOrder 7 gives Counter
				// 7.
				this.Counter = (secobs.OBS_SortOrder.HasValue ? secobs.OBS_SortOrder.Value : 0);
				this.Distance = (secobs.OBS_Distance.HasValue ? secobs.OBS_Distance.Value : 0);
				this.CDcode1 = secobs.OBS_CD_Code1 ?? "";
				this.CDcode2 = secobs.OBS_CD_Code2 ?? "";
				this.Opcode = secobs.OBS_OpCode ?? "";
				this.ObsText = secobs.OBS_Observation ?? "";
				// The nullable flags value is cast to int, so the flag bits are carried over
				// unchanged.
				this.CodeTypeFlag = (secobs.OBS_CodeTypeFlags.HasValue ? (int)secobs.OBS_CodeTypeFlags.Value : 0);
				this.MPEGCounter = secobs.OBS_TimeCtr ?? "";
				// Concatenating with "" turns a null counter into "", and otherwise into the
				// value's text form.
				this.VideoCounter = secobs.OBS_VideoCtr + "";
				// These five values are not read from the entity, so they are always blank or zero
				// after this constructor. Any real values must be set afterwards through the
				// properties.
				this.ContinuousDefect = "";
				this.Level = "";
				this.Rate = "";
				this.MaintGrade = "";
				this.WaterLevel = 0;
				this.LateralSectionRef = (secobs.OBS_LateralSection_REF.HasValue ? secobs.OBS_LateralSection_REF.Value : Guid.Empty);
				// A stored clock position of 3 becomes "3". A missing one becomes
				// DefaultClockString rather than "", matching InitializeClass.
				this.ClockPosition1 = (secobs.OBS_ClockPos1.HasValue ? secobs.OBS_ClockPos1 + "" : TORLATIX.ValvaRia.Defaults.DefaultClockString);
				this.ClockPosition2 = (secobs.OBS_ClockPos2.HasValue ? secobs.OBS_ClockPos2 + "" : TORLATIX.ValvaRia.Defaults.DefaultClockString);
				this.Char1 = secobs.OBS_Char1 ?? "";
				this.Char2 = secobs.OBS_Char2 ?? "";
				this.Q3Value = secobs.OBS_Q3_Value ?? "";
				this.O1Value = secobs.OBS_O1_Value ?? "";
				// Replaces the list created at the start of the constructor, so the picture list
				// is empty either way.
				this.PictureList = new List<ReportPicture>();
				this.PrintPageNo = 0;
				this.Symbol = 0;
				this.GuidelineStartX = 0;
				this.GuidelineEndX = 0;
				this.GuidelineStartY = 0;
				this.GuidelineEndY = 0;
			}

			/// <summary>
			/// Resets every property, including the picture list. Only the parameterless
			/// constructor calls it.
			/// </summary>
			private void InitializeClass()
			{
				this.ID = Guid.Empty;
				this.Counter = 0;
				this.Distance = 0;
				this.CDcode1 = "";
				this.CDcode2 = "";
				this.Opcode = "";
				this.ObsText = "";
				this.CodeTypeFlag = 0;
				this.MPEGCounter = "";
				this.VideoCounter = "";
				this.ContinuousDefect = "";
				this.Level = "";
				this.Rate = "";
				this.MaintGrade = "";
				this.WaterLevel = 0;
				this.LateralSectionRef = Guid.Empty;
				// Clock positions default to the shared default clock string, not to an empty
				// string like the other text fields.
				this.ClockPosition1 = TORLATIX.ValvaRia.Defaults.DefaultClockString;
				this.ClockPosition2 = TORLATIX.ValvaRia.Defaults.DefaultClockString;
				this.Char1 = "";
				this.Char2 = "";
				this.Q3Value = "";
				this.O1Value = "";
				// Assigning through the property replaces whatever list the field held before, so
				// any pictures already added would be dropped if this ran again.
				this.PictureList = new List<ReportPicture>();
				this.PrintPageNo = 0;
				this.Symbol = 0;
				this.GuidelineStartX = 0;
				this.GuidelineEndX = 0;
				this.GuidelineStartY = 0;
				this.GuidelineEndY = 0;
			}
		}
		#endregion

		#region class ReportPicture
		/// <summary>
		/// A picture or media file attached to an observation. It carries its own copy of the
		/// observation's distance, text and timecode. Nothing here keeps those in step with the
		/// owning ReportObservation.
		/// </summary>
		protected class ReportPicture
		{
			private Guid picID;
			private string key;
			private string fileNo;
			private string fileName;
			private string filePath;
			private string fileType;
			private decimal obsDistance;
			private string obsText;
			private string obsTimecode;

			public Guid ID { get { return picID; } set { picID = value; } }
			public string Key { get { return key; } set { key = value; } }
			public string FileNo { get { return fileNo; } set { fileNo = value; } }
			public string FileName { get { return fileName; } set { fileName = value; } }
			public string FilePath { get { return filePath; } set { filePath = value; } }
			public string FileType { get { return fileType; } set { fileType = value; } }
			public Decimal ObsDistance { get { return obsDistance; } set { obsDistance = value; } }
			public string ObsText { get { return obsText; } set { obsText = value; } }
			public string ObsTimecode { get { return obsTimecode; } set { obsTimecode = value; } }

			public ReportPicture() { }
			/// <summary>
			/// The parameter order is number, then name. ID, FileNo and FileName are set; Key,
			/// FilePath, FileType, ObsText and ObsTimecode stay null and ObsDistance stays 0.
			/// </summary>
			public ReportPicture(Guid picID, string picNo, string picName) { this.ID = picID; this.FileName = picName; this.FileNo = picNo; }
		}
		#endregion
		#endregion
	}
}

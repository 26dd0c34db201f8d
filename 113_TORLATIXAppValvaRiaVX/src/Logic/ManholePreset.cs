/*
 * Holds a reusable manhole template (header fields, inspection fields, and lists of parts and
 * inlet/outlet entries) and stores all templates in one XML file under the config folder. Values
 * are captured from visible grid columns of an edit row into string dictionaries keyed by field
 * name, minus the excluded names. They are later pushed back into grid cells or entity objects
 * wherever a key matches. ConvertToXML and ReadFromPresetsFile share one tag layout, so a change
 * to either must be mirrored in the other. Reading a missing, empty or preset-free file writes and
 * returns a single blank template.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
	public class ManholePreset
	{
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.ManholePreset";
		private readonly ILogger _logger = Logger.Get<ManholePreset>(VXComponent.Main);

		public int NumberOfInlets;
		public int NumberOfOutlets;

		public string Name { get; set; }
		/// <summary>
		/// A preset counts as blank purely by name, so any preset named BLANK_PRESET_NAME is
		/// treated as blank, whatever its contents.
		/// </summary>
		public bool IsBlankPreset
		{
			get { return Name == BLANK_PRESET_NAME; }
		}
		/// <summary>
		/// Keyed by the field name taken from the grid column (Reference or BoundColumn), with
		/// values stored as invariant-culture strings.
		/// </summary>
		public Dictionary<string, string> HeaderValues = new Dictionary<string, string>();
		public string SurveyedBy = string.Empty;
		public string CertificateNumber = string.Empty;
		public string SheetNumber = string.Empty;
		public string Street = string.Empty;
		public string City = string.Empty;
		public string MHUse = string.Empty;
		public string Purpose = string.Empty;
		public string LocationCode = string.Empty;
		public string AccessType = string.Empty;
		public string InspectionStatus = string.Empty;
		public string InspectionLevel = string.Empty;
		public string SurfaceTypeAsphalt = string.Empty;
		public string SurfaceTypeCCollar = string.Empty;
		public string SurfaceTypeCPavement = string.Empty;
		public string SurfaceTypeGrassDirt = string.Empty;
		public string SurfaceTypeGravel = string.Empty;
		public string SurfaceTypeOther = string.Empty;

		public Dictionary<string, string> InspectionValues = new Dictionary<string, string>();
		private List<ManholePresetPart> _parts = new List<ManholePresetPart>();
		private List<ManholePresetEntry> _entries = new List<ManholePresetEntry>();

		/// <summary>
		/// Computed once at type load. The folder itself is only created on demand by
		/// PresetFilePath.
		/// </summary>
		private static string PRESET_FOLDER_PATH = System.IO.Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ConfigPath, "Presets");
		/// <summary>
		/// Translated once at type load and also written as the default preset's name, so
		/// IsBlankPreset matches only while the translation returns the same text.
		/// </summary>
		public static string BLANK_PRESET_NAME = Translation.Txt(CLASS_NAME, "blankPreset", "No template");

		/// <summary>
		/// Field names that FillInPreset never copies into HeaderValues, even when their column is
		/// visible and holds a value.
		/// </summary>
		private static List<string> EXCLUDED_PROPERTIES_HEADER = new List<string>()
		{
			"OBJ_PK",
			"OBJ_Key",
			"OBJ_Project_FK",
			"OBJ_Project_FK.PRJ_SystemCoordinate",
			"OBJ_SortOrder",
			"OBJ_TimeStamp",
			"OBJ_Section_REF",
			"OBJ_SysData",
			"OBJ_Shape_WKT",
			"OBJ_TransformMatrix",
			"OBJ_ConstructionDate",
			"V_OBJ_Shape_WKT_X",
			"V_OBJ_Shape_WKT_Y",
			"V_OBJ_Shape_WKT_Z",
			"OBJ_Deleted"
		};

		/// <summary>
		/// Field names that FillInPreset never copies into InspectionValues.
		/// </summary>
		private static List<string> EXCLUDED_PROPERTIES_INSPECTION = new List<string>()
		{
			"INS_PK",
			"INS_Key",
			"INS_Job_FK",
			"INS_Job_FK.JOB_Number",
			"INS_Job_FK.JOB_ContractNumber",
			"INS_StartDate",
			"INS_StartTime",
			"INS_Deleted"
		};

		/// <summary>
		/// Field names that FillInPreset never copies into a part's Values.
		/// </summary>
		private static List<string> EXCLUDED_PROPERTIES_PART = new List<string>()
		{
			"NOP_PK",
			"NOP_Key",
			"NOP_Node_FK",
			"NOP_TimeStamp",
			"NOP_SysData",
			"NOP_Shape_WKT",
			"NOP_TransformMatrix",
			"NOP_Deleted"
		};

		/// <summary>
		/// Field names that FillInPreset never copies into an entry's Values.
		/// </summary>
		private static List<string> EXCLUDED_PROPERTIES_ENTRY = new List<string>()
		{
			"NOE_PK",
			"NOE_Key",
			"NOE_FlowFrom",
			"NOE_FlowTo",
			"NOE_Section_REF",
			"NOE_Section_REF.OBJ_Type",
			"NOE_StructureID",
			"NOE_Deleted"
		};

		#region NESTED TYPES

		/// <summary>
		/// GetAllEntries maps Inlet to TypeEntry "INL" and Outlet to "OUL"; All applies no filter.
		/// </summary>
		public enum EntryType
		{
			All,
			Inlet,
			Outlet
		}

		#endregion

		#region Constructors

		public ManholePreset()
		{
			Name = string.Empty;
		}

		/// <summary>
		/// Copies every scalar field, and gives the new preset its own header and inspection
		/// dictionaries, so later adds or removes on either preset do not affect the other. Parts
		/// and entries go through Clone on the template's live lists.
		/// </summary>
		public ManholePreset(ManholePreset template)
		{
			Name = template.Name;
			NumberOfInlets = template.NumberOfInlets;
			NumberOfOutlets = template.NumberOfOutlets;

			SurveyedBy = template.SurveyedBy;
			CertificateNumber = template.CertificateNumber;
			SheetNumber = template.SheetNumber;
			Street = template.Street;
			City = template.City;
			MHUse = template.MHUse;
			Purpose = template.Purpose;
			LocationCode = template.LocationCode;
			AccessType = template.AccessType;
			InspectionStatus = template.InspectionStatus;
			InspectionLevel = template.InspectionLevel;
			SurfaceTypeAsphalt = template.SurfaceTypeAsphalt;
			SurfaceTypeCCollar = template.SurfaceTypeCCollar;
			SurfaceTypeCPavement = template.SurfaceTypeCPavement;
			SurfaceTypeGrassDirt = template.SurfaceTypeGrassDirt;
			SurfaceTypeGravel = template.SurfaceTypeGravel;
			SurfaceTypeOther = template.SurfaceTypeOther;

			HeaderValues = new Dictionary<string, string>(template.HeaderValues);
			InspectionValues = new Dictionary<string, string>(template.InspectionValues);
			_parts = template.GetAllParts().Clone();
			_entries = template.GetAllEntries().Clone();
		}

		#endregion

		#region Public methods

		#region Header

		public void ApplyHeader(CellsCollection cells)
		{
			ApplyValuesToCells(HeaderValues, cells);
		}

		public void ApplyHeader(EntityObject node)
		{
			ApplyValuesToObject(HeaderValues, node);
		}

		#endregion Header

		#region Inspection

		public void ApplyInspection(CellsCollection cells)
		{
			ApplyValuesToCells(InspectionValues, cells);
		}

		public void ApplyInspection(EntityObject insp)
		{
			ApplyValuesToObject(InspectionValues, insp);
		}

		#endregion

		#region Part

		/// <summary>
		/// Returns the first part whose TypePart matches exactly, or null when none matches or the
		/// type is null or whitespace.
		/// </summary>
		public ManholePresetPart ExistPart(string typePart)
		{
			if (!string.IsNullOrWhiteSpace(typePart))
			{
				return _parts.Find(p => p.TypePart == typePart);
			}

			return null;
		}

		public int GetNumberOfParts()
		{
			return _parts.Count;
		}

		/// <summary>
		/// Returns the live list, so callers that add, remove or reorder through it change this
		/// preset directly.
		/// </summary>
		public List<ManholePresetPart> GetAllParts()
		{
			return _parts;
		}

		public void ClearAllParts()
		{
			_parts.Clear();
		}

		public void InsertPart(string typePart, int sortOrder)
		{
			var nopPart = new ManholePresetPart(typePart, sortOrder);
			InsertPart(nopPart);
		}

		/// <summary>
		/// A null NOP_SortOrder becomes -1, which ReorderParts later treats as unassigned. The
		/// (int?) cast accepts only a boxed int or null, so any other boxed type throws
		/// InvalidCastException.
		/// </summary>
		public void InsertPart(EditModelBase rowModel, IEnumerable<GridColumnInfo> columns)
		{
			var typePart = Convert.ToString(rowModel.GetValue("NOP_Type"));
			var sortOrder = ((int?)rowModel.GetValue("NOP_SortOrder")) ?? -1;
			var nopPart = new ManholePresetPart(typePart, sortOrder);

			FillInPreset(rowModel, columns, nopPart.Values, EXCLUDED_PROPERTIES_PART);

			InsertPart(nopPart);
		}

		public void InsertPart(ManholePresetPart part)
		{
			_parts.Add(part);
		}

		public void ApplyPart(ManholePresetPart part, CellsCollection cells)
		{
			ApplyValuesToCells(part.Values, cells);
		}

		public void ApplyPart(ManholePresetPart part, EntityObject nodePart)
		{
			ApplyValuesToObject(part.Values, nodePart);
		}

		/// <summary>
		/// Gives unordered parts (SortOrder below 1) a position from defaultOrderList, then sorts
		/// and renumbers from 1. Example: list [A, B, C], part B with 0 gets 2, part X with -1 is
		/// not found (FindIndex -1 + 1 = 0) and gets Count = 3. List.Sort is unstable, so parts
		/// with equal SortOrder have no guaranteed relative order.
		/// </summary>
		public void ReorderParts(List<string> defaultOrderList)
		{
			foreach (var part in _parts)
			{
				if (part.SortOrder < 1)
				{
					var indexInList = defaultOrderList.FindIndex(p => p == part.TypePart) + 1;

					// A type absent from the default list lands at the end position instead of 0,
					// which would sort it before every listed type.
					if (indexInList == 0)
					{
						indexInList = defaultOrderList.Count;
					}

					part.SortOrder = indexInList;
				}
			}

			// Sort the list using the SortOrder property
			_parts.Sort((p1, p2) => p1.SortOrder.CompareTo(p2.SortOrder));

			// Update the SortOrder property
			_parts.ForEach(p => p.SortOrder = _parts.IndexOf(p) + 1);
		}

		#endregion Part

		#region Entry

		/// <summary>
		/// Inlet and Outlet return new filtered lists, while All returns the live list itself, so
		/// only the All result reflects later changes and allows editing the preset.
		/// </summary>
		public List<ManholePresetEntry> GetAllEntries(EntryType type = EntryType.All)
		{
			if (type == EntryType.Inlet)
			{
				return _entries.FindAll(e => e.TypeEntry == "INL");
			}

			if (type == EntryType.Outlet)
			{
				return _entries.FindAll(e => e.TypeEntry == "OUL");
			}

			return _entries;
		}

		public void ClearAllEntries()
		{
			_entries.Clear();
		}

		public void InsertEntry(string typeEntry, int sortOrder)
		{
			var nopEntry = new ManholePresetEntry(typeEntry, sortOrder);
			InsertEntry(nopEntry);
		}

		/// <summary>
		/// Mirrors the part version: a null NOE_SortOrder becomes -1, and a non-int boxed value
		/// makes the cast throw.
		/// </summary>
		public void InsertEntry(EditModelBase rowModel, IEnumerable<GridColumnInfo> columns)
		{
			var typeEntry = Convert.ToString(rowModel.GetValue("NOE_Type"));
			var sortOrder = ((int?)rowModel.GetValue("NOE_SortOrder")) ?? -1;
			var nopEntry = new ManholePresetEntry(typeEntry, sortOrder);

			FillInPreset(rowModel, columns, nopEntry.Values, EXCLUDED_PROPERTIES_ENTRY);

			InsertEntry(nopEntry);
		}

		public void InsertEntry(ManholePresetEntry entry)
		{
			_entries.Add(entry);
		}

		/// <summary>
		/// Drops the last entry only; calling it on an empty list does nothing.
		/// </summary>
		public void RemoveEntry()
		{
			if (_entries.Count == 0)
			{
				return;
			}

			_entries.RemoveAt(_entries.Count - 1);
		}

		public void ApplyEntry(ManholePresetEntry entry, CellsCollection cells)
		{
			ApplyValuesToCells(entry.Values, cells);
		}

		public void ApplyEntry(ManholePresetEntry entry, EntityObject nodeEntry)
		{
			ApplyValuesToObject(entry.Values, nodeEntry);
		}

		#endregion Entry

		/// <summary>
		/// Clears first, so header fields absent from the new row do not survive from an earlier
		/// capture.
		/// </summary>
		public void FillInPreset_NodeHeader(EditModelBase rowModel, IEnumerable<GridColumnInfo> columns)
		{
			HeaderValues.Clear();
			FillInPreset(rowModel, columns, HeaderValues, EXCLUDED_PROPERTIES_HEADER);
		}

		public void FillInPreset_NodeInspection(EditModelBase rowModel, IEnumerable<GridColumnInfo> columns)
		{
			InspectionValues.Clear();
			FillInPreset(rowModel, columns, InspectionValues, EXCLUDED_PROPERTIES_INSPECTION);
		}

		/// <summary>
		/// SecurityElement.Escape replaces the five XML special characters, and a null input yields
		/// null, which concatenates as an empty element.
		/// </summary>
		private static string EscapeXml(string text)
		{
			return System.Security.SecurityElement.Escape(text);
		}

		/// <summary>
		/// Builds one preset element by string concatenation. Each tag name here must match what
		/// ReadFromPresetsFile looks up, or that value silently falls back to its default on load.
		/// Dictionary entries are written in enumeration order.
		/// </summary>
		private string ConvertToXML()
		{
			string xml = "<preset>";

			xml = xml + "<name>" + EscapeXml(Name) + "</name>";
			xml = xml + "<numinlets>" + NumberOfInlets.ToString() + "</numinlets>";
			xml = xml + "<numoutlets>" + NumberOfOutlets.ToString() + "</numoutlets>";
			xml = xml + "<surveyedby>" + EscapeXml(SurveyedBy) + "</surveyedby>";
			xml = xml + "<certificatenumber>" + EscapeXml(CertificateNumber) + "</certificatenumber>";
			xml = xml + "<sheetnumber>" + EscapeXml(SheetNumber) + "</sheetnumber>";
			xml = xml + "<street>" + EscapeXml(Street) + "</street>";
			xml = xml + "<city>" + EscapeXml(City) + "</city>";
			xml = xml + "<mhuse>" + EscapeXml(MHUse) + "</mhuse>";
			xml = xml + "<purpose>" + EscapeXml(Purpose) + "</purpose>";
			xml = xml + "<locationcode>" + EscapeXml(LocationCode) + "</locationcode>";
			xml = xml + "<accesstype>" + EscapeXml(AccessType) + "</accesstype>";
			xml = xml + "<inspectionstatus>" + EscapeXml(InspectionStatus) + "</inspectionstatus>";
			xml = xml + "<inspectionlevel>" + EscapeXml(InspectionLevel) + "</inspectionlevel>";
			xml = xml + "<surfacetypeasphalt>" + EscapeXml(SurfaceTypeAsphalt) + "</surfacetypeasphalt>";
			xml = xml + "<surfacetypeccollar>" + EscapeXml(SurfaceTypeCCollar) + "</surfacetypeccollar>";
			xml = xml + "<surfacetypecpavement>" + EscapeXml(SurfaceTypeCPavement) + "</surfacetypecpavement>";
			xml = xml + "<surfacetypegrassdirt>" + EscapeXml(SurfaceTypeGrassDirt) + "</surfacetypegrassdirt>";
			xml = xml + "<surfacetypegravel>" + EscapeXml(SurfaceTypeGravel) + "</surfacetypegravel>";
			xml = xml + "<surfacetypeother>" + EscapeXml(SurfaceTypeOther) + "</surfacetypeother>";

			xml += "<header>";
			xml += "<fields>";

			foreach (KeyValuePair<string, string> kvp in HeaderValues)
			{
				xml += "<field>";
				xml = xml + "<name>" + EscapeXml(kvp.Key) + "</name>";
				xml = xml + "<value>" + EscapeXml(kvp.Value) + "</value>";
				xml += "</field>";
			}

			xml += "</fields>";
			xml += "</header>";

			xml += "<inspection>";
			xml += "<fields>";

			foreach (KeyValuePair<string, string> kvp in InspectionValues)
			{
				xml += "<field>";
				xml = xml + "<name>" + EscapeXml(kvp.Key) + "</name>";
				xml = xml + "<value>" + EscapeXml(kvp.Value) + "</value>";
				xml += "</field>";
			}

			xml += "</fields>";
			xml += "</inspection>";

			xml += "<parts>";

			foreach (ManholePresetPart nop in _parts)
			{
				xml += "<part>";
				xml = xml + "<name>" + EscapeXml(nop.TypePart) + "</name>";
				xml = xml + "<sortorder>" + nop.SortOrder.ToString() + "</sortorder>";
				xml += "<fields>";

				foreach (KeyValuePair<string, string> kvp in nop.Values)
				{
					xml += "<field>";
					xml = xml + "<name>" + EscapeXml(kvp.Key) + "</name>";
					xml = xml + "<value>" + EscapeXml(kvp.Value) + "</value>";
					xml += "</field>";
				}

				xml += "</fields>";
				xml += "</part>";
			}

			xml += "</parts>";

			xml += "<entries>";

			foreach (ManholePresetEntry noe in _entries)
			{
				xml += "<entry>";
				xml = xml + "<name>" + EscapeXml(noe.TypeEntry) + "</name>";
				xml = xml + "<sortorder>" + noe.SortOrder.ToString() + "</sortorder>";
				xml += "<fields>";

				foreach (KeyValuePair<string, string> kvp in noe.Values)
				{
					xml += "<field>";
					xml = xml + "<name>" + EscapeXml(kvp.Key) + "</name>";
					xml = xml + "<value>" + EscapeXml(kvp.Value) + "</value>";
					xml += "</field>";
				}

				xml += "</fields>";
				xml += "</entry>";
			}

			xml += "</entries>";

			xml += "</preset>";

			return xml;
		}

		/// <summary>
		/// Reads only visible columns. The field name is the column's Reference when RefersTo is
		/// set, otherwise its BoundColumn. Null, DBNull and empty-text values are skipped, so an
		/// empty cell never overwrites a stored value. Two columns resolving to the same field
		/// leave the later one's value.
		/// </summary>
		private void FillInPreset(EditModelBase rowModel, IEnumerable<GridColumnInfo> columns, Dictionary<string, string> presetValues, List<string> excludedFields)
		{
			foreach (var col in columns.Where(col => col.Visible))
			{
				string tableField = col.RefersTo != null ? col.Reference : col.BoundColumn;
				var value = rowModel.GetValue(tableField);

				if (value == null || value == DBNull.Value || value.ToString().Equals(""))
				{
					continue;
				}

				if (excludedFields.Contains(tableField))
				{
					continue;
				}

				// Invariant culture keeps numbers and dates in one textual form regardless of the
				// user's locale.
				presetValues[tableField] = Convert.ToString(value, CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Matches by the cell's column Key against the stored field names with the dictionary's
		/// ordinal comparison. Cells without a stored value are left untouched, and the stored
		/// string is assigned as is.
		/// </summary>
		private void ApplyValuesToCells(Dictionary<string, string> values, CellsCollection cells)
		{
			foreach (UltraGridCell cell in cells)
			{
				var gridColumn = cell.Column.Key;

				if (!values.ContainsKey(gridColumn))
				{
					continue;
				}

				cell.Value = values[gridColumn];
			}
		}

		/// <summary>
		/// Applies only keys naming a public property on the entity's runtime type (case-sensitive
		/// GetProperty lookup). A failure on one property is logged and the loop goes on with the
		/// rest.
		/// </summary>
		private void ApplyValuesToObject(Dictionary<string, string> values, EntityObject entity)
		{
			var type = entity.GetType();

			foreach (KeyValuePair<string, string> kvp in values)
			{
				var property = kvp.Key;

				if (type.GetProperty(property) == null)
				{
					continue;
				}

				try
				{
					// set prop value on entity node
					entity.SetValue(kvp.Key, kvp.Value);
				}
				catch (Exception ex)
				{
					_logger.Exception(ex, "Failed to set property " + property);
				}
			}
		}

		/// <summary>
		/// Returns defaultValue when no cell's column key matches or the cell value is null.
		/// Otherwise the value is unboxed straight to T, so a boxed value of another type, such as
		/// DBNull, throws InvalidCastException.
		/// </summary>
		private static T GetCellValue<T>(CellsCollection collection, string key, T defaultValue)
		{
			var cell = collection.All
				.Cast<UltraGridCell>()
				.FirstOrDefault(t =>
				{
					var columnKey = t.Column.Key;

					if (columnKey == null)
					{
						return false;
					}

					return columnKey.EqualsCaseLess(key);
				});

			if (cell == null)
			{
				return defaultValue;
			}

			if (cell.Value == null)
			{
				return defaultValue;
			}

			return (T)cell.Value;
		}

		#region Files

		/// <summary>
		/// Creates the Presets folder if needed, so callers can open the file path without checking
		/// the directory.
		/// </summary>
		private static string PresetFilePath()
		{
			if (!Directory.Exists(PRESET_FOLDER_PATH))
			{
				Directory.CreateDirectory(PRESET_FOLDER_PATH);
			}

			return Path.Combine(PRESET_FOLDER_PATH, "ManholePresets.xml");
		}

		/// <summary>
		/// Every preset is wrapped in xml/nodewizard/presets, which ReadFromPresetsFile does not
		/// require because it searches for preset elements at any depth.
		/// </summary>
		public static void WriteToPresetsFile(IEnumerable<ManholePreset> presets)
		{
			// CreateText truncates the file only after the XML is built and parsed. A file left
			// empty is treated on the next read as missing and replaced by the blank preset.
			string xml = "<xml>";
			xml += "<nodewizard>";
			xml += "<presets>";

			foreach (var preset in presets)
			{
				xml += preset.ConvertToXML();
			}

			xml += "</presets>";
			xml += "</nodewizard>";
			xml += "</xml>";

			XmlDocument xmlDoc = new XmlDocument();

			// Parsing here makes malformed text throw XmlException before the file is opened, so
			// the existing file stays as it was.
			xmlDoc.LoadXml(xml);

			using (System.IO.StreamWriter stWriter = System.IO.File.CreateText(PresetFilePath()))
			{
				xmlDoc.Save(stWriter);
			}
		}

		/// <summary>
		/// Skips a field whose name or value came back null. A name repeated within one dictionary
		/// makes Add throw ArgumentException, which aborts the whole load.
		/// </summary>
		private static void ReadValues(IEnumerable<XElement> fields, Dictionary<string, string> dictionary)
		{
			foreach (var field in fields)
			{
				var name = field.TryGetElementValue("name");
				var value = field.TryGetElementValue("value");

				if (name != null && value != null)
				{
					dictionary.Add(name, value);
				}
			}
		}

		/// <summary>
		/// Runs ReadFromPresetsFile through Task.Factory.StartNew on the current task scheduler.
		/// Exceptions from reading or parsing surface on the returned task, not at this call.
		/// </summary>
		public static Task<List<ManholePreset>> LoadPresetsAsync()
		{
			return Task.Factory.StartNew(() => ReadFromPresetsFile());
		}

		/// <summary>
		/// Malformed XML makes XDocument.Load throw, and non-numeric count or sort-order text makes
		/// Convert.ToInt32 throw FormatException; neither is caught here.
		/// </summary>
		public static List<ManholePreset> ReadFromPresetsFile()
		{
			var presets = new List<ManholePreset>();

			var filePath = PresetFilePath();

			if (!System.IO.File.Exists(filePath) || new FileInfo(filePath).Length == 0)
			{
				// no preset file exist, create a file with a blank preset
				presets = WriteDefaultPresetFile();

				return presets;
			}

			XDocument xdoc = null;

			using (System.IO.StreamReader file = System.IO.File.OpenText(filePath))
			{
				xdoc = XDocument.Load(file);
			}

			if (xdoc == null)
			{
				return null;
			}

			// Descendants finds preset elements at any depth, so the wrapper elements written by
			// WriteToPresetsFile are not needed to load.
			foreach (var preset in xdoc.Descendants("preset"))
			{
				var newPreset = new ManholePreset();

				newPreset.Name = preset.TryGetElementValue("name", string.Empty);
				newPreset.NumberOfInlets = Convert.ToInt32(preset.TryGetElementValue("numinlets", "0"));
				newPreset.NumberOfOutlets = Convert.ToInt32(preset.TryGetElementValue("numoutlets", "0"));

				newPreset.SurveyedBy = preset.TryGetElementValue("surveyedby", string.Empty);
				newPreset.CertificateNumber = preset.TryGetElementValue("certificatenumber", string.Empty);
				newPreset.SheetNumber = preset.TryGetElementValue("sheetnumber", string.Empty);
				newPreset.Street = preset.TryGetElementValue("street", string.Empty);
				newPreset.City = preset.TryGetElementValue("city", string.Empty);
				newPreset.MHUse = preset.TryGetElementValue("mhuse", string.Empty);
				newPreset.Purpose = preset.TryGetElementValue("purpose", string.Empty);
				newPreset.LocationCode = preset.TryGetElementValue("locationcode", string.Empty);
				newPreset.AccessType = preset.TryGetElementValue("accesstype", string.Empty);
				newPreset.InspectionStatus = preset.TryGetElementValue("inspectionstatus", string.Empty);
				newPreset.InspectionLevel = preset.TryGetElementValue("inspectionlevel", string.Empty);
				newPreset.SurfaceTypeAsphalt = preset.TryGetElementValue("surfacetypeasphalt", string.Empty);
				newPreset.SurfaceTypeCCollar = preset.TryGetElementValue("surfacetypeccollar", string.Empty);
				newPreset.SurfaceTypeCPavement = preset.TryGetElementValue("surfacetypecpavement", string.Empty);
				newPreset.SurfaceTypeGrassDirt = preset.TryGetElementValue("surfacetypegrassdirt", string.Empty);
				newPreset.SurfaceTypeGravel = preset.TryGetElementValue("surfacetypegravel", string.Empty);
				newPreset.SurfaceTypeOther = preset.TryGetElementValue("surfacetypeother", string.Empty);

				ReadValues(preset.Descendants("header")?.Descendants("fields")?.Descendants("field"), newPreset.HeaderValues);
				ReadValues(preset.Descendants("inspection")?.Descendants("fields")?.Descendants("field"), newPreset.InspectionValues);

				foreach (var part in preset.Descendants("parts")?.Descendants("part"))
				{
					var newPart = new ManholePresetPart();
					newPart.TypePart = part.TryGetElementValue("name", "");
					newPart.SortOrder = Convert.ToInt32(part.TryGetElementValue("sortorder", "0"));

					ReadValues(part.Descendants("fields")?.Descendants("field"), newPart.Values);

					newPreset.InsertPart(newPart);
				}

				foreach (var entry in preset.Descendants("entries")?.Descendants("entry"))
				{
					var newEntry = new ManholePresetEntry();
					newEntry.TypeEntry = entry.TryGetElementValue("name", "");
					newEntry.SortOrder = Convert.ToInt32(entry.TryGetElementValue("sortorder", "0"));

					ReadValues(entry.Descendants("fields")?.Descendants("field"), newEntry.Values);

					newPreset.InsertEntry(newEntry);
				}

				presets.Add(newPreset);
			}

			// A well-formed file containing no preset elements is overwritten with the blank
			// preset.
			if (presets.Count == 0)
			{
				// no preset file with any preset, create a file with a blank preset
				presets = WriteDefaultPresetFile();
			}

			return presets;
		}

		/// <summary>
		/// The blank preset starts with one inlet and one outlet and no stored field values, and is
		/// written to disk before being returned.
		/// </summary>
		private static List<ManholePreset> WriteDefaultPresetFile()
		{
			var presets = new List<ManholePreset>();

			var defaultPreset = new ManholePreset();
			defaultPreset.Name = BLANK_PRESET_NAME;
			defaultPreset.NumberOfInlets = 1;
			defaultPreset.NumberOfOutlets = 1;
			presets.Add(defaultPreset);

			WriteToPresetsFile(presets);

			return presets;
		}

		#endregion Files

		/// <summary>
		/// Builds the name from the non-blank city and street plus the inlet and outlet counts,
		/// joined by " - ". It then appends " (2)", " (3)" and so on until no preset in listPresets
		/// has that name. Example: city Springfield, street Main, 2 inlets, 1 outlet gives
		/// "Springfield - Main - In 2 - Out 1", then "Springfield - Main - In 2 - Out 1 (2)" if
		/// that name is taken.
		/// </summary>
		public static void GeneratePresetName(ManholePreset preset, List<ManholePreset> listPresets)
		{
			var site = new List<string>();

			if (!string.IsNullOrWhiteSpace(preset.City))
			{
				site.Add(preset.City);
			}

			if (!string.IsNullOrWhiteSpace(preset.Street))
			{
				site.Add(preset.Street);
			}

			site.Add("In " + preset.NumberOfInlets.ToString());
			site.Add("Out " + preset.NumberOfOutlets.ToString());

			preset.Name = string.Join(" - ", site);

			string tempName = preset.Name;
			var indexTemp = 2;

			// The suffix is always added to the base name, not the previous candidate, so a clash
			// gives "Base (2)" and not "Base (2) (3)".
			while (listPresets.Exists(p => p.Name == tempName))
			{
				tempName = preset.Name + " (" + indexTemp.ToString() + ")";
				indexTemp++;
			}

			preset.Name = tempName;
		}

		#endregion
	}
}

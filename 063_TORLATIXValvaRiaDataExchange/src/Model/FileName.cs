/*
 * Holds a bundle of file names, extensions, flags and ADO.NET data containers that callers fill
 * once and then read or overwrite through plain properties; no method here computes or checks
 * anything. Each of the 39 private fields is reachable through one public property with a getter
 * and a setter. The two constructors differ only in how they fill those fields: the parameterless
 * one gives every string field an empty string, both bool fields false and every other reference
 * field null, while the positional one stores its 39 arguments exactly as given. Instances share
 * no state, and the members may be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
namespace TORLATIX.ValvaRia.DataExchange.Model
{
	/// <summary>
	/// The Serializable mark lets formatters that honour this attribute write every field,
	/// including the DataSet, DataTable, Version, Dictionary and List members, so any type later
	/// stored in a field must itself be serializable or that serialization fails.
	/// </summary>
	[Serializable]
	public class FileName
	{
		/// <summary>
		/// Like every string field, this starts as an empty string from the parameterless
		/// constructor but holds null when the positional constructor or the setter is given null,
		/// so readers cannot count on it being non-null.
		/// </summary>
		private string m_DataFilename;

		private string m_SchemaType;

		private string m_SchemaFilename;

		private string m_TmpDataFilename;

		private string m_TmpSchemaFilename;

		private string m_IdTransImport;

		private string m_FirstTransformationFile;

		private string m_UserTransImport;

		private string m_SecondTransformationFile;

		private string m_ImportFileExtension;

		private string m_OpenFilename;

		private string m_OpenFileExtension;

		private string m_DatabaseName;

		/// <summary>
		/// False after the parameterless constructor; nothing in this class derives it from
		/// ImportMessage or any other field, so it changes only through the constructor or its
		/// setter.
		/// </summary>
		private bool m_ImportStatus;

		private string m_ImportMessage;

		private string m_FileStandard;

		/// <summary>
		/// No relation to DataFilename, ImportFileExtension or any other string field is enforced;
		/// each string is set on its own.
		/// </summary>
		private string m_ExportFilename;

		private string m_NewSchemaType;

		private string m_TransExport;

		/// <summary>
		/// DataSet and DataTable fields start as null, so code that reads them has to check for
		/// null before touching Tables or Rows.
		/// </summary>
		private DataSet m_ImportWcuserData;

		private DataSet m_ImportWcmetaData;

		private string m_MetaTransImport;

		private DataTable m_ExistingDatabases;

		private string m_CurrentProject;

		/// <summary>
		/// Null until assigned; the class supplies no default Version, so any comparison against it
		/// needs a null check first.
		/// </summary>
		private Version m_ValvaRiaVersion;

		private DataTable m_TemplateCatalogues;

		private string m_VxTemplate;

		private string m_TmpMetaDataFilename;

		private string m_TmpOriginDataFile;

		/// <summary>
		/// Null by default rather than an empty dictionary, so adding keys requires creating a
		/// dictionary and assigning it through the setter first.
		/// </summary>
		private Dictionary<string, bool> m_StandardType;

		/// <summary>
		/// Set only by the constructor or the setter; the class never compares it with the row
		/// count of ImportFileList or the length of OriginalImportFileList.
		/// </summary>
		private bool m_MultipleFiles;

		private DataSet m_ExportDataSet;

		private string m_LogFileName;

		/// <summary>
		/// ImportFileList and OriginalImportFileList are separate objects with no synchronisation
		/// here, so changing one never updates the other.
		/// </summary>
		private DataTable m_ImportFileList;

		private List<string> m_OriginalImportFileList;

		private string m_ProjectName;

		private string m_ProjectPath;

		/// <summary>
		/// Without an access modifier this field is private, the C# default for class members, just
		/// like the explicitly private fields above.
		/// </summary>
		DataTable m_OldNewMediaFileName;

		DataTable m_ValidLicenses;

		/// <summary>
		/// NoInlining keeps the JIT from inlining this constructor into its callers; the same
		/// attribute sits on the other constructor and on every accessor, so each one always runs
		/// as its own call frame.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public FileName()
		{
			// Strings get string.Empty rather than null, so members such as Length can be used on
			// a freshly built instance without a null check.
			m_DataFilename = string.Empty;
			m_SchemaType = string.Empty;
			m_SchemaFilename = string.Empty;
			m_TmpDataFilename = string.Empty;
			m_TmpSchemaFilename = string.Empty;
			m_IdTransImport = string.Empty;
			m_FirstTransformationFile = string.Empty;
			m_UserTransImport = string.Empty;
			m_SecondTransformationFile = string.Empty;
			m_ImportFileExtension = string.Empty;
			m_OpenFilename = string.Empty;
			m_OpenFileExtension = string.Empty;
			m_DatabaseName = string.Empty;
			// These bool assignments only restate false, the value the runtime already gives these
			// fields.
			m_ImportStatus = false;
			m_ImportMessage = string.Empty;
			m_FileStandard = string.Empty;
			m_ExportFilename = string.Empty;
			m_NewSchemaType = string.Empty;
			m_TransExport = string.Empty;
			// Every non-string reference field stays null here, and the getters return that null
			// unchanged, so callers must create the containers themselves.
			m_ImportWcuserData = null;
			m_ImportWcmetaData = null;
			m_MetaTransImport = string.Empty;
			m_ExistingDatabases = null;
			m_CurrentProject = string.Empty;
			m_ValvaRiaVersion = null;
			m_TemplateCatalogues = null;
			m_VxTemplate = string.Empty;
			m_TmpMetaDataFilename = string.Empty;
			m_TmpOriginDataFile = string.Empty;
			m_StandardType = null;
			m_MultipleFiles = false;
			m_ExportDataSet = null;
			m_LogFileName = string.Empty;
			m_ImportFileList = null;
			m_OriginalImportFileList = null;
			m_ProjectName = string.Empty;
			m_ProjectPath = string.Empty;
			m_OldNewMediaFileName = null;
			m_ValidLicenses = null;
		}

		/// <summary>
		/// Takes one argument per field, 39 in total, in field declaration order; because most
		/// neighbouring parameters are strings, swapping two positional arguments still compiles
		/// and silently stores values in the wrong fields, which named arguments guard against.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public FileName(string dataFilename,
						string schemaType,
						string schemaFilename,
						string tmpDataFilename,
						string tmpSchemaFilename,
						string idTransImport,
						string firstTransformationFile,
						string userTransImport,
						string secondTransformationFile,
						string importFileExtension,
						string openFilename,
						string openFileExtension,
						string databaseName,
						bool importStatus,
						string importMessage,
						string fileStandard,
						string exportFilename,
						string newSchemaType,
						string transExport,
						DataSet importWcuserData,
						DataSet importWcmetaData,
						string metaTransImport,
						DataTable existingDatabases,
						string currentProject,
						Version valvaRiaVersion,
						DataTable templateCatalogues,
						string vXTemplate,
						string tmpMetaDataFilename,
						string tmpOriginDataFile,
						Dictionary<string, bool> standardType,
						bool multiplefiles,
						DataSet exportDataSet,
						string logFileName,
						DataTable importFileList,
						List<string> originalImportFileList,
						string projectName,
						string projectPath,
						DataTable oldNewMediaFileName,
						DataTable validLicenses)
		{
			// No argument is checked or replaced: a null string stays null here, unlike in the
			// parameterless constructor, and no value is trimmed or validated.
			m_DataFilename = dataFilename;
			m_SchemaType = schemaType;
			m_SchemaFilename = schemaFilename;
			m_TmpDataFilename = tmpDataFilename;
			m_TmpSchemaFilename = tmpSchemaFilename;
			m_IdTransImport = idTransImport;
			m_FirstTransformationFile = firstTransformationFile;
			m_UserTransImport = userTransImport;
			m_SecondTransformationFile = secondTransformationFile;
			m_ImportFileExtension = importFileExtension;
			m_OpenFilename = openFilename;
			m_OpenFileExtension = openFileExtension;
			m_DatabaseName = databaseName;
			m_ImportStatus = importStatus;
			m_ImportMessage = importMessage;
			m_FileStandard = fileStandard;
			m_ExportFilename = exportFilename;
			m_NewSchemaType = newSchemaType;
			m_TransExport = transExport;
			// DataSet, DataTable, Dictionary and List arguments are stored by reference, so the
			// caller and this object share the same container and later changes made through
			// either are seen by both.
			m_ImportWcuserData = importWcuserData;
			m_ImportWcmetaData = importWcmetaData;
			m_MetaTransImport = metaTransImport;
			m_ExistingDatabases = existingDatabases;
			m_CurrentProject = currentProject;
			// The Version reference is shared too, but a Version instance cannot be changed after
			// construction, so sharing it has no side effects.
			m_ValvaRiaVersion = valvaRiaVersion;
			m_TemplateCatalogues = templateCatalogues;
			m_VxTemplate = vXTemplate;
			m_TmpMetaDataFilename = tmpMetaDataFilename;
			m_TmpOriginDataFile = tmpOriginDataFile;
			m_StandardType = standardType;
			m_MultipleFiles = multiplefiles;
			m_ExportDataSet = exportDataSet;
			m_LogFileName = logFileName;
			m_ImportFileList = importFileList;
			m_OriginalImportFileList = originalImportFileList;
			m_ProjectName = projectName;
			m_ProjectPath = projectPath;
			m_OldNewMediaFileName = oldNewMediaFileName;
			m_ValidLicenses = validLicenses;
		}

		/// <summary>
		/// Every property is a plain pass-through to its backing field with no validation, change
		/// notification or defaulting, and each setter accepts null.
		/// </summary>
		public string DataFilename
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_DataFilename;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_DataFilename = value;
			}
		}

		public string SchemaType
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_SchemaType;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_SchemaType = value;
			}
		}

		public string SchemaFilename
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_SchemaFilename;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_SchemaFilename = value;
			}
		}

		public string TmpSchemaFilename
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_TmpSchemaFilename;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_TmpSchemaFilename = value;
			}
		}

		public string TmpDataFilename
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_TmpDataFilename;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_TmpDataFilename = value;
			}
		}

		public string IdTransImport
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_IdTransImport;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_IdTransImport = value;
			}
		}

		public string FirstTransformationFile
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_FirstTransformationFile;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_FirstTransformationFile = value;
			}
		}

		public string UserTransImport
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_UserTransImport;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_UserTransImport = value;
			}
		}

		public string SecondTransformationFile
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_SecondTransformationFile;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_SecondTransformationFile = value;
			}
		}

		public string ImportFileExtension
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_ImportFileExtension;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_ImportFileExtension = value;
			}
		}

		public string OpenFilename
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_OpenFilename;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_OpenFilename = value;
			}
		}

		public string OpenFileExtension
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_OpenFileExtension;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_OpenFileExtension = value;
			}
		}

		public string DatabaseName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_DatabaseName;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_DatabaseName = value;
			}
		}

		public bool ImportStatus
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_ImportStatus;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_ImportStatus = value;
			}
		}

		public string ImportMessage
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_ImportMessage;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_ImportMessage = value;
			}
		}

		public string FileStandard
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_FileStandard;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_FileStandard = value;
			}
		}

		public string ExportFilename
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_ExportFilename;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_ExportFilename = value;
			}
		}

		public string NewSchemaType
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_NewSchemaType;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_NewSchemaType = value;
			}
		}

		public string TransExport
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_TransExport;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_TransExport = value;
			}
		}

		/// <summary>
		/// The getter hands out the stored DataSet itself, so callers can add tables or rows
		/// without going through the setter, and those edits persist on this object.
		/// </summary>
		public DataSet ImportWcuserData
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_ImportWcuserData;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_ImportWcuserData = value;
			}
		}

		public DataSet ImportWcmetaData
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_ImportWcmetaData;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_ImportWcmetaData = value;
			}
		}

		public string MetaTransImport
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_MetaTransImport;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_MetaTransImport = value;
			}
		}

		/// <summary>
		/// Replacing the table through the setter only drops this object's link to the old table;
		/// it does not clear or dispose it, and other holders of that reference keep using it.
		/// </summary>
		public DataTable ExistingDatabases
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_ExistingDatabases;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_ExistingDatabases = value;
			}
		}

		public string CurrentProject
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_CurrentProject;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_CurrentProject = value;
			}
		}

		public Version ValvaRiaVersion
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_ValvaRiaVersion;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_ValvaRiaVersion = value;
			}
		}

		public DataTable TemplateCatalogues
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_TemplateCatalogues;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_TemplateCatalogues = value;
			}
		}

		public string VxTemplate
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_VxTemplate;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_VxTemplate = value;
			}
		}

		public string TmpMetaDataFilename
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_TmpMetaDataFilename;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_TmpMetaDataFilename = value;
			}
		}

		public string TmpOriginDataFile
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_TmpOriginDataFile;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_TmpOriginDataFile = value;
			}
		}

		/// <summary>
		/// Returns the dictionary itself, so entries added by callers land in this object; reading
		/// a missing key with the indexer throws KeyNotFoundException, while TryGetValue returns
		/// false.
		/// </summary>
		public Dictionary<string, bool> StandardType
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_StandardType;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_StandardType = value;
			}
		}

		public bool MultipleFiles
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_MultipleFiles;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_MultipleFiles = value;
			}
		}

		/// <summary>
		/// Null until set; the class never fills it from ImportWcuserData, ImportWcmetaData or any
		/// other field.
		/// </summary>
		public DataSet ExportDataSet
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_ExportDataSet;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_ExportDataSet = value;
			}
		}

		public string LogFileName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_LogFileName;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_LogFileName = value;
			}
		}

		public DataTable ImportFileList
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_ImportFileList;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_ImportFileList = value;
			}
		}

		/// <summary>
		/// The list reference is returned directly, so Add or Clear on the result changes the
		/// stored list, and assigning a new list replaces it without copying.
		/// </summary>
		public List<string> OriginalImportFileList
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_OriginalImportFileList;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_OriginalImportFileList = value;
			}
		}

		public string ProjectName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_ProjectName;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_ProjectName = value;
			}
		}

		public string ProjectPath
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_ProjectPath;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_ProjectPath = value;
			}
		}

		public DataTable OldNewMediaFileName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_OldNewMediaFileName;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_OldNewMediaFileName = value;
			}
		}

		/// <summary>
		/// Like the other DataTable properties, this exposes the stored table without copying, and
		/// it stays null unless a caller sets it.
		/// </summary>
		public DataTable ValidLicenses
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return m_ValidLicenses;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				m_ValidLicenses = value;
			}
		}
	}
}

/*
 * Maps one project root folder onto a fixed tree of database, picture, video, misc and module
 * folders, with a parallel tree under its Trash subfolder, and creates that tree on disk. A caller
 * builds an instance with the root path, calls Create to make the folders through
 * CoreLib.CreateDirectory, and reads the path properties or FolderList to find them. Every path
 * property recombines the root or trash path on each read. Static helpers, which need no instance,
 * turn a free-text expression into a folder-and-file name by swapping disallowed characters for
 * '_'.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;


namespace TORLATIX.Core.LOGIC {
	//class that defines the Storage Paths, the names of the used folders and their relevant structure
	public class V9FileStructure {

		public const string META_SUFFIX = "_Meta";

		//#### Structure ####

		//'main-folders' and 'sub-'folders of the ValvaRia-Structure
		public const string PROJECT_SUBDIR_DB = "DB";

		public const string PROJECT_SUBDIR_PIC = "Picture";
		/// <summary>
		/// PROJECT_SUBDIRPART_SEC and its siblings are declared further down, which C# allows for
		/// consts, so this is "Picture\Sec". These relative paths match what the Picture properties
		/// build under the root: with root "D:\Proj", PictureSecPath is "D:\Proj\Picture\Sec".
		/// </summary>
		public const string PROJECT_SUBDIR_PIC_SEC = PROJECT_SUBDIR_PIC + @"\" + PROJECT_SUBDIRPART_SEC;
		public const string PROJECT_SUBDIR_PIC_NOD = PROJECT_SUBDIR_PIC + @"\" + PROJECT_SUBDIRPART_NOD;
		public const string PROJECT_SUBDIR_PIC_LAT = PROJECT_SUBDIR_PIC + @"\" + PROJECT_SUBDIRPART_LAT;
		public const string PROJECT_SUBDIR_PIC_PRJ = PROJECT_SUBDIR_PIC + @"\Project";

		public const string PROJECT_SUBDIR_VIDEO = "Video";
		public const string PROJECT_SUBDIR_VIDEO_SEC = PROJECT_SUBDIR_VIDEO + @"\" + PROJECT_SUBDIRPART_SEC;
		public const string PROJECT_SUBDIR_VIDEO_NOD = PROJECT_SUBDIR_VIDEO + @"\" + PROJECT_SUBDIRPART_NOD;
		public const string PROJECT_SUBDIR_VIDEO_LAT = PROJECT_SUBDIR_VIDEO + @"\" + PROJECT_SUBDIRPART_LAT;
		public const string PROJECT_SUBDIR_VIDEO_SEC_WEB = PROJECT_SUBDIR_VIDEO_SEC + @"\Web"; //Web-Version as '.mp4' used
		public const string PROJECT_SUBDIR_VIDEO_NOD_WEB = PROJECT_SUBDIR_VIDEO_NOD + @"\Web";
		public const string PROJECT_SUBDIR_VIDEO_LAT_WEB = PROJECT_SUBDIR_VIDEO_LAT + @"\Web";

		public const string PROJECT_SUBDIR_MISC = "Misc";
		public const string PROJECT_SUBDIR_MISC_BACKUP = PROJECT_SUBDIR_MISC + @"\Backup";
		public const string PROJECT_SUBDIR_MISC_DOCU = PROJECT_SUBDIR_MISC + @"\Docu";
		public const string PROJECT_SUBDIR_MISC_EXCHANGE = PROJECT_SUBDIR_MISC + @"\Exchange";
		public const string PROJECT_SUBDIR_MISC_EXCHANGE_MAP = PROJECT_SUBDIR_MISC + @"\Exchange\Map"; //Topological Map Exchange Folder
		public const string PROJECT_SUBDIR_MISC_REPORT = PROJECT_SUBDIR_MISC + @"\Report";
		public const string PROJECT_SUBDIR_MISC_TRANSFER = PROJECT_SUBDIR_MISC + @"\Transfer";
		public const string PROJECT_SUBDIR_MISC_LOGO = PROJECT_SUBDIR_MISC + @"\Logo";
		public const string PROJECT_SUBDIR_MISC_WEBVALIDATION = PROJECT_SUBDIR_MISC + @"\WebValidation";

		public const string PROJECT_SUBDIR_MOD = "Module";
		public const string PROJECT_SUBDIR_MOD_LASER = PROJECT_SUBDIR_MOD + @"\Laser";
		public const string PROJECT_SUBDIR_MOD_SCANEX = PROJECT_SUBDIR_MOD + @"\ScanEx";
		public const string PROJECT_SUBDIR_MOD_DRAW = PROJECT_SUBDIR_MOD + @"\Draw";
		public const string PROJECT_SUBDIR_MOD_CLEVERSCAN = PROJECT_SUBDIR_MOD + @"\CleverScan";
		public const string PROJECT_SUBDIR_MOD_TALLADOR = PROJECT_SUBDIR_MOD + @"\TallaDor";
		public const string PROJECT_SUBDIR_MOD_SCANCAM = PROJECT_SUBDIR_MOD + @"\ScanCam";
		public const string PROJECT_SUBDIR_MODULE_MAP = PROJECT_SUBDIR_MOD + @"\Map";

		public const string PROJECT_SUBDIR_TRASH = "Trash";
		public const string PROJECT_SUBDIR_3D = "AlnoLor";

		public const string PROJECT_SUBDIRPART_SEC = "Sec";
		public const string PROJECT_SUBDIRPART_NOD = "Nod";
		public const string PROJECT_SUBDIRPART_LAT = "Lat";

		/// <summary>
		/// ValvaRiaVxConfigPath spells out the same relative path as its own literal, so changing
		/// this constant does not change that property.
		/// </summary>
		public const string PROJECT_VX_CONFIG = @"ValvaRiaVX\Config";
		public const string PROJECT_SUBDIR_MISC_TEMPLATE = PROJECT_SUBDIR_MISC + @"\Template";

		/// <summary>
		/// Set only in the constructor and never reassigned, so every path property of an instance
		/// hangs off the same root.
		/// </summary>
		private string m_rootPath;
		/// <summary>
		/// The root joined with "Trash". All Trash* properties build on it.
		/// </summary>
		private string m_trashPath;
		/// <summary>
		/// Filled once in the constructor. FolderList hands out this same list object.
		/// </summary>
		private List<string> m_folderList;

		/// <summary>
		/// Cleans a path-like expression in four passes. Every ':' after the first becomes '_'.
		/// Then characters invalid in paths become '_', and then the fixed set ]@#$/[" does too.
		/// Last, the file-name part alone is cleaned of characters invalid in file names and joined
		/// to the cleaned folder part. Because '/' is in the fixed set, only backslashes survive as
		/// folder separators. Example: "C:\Data\a@b:c.txt" gives "C:\Data\a_b_c.txt".
		/// </summary>
		public static string GetValidFolderAndFilename(string expression) {
			//'default' invalid chars
			string invalidChars = @"]@#$/[""";
			string invalidFILEPATHchars = new string(Path.GetInvalidPathChars()) + new string(Path.GetInvalidFileNameChars());
			string invalidPATHchars = new string(Path.GetInvalidPathChars());

			// Runs before the other passes so that only the first ':' is kept. For example,
			// "C:\a:b" becomes "C:\a_b".
			expression = ReplaceInvalidDuplicatedCharacter(expression, ":", '_'); //':' only allowed once
			expression = FilterInvalidCharacters(expression, invalidPATHchars);
			expression = FilterInvalidCharacters(expression, invalidChars);

			//file and path stuff
			string file = Path.GetFileName(expression);
			// The wider file-name set is applied to the file part only. The folder part keeps its
			// backslashes and goes through GetValidDirectoryName instead.
			file = FilterInvalidCharacters(file, invalidFILEPATHchars);

			// When the input has no folder part, GetDirectoryName gives an empty string and the
			// result is the cleaned file name alone. An empty or blank input, which GetDirectoryName
			// refuses, has no folder part either.
			string dir = string.IsNullOrWhiteSpace(expression) ? string.Empty : GetValidDirectoryName(Path.GetDirectoryName(expression));
			expression = Path.Combine(dir, file);

			return Path.Combine(dir, file);



		}

		/// <summary>
		/// Replaces each invalid path character with '_' and strips trailing spaces and dots, so
		/// "Data\Reports. " becomes "Data\Reports". Only the end of the whole string is trimmed. A
		/// dot or space before an inner backslash stays.
		/// </summary>
		public static string GetValidDirectoryName(string directoryName) {
			string invalidPATHchar = new string(Path.GetInvalidPathChars());

			directoryName = FilterInvalidCharacters(directoryName, invalidPATHchar);

			//.TrimEnd
			directoryName = directoryName.TrimEnd(' ', '.');

			return directoryName;
		}

		/// <summary>
		/// Flattens an expression into a single name. '\', ',' and ':' become '_' first, and the
		/// later pass also turns '/' into '_', so GetValidFolderAndFilename finds no folder part
		/// and returns the cleaned name alone. Example: "a\b:c. " gives "a_b_c".
		/// </summary>
		public static string GetValidFileName(string expression) {
			expression = FilterInvalidCharacters(expression, @"\,:");

			//.TrimEnd
			expression = expression.TrimEnd(' ', '.');

			return GetValidFolderAndFilename(expression);
		}


		/// <summary>
		/// Builds one character class from every character of the given string, escaped with
		/// Regex.Escape, and replaces each occurrence with '_'. A new Regex is built on each call.
		/// Example: with "@#", the input "a@b#c" gives "a_b_c".
		/// </summary>
		private static string FilterInvalidCharacters(string expression, string regexSearch) {
			Regex r = new Regex(string.Format("[{0}]", Regex.Escape(regexSearch)));

			return r.Replace(expression, "_");
		}


		/// <summary>
		/// Keeps the first match of toReplace and overwrites each later match's first character
		/// with replacement. Matches are taken from the original string, and each overwrite swaps
		/// one character for one, so later match indexes still point at the right place. toReplace
		/// is used as a regex pattern, not escaped.
		/// </summary>
		private static string ReplaceInvalidDuplicatedCharacter(string expression, string toReplace, char replacement) {
			int count = 0;

			foreach (Match match in Regex.Matches(expression, toReplace)) {
				count++;

				// Count 1 is the first match, which is left alone. With "a:b:c:d", the colons at
				// indexes 3 and 5 become '_', giving "a:b_c_d".
				if (count > 1) {
					StringBuilder replace = new StringBuilder(expression);
					replace[match.Index] = replacement;
					expression = replace.ToString();
				}
			}

			return expression;
		}


		public string Root {
			get { return m_rootPath; }
		}

		public string TrashRoot {
			get { return m_trashPath; }
		}

		/// <summary>
		/// Does no disk I/O. It only stores the root, derives the trash root and fills the folder
		/// list. Path.Combine throws ArgumentNullException for a null root.
		/// </summary>
		public V9FileStructure(string rootPath) {
			// Both fields must be set before the list is built. Its entries are read through
			// properties that combine m_rootPath and, for TrashRoot, m_trashPath.
			m_rootPath = rootPath;
			m_trashPath = Path.Combine(m_rootPath, PROJECT_SUBDIR_TRASH);

			//'struct' of V9 database folders 
			m_folderList = new List<string> {DatabasePath, MiscBackupPath, MiscDocuPath, MiscExchangePath, MiscExchangeMapPath, MiscLogoPath, 
											MiscReportPath, MiscTransferPath, Module3DPath, ModuleCleverScanPath, ModuleTallaDorPath, ModuleInclinationPath,
											ModuleLaserPath, ModuleMapPath, ModulePressurePath, ModuleScanExPath, ModuleSonarPath, ModuleTemperaturePath, ModuleRehabPath,
											PictureNodPath, PictureSecPath, PictureProjectPath, TrashRoot, VideoNodPath, VideoSecPath};
		}

		/// <summary>
		/// Creates the main tree and then the trash tree. Within each group, a parent such as
		/// PicturePath comes before its children. Only the root and the trash root are passed true
		/// as the second argument. This method has no path that returns false.
		/// </summary>
		public bool Create() {
			CoreLib.CreateDirectory(m_rootPath, true);

			//V9
			CoreLib.CreateDirectory(DatabasePath);
			CoreLib.CreateDirectory(ValvaRiaVxConfigPath);

			//Picture
			CoreLib.CreateDirectory(PicturePath);
			CoreLib.CreateDirectory(PictureSecPath);
			CoreLib.CreateDirectory(PictureNodPath);
			CoreLib.CreateDirectory(PictureLatPath);
			CoreLib.CreateDirectory(PictureProjectPath);

			//Video
			CoreLib.CreateDirectory(VideoPath);
			CoreLib.CreateDirectory(VideoSecPath);
			CoreLib.CreateDirectory(VideoNodPath);
			CoreLib.CreateDirectory(VideoLatPath);
			CoreLib.CreateDirectory(VideoSecWebPath);
			CoreLib.CreateDirectory(VideoNodWebPath);
			CoreLib.CreateDirectory(VideoLatWebPath);

			//Misc
			CoreLib.CreateDirectory(MiscPath);
			CoreLib.CreateDirectory(MiscDocuPath);
			CoreLib.CreateDirectory(MiscBackupPath);
			CoreLib.CreateDirectory(MiscExchangePath);
			CoreLib.CreateDirectory(MiscExchangeMapPath);
			CoreLib.CreateDirectory(MiscReportPath);
			CoreLib.CreateDirectory(MiscTransferPath);
			CoreLib.CreateDirectory(MiscLogoPath);

			//Module
			CoreLib.CreateDirectory(ModulePath);
			CoreLib.CreateDirectory(Module3DPath);
			CoreLib.CreateDirectory(ModuleInclinationPath);
			CoreLib.CreateDirectory(ModuleLaserPath);
			CoreLib.CreateDirectory(ModulePressurePath);
			CoreLib.CreateDirectory(ModuleScanExPath);
			CoreLib.CreateDirectory(ModuleTemperaturePath);
			CoreLib.CreateDirectory(ModuleRehabPath);
			CoreLib.CreateDirectory(ModuleTallaDorPath);
			CoreLib.CreateDirectory(ModuleCleverScanPath);
			CoreLib.CreateDirectory(ModuleSonarPath);
			CoreLib.CreateDirectory(ModuleMapPath);

			//Zusätzliche Verzeichnisse
			CoreLib.CreateDirectory(m_trashPath, true);
			// V9
			CoreLib.CreateDirectory(TrashDatabasePath);

			//Picture
			CoreLib.CreateDirectory(TrashPicturePath);
			// The trash tree repeats the main one, except that the ValvaRiaVX config,
			// Misc\Exchange\Map and Module\Map folders have no trash counterpart here.
			CoreLib.CreateDirectory(TrashPictureSecPath);
			CoreLib.CreateDirectory(TrashPictureNodPath);
			CoreLib.CreateDirectory(TrashPictureLatPath);
			CoreLib.CreateDirectory(TrashPictureProjectPath);

			//Video
			CoreLib.CreateDirectory(TrashVideoPath);
			CoreLib.CreateDirectory(TrashVideoSecPath);
			CoreLib.CreateDirectory(TrashVideoNodPath);
			CoreLib.CreateDirectory(TrashVideoLatPath);
			CoreLib.CreateDirectory(TrashVideoSecWebPath);
			CoreLib.CreateDirectory(TrashVideoNodWebPath);
			CoreLib.CreateDirectory(TrashVideoLatWebPath);

			//Misc
			CoreLib.CreateDirectory(TrashMiscPath);
			CoreLib.CreateDirectory(TrashMiscDocuPath);
			CoreLib.CreateDirectory(TrashMiscBackupPath);
			CoreLib.CreateDirectory(TrashMiscExchangePath);
			CoreLib.CreateDirectory(TrashMiscReportPath);
			CoreLib.CreateDirectory(TrashMiscTransferPath);
			CoreLib.CreateDirectory(TrashMiscLogoPath);

			//Module
			CoreLib.CreateDirectory(TrashModulePath);
			CoreLib.CreateDirectory(TrashModule3DPath);
			CoreLib.CreateDirectory(TrashModuleInclinationPath);
			CoreLib.CreateDirectory(TrashModuleLaserPath);
			CoreLib.CreateDirectory(TrashModulePressurePath);
			CoreLib.CreateDirectory(TrashModuleScanExPath);
			CoreLib.CreateDirectory(TrashModuleTemperaturePath);
			CoreLib.CreateDirectory(TrashModuleRehabPath);
			CoreLib.CreateDirectory(TrashModuleTallaDorPath);
			CoreLib.CreateDirectory(TrashModuleCleverScanPath);
			CoreLib.CreateDirectory(TrashModuleSonarPath);

			return true;
		}

		/*
			
		##### DATABASE
		*/
		public string DatabasePath {
			// Each path property recomputes its value with Path.Combine on every read. With root
			// "D:\Proj", this gives "D:\Proj\DB".
			get { return Path.Combine(m_rootPath, V9FileStructure.PROJECT_SUBDIR_DB); }
		}

		public string ValvaRiaVxConfigPath {
			// Joins a two-level relative path in one argument, giving root\ValvaRiaVX\Config.
			get { return Path.Combine(m_rootPath, @"ValvaRiaVX\Config"); }
		}
		/*
			
		##### PICTURE
		*/
		public string PicturePath {
			get { return Path.Combine(m_rootPath, V9FileStructure.PROJECT_SUBDIR_PIC); }
		}

		public string PictureProjectPath {
			// Uses the literal "Project", the same tail as PROJECT_SUBDIR_PIC_PRJ.
			get { return Path.Combine(this.PicturePath, "Project"); }
		}

		public string PictureSecPath {
			get { return Path.Combine(this.PicturePath, V9FileStructure.PROJECT_SUBDIRPART_SEC); }
		}

		public string PictureNodPath {
			get { return Path.Combine(this.PicturePath, V9FileStructure.PROJECT_SUBDIRPART_NOD); }
		}

		public string PictureLatPath {
			get { return Path.Combine(this.PicturePath, V9FileStructure.PROJECT_SUBDIRPART_LAT); }
		}
		/*
			
		##### VIDEO
		*/
		public string VideoPath {
			get { return Path.Combine(m_rootPath, V9FileStructure.PROJECT_SUBDIR_VIDEO); }
		}
		public string VideoSecPath {
			get { return Path.Combine(this.VideoPath, V9FileStructure.PROJECT_SUBDIRPART_SEC); }
		}

		public string VideoNodPath {
			get { return Path.Combine(this.VideoPath, V9FileStructure.PROJECT_SUBDIRPART_NOD); }
		}

		public string VideoLatPath {
			get { return Path.Combine(this.VideoPath, V9FileStructure.PROJECT_SUBDIRPART_LAT); }
		}

		public string VideoSecWebPath {
			// A three-part Path.Combine, for example "D:\Proj\Video\Sec\Web", the same relative
			// path as PROJECT_SUBDIR_VIDEO_SEC_WEB.
			get { return Path.Combine(this.VideoPath, V9FileStructure.PROJECT_SUBDIRPART_SEC, "Web"); }
		}

		public string VideoNodWebPath {
			get { return Path.Combine(this.VideoPath, V9FileStructure.PROJECT_SUBDIRPART_NOD, "Web"); }
		}

		public string VideoLatWebPath {
			get { return Path.Combine(this.VideoPath, V9FileStructure.PROJECT_SUBDIRPART_LAT, "Web"); }
		}
		/*
			
		##### MISC
		*/
		public string MiscPath {
			get { return Path.Combine(m_rootPath, V9FileStructure.PROJECT_SUBDIR_MISC); }
		}


		public string MiscDocuPath {
			get { return Path.Combine(this.MiscPath, "Docu"); }
		}


		public string MiscBackupPath {
			get { return Path.Combine(this.MiscPath, "Backup"); }
		}

		public string MiscExchangePath {
			get { return Path.Combine(this.MiscPath, "Exchange"); }
		}

		public string MiscExchangeMapPath {
			// Nested under MiscExchangePath, so it is root\Misc\Exchange\Map, matching
			// PROJECT_SUBDIR_MISC_EXCHANGE_MAP.
			get { return Path.Combine(this.MiscExchangePath, "Map"); }
		}

		public string MiscReportPath {
			get { return Path.Combine(this.MiscPath, "Report"); }
		}

		public string MiscTransferPath {
			get { return Path.Combine(this.MiscPath, "Transfer"); }
		}

		public string MiscLogoPath {
			get { return Path.Combine(this.MiscPath, "Logo"); }
		}

		public string MiscWebValidationPath {
			get { return Path.Combine(this.MiscPath, "WebValidation"); }
		}
		/*
			
		##### MODULE
		*/
		public string ModulePath {
			get { return Path.Combine(m_rootPath, V9FileStructure.PROJECT_SUBDIR_MOD); }
		}

		//Module 3D
		public string Module3DPath {
			get { return Path.Combine(this.ModulePath, "3D"); }
		}

		//Module Inclination
		public string ModuleInclinationPath {
			get { return Path.Combine(this.ModulePath, "Inclination"); }
		}

		//Module Laser
		public string ModuleLaserPath {
			get { return Path.Combine(this.ModulePath, "Laser"); }
		}

		//Module Pressure
		public string ModulePressurePath {
			get { return Path.Combine(this.ModulePath, "Pressure"); }
		}

		//Module Scan Ex
		public string ModuleScanExPath {
			get { return Path.Combine(this.ModulePath, "ScanEx"); }
		}

		//Module Temperature
		public string ModuleTemperaturePath {
			get { return Path.Combine(this.ModulePath, "Temperature"); }
		}

		//Module Rehab
		public string ModuleRehabPath {
			get { return Path.Combine(this.ModulePath, "Rehab"); }
		}

		//Module TallaDor
		public string ModuleTallaDorPath {
			get { return Path.Combine(this.ModulePath, "TallaDor"); }
		}

		//Module Clever Scan
		public string ModuleCleverScanPath {
			get { return Path.Combine(this.ModulePath, "CleverScan"); }
		}

		//Module Sonar
		public string ModuleSonarPath {
			get { return Path.Combine(this.ModulePath, "Sonar"); }
		}

		//Module Map
		public string ModuleMapPath {
			get { return Path.Combine(this.ModulePath, "Map"); }
		}

		/// <summary>
		/// Returns the list object built in the constructor, not a copy, so changes one caller
		/// makes are seen by every later reader. It holds leaf folders plus TrashRoot. Parents such
		/// as PicturePath, the Lat folders, the Web video folders and the ValvaRiaVX config are not
		/// in it.
		/// </summary>
		public List<string> FolderList {
			get { return m_folderList; }
		}

		/*
			
			##### TRASH
		*/

		//Database
		public string TrashDatabasePath {
			// Trash properties mirror the main ones with m_trashPath in place of the root, for
			// example "D:\Proj\Trash\DB".
			get { return Path.Combine(m_trashPath, V9FileStructure.PROJECT_SUBDIR_DB); }
		}

		//Picture
		public string TrashPicturePath {
			get { return Path.Combine(m_trashPath, V9FileStructure.PROJECT_SUBDIR_PIC); }
		}

		public string TrashPictureProjectPath {
			get { return Path.Combine(this.TrashPicturePath, "Project"); }
		}

		public string TrashPictureSecPath {
			get { return Path.Combine(this.TrashPicturePath, V9FileStructure.PROJECT_SUBDIRPART_SEC); }
		}

		public string TrashPictureNodPath {
			get { return Path.Combine(this.TrashPicturePath, V9FileStructure.PROJECT_SUBDIRPART_NOD); }
		}

		public string TrashPictureLatPath {
			get { return Path.Combine(this.TrashPicturePath, V9FileStructure.PROJECT_SUBDIRPART_LAT); }
		}

		//Video
		public string TrashVideoPath {
			get { return Path.Combine(m_trashPath, V9FileStructure.PROJECT_SUBDIR_VIDEO); }
		}

		public string TrashVideoSecPath {
			get { return Path.Combine(this.TrashVideoPath, V9FileStructure.PROJECT_SUBDIRPART_SEC); }
		}

		public string TrashVideoNodPath {
			get { return Path.Combine(this.TrashVideoPath, V9FileStructure.PROJECT_SUBDIRPART_NOD); }
		}

		public string TrashVideoLatPath {
			get { return Path.Combine(this.TrashVideoPath, V9FileStructure.PROJECT_SUBDIRPART_LAT); }
		}

		public string TrashVideoSecWebPath {
			get { return Path.Combine(this.TrashVideoPath, V9FileStructure.PROJECT_SUBDIRPART_SEC, "Web"); }
		}

		public string TrashVideoNodWebPath {
			get { return Path.Combine(this.TrashVideoPath, V9FileStructure.PROJECT_SUBDIRPART_NOD, "Web"); }
		}

		public string TrashVideoLatWebPath {
			get { return Path.Combine(this.TrashVideoPath, V9FileStructure.PROJECT_SUBDIRPART_LAT, "Web"); }
		}

		//Misc
		public string TrashMiscPath {
			get { return Path.Combine(m_trashPath, V9FileStructure.PROJECT_SUBDIR_MISC); }
		}

		public string TrashMiscDocuPath {
			get { return Path.Combine(this.TrashMiscPath, "Docu"); }
		}

		public string TrashMiscBackupPath {
			get { return Path.Combine(this.TrashMiscPath, "Backup"); }
		}

		public string TrashMiscExchangePath {
			get { return Path.Combine(this.TrashMiscPath, "Exchange"); }
		}

		public string TrashMiscReportPath {
			get { return Path.Combine(this.TrashMiscPath, "Report"); }
		}

		public string TrashMiscTransferPath {
			get { return Path.Combine(this.TrashMiscPath, "Transfer"); }
		}

		public string TrashMiscLogoPath {
			get { return Path.Combine(this.TrashMiscPath, "Logo"); }
		}

		//Module
		public string TrashModulePath {
			get { return Path.Combine(m_trashPath, V9FileStructure.PROJECT_SUBDIR_MOD); }
		}

		//Module 3D
		public string TrashModule3DPath {
			get { return Path.Combine(this.TrashModulePath, "3D"); }
		}

		//Module Inclination
		public string TrashModuleInclinationPath {
			get { return Path.Combine(this.TrashModulePath, "Inclination"); }
		}

		//Module Laser
		public string TrashModuleLaserPath {
			get { return Path.Combine(this.TrashModulePath, "Laser"); }
		}

		//Module Pressure
		public string TrashModulePressurePath {
			get { return Path.Combine(this.TrashModulePath, "Pressure"); }
		}

		//Module Scan Ex
		public string TrashModuleScanExPath {
			get { return Path.Combine(this.TrashModulePath, "ScanEx"); }
		}

		//Module Temperature
		public string TrashModuleTemperaturePath {
			get { return Path.Combine(this.TrashModulePath, "Temperature"); }
		}

		//Module Rehab
		public string TrashModuleRehabPath {
			get { return Path.Combine(this.TrashModulePath, "Rehab"); }
		}

		//Module TallaDor
		public string TrashModuleTallaDorPath {
			get { return Path.Combine(this.TrashModulePath, "TallaDor"); }
		}

		//Module Clever Scan
		public string TrashModuleCleverScanPath {
			get { return Path.Combine(this.TrashModulePath, "CleverScan"); }
		}

		//Module Sonar
		public string TrashModuleSonarPath {
			get { return Path.Combine(this.TrashModulePath, "Sonar"); }
		}
	}
}

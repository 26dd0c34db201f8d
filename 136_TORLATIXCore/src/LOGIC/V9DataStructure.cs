/*
 * Publishes fixed names for resource and protocol subfolders as constants and reports on the
 * documents root taken from VXRootPathsProvider.DocumentsRootPath. IsRootFolderValid checks that
 * this root exists on disk, while RootFolder hands back the same value with no check.
 */
using System;
using System.IO;


namespace TORLATIX.Core.LOGIC {

	public class V9DataStructure {

		//#### Structure ####

		//'main-folders' and 'sub-'folders of the VX-Structure
		public const string RESOURCE_SUBDIR_SYMBOL = "Symbol";
		public const string RESOURCE_SUBDIR_MAP = "Map";
		public const string RESOURCE_SUBDIR_LOGO = "Logo";
		public const string RESOURCE_SUBDIR_TEXT = "Text";
		public const string RESOURCE_SUBDIR_LIST = "List";
		public const string RESOURCE_SUBDIR_PICTURE = "Picture";
		public const string RESOURCE_SUBDIR_TYPE = "Type";
		public const string RESOURCE_SUBDIR_OTHER = "Other";

		public const string PROTOCOL_SUBDIR_MASTER = "Master";
		public const string PROTOCOL_SUBDIR_CONVERTER = "Converter"; 
		public const string PROTOCOL_SUBDIR_MERGER = "Merger"; 
		public const string PROTOCOL_SUBDIR_DISTRIBUTION = "MediaDistribution"; 
		public const string PROTOCOL_SUBDIR_UPDATER = "Updater"; 

		//#### Common ####

		public static bool IsRootFolderValid() {

			// A null, empty or blank root gives false before the disk is asked. The root is read
			// again on every call, so the result follows later changes in the provider.
			if (!string.IsNullOrWhiteSpace(VXRootPathsProvider.DocumentsRootPath) && Directory.Exists(VXRootPathsProvider.DocumentsRootPath)) {
				return true;
			}
			return false;
		}

		public static string RootFolder
		{
			get { return VXRootPathsProvider.DocumentsRootPath; }
		}
	}
}

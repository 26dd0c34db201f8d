/*
 * Exposes VXRootPathsProvider.ApplicationRootPath unchanged as a static RootFolder property.
 */
namespace TORLATIX.Core.LOGIC {
	public class V9ProgramStructure {

		public static string RootFolder {
			get { 
				return VXRootPathsProvider.ApplicationRootPath;
			}
		}
	}
}

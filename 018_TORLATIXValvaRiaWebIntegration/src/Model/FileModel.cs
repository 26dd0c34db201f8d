/*
 * Pairs a file's name with its path; the user photo upload call returns this type.
 */
namespace TORLATIX.ValvaRia.WebIntegration.Model
{
	public class FileModel
	{
		public string Name { get; set; }
		public string Path { get; set; }
	}
}

/*
 * Builds a pipe entirely by passing the file name and flag to ReadFromFile.
 */
namespace TORLATIX.AlnoLor
{
	using System.Windows.Forms;
	
	internal partial class clsPipe
	{
		public clsPipe(string filename, bool firstCall)
		{
			ReadFromFile(filename, firstCall);
		}
	}
}

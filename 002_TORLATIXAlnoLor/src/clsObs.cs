/*
 * Constructs an observation at a distance and integer clock position on a pipe, starting with code
 * "XXX" and tree building enabled.
 */
namespace TORLATIX.AlnoLor
{
	using TORLATIX.Core;
	using System.Windows.Forms;
	using Microsoft.VisualBasic;
	
	internal partial class clsObs
	{
		public clsObs(clsPipe pipe, double distM, int oclock)
		{
			m_defaultCode = "XXX";
			buildTree = true;
			m_pipe = pipe;
			m_distM = distM;
			m_oclock = oclock;
		}
	}
}

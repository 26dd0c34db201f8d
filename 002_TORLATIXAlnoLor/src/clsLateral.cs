/*
 * Constructs a lateral at a given distance and clock position on a pipe, starting with code "XXX",
 * tree building on, XML tree building off, unselected and connected to the main.
 */
namespace TORLATIX.AlnoLor
{
	using TORLATIX.Core;
	using devDept.Geometry;
	using System.Windows.Forms;
	using Microsoft.VisualBasic;
	
	internal partial class clsLateral
	{
		public clsLateral(clsPipe pipe, double distanceM, double oClock)
		{
			m_defaultCode = "XXX";
			buildTree = true;
			buildXMLtree = false;
			m_pipe = pipe;
			m_distM = distanceM;
			m_selected = false;
			m_tag = null;
			m_oClock = oClock;
			m_lateralConnectionType = enmLateralConnectionType.ConnectedToMain;
		}
	}
}

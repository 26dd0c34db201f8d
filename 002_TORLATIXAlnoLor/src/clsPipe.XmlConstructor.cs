/*
 * Builds a pipe from an XML node by handing it to ReadXML with true as the second argument; all
 * field setup happens there.
 */
namespace TORLATIX.AlnoLor
{
	using TORLATIX.Core;
	using TORLATIX.Tech;
	using devDept.Geometry;
	using devDept.Eyeshot;
	using devDept.Eyeshot.Entities;
	using System.Windows.Forms;
	using System.Xml;
	using My.Resources;
	using Microsoft.VisualBasic;
	using Microsoft.VisualBasic.CompilerServices;
	
	internal partial class clsPipe
	{
		public clsPipe(XmlNode pipeNode)
		{
			ReadXML(pipeNode, true);
		}
	}
}

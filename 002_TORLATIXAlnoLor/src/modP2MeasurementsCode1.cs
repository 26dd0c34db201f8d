namespace TORLATIX.AlnoLor
{
	using TORLATIX.Core;
	using TORLATIX.Tech;
	using devDept.Geometry;
	using devDept.Eyeshot;
	using devDept.Eyeshot.Entities;
	using System.Windows.Forms;
	using My.Resources;
	using Microsoft.VisualBasic;
	using Microsoft.VisualBasic.CompilerServices;
	
	internal partial class clsPipeSection
	{
		/// <summary>
		/// Stores only the owning pipe, the distance and the default code given by the caller.
		/// </summary>
		public clsPipeSection(clsPipe pipe, double distM, string defaultCode)
		{
			m_pipe = pipe;
			m_distM = distM;
			m_defaultCode = defaultCode;
		}
	}
	
	/// <summary>
	/// Holds one shape record: a flag, the shape type and information strings, and a distance that
	/// stays -1 until it is set.
	/// </summary>
	internal class ShapeInfo
	{
		public bool newOvalShape;
		public double shapeInfoDistM = -1d;
		public string shapeType;
		public string shapeInformation;
	}
}

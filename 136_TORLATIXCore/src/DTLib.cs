/*
 * Returns the current local time as a compact yyMMdd_HHmmss timestamp string.
 */
using System;

namespace TORLATIX.Core
{
	public class DTLib
	{

		public static string NowStr()
		{
			return DateTime.Now.ToString("yyMMdd_HHmmss");
		}
		private const string CLASS_NAME = "clsDateAndTime";
	}
}

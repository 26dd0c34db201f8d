/*
 * Adds a void callback type taking one quantity value to the entry control.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Database;
namespace TORLATIX.ValvaRia.Standards.UI
{
	public partial class ObsEntryControl : UserControl
	{
		/// <summary>
		/// Nested without a modifier, so it is private to ObsEntryControl.
		/// </summary>
		delegate void Quant(ObsQuantValue qv);
	}
}

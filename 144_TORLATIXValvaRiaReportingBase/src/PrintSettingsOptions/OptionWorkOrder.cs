/*
 * Work-order option with only the inherited ReportFile and Selected; loading and saving come
 * entirely from OptionBase.
 */
using System.Xml;

namespace TORLATIX.ValvaRia.Reporting.Base.PrintSettingsOptions
{
	public class OptionWorkOrder : OptionBase
    {
		public OptionWorkOrder() : base()
		{
		}

		public OptionWorkOrder(XmlDocument xmlDoc, string tagName) : base(xmlDoc, tagName)
		{
		}
	}
}

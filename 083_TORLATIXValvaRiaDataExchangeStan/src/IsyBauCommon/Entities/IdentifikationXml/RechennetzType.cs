/*
 * Groups the hydraulic objects of a calculation network under a master data identifier.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable]
	public class RechennetzType
	{
		private List<HydraulikObjektType> m_hydraulikObjekteField;
		public string Stammdatenkennung { get; set; }

		/// <summary>
		/// Written as a HydraulikObjekte wrapper with one HydraulikObjekt child per entry; a null
		/// list writes nothing.
		/// </summary>
		[XmlArrayItem("HydraulikObjekt", IsNullable=false)]
		public List<HydraulikObjektType> HydraulikObjekte
		{
			get
			{
				return m_hydraulikObjekteField;
			}
			set
			{
				m_hydraulikObjekteField = value;
			}
		}
	}
}

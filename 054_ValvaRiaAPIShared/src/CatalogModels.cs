/*
 * Plain data structs for catalogs, template files and column references; each builds its display
 * text or catalog list from its own public fields.
 */
using System;
using System.Linq;

namespace ValvaRia.API.Shared
{
	public struct CatalogInfo
	{
		public Guid Id;

		public String BaseStandard;

		public String CustomStandard;

		public String Country;

		public String Language;

		public String ObjectType;

		public String WindowsCountryCode;

		public String WindowsLanguageCode;

		/// <summary>
		/// the full name as seen in windows client
		/// </summary>
		public String FullName
		{
			// Example: BaseStandard "A", CustomStandard "B", Country "DE", Language "de" and
			// ObjectType "X" give "A_B_DE_de_X"; null fields become empty, which leaves adjacent
			// underscores.
			get => $"{BaseStandard}_{CustomStandard}_{Country}_{Language}_{ObjectType}";
		}
	}

	public struct TemplateFileInfo
	{
		public string ModelVersion;

		public string Name;

		public string Version;

		public TemplateIdentifier[] Identifiers;

		public Boolean CanBeLoadedAsDataSet;

		public CatalogInfo[] GetAllCatalogsInvolved()
		{
			// When Identifiers is null, the result is an empty array rather than null, so callers
			// can always enumerate it.
			return this.Identifiers?.SelectMany(t => t.AssignedCatalogs).ToArray() ?? Array.Empty<CatalogInfo>();
		}
	}

	public struct ColumnReference
	{
		public String Schema;
		public String ObjectName;
		public String PropertyName;

		public override string ToString()
		{
			return $"{this.Schema}.{this.ObjectName}.{this.PropertyName}";
		}
	}
}

/*
 * Holds one row of the CATALOG table, a catalog with its locale, type, description, version and
 * style columns. Other rows refer to it by key, and CatalogProfile is the only shown type that
 * gets a Catalog object during linking.
 */
namespace TORLATIX.ValvaRia.Catalog.Conversion.Model;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// Table CATALOG
/// </summary>
[Table("CATALOG")]
internal class Catalog
{
    [Key]
    public Guid CAT_PK { get; set; }

    public string? CAT_Country { get; set; }
    public string? CAT_Language { get; set; }
    public string? CAT_ObjectType { get; set; }
    public string? CAT_BaseType { get; set; }
    public string? CAT_CustomType { get; set; }
    public string? CAT_Description { get; set; }
    public string? CAT_Version { get; set; }
    public long? CAT_Style { get; set; }
    /// <summary>
    /// Stays null when the column is absent or empty; a present value is read with DateTime.Parse.
    /// </summary>
    public DateTime? CAT_Deleted { get; set; }
}

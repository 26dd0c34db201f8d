/*
 * Holds one LC row, a named list belonging to a Profile. XmlCatalogContext sets Profile from
 * LC_Profile_FK and fills ListItems with each ListItem whose LIST_Class_FK equals LC_PK.
 */
namespace TORLATIX.ValvaRia.Catalog.Conversion.Model;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// Table LC
/// </summary>
[Table("LC")]
internal class ListClass
{
    [Key]
    public Guid LC_PK { get; set; }

    [ForeignKey("Profile")]
    public Guid LC_Profile_FK { get; set; }

    public string? LC_Class_ID { get; set; }
    public string? LC_Caption { get; set; }

    public virtual Profile? Profile { get; set; }
    public virtual ICollection<ListItem>? ListItems { get; set; }
}

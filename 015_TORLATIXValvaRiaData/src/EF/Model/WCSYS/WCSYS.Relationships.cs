// The associations of the WCSYS model, for the navigation properties of its entity classes.
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects.DataClasses;

[assembly: EdmRelationshipAttribute("WCSYSModel", "FK_SYSSYMBOL_SYSTPL", "SYSTPL", RelationshipMultiplicity.One, typeof(TORLATIX.ValvaRia.Data.EF.SYSTPL), "SYSSYMBOL", RelationshipMultiplicity.Many, typeof(TORLATIX.ValvaRia.Data.EF.SYSSYMBOL), true)]
[assembly: EdmRelationshipAttribute("WCSYSModel", "FK_UGROUP_PERMISSION_UGROUP", "UGROUP", RelationshipMultiplicity.One, typeof(TORLATIX.ValvaRia.Data.EF.UGROUP), "UGROUP_PERMISSION", RelationshipMultiplicity.Many, typeof(TORLATIX.ValvaRia.Data.EF.UGROUP_PERMISSION), true)]
[assembly: EdmRelationshipAttribute("WCSYSModel", "FK_USER_PERMISSION_USER", "USER", RelationshipMultiplicity.One, typeof(TORLATIX.ValvaRia.Data.EF.USER), "USER_PERMISSION", RelationshipMultiplicity.Many, typeof(TORLATIX.ValvaRia.Data.EF.USER_PERMISSION), true)]
[assembly: EdmRelationshipAttribute("WCSYSModel", "FK_VXSQL_VXCFG", "VXCFG", RelationshipMultiplicity.ZeroOrOne, typeof(TORLATIX.ValvaRia.Data.EF.VXCFG), "VXSQL", RelationshipMultiplicity.Many, typeof(TORLATIX.ValvaRia.Data.EF.VXSQL), true)]
[assembly: EdmRelationshipAttribute("WCSYSModel", "FK_VXSQL_VXTABLE", "VXTABLE", RelationshipMultiplicity.ZeroOrOne, typeof(TORLATIX.ValvaRia.Data.EF.VXTABLE), "VXSQL", RelationshipMultiplicity.Many, typeof(TORLATIX.ValvaRia.Data.EF.VXSQL), true)]

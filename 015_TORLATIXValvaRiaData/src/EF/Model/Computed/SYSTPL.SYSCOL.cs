/*
 * Links templates to their columns in the ObjectContext model: the assembly attribute registers
 * the one-to-many relationship with its roles, and each navigation property finds its end through
 * the entity's relationship manager by the qualified name "WCSYSModel.FK_SYSCOL_SYSTPL" and a role
 * name, which must match the attribute's strings.
 */
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

// The columns of a template (SYSCOL.COL_Template_FK), which the user database loads to apply their defaults.
[assembly: EdmRelationshipAttribute("WCSYSModel", "FK_SYSCOL_SYSTPL", "SYSTPL", RelationshipMultiplicity.One, typeof(TORLATIX.ValvaRia.Data.EF.SYSTPL), "SYSCOL", RelationshipMultiplicity.Many, typeof(TORLATIX.ValvaRia.Data.EF.SYSCOL), true)]

namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class SYSTPL
    {
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCSYSModel", "FK_SYSCOL_SYSTPL", "SYSCOL")]
        public EntityCollection<SYSCOL> SYSCOL
        {
            // Looked up anew on each read; adding to or removing from the returned collection
            // changes the relationship itself.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SYSCOL>("WCSYSModel.FK_SYSCOL_SYSTPL", "SYSCOL"); }
        }
    }

    public partial class SYSCOL
    {
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCSYSModel", "FK_SYSCOL_SYSTPL", "SYSTPL")]
        public SYSTPL SYSTPL
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SYSTPL>("WCSYSModel.FK_SYSCOL_SYSTPL", "SYSTPL").Value; }
            // Assigning Value moves this column to another template, or with null detaches it.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SYSTPL>("WCSYSModel.FK_SYSCOL_SYSTPL", "SYSTPL").Value = value; }
        }
    }
}

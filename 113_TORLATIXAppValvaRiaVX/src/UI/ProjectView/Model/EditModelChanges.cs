/*
 * Holds pending entity changes for two separate stores, meta and user, each grouped by Added,
 * Modified and Deleted state, and merges another instance's changes into this one. Added and
 * Deleted entries are appended as they are, while Modified entries are combined with
 * EntityObjectComparer.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using EntityState = System.Data.Entity.EntityState;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;

using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    /// <summary>
    /// Class to collect EditChanges and add others
    /// </summary>
    public class EditModelChanges
    {
        /// <summary>
        /// Add looks up all three keys on both instances, so a dictionary assigned through the
        /// setter without one of them makes Add throw KeyNotFoundException.
        /// </summary>
        public Dictionary<System.Data.Entity.EntityState, List<EntityObject>> MetaDBObjects { get; set; } = new Dictionary<EntityState, List<EntityObject>>
        {
            [EntityState.Modified] = new List<EntityObject>(),
            [EntityState.Added] = new List<EntityObject>(),
            [EntityState.Deleted] = new List<EntityObject>(),
        };

        public Dictionary<System.Data.Entity.EntityState, List<EntityObject>> UserDBObjects { get; set; } = new Dictionary<EntityState, List<EntityObject>>
        {
            [EntityState.Modified] = new List<EntityObject>(),
            [EntityState.Added] = new List<EntityObject>(),
            [EntityState.Deleted] = new List<EntityObject>(),
        };

        /// <summary>
        /// Merge the other EditModelChanges into this current one
        /// </summary>
        /// <param name="other"></param>
        public void Add(EditModelChanges other)
        {
            // Nothing is de-duplicated here, so merging the same changes twice lists each added
            // entity twice.
            MetaDBObjects[EntityState.Added].AddRange(other.MetaDBObjects[EntityState.Added]);
            // Union keeps this list's order, then appends the other's new items, so {A,B} merged
            // with {B,C} gives {A,B,C}. It also drops duplicates within this list, and it replaces
            // the list, so code holding the old list sees none of this.
            MetaDBObjects[EntityState.Modified] = MetaDBObjects[EntityState.Modified].Union(other.MetaDBObjects[EntityState.Modified], new EntityObjectComparer()).ToList();
            MetaDBObjects[EntityState.Deleted].AddRange(other.MetaDBObjects[EntityState.Deleted]);

            // The user store follows the same merge rules as the meta store above.
            UserDBObjects[EntityState.Added].AddRange(other.UserDBObjects[EntityState.Added]);
            UserDBObjects[EntityState.Modified] = UserDBObjects[EntityState.Modified].Union(other.UserDBObjects[EntityState.Modified],new EntityObjectComparer()).ToList();
            UserDBObjects[EntityState.Deleted].AddRange(other.UserDBObjects[EntityState.Deleted]);
        }
    }
}

using System;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.UI.UndoDelete
{
  /// <summary>
  ///  Defines the functions needed to undo database delete operation via Entity Object
  /// </summary>
  internal interface IDeletedObject
  {

    /// <summary>
    /// If the record is soft deleted and not removed from the table, it will be true, otherwise false.
    /// The "soft-delete" creates a mirrored record with all children records for the deleted object, and sorts all child entities in a
    /// delete folder. This leaves the original record and its children in place
    /// </summary>
    bool IsDeleted();

    /// <summary>
    /// Returns EntityObject of the deleted record.
    /// </summary>
    EntityObject GetEntityObject(UserDatabase userDatabase);
  }
}

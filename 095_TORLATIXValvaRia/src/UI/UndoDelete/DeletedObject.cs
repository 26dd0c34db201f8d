/*
 * Represents a deleted node or section at the top of the undo-delete tree, built from either
 * entity type plus its trash record. Both constructors fill the same display properties, so nodes
 * and sections can be listed side by side. Inspections below it are collected through
 * GetOrCreateDeletedInspection, keyed by inspection primary key, and ClearChildCollection walks
 * down through inspections and observations to media. GetEntityObject reloads the live entity by
 * trying NODE before SECTION.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Globalization;
using System.Linq;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.UI.UndoDelete
{
    internal class DeletedObject : IDeletedObject
    {
        private DateTime? deleted;

        public DeletedObject(SECTION section, USRTRASH trashObject)
        {
            deleted = section.OBJ_Deleted;

            PrimaryKey = section.OBJ_PK;
            PipeID = section.OBJ_Key;
            Strang = section.OBJ_Group;
            Haltung = section.OBJ_AssetNumber;
            // A section supplies its length here, while the node constructor puts
            // OBJ_DepthToInvert into the same Length property.
            Length = section.OBJ_Length;
            Material = section.OBJ_Material;
            Shape = section.OBJ_Shape;
            Size1 = section.OBJ_Size1;
            Type = ValvaRiaData.TYPES.TYPEList.FirstOrDefault(r => r.TYP_Name == "TRASHTYPE" && r.TYP_Code == trashObject.T_Type)?.TYP_Description;
            UndoPoint = trashObject.T_UndoPoint;
            User = trashObject.T_User;
            Workstation = trashObject.T_Workstation;
            State = trashObject.T_State;
        }

        public DeletedObject(NODE node, USRTRASH trashObject)
        {
            deleted = node.OBJ_Deleted;

            PrimaryKey = node.OBJ_PK;
            PipeID = node.OBJ_Key;
            Strang = node.OBJ_Group;
            Haltung = node.OBJ_AssetNumber;
            Length = node.OBJ_DepthToInvert;
            Material = node.OBJ_Material;
            Shape = node.OBJ_Shape;
            Size1 = node.OBJ_Size1;
            Type = ValvaRiaData.TYPES.TYPEList.FirstOrDefault(r => r.TYP_Name == "TRASHTYPE" && r.TYP_Code == trashObject.T_Type)?.TYP_Description;
            UndoPoint = trashObject.T_UndoPoint;
            User = trashObject.T_User;
            Workstation = trashObject.T_Workstation;
            State = trashObject.T_State;
        }

        #region Properties

        internal Guid PrimaryKey { get; }

        /// <summary>
        /// Null when the entity had no deletion time; otherwise the timestamp is turned into text
        /// with the current culture when read.
        /// </summary>
        public string Deleted => deleted?.ToString(CultureInfo.CurrentCulture);
        public string PipeID { get; }
        public string Strang { get; }
        public string Haltung { get; }
        public decimal? Length { get; }
        public string Material { get; }
        public string Shape { get; }
        public decimal? Size1 { get; }
        public string Type { get; }

        public DateTime? UndoPoint { get; }

        public string User { get; }

        public string Workstation { get; }

        public string State { get; }

        public List<DeletedInspection> DeletedInspections { get; set; }

        #endregion Properties

        #region Methods

        public DeletedInspection GetOrCreateDeletedInspection(IObjectInspection insp, USRTRASH trashObject)
        {
            // Returns the existing wrapper for the same inspection key, so the trash record passed
            // on a repeat call is ignored and the first one stays.
            var deletedInspection = DeletedInspections?.FirstOrDefault(n => n.PrimaryKey == insp.INS_PK);
            if (deletedInspection != null) return deletedInspection;
            deletedInspection = new DeletedInspection(insp, trashObject);
            // The list is created only for the first new inspection, so an object that never
            // receives one keeps a null list.
            DeletedInspections ??= new List<DeletedInspection>();
            DeletedInspections.Add(deletedInspection);
            return deletedInspection;
        }

        public EntityObject GetEntityObject(UserDatabase userDatabase)
        {
            var node = userDatabase.ExecuteFunc(context => context.NODE.FirstOrDefault(n => n.OBJ_PK == PrimaryKey));
            if (node != null)
                return node;

            var section = userDatabase.ExecuteFunc(context => context.SECTION.FirstOrDefault(s => s.OBJ_PK == PrimaryKey));
            if (section != null)
                return section;

            // Reached only when the key exists in neither NODE nor SECTION.
            throw new ArgumentException();
        }

        public bool IsDeleted()
        {
            // Reflects the deletion time captured at construction; it is not re-read from the
            // database.
            return deleted.HasValue;
        }

        public void ClearChildCollection()
        {
            // Children are cleared before this list, so each inspection's observations and their
            // media lists are emptied too instead of merely being dropped.
            DeletedInspections?.ForEach(insp => insp.ClearChildCollection());
            DeletedInspections?.Clear();
        }

        #endregion Methods
    }
}

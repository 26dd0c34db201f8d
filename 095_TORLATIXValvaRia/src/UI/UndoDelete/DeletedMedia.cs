/*
 * Wraps one deleted observation media file for the undo-delete view, copying its file details and
 * deletion time together with the trash record's type, undo point, user, workstation and state. It
 * is a leaf of the tree with no children, and DeletedObservation creates and caches it by primary
 * key.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Globalization;
using System.Linq;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.UI.UndoDelete
{
    internal class DeletedMedia : IDeletedObject
    {
        private DateTime? deleted;

        public DeletedMedia(IObservationMedia media, USRTRASH trashObject)
        {
            deleted = media.OMM_Deleted;
            FileType = media.OMM_FileType;
            FileName = media.OMM_FileName;

            PrimaryKey = media.OMM_PK;
            Type = ValvaRiaData.TYPES.TYPEList.FirstOrDefault(r => r.TYP_Name == "TRASHTYPE" && r.TYP_Code == trashObject.T_Type)?.TYP_Description;
            UndoPoint = trashObject.T_UndoPoint;
            User = trashObject.T_User;
            Workstation = trashObject.T_Workstation;
            State = trashObject.T_State;
        }

        #region Properties

        internal Guid PrimaryKey { get; }

        /// <summary>
        /// Formatted with the current culture each time it is read, and null when the media carries
        /// no deletion time.
        /// </summary>
        public string Deleted => deleted?.ToString(CultureInfo.CurrentCulture);
        public string FileType { get; }
        public string FileName { get; }
        public string Type { get; }

        public DateTime? UndoPoint { get; }

        public string User { get; }

        public string Workstation { get; }

        public string State { get; }

        #endregion Properties

        #region Methods

        public EntityObject GetEntityObject(UserDatabase userDatabase)
        {
            // The node media table is searched first, so a key found there wins; the section table
            // is queried only after a miss, and an ArgumentException without a message follows
            // when neither holds the key.
            var node = userDatabase.ExecuteFunc(context => context.NODOBSMM.FirstOrDefault(n => n.OMM_PK == PrimaryKey));
            if (node != null)
                return node;

            var section = userDatabase.ExecuteFunc(context => context.SECOBSMM.FirstOrDefault(s => s.OMM_PK == PrimaryKey));
            if (section != null)
                return section;

            throw new ArgumentException();
        }

        public bool IsDeleted()
        {
            return deleted.HasValue;
        }

        #endregion Methods
    }
}

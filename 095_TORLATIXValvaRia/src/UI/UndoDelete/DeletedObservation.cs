/*
 * Captures one deleted observation, with its distance, code, text and memo, alongside its trash
 * record, and keeps the deleted media files beneath it. DeletedInspection creates it by primary
 * key; it in turn creates media wrappers through GetOrCreateDeletedObservation, which returns
 * DeletedMedia. GetEntityObject looks the observation up in NODOBS and then SECOBS.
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
    internal class DeletedObservation : IDeletedObject
    {
        private DateTime? deleted;

        public DeletedObservation(IObservation obs, USRTRASH trashObject)
        {
            deleted = obs.OBS_Deleted;
            PrimaryKey = obs.OBS_PK;
            Distance = obs.OBS_Distance;
            Code = obs.OBS_OpCode;
            Text = obs.OBS_Observation;
            Remark = obs.OBS_Memo;

            // Type stays null when no TRASHTYPE row has the trash record's code.
            Type = ValvaRiaData.TYPES.TYPEList.FirstOrDefault(r => r.TYP_Name == "TRASHTYPE" && r.TYP_Code == trashObject.T_Type)?.TYP_Description;
            UndoPoint = trashObject.T_UndoPoint;
            User = trashObject.T_User;
            Workstation = trashObject.T_Workstation;
            State = trashObject.T_State;
        }

        #region Properties

        internal Guid PrimaryKey { get; }

        public string Deleted => deleted?.ToString(CultureInfo.CurrentCulture);
        public string Code { get; }
        public decimal? Distance { get; }
        public string Text { get; }
        public string Remark { get; }

        public string Type { get; }

        public DateTime? UndoPoint { get; }

        public string User { get; }

        public string Workstation { get; }

        public string State { get; }

        public List<DeletedMedia> DeletedMedia { get; set; }

        #endregion Properties

        #region Methods

        public DeletedMedia GetOrCreateDeletedObservation(IObservationMedia media, USRTRASH trashObject)
        {
            // A media wrapper already held for the same key is returned as is; only an unknown key
            // creates a new one and, on first use, the list.
            var deletedMedia = DeletedMedia?.FirstOrDefault(n => n.PrimaryKey == media.OMM_PK);
            if (deletedMedia != null) return deletedMedia;
            deletedMedia = new DeletedMedia(media, trashObject);
            DeletedMedia ??= new List<DeletedMedia>();
            DeletedMedia.Add(deletedMedia);
            return deletedMedia;
        }

        public EntityObject GetEntityObject(UserDatabase userDatabase)
        {
            // The two lookups are separate ExecuteFunc calls, so a hit in NODOBS skips the SECOBS
            // query entirely.
            var node = userDatabase.ExecuteFunc(context => context.NODOBS.FirstOrDefault(n => n.OBS_PK == PrimaryKey));
            if (node != null)
                return node;

            var section = userDatabase.ExecuteFunc(context => context.SECOBS.FirstOrDefault(s => s.OBS_PK == PrimaryKey));
            if (section != null)
                return section;

            throw new ArgumentException();
        }

        public bool IsDeleted()
        {
            return deleted.HasValue;
        }

        public void ClearChildCollection()
        {
            // Media wrappers hold no children of their own, so clearing this list is enough here.
            DeletedMedia?.Clear();
        }

        #endregion Methods
    }
}

/*
 * Holds a read-only snapshot of one deleted inspection for the undo-delete view, combining
 * inspection fields with its trash record and owning the deleted observations beneath it. A
 * DeletedObject creates these through GetOrCreateDeletedInspection, and each one gathers
 * DeletedObservation children by primary key, so the tree runs object, inspection, observation,
 * media. GetEntityObject reloads the inspection row from the node or section table, and
 * ClearChildCollection empties the subtree from the top down.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Globalization;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.UI.UndoDelete
{
    internal class DeletedInspection : IDeletedObject
    {
        /// <summary>
        /// Passed as the first argument to every Translation.Txt call in this class.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.UndoDelete";

        private DateTime? deleted;

        /// <summary>
        /// Field initializers run before the constructor body, so both texts are ready when the
        /// constructor sets Complete and Abandoned.
        /// </summary>
        private string completedTxt = Translation.Txt(CLASS_NAME, "completedTxt", "Completed");
        private string  abandonedTxt = Translation.Txt(CLASS_NAME, "abandonedTxt", "Abandoned");
        
        public DeletedInspection(IObjectInspection insp, USRTRASH trashObject)
        {
            deleted = insp.INS_Deleted;

            PrimaryKey = insp.INS_PK;
            JobID = insp.INS_Job_FK;
            Date = insp.INS_StartDate;
            // A missing start time becomes an empty string rather than null; otherwise the value
            // is formatted with the 24-hour HH:mm:ss pattern.
            Time = insp.INS_StartTime?.ToString("HH:mm:ss") ?? string.Empty;
            // Only the stored value 2 maps to Upstream; null becomes 0 through GetValueOrDefault,
            // so null, 1 and any other value all show Downstream.
            InspectionDirection = insp.INS_InspectionDir.GetValueOrDefault() == 2 ? "Upstream" : "Downstream";
            InspectedLength = insp.INS_InspectedLength;
            Complete = insp.V_INS_Completed ? completedTxt: "";
            Abandoned = insp.V_INS_Abandoned ? abandonedTxt: "";
            // Takes the description of the first TRASHTYPE row whose code equals the trash
            // record's type, or null when no row matches.
            Type =  ValvaRiaData.TYPES.TYPEList.FirstOrDefault(r => r.TYP_Name == "TRASHTYPE" && r.TYP_Code == trashObject.T_Type)?.TYP_Description;
            UndoPoint = trashObject.T_UndoPoint;
            User = trashObject.T_User;
            Workstation = trashObject.T_Workstation;
            State = trashObject.T_State;
        }

        #region Properties

        internal Guid PrimaryKey { get; }

        public string Deleted => deleted?.ToString(CultureInfo.CurrentCulture);
        public Guid? JobID { get; }
        public DateTime? Date { get; }
        public string Time { get; }
        public string InspectionDirection { get; }
        public decimal? InspectedLength { get; }
        public string Complete { get; }
        public string Abandoned { get; }
        public string Type { get; set; }

        public DateTime? UndoPoint { get; }

        public string User { get; }

        public string Workstation { get; }

        public string State { get; }

        public List<DeletedObservation> DeletedObservations { get; set; }

        #endregion Properties

        #region Methods

        public DeletedObservation GetOrCreateDeletedObservation(IObservation obs, USRTRASH trashObject)
        {
            // The lookup by observation key comes first so the same observation is never added
            // twice; a null list simply yields no match.
            var deletedObservation = DeletedObservations?.FirstOrDefault(s => s.PrimaryKey == obs.OBS_PK);
            if (deletedObservation != null) return deletedObservation;
            deletedObservation = new DeletedObservation(obs, trashObject);
            DeletedObservations ??= new List<DeletedObservation>();
            DeletedObservations.Add(deletedObservation);
            return deletedObservation;
        }

        public EntityObject GetEntityObject(UserDatabase userDatabase)
        {
            var node = userDatabase.ExecuteFunc(context => context.NODINSP.FirstOrDefault(n => n.INS_PK == PrimaryKey));
            if (node != null)
                return node;

            var section = userDatabase.ExecuteFunc(context => context.SECINSP.FirstOrDefault(s => s.INS_PK == PrimaryKey));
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
            DeletedObservations?.ForEach(obs => obs.ClearChildCollection());
            DeletedObservations?.Clear();
        }

        #endregion Methods
    }
}

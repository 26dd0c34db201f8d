/*
 * Stores one variant record that may belong to a JOB and owns a collection of JOBPOS rows. Unlike
 * the other JOB children shown, JV_Job_FK is nullable, so by EF convention the link to JOB is
 * optional and a variant can be saved without one.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class JOBVAR
    {
        /// <summary>
        /// Starts JOBPOS as an empty HashSet so a new variant never exposes a null collection
        /// before loading.
        /// </summary>
        public JOBVAR()
        {
            JOBPOS = new HashSet<JOBPOS>();
        }

        public Guid JV_PK { get; set; }
        /// <summary>
        /// Nullable foreign key: a variant may have no JOB, in which case JV_Job_FKNavigation is
        /// null too, so code walking from variant to job must check for null.
        /// </summary>
        public Guid? JV_Job_FK { get; set; }
        public string JV_Key { get; set; }
        public string JV_Type { get; set; }
        public string JV_Number { get; set; }
        public string JV_Description { get; set; }
        public DateTime? JV_Date { get; set; }
        /// <summary>
        /// Budget and cost are stored side by side; the class derives no difference or ratio from
        /// them, and either can be null on its own.
        /// </summary>
        public decimal? JV_Budget { get; set; }
        public decimal? JV_Cost { get; set; }
        public string JV_Status { get; set; }
        public bool? JV_Approved { get; set; }
        public string JV_EnteredBy { get; set; }
        public string JV_Responsible { get; set; }
        public DateTime? JV_DateRevised { get; set; }
        public string JV_RevisedBy { get; set; }
        public string JV_Reference { get; set; }
        /// <summary>
        /// Only these two assessment fields are nullable bools; the rest of the block are strings,
        /// so their allowed values are not limited by type.
        /// </summary>
        public bool? JV_RenStaticLoadCapacity { get; set; }
        public bool? JV_RenBallastSituation { get; set; }
        public string JV_RenUsefulLife { get; set; }
        public string JV_SufficientBallast { get; set; }
        public string JV_GroundwaterLowering { get; set; }
        public string JV_BayAvailable { get; set; }
        public string JV_ExcavationNeeded { get; set; }
        public string JV_SpaceRequirement { get; set; }
        public string JV_WorkingSection { get; set; }
        public string JV_RenewInletConn { get; set; }
        public string JV_CrossSectionReduce { get; set; }
        public string JV_EnvironCompatible { get; set; }
        public string JV_NoiseAndDust { get; set; }
        public string JV_Vibrations { get; set; }
        public string JV_PermitsNeeded { get; set; }
        public string JV_ProfileCalibration { get; set; }
        public string JV_StaticDimensioning { get; set; }
        public string JV_Cleaning { get; set; }
        public string JV_RemoveObstacles { get; set; }
        public string JV_BackfillHollowSpace { get; set; }
        public string JV_RemoveAdherent { get; set; }
        public string JV_DrainSystem { get; set; }
        public string JV_Accessible { get; set; }
        public string JV_FinalInspection { get; set; }
        public long? JV_Control { get; set; }
        public string JV_GAEBStandard { get; set; }
        public string JV_WorkProcess { get; set; }
        public string JV_GAEBStatus { get; set; }
        public string JV_MERGEStatus { get; set; }
        public string JV_WORKStatus { get; set; }
        public int? JV_SortOrder { get; set; }
        public decimal? JV_SysData { get; set; }
        public DateTime? JV_Deleted { get; set; }
        public DateTime? JV_TimeStamp { get; set; }

        public virtual JOB JV_Job_FKNavigation { get; set; }
        public virtual ICollection<JOBPOS> JOBPOS { get; set; }
    }
}

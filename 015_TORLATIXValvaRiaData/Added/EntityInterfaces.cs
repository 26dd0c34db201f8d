using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.ValvaRia.Data.EF
{
    // The sections, nodes, their inspections, observations and observation media under the data
    // interfaces the media renaming and the WRc/DMS features read them through (015 Interfaces).
    // Values with the V_ prefix are set by the program, not stored (an observation's distance and distance to go are its stored
    // OBS_Distance/OBS_DistanceToGo, a node observation's its OBS_Depth/OBS_DepthToGo: the distance helpers set them so).

    public partial class SECTION : IMainSewerObject
    {
        public MainObjectType ObjectType => V_OBJ_IsLateral ? MainObjectType.Lateral : MainObjectType.Section;
        public ObjectType Type => Interfaces.ObjectType.SectionOrLateral;
        public IEnumerable<IObjectInspection> Inspections => SECINSP;
        Guid IMainSewerObject.OBJ_Project_FK { get => OBJ_Project_FK ?? Guid.Empty; set => OBJ_Project_FK = value; }
    }

    public partial class NODE : IMainSewerObject
    {
        public MainObjectType ObjectType => MainObjectType.Node;
        public ObjectType Type => Interfaces.ObjectType.Node;
        public IEnumerable<IObjectInspection> Inspections => NODINSP;
        Guid IMainSewerObject.OBJ_Project_FK { get => OBJ_Project_FK ?? Guid.Empty; set => OBJ_Project_FK = value; }
    }

    public partial class SECINSP : IObjectInspection
    {
        public IEnumerable<IObservation> Observations => SECOBS;
        public ObjectType Type => Interfaces.ObjectType.SectionOrLateral;
        public IMainSewerObject ParentMainObject => SECTION;
        public Guid MainObjectFk => INS_Section_FK;
        public bool V_INS_Old { get; set; }
        public bool NewInspectionStarted { get; private set; }
        public bool V_INS_Started { get; private set; }
        // The inspection's stored start (INS_StartDate / INS_StartTime).
        public DateTime? V_INS_DateOfStart { get => INS_StartDate; set => INS_StartDate = value; }
        public DateTime? V_INS_TimeOfStart { get => INS_StartTime; set => INS_StartTime = value; }

        /// <summary>A new inspection is being recorded from now on.</summary>
        public void StartNew()
        {
            DateTime now = DateTime.Now;
            NewInspectionStarted = V_INS_Started = true;
            V_INS_DateOfStart = now.Date;
            V_INS_TimeOfStart = now;
        }

        /// <summary>The inspection being recorded is complete.</summary>
        public void FinishNew()
        {
            NewInspectionStarted = false;
            V_INS_Completed = true;
        }

        /// <summary>The inspection being recorded was abandoned.</summary>
        public void AbandonedNew()
        {
            NewInspectionStarted = false;
            V_INS_Abandoned = true;
        }
    }

    public partial class NODINSP : IObjectInspection
    {
        public IEnumerable<IObservation> Observations => NODOBS;
        public ObjectType Type => Interfaces.ObjectType.Node;
        public IMainSewerObject ParentMainObject => NODE;
        public Guid MainObjectFk => INS_Node_FK;
        public bool V_INS_Old { get; set; }
        public bool NewInspectionStarted { get; private set; }
        public bool V_INS_Started { get; private set; }
        // The inspection's stored start (INS_StartDate / INS_StartTime).
        public DateTime? V_INS_DateOfStart { get => INS_StartDate; set => INS_StartDate = value; }
        public DateTime? V_INS_TimeOfStart { get => INS_StartTime; set => INS_StartTime = value; }

        /// <summary>A new inspection is being recorded from now on.</summary>
        public void StartNew()
        {
            DateTime now = DateTime.Now;
            NewInspectionStarted = V_INS_Started = true;
            V_INS_DateOfStart = now.Date;
            V_INS_TimeOfStart = now;
        }

        /// <summary>The inspection being recorded is complete.</summary>
        public void FinishNew()
        {
            NewInspectionStarted = false;
            V_INS_Completed = true;
        }

        /// <summary>The inspection being recorded was abandoned.</summary>
        public void AbandonedNew()
        {
            NewInspectionStarted = false;
            V_INS_Abandoned = true;
        }
    }

    public partial class SECOBS : IObservation
    {
        public IObjectInspection ParentInspection => SECINSP;
        public ObjectType Type => Interfaces.ObjectType.SectionOrLateral;
        [Obsolete("With the new model, entity ojbects are usually detached and therefore do not return linked objects")]
        public IEnumerable<IObservationMedia> AssociatedMedia => SECOBSMM;
        public bool V_IsDummyObservation { get; set; }
        public bool V_OBS_Picture3 { get; set; }
        public bool V_OBS_Picture4 { get; set; }
        public bool V_OBS_Picture5 { get; set; }
        public bool V_OBS_Picture6 { get; set; }
        public int? V_OBS_Photo1Number { get; set; }
        public int? V_OBS_Photo2Number { get; set; }
        public decimal? V_OBS_Distance { get => OBS_Distance; set => OBS_Distance = value; }
        public decimal? V_OBS_DistanceToGo { get => OBS_DistanceToGo; set => OBS_DistanceToGo = value; }
        public decimal? V_OBS_ContDefectLength { get; set; }
    }

    public partial class NODOBS : IObservation
    {
        public IObjectInspection ParentInspection => NODINSP;
        public ObjectType Type => Interfaces.ObjectType.Node;
        [Obsolete("With the new model, entity ojbects are usually detached and therefore do not return linked objects")]
        public IEnumerable<IObservationMedia> AssociatedMedia => NODOBSMM;
        public bool V_IsDummyObservation { get; set; }
        public bool V_OBS_Picture3 { get; set; }
        public bool V_OBS_Picture4 { get; set; }
        public bool V_OBS_Picture5 { get; set; }
        public bool V_OBS_Picture6 { get; set; }
        public int? V_OBS_Photo1Number { get; set; }
        public int? V_OBS_Photo2Number { get; set; }
        public decimal? V_OBS_Distance { get => OBS_Depth; set => OBS_Depth = value; }
        public decimal? V_OBS_DistanceToGo { get => OBS_DepthToGo; set => OBS_DepthToGo = value; }
        public decimal? V_OBS_ContDefectLength { get; set; }
    }

    public partial class SECOBSMM : IObservationMedia
    {
        public IObservation ParentObservation { get => SECOBS; set => SECOBS = (SECOBS)value; }
        public ObjectType Type => Interfaces.ObjectType.SectionOrLateral;
        public int? V_OMM_PhotoNumber { get; set; }
        public int? V_OMM_Photo1Number { get; set; }
        public int? V_OMM_Photo2Number { get; set; }
    }

    public partial class NODOBSMM : IObservationMedia
    {
        public IObservation ParentObservation { get => NODOBS; set => NODOBS = (NODOBS)value; }
        public ObjectType Type => Interfaces.ObjectType.Node;
        public int? V_OMM_PhotoNumber { get; set; }
        public int? V_OMM_Photo1Number { get; set; }
        public int? V_OMM_Photo2Number { get; set; }
    }
}

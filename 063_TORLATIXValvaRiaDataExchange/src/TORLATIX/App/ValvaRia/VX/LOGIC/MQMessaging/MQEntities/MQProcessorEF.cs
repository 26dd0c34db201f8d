using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.MQData;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging.MQEntities{
    using TORLATIX.ValvaRia.MQ;

    #region MQEFGeoarea
    /// <summary>
    /// handling of geoareas
    /// </summary>
    public partial class MQEFGeoarea : MQEFEntity {
    }
    #endregion
    #region MQEFJobPosition
    /// <summary>
    /// handling of jobpos
    /// </summary>
    public partial class MQEFJobPosition : MQEFEntity {
    }
    #endregion
    #region MQEFMeasurement
    /// <summary>
    /// handling of generic measurement (node / section)
    /// </summary>
    /// <typeparam name="Tef">typeof EF entity object</typeparam>
    /// <typeparam name="Tmq">typeof EF message queue entry</typeparam>
    public partial class MQEFMeasurement<Tef, Tmq> : MQEFEntity
                                                where Tef : EntityObject, new()
                                                where Tmq : MQEntity, IMQMeasurement, new() {
    }
    #endregion
    #region MQEFNode
    /// <summary>
    /// handling of nodes
    /// </summary>
    public partial class MQEFNode : MQEFEntity {
    }
    #endregion
    #region MQEFNodeEntry
    /// <summary>
    /// handling of node entries
    /// </summary>
    public partial class MQEFNodeEntry : MQEFEntity {
    }
    #endregion
    #region MQEFNodeInspection
    /// <summary>
    /// handling of node inspections
    /// </summary>
    public partial class MQEFNodeInspection : MQEFEntity {
    }
    #endregion
    #region MQEFNodeMeasurement
    /// <summary>
    /// handling of nodemeasurements
    /// </summary>
    public partial class MQEFNodeMeasurement : MQEFMeasurement<NODMES, MQNodeMeasurement> {
    }
    #endregion
    #region MQEFNodeObeservation
    /// <summary>
    /// handling of nodeobeservations
    /// </summary>
    public partial class MQEFNodeObservation : MQEFEntity {
    }
    #endregion
    #region MQEFNodePart
    /// <summary>
    /// handling of nodeparts
    /// </summary>
    public partial class MQEFNodePart : MQEFEntity {
    }
    #endregion
    #region MQEFProject
    /// <summary>
    /// handling of projects
    /// </summary>
    public partial class MQEFProject : MQEFEntity {
    }
        #endregion
    }

/*
 * Contract for a disposable message-queue handler. It is set up on a port, takes request
 * callbacks, and tracks per project which applications are alive. It publishes project-keyed
 * notices for node, section, geoarea and observation changes, for entity batches with a
 * recalculation flag, and for themes and visible rows.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.ValvaRia.MQ.Abstraction;
using TORLATIX.Core.Helpers;

namespace TORLATIX.ValvaRia.DataExchange.MQMessaging
{

    public interface IMQHandler : IDisposable
    {
        bool Init(int mqPort);
        /// <summary>
        /// setLock defaults to true, so a bare Lock() call passes true.
        /// </summary>
        void Lock(bool setLock = true);
        void AddRequestCallback(MQRequestCallback reqcb);
        void SetApplicationAlive(Guid project, ApplicationEnum app);
        void RemoveApplicationAlive(Guid project, ApplicationEnum app);
        bool IsApplicationAlive(Guid project, ApplicationEnum app);
        string DefaultSectionUnit { get; }
        string DefaultNodeUnit { get; }

        void Publish(string projectPK, string command, string subcommand = null, string payload = null);
        void Publish(List<EntityObject> entities, bool recalculationNeeded);
        void ReinitializeRequired(string projectPK);
        void NodeChanged(string projectPK, Guid nodePK);
        void SectionChanged(string projectPK, Guid sectionPK);
        void GeoareaChanged(string projectPK, Guid geoareaPk);
        /// <summary>
        /// When distance is omitted it is passed as null, and the same holds for node observations.
        /// </summary>
        void ObservationChanged(string projectPK, Guid observationPK, float? distance = null);
        void NodeObservationChanged(string projectPK, Guid observationPK, float? distance = null);
        void ApplyActiveTheme(string projectId);
        void ApplyTheme(string projectId, string innerXml);
        void ClearActiveTheme();
        void SendVisibleRowKeys(string projectId, VisibleRowKeys visibleRows);
        bool ShouldUpdateWkt();
    }
}

/*
 * Creates empty message entities for a given EntityType and can fill them with field values. A
 * static table, built on first use and reused afterwards, maps each entity type to a factory
 * method. Each factory returns a new instance with OnlyModified set to true. PrepareEntity picks
 * the factory, creates the entity and copies each supplied key and value through the entity's
 * string indexer.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQData;

namespace TORLATIX.ValvaRia.MQ.MQData
{
    internal class DTOFactory
    {
        /// <summary>
        /// Stays null until Handlers first runs; after that it holds the same table for the life of
        /// the process.
        /// </summary>
        private static Dictionary<EntityType, Func<MQEntity>> _handlers;

        private static Dictionary<EntityType, Func<MQEntity>> Handlers
        {
            get
            {
                if (_handlers != null)
                    return _handlers;

                _handlers = new Dictionary<EntityType, Func<MQEntity>>{
                    {EntityType.Node, PrepareNodeEntity},
                    {EntityType.NodeEntry, PrepareNodeEntryEntity},
                    {EntityType.NodePart, PrepareNodePartEntity},
                    {EntityType.NodeInspection, PrepareNodeInspectionEntity},
                    {EntityType.NodeObservation, PrepareNodeObservationEntity},
                    {EntityType.Section, PrepareSectionEntity},
                    {EntityType.SectionInspection, PrepareSectionInspectionEntity},
                    {EntityType.SectionObservation, PrepareObservationEntity},
                    {EntityType.JobPosition, PrepareJobPositionEntity},
                    {EntityType.GeoArea, PreparePrepareGeoAreaEntity},
                    {EntityType.Project, PrepareProjectEntity},
                    {EntityType.SectionMeasurement, PrepareSectionMeasurementEntity}
                    // EntityType.Job has no DTO because we only need it in the ValvaRia.
                };

                return _handlers;
            }
        }

        /// <summary>
        /// A type without an entry, such as EntityType.Job, makes the dictionary lookup throw
        /// KeyNotFoundException. Each call builds a new object, so two callers never receive the
        /// same entity.
        /// </summary>
        public static MQEntity PrepareEntity(EntityType type, Dictionary<string, object> fieldsValues = null)
        {
            var func = Handlers[type];

            var entity = func.Invoke();

            // Null leaves the entity as created. Otherwise values are assigned in the dictionary's
            // enumeration order, so {"Name": "A"} sets entity["Name"] = "A".
            if (fieldsValues == null)
                return entity;

            foreach (var f in fieldsValues)
            {
                entity[f.Key] = f.Value;
            }

            return entity;
        }

        #region Prepare

        /// <summary>
        /// Each Prepare method only sets OnlyModified to true on a new instance. Supporting another
        /// EntityType needs both such a method and an entry in Handlers.
        /// </summary>
        private static MQEntity PrepareNodeEntity()
        {
            return new WCNode
            {
                OnlyModified = true,
            };
        }

        private static MQEntity PrepareNodeEntryEntity()
        {
            return new WCNodeEntry
            {
                OnlyModified = true,
            };
        }

        private static MQEntity PrepareNodePartEntity()
        {
            return new WCNodePart
            {
                OnlyModified = true,
            };
        }

        private static MQEntity PrepareNodeInspectionEntity()
        {
            return new MQNodeInspection
            {
                OnlyModified = true,
            };
        }

        private static MQEntity PrepareNodeObservationEntity()
        {
            return new MQNodeObservation
            {
                OnlyModified = true,
            };
        }

        private static MQEntity PrepareSectionEntity()
        {
            return new WCSection
            {
                OnlyModified = true,
            };
        }

        private static MQEntity PrepareSectionInspectionEntity()
        {
            return new WCSectionInspection
            {
                OnlyModified = true,
            };
        }

        private static MQEntity PrepareObservationEntity()
        {
            return new WCSectionObservation
            {
                OnlyModified = true,
            };
        }

        private static MQEntity PrepareJobPositionEntity()
        {
            return new WCJobPosition
            {
                OnlyModified = true,
            };
        }

        /// <summary>
        /// Registered in Handlers for EntityType.GeoArea.
        /// </summary>
        private static MQEntity PreparePrepareGeoAreaEntity()
        {
            return new MQGeoarea
            {
                OnlyModified = true,
             };
        }

        private static MQEntity PrepareProjectEntity()
        {
            return new TORLATIX.ValvaRia.MQData.WCProject
            {
                OnlyModified = true,
            };
        }

        private static MQEntity PrepareSectionMeasurementEntity()
        {
            return new MQSectionMeasurement
            {
                OnlyModified = true,
            };
        }
        #endregion
    }
}

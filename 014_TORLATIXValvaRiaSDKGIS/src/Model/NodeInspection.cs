/*
 * Wraps a node inspection record as a GIS object under a node and keeps two states side by side:
 * the committed record with its parsed Shape, and a pending record with its own shape. SetDirty
 * folds each pending change into a single pending record and reparses the pending shape;
 * ShapeDirty falls back to the committed Shape while no pending shape exists. UpdateEntity
 * installs a new committed record, drops all pending state, reparses Shape and notifies listeners
 * that any property may have changed. The constructor parses the shape once, so Shape is ready
 * before first use.
 */
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.Template.Library;
using TORLATIX.ValvaRia.Template.Library.Standard;
using TORLATIX.ValvaRia.Tools.Standard.ObservationsManager.Enums.TagFields;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.SDK.GIS.Model
{
    public class NodeInspection : IGisObject, INotifyPropertyChanged, IInspection
    {

        /// <summary>
        /// Committed record that every pass-through property reads; only the constructor and
        /// UpdateEntity replace it.
        /// </summary>
        private MQNodeInspection _mqNodeInspection;
        /// <summary>
        /// Pending edits not yet committed; null means nothing is pending.
        /// </summary>
        private MQNodeInspection _mqNodeInspectionDirty;
        private List<Point3D> _verticesDirty;
        private ShapeWKT _shapeDirty;
        private List<GisObjectValidationItem> _validationItems;

        public event PropertyChangedEventHandler PropertyChanged;

        public Guid Id { get => _mqNodeInspection.m_id; }
        public string Key => _mqNodeInspection.INS_Key;

        public int? InspectionDir => _mqNodeInspection.INS_InspectionDir;


        public object ExternalItem { get; set; }
        public long ExternalItemId { get; set; }
        public bool Updated { get; set; }
        public bool RecalculationNeeded { get => _mqNodeInspection.RecalculationNeeded; set => _mqNodeInspection.RecalculationNeeded = value; }
        /// <summary>
        /// Setting this changes only the record's text; Shape is reparsed only by the constructor
        /// and UpdateEntity.
        /// </summary>
        public string ShapeWKT
        {
            get => _mqNodeInspection.INS_Shape_WKT;
            set => _mqNodeInspection.INS_Shape_WKT = value;
        }
        public Infrastructure.ShapeWKT Shape { get; set; }
        public Infrastructure.ShapeWKT ShapeDirty
        {
            get => _shapeDirty ?? Shape; set => _shapeDirty = value;
        }
        public Guid NodeId => _mqNodeInspection.node_ref;
        public EntityType EntityType => EntityType.NodeInspection;
        public EntityType ParentType => EntityType.Node;
        public Guid ParentId => _mqNodeInspection.INS_Node_FK;
        public DateTime? InspectionDate => _mqNodeInspection.INS_StartDate;
        public bool Visible { get; internal set; } = true;
        public int SortOrder => _mqNodeInspection.INS_SortOrder == null ? 0 : _mqNodeInspection.INS_SortOrder.GetValueOrDefault();


        public bool CanBeModified => true;

        public bool IsAbandoned
        {
            get
            {
                // Tests only the Abandoned bit of the INS_Control bit set, so other flags set
                // alongside it do not change the answer; a null control value means not abandoned.
                if (_mqNodeInspection.INS_Control != null)
                {
                    return (_mqNodeInspection.INS_Control.Value & (long)InspectionControlEnum.Abandoned) == (long)InspectionControlEnum.Abandoned;
                }
                return false;
            }
        }

        public double InspectedLength => _mqNodeInspection.INS_InspectedLength == null ? 0.0 : (double)_mqNodeInspection.INS_InspectedLength.GetValueOrDefault();


        public int? NorthRef
        {
            get
            {
                // INS_NorthRef is held as text; null, empty or non-integer text such as "12.5"
                // yields null instead of throwing.
                if (!int.TryParse(_mqNodeInspection.INS_NorthRef, out int pNorthRef))
                {
                    return null;
                }
                return pNorthRef;
            }
        }
        
        public int? RadialRef
        {
            get
            {
                // Parsed by the same rule as NorthRef.
                if (!int.TryParse(_mqNodeInspection.INS_RadialRef, out int pRadialRef))
                {
                    return null;
                }
                return pRadialRef;
            }
        }

        public List<GisObjectValidationItem> ValidationResult
        {
            get
            {
                // Built on first read and reset to null by UpdateEntity so the next read rebuilds
                // it.
                if (_validationItems is null)
                {
                    _validationItems = new List<GisObjectValidationItem>();
                    UpdateValidationItems();
                }
                return _validationItems;
            }
        }

        internal MQEntity Entity => _mqNodeInspection;

        public NodeInspection(MQNodeInspection inspectionEntity)
        {

            _mqNodeInspection = inspectionEntity;
            UpdateShapeInfo();
        }

        public void UpdateEntity(WCEntity entity)
        {
            // An entity of any other type is ignored, leaving the current record and pending state
            // untouched.
            if (entity is MQNodeInspection newObservation)
            {
                _mqNodeInspection = newObservation;
                // Pending state is cleared before the shape is reparsed, so ShapeDirty falls back
                // to the new Shape afterwards.
                ClearDirty();
                _validationItems = null;
                UpdateShapeInfo();
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
            }
        }

        public object GetValue(ShapeFieldDefinition fieldDef)
        {
            return _mqNodeInspection[fieldDef.Key];
        }

        private void UpdateShapeInfo()
        {
            // An empty WKT clears the existing Shape object in place instead of replacing it; if
            // no Shape was ever parsed it stays null.
            if (!string.IsNullOrEmpty(_mqNodeInspection.INS_Shape_WKT))
            {
                Shape = Infrastructure.ShapeWKT.Parse(_mqNodeInspection.INS_Shape_WKT);
            }
            else
            {
                Shape?.ClearShape();
            }
        }

        private void UpdateShapeInfoDirty()
        {
            if (!string.IsNullOrEmpty(_mqNodeInspectionDirty.INS_Shape_WKT))
            {
                ShapeDirty = Infrastructure.ShapeWKT.Parse(_mqNodeInspectionDirty.INS_Shape_WKT);
            }
            else
            {
                // Only the pending shape is cleared; with no pending shape the stored Shape is
                // left as it is.
                _shapeDirty?.ClearShape();
            }
        }

        internal void SetDirty(MQNodeInspection mqInspection)
        {
            // The first call adopts the passed record itself as the pending one; later calls merge
            // into it, so pending changes accumulate until ClearDirty or UpdateEntity runs.
            if (_mqNodeInspectionDirty is not null)
            {
                _mqNodeInspectionDirty.Merge(mqInspection);
            }
            else
            {
                _mqNodeInspectionDirty = mqInspection;
            }
            UpdateShapeInfoDirty();
        }

        internal void ClearDirty()
        {
            _mqNodeInspectionDirty = null;
            _verticesDirty = null;
            _shapeDirty = null;
        }

        private void UpdateValidationItems()
        {
        }
    }
}

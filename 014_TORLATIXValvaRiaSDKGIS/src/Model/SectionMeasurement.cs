/*
 * Wraps an MQSectionMeasurement record as a GIS object. Most properties read straight through to
 * the record, but the geometry is parsed once into Shape from the record's txtValue at
 * construction. UpdateEntity swaps in a new record, reparses Shape only when MES_TxtValues is
 * non-empty, drops cached validation items and raises one PropertyChanged for all properties.
 * GetPosition measures along a reversed copy of the line shape.
 */
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Exceptions;
using TORLATIX.ValvaRia.SDK.GIS.Exceptions.Model;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace TORLATIX.ValvaRia.SDK.GIS.Model
{
    public class SectionMeasurement : IGisObject, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        private MQSectionMeasurement _sectionMeasurement;
        /// <summary>
        /// Starts true, so a new instance counts as updated. UpdateEntity sets it true again only
        /// when it reparses the shape.
        /// </summary>
        private bool _updated = true;
        /// <summary>
        /// Stays null until ValidationResult first reads it. UpdateEntity resets it to null so the
        /// next read starts from a new empty list.
        /// </summary>
        private List<GisObjectValidationItem>? _validationItems = null!;

        public bool Visible
        {
            get;
            internal set;
        } = true;

        public SectionMeasurement([NotNull] MQSectionMeasurement sectionMeasurement)
        {
            _sectionMeasurement = sectionMeasurement;
            Shape = Infrastructure.ShapeWKT.Parse(_sectionMeasurement.txtValue!);
        }

        public System.Guid Id => _sectionMeasurement.MES_PK;
        /// <summary>
        /// A missing inspection foreign key maps to Guid.Empty, the same value ParentId returns.
        /// </summary>
        public System.Guid InspectionId => _sectionMeasurement.MES_Inspection_FK ?? System.Guid.Empty;
        public DateTime? MeasurementDate => _sectionMeasurement.MES_Date;
        public string? Method => _sectionMeasurement.MES_Method;

        public string? Name => _sectionMeasurement.MES_Name;
        public string? Type => _sectionMeasurement.MES_Type;

        public DateTime? EndTime => _sectionMeasurement.endTime;

        public object? ExternalItem { get; set; }
        public long ExternalItemId { get; set; }
        /// <summary>
        /// An unset primary key gives an empty string rather than the all-zero Guid text.
        /// </summary>
        public string Key => _sectionMeasurement.MES_PK == Guid.Empty ? string.Empty : _sectionMeasurement.MES_PK.ToString();

        public bool Updated { get => _updated; set => _updated = value; }
        public bool RecalculationNeeded
        {
            get => _sectionMeasurement.RecalculationNeeded;
            set => _sectionMeasurement.RecalculationNeeded = value;
        }

        public string? ShapeWKT { get => _sectionMeasurement.txtValue; set => _sectionMeasurement.txtValue = value; }
        public EntityType EntityType => EntityType.SectionMeasurement;

        public EntityType ParentType => EntityType.SectionInspection;
        public Guid ParentId => _sectionMeasurement.MES_Inspection_FK ?? Guid.Empty;
        public int SortOrder => _sectionMeasurement.MES_SortOrder ?? 0;

        public Guid? StartNodeFk => _sectionMeasurement.startNode_REF;

        internal MQSectionMeasurement Entity => _sectionMeasurement;

        /// <summary>
        /// The comparison is case-sensitive, so a method of "Forward" gives false.
        /// </summary>
        internal bool IsForward => _sectionMeasurement.MES_Method == "forward";

        public List<GisObjectValidationItem> ValidationResult => _validationItems ??= [];

        public ShapeWKT? Shape { get; set; }
        public double? StartOffset => (double?)_sectionMeasurement.MES_X_Dim;
        public double? EndOffset => (double?)_sectionMeasurement.MES_Y_Dim;

        public Point3D? GetPosition(double distance)
        {
            // Works on a deep copy so that ReverseShape leaves the stored Shape untouched. Without
            // a shape, or with a non-line shape, the method returns null.
            if (Shape?.DeepCopy() is ILineShape lineShape)
            {
                lineShape.ReverseShape();
                // Negative distances are clamped, so -5 is looked up as 0.
                return lineShape.GetPointOnShape(distance < 0 ? 0 : distance, true);
            }
            return null;
        }
        public void UpdateEntity([NotNull] WCEntity entity)
        {
            // Entities of any other type are ignored and raise no event.
            if (entity is MQSectionMeasurement sectionMeasurement)
            {
                // When the new record has no text values, the previous Shape is kept.
                if (!string.IsNullOrEmpty(sectionMeasurement.MES_TxtValues))
                {
                    Shape = Infrastructure.ShapeWKT.Parse(sectionMeasurement.MES_TxtValues);
                    Updated = true;
                }
                _sectionMeasurement = sectionMeasurement;
                _validationItems = null;
                // An empty property name tells listeners that every property may have changed.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
            }
        }

        /// <summary>
        /// Looks the value up by the field's Key, not its DBKey.
        /// </summary>
        public object? GetValue(ShapeFieldDefinition fieldKey) => _sectionMeasurement[fieldKey.Key];
    }

    /// <summary>
    /// Holds nullable altitude values only and has no logic of its own.
    /// </summary>
    public class SectionNodeAltitudes
    {
        public decimal? NodeCoverAltitude { get; set; }
        public decimal? SectionAltitude { get; set; }
        public decimal? NodeCoverToPipeDepth { get; set; }
        public decimal? NodeHeight { get; set; }
        public decimal? NodeInvertAltitude { get; set; }
    }
}

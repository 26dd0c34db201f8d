/*
 * Wraps one project record from the message-queue data as a GIS object that carries no geometry.
 * CoordinateSystem and Country write straight through to the record, and the other data members
 * read from it. Shape, WKT, recalculation and external-item members are fixed values whose setters
 * discard input. UpdateEntity swaps in a new record, drops the cached validation list and
 * announces that all properties changed.
 */
#nullable enable
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.SDK.GIS.Model
{
    // the message-queue project record, not TORLATIX.ValvaRia's project of the same name
    using WCProject = TORLATIX.ValvaRia.MQData.WCProject;

    public class Project : IGisObject, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        WCProject _wcProject;

        internal WCProject Entity => _wcProject;

        public Project(WCProject projectEntity)
        {
            _wcProject = projectEntity;
        }

        public Guid Id => _wcProject.PRJ_PK;
        public string CoordinateSystem
        {
            get => _wcProject.PRJ_SystemCoordinate;
            set
            {
                _wcProject.PRJ_SystemCoordinate = value;
            }
        }

        public string? Country
        {
            get => _wcProject.PRJ_Country;
            set
            {
                _wcProject.PRJ_Country = value;
            }
        }
        public string Key => _wcProject.PRJ_Key;
        /// <summary>
        /// A null path is reported as an empty string.
        /// </summary>
        public string Path => _wcProject.PRJ_Path ?? string.Empty;
        public string? WebLink => _wcProject.PRJ_WebLink;
        public bool IsStrang => _wcProject.IsStrang;
        public bool Updated { get; set; }

        public object? ExternalItem { get => null; set { } }

        public long ExternalItemId { get => 0; set { } }

        public bool RecalculationNeeded
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Returns an empty string while Shape returns null; neither setter stores anything.
        /// </summary>
        public string? ShapeWKT
        {
            get { return string.Empty; }
            set { }
        }
        public List<Point3D>? Vertices => null;
        public ShapeWKT? Shape
        {
            get
            {
                return null;
            }
            set { }
        }

        public EntityType EntityType => EntityType.Project;
        /// <summary>
        /// A project is reported as its own parent type with an empty parent id.
        /// </summary>
        public EntityType ParentType => EntityType.Project;
        public Guid ParentId => Guid.Empty;
        public Guid TemplateId => _wcProject.TemplateId;
        public Guid CatalogId => _wcProject.CatalogId;
        public bool Visible => true;
        public int SortOrder => 1;

        /// <summary>
        /// True only when the autonaming format is neither None nor Custom.
        /// </summary>
        public bool IsAutonamingSet => _wcProject.AutonamingFormat != (int)TORLATIX.Core.AutoNaming.AutoNameFormat.None && _wcProject.AutonamingFormat != (int)TORLATIX.Core.AutoNaming.AutoNameFormat.Custom;

        List<GisObjectValidationItem>? _validationItems = null;
        /// <summary>
        /// Filled lazily like other GIS objects, but UpdateValidationItems adds nothing, so the
        /// list stays empty.
        /// </summary>
        public List<GisObjectValidationItem> ValidationResult
        {
            get
            {
                if (_validationItems == null)
                {
                    _validationItems = [];
                    UpdateValidationItems();
                }

                return _validationItems;
            }
        }

        /// <summary>
        /// Entities that are not a project record are ignored; the empty property name signals that
        /// every property may have changed.
        /// </summary>
        public void UpdateEntity(WCEntity entity)
        {
            if (entity is WCProject wCProject)
            {
                _wcProject = wCProject;
                _validationItems = null;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
            }
        }

        public object? GetValue(ShapeFieldDefinition fieldDef)
        {
            return _wcProject?[fieldDef.Key];
        }

        private void UpdateValidationItems()
        {
        }
    }
}

/*
 * Holds the import options chosen for a shape import and reports their changes through
 * INotifyPropertyChanged. The constructor creates a new-project model flagged as an import context
 * and relays that model's change events through this object's own PropertyChanged, so one
 * subscription covers both. The template ids and the target project raise an event only when the
 * value actually changes. The three boolean options are plain properties and raise no event.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.StepImportShapes;
using TORLATIX.ValvaRia.UI.NewProject;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport {
    public class ImportFromShapeViewModel : INotifyPropertyChanged {

        private Guid _sectionTemplateId;
        private Guid _nodeTemplateId;
        public StepImportShapeViewModel ImportShapeModel;
        private Guid? _existingProjectForImport;
        /// <summary>
        /// Rebuilt on every read from the application's data-exchange path with a ShapeMappings
        /// subfolder appended.
        /// </summary>
        public static string MappingConfigPath {
            get {
                return Path.Combine(ValvaRia.Database.TORLATIXCommon.Application.Environment.DataExchangePath, "ShapeMappings");
            }
        }

        public ImportFromShapeViewModel () {
            this.ProjectModel = new NewProjectModelViewModel() {
                IsImportContext = true
            };
            // Relayed events keep the project model as sender, so a handler can tell them apart
            // from this object's own events only by sender or property name.
            this.ProjectModel.PropertyChanged += FirePropertyChanged;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public NewProjectModelViewModel ProjectModel { get; private set; }
        public Guid? ExistingProjectForImport {
            get {
                return _existingProjectForImport;
            }
            set {
                Guid? val = value;
                Guid? exist = this._existingProjectForImport;
                // True when exactly one side is null, or when both hold different ids; null to
                // null or an equal id leaves the field alone and raises nothing.
                if (!(val.HasValue == exist.HasValue) || val.HasValue && val.GetValueOrDefault() != exist.GetValueOrDefault()) {
                    this._existingProjectForImport = value;
                    this.FirePropertyChanged("ExistingProjectForImport");
                }
            }
        }
        public Guid SectionTemplateId {
            get {
                return this._sectionTemplateId;
            }
            set {
                if(this._sectionTemplateId != value) {
                    this._sectionTemplateId = value;
                    this.FirePropertyChanged("SectionTemplateId");
                }
            }
        }
        public Guid NodeTemplateId {
            get {
                return this._nodeTemplateId;
            }
            set {
                if (this._nodeTemplateId != value) {
                    this._nodeTemplateId = value;
                    this.FirePropertyChanged("NodeTemplateId");
                }
            }
        }
        public bool RecalculateShapes { get; set; }
        public bool SnapSectionsToNodes { get; set; }
        public bool ImportFromGeoDb { get; set; }

        public void FirePropertyChanged(string propertyName) {
            // Copying the delegate first means an unsubscribe between the null check and the call
            // cannot make the call fail.
            var ev = this.PropertyChanged;
            if (ev != null) {
                ev.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void FirePropertyChanged(object sender, PropertyChangedEventArgs args) {
            var ev = this.PropertyChanged;
            if (ev != null) {
                ev.Invoke(sender, args);
            }
        }
    }
}

/*
 * Wraps another row model so the node wizard can edit it through the EditModelBase interface.
 * Values, references, deletion and change tracking are passed to the wrapped model, and the
 * wrapped model's TemplateChanged events are raised again from this instance. Only the
 * GridColumnInfo overload of SetValue raises RowChanged, after the wrapped model has been updated.
 * CanEdit is computed once in the constructor, and the template subscription lasts until
 * DetachTemplateChanged is called.
 */
using System;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.ViewModel;
using Enums = TORLATIX.Net.Enums;
using SL = TORLATIX.ValvaRia.ValvaRiaCommon.Application;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node
{
    public class NodeWizardRowModel : EditModelBase
    {
        private EditModelBase _wrappedRowModel;

        public override Guid Id
        {
            get { return _entity.GetId(); }
        }

        public override bool MetaDB
        {
            get { return false; }
        }

        public event EventHandler RowChanged;

        public bool IsValid { get; set; }
        public string ValidationMessage { get; set; }

        public bool IsNew
        {
            get { return _wrappedRowModel.IsNew; }
        }

        public bool CanEdit
        {
            get { return _canEdit; }
        }

        private bool _canEdit = true;

        public NodeWizardRowModel(EditModelBase rowModel, ViewModelDataProvider dataProvider) : base((System.Data.Entity.Core.Objects.DataClasses.EntityObject) rowModel.DataObject, dataProvider)
        {
            this._wrappedRowModel = rowModel;
            this._wrappedRowModel.TemplateChanged += new EventHandler<Guid>(this.OnTemplateChanged);
            // Editing is allowed only outside viewer mode, only when the Rehab licence feature is
            // valid or the wrapped model is a NodeRowModel, and not when the wrapped model is a
            // NodInspRowModel whose IsOld is true. Changes to the mode or licence after
            // construction are not reflected.
            _canEdit = !(Super.ViewerMode || !(SL.Environment.CurrentLicense.CheckFeature(Enums.LicFeatures.Rehab).Value == Enums.LicResult.Valid || this._wrappedRowModel is NodeRowModel) ||
                          this._wrappedRowModel is NodInspRowModel && ((NodInspRowModel) this._wrappedRowModel).IsOld);
        }

        public void DetachTemplateChanged()
        {
            if (_wrappedRowModel != null)
            {
                _wrappedRowModel.TemplateChanged -= OnTemplateChanged;
            }
        }

        public bool HasChanges()
        {
            return _wrappedRowModel.HasChanges(false);
        }

        public bool IsFieldChanged(string fieldName)
        {
            return _wrappedRowModel.IsFieldChanged(fieldName);
        }

        public override void SetValue(GridColumnInfo column, object value)
        {
            _wrappedRowModel.SetValue(column, value);

            // Raised only by this overload. The string overload below changes the value without
            // raising RowChanged.
            RowChanged?.Invoke(this, new EventArgs());
        }

        public override void SetValue(string boundColumn, object value)
        {
            _wrappedRowModel.SetValue(boundColumn, value);
        }

        public override object GetValue(GridColumnInfo column)
        {
            return _wrappedRowModel.GetValue(column);
        }

        public override object GetValue(string boundColumn)
        {
            return _wrappedRowModel.GetValue(boundColumn);
        }

        public override void Invalidate()
        {
        }

        public override void Delete()
        {
            _wrappedRowModel.Delete();
        }

        public override bool TrySetOrUpdateNewReference(GridColumnInfo column, string key, out Guid newReference)
        {

            return _wrappedRowModel.TrySetOrUpdateNewReference(column, key, out newReference);
        }

        public override void Update(object dataObject)
        {
            // Input that is not an EntityObject is ignored. Otherwise, both this wrapper's entity,
            // which Id reads, and the wrapped model are updated so they stay in step.
            if (dataObject is System.Data.Entity.Core.Objects.DataClasses.EntityObject)
            {
                _entity = (System.Data.Entity.Core.Objects.DataClasses.EntityObject)dataObject;
                _wrappedRowModel.Update((System.Data.Entity.Core.Objects.DataClasses.EntityObject)dataObject);
            }
        }

        public override bool ReferenceCreated(GridColumnInfo column)
        {
            return _wrappedRowModel.ReferenceCreated(column);
        }

        private void OnTemplateChanged(object sender, Guid templateId)
        {
            RaiseTemplateChanged(templateId);
        }
    }
}

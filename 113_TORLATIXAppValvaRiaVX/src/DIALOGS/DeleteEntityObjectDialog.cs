/*
 * Shows a delete confirmation and, after OK, deletes a list of entity objects. The constructor
 * stores the list and two callbacks and picks singular or plural wording. The OK handler runs the
 * before callback, then deletes each object on a background task, advancing the progress bar on
 * the UI thread. A continuation back on the UI thread records any task fault, runs the after
 * callback and closes the dialog. Refusals and failures are gathered as text that callers read
 * through DeleteMessages.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Objects;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    public partial class DeleteEntityObjectDialog : Form
    {
        /// <summary>
        /// Scope string for every Translation lookup in this dialog; changing it changes which
        /// translated texts are found.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.DeleteMultipleDialog";

        #region members

        /// <summary>
        /// Gets one or more lines for each refused or failed delete. It is written from the
        /// background task and from the continuation, and read through DeleteMessages.
        /// </summary>
        private readonly StringBuilder _messages = new StringBuilder();

        private readonly List<EntityObject> _deleted = new List<EntityObject>();

        private readonly TORLATIX.ValvaRia.WCProject _WCProject;

        private readonly Action _beforeDelete;

        private readonly Action _afterDelete;

        #endregion members

        #region constructors

        /// <summary>
        /// beforeDelete and afterDelete are invoked directly, so callers must pass both. wcProject
        /// supplies the user database used for the node usage queries.
        /// </summary>
        public DeleteEntityObjectDialog(List<EntityObject> entityObjects, TORLATIX.ValvaRia.WCProject wcProject, Action beforeDelete, Action afterDelete)
        {
            InitializeComponent();
            _WCProject = wcProject;
            _beforeDelete = beforeDelete;
            _afterDelete = afterDelete;
            DeletedObjects = entityObjects;
            // Must follow the DeletedObjects assignment, because the wording depends on the list
            // count.
            InitializeLanguage();
        }

        #endregion constructors
        
        public string DeleteMessages => _messages.ToString();

        public List<EntityObject> DeletedObjects { get; private set; }

        #region language
        private void InitializeLanguage()
        {
            // For example, three objects give the title "Confirm multiple delete"; one or zero
            // objects get the single-record texts.
            if (DeletedObjects.Count > 1)
            {
                Text = Translation.Txt(CLASS_NAME, "FormTextMultipleDelete",
                    "Confirm multiple delete");
                lblConfirmDelete.Text = Translation.Txt(CLASS_NAME, "ConfirmMultipleDeleteMessage",
                    "Are you sure you want to delete selected records?");
            }
            else
            {
                Text = Translation.Txt(CLASS_NAME, "FormTextDelete",
                    "Confirm delete");
                lblConfirmDelete.Text = Translation.Txt(CLASS_NAME, "ConfirmDeleteMessage",
                    "Are you sure you want to delete this records?");
            }
        }

        #endregion language


        /// <summary>
        /// Called from the background task. Off the UI thread it re-enters itself through Invoke,
        /// which waits until the bar has advanced by one.
        /// </summary>
        private void IncrementProgressThreadSafe()
        {
            if (deleteProgress.InvokeRequired)
            {
                deleteProgress.Invoke(new Action(IncrementProgressThreadSafe));
            }
            else
            {
                deleteProgress.IncrementValue(1);
            }
        }


        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Clearing DialogResult stops the OK button's own DialogResult from closing the form
            // at once, so it stays open while the deletes run.
            DialogResult = DialogResult.None;
            // Disabling the form blocks a second click or Cancel during the run.
            this.Enabled = false;
            deleteProgress.Value = 0;
            // Maximum equals the count, so the bar is full after the last object.
            deleteProgress.Maximum = DeletedObjects.Count;
            deleteProgress.Visible = DeletedObjects.Count > 1;

            try
            {
                // Runs on the UI thread before any delete starts. An exception here goes to the
                // catch, so the dialog closes with nothing deleted.
                _beforeDelete();
                // A failing object does not stop the loop, because PerformDelete catches its own
                // exceptions.
                Task.Run(() =>
                {
                    foreach (var deletedObject in DeletedObjects)
                    {
                        PerformDelete(deletedObject);
                        IncrementProgressThreadSafe();
                    }
                }).ContinueWith((f) =>
                {
                    // This continuation runs on the UI thread through the captured synchronization
                    // context, so it can touch the form and call Close.
                    if (f.IsFaulted && f.Exception != null)
                    {
                        _messages.AppendLine(f.Exception.GetBaseException().Message);
                    }
                    _afterDelete();
                    Close();
                    this.Enabled = true;

                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (Exception)
            {
                // Only exceptions thrown synchronously reach here; failures inside the task are
                // handled by the continuation.
                Close();
            }

        }

        private void PerformDelete(EntityObject entityObject)
        {
            // Null entries are skipped silently, but the progress bar still advances for them.
            if (entityObject == null)
            {
                return;
            }
            try
            {
                //check for specific node deletion condition
                NODE node = entityObject as NODE;
                // A node is refused while any undeleted section starts or ends at it; sections of
                // type "LAT" are reported separately as laterals.
                if (node != null)
                {
                    // For example, a node used by sections A and B and by lateral L gives usages
                    // "A, B" and usagesLat "L", and the delete is refused.
                    string usages = string.Join(", ",
                        _WCProject.UserDatabase.Entity.SECTION.Where(item => (item.OBJ_Deleted == null) &&
                                item.OBJ_Type != "LAT" &&
                                (item.OBJ_FromNode_REF == node.OBJ_PK ||
                                 item.OBJ_ToNode_REF == node.OBJ_PK))
                            .Select(item => item.OBJ_Key));
                    string usagesLat = string.Join(", ",
                        _WCProject.UserDatabase.Entity.SECTION.Where(item => (item.OBJ_Deleted == null) &&
                                item.OBJ_Type == "LAT" &&
                                (item.OBJ_FromNode_REF == node.OBJ_PK ||
                                 item.OBJ_ToNode_REF == node.OBJ_PK))
                            .Select(item => item.OBJ_Key));
                    if (usages.Trim() != "" || usagesLat.Trim() != "")
                    {
                        _messages.AppendLine(Translation.Msg(CLASS_NAME, "ExecuteDelete_FailedForNode", "Can't delete node: {0}",
                            node.OBJ_Key));
                        if (!string.IsNullOrWhiteSpace(usages))
                        {
                            _messages.AppendLine(Translation.Msg(CLASS_NAME, "ExecuteDelete_FailedNodeUsedBySections",
                                "Related sections: {0}", usages));
                        }

                        if (!string.IsNullOrWhiteSpace(usagesLat))
                        {
                            _messages.AppendLine(Translation.Msg(CLASS_NAME, "ExecuteDelete_FailedNodeUsedByLaterals",
                                "Related laterals: {0}", usagesLat));
                        }
                        
                        // A blank line separates this node's message block from the next entry.
                        _messages.AppendLine();
                        return;
                    }
                }

                // Objects whose container name starts with "WCMETA" go to the current project's
                // metadata database, which is committed once for each such object.
                if (entityObject.EntityKey.EntityContainerName.StartsWith("WCMETA"))
                {
                    TORLATIX.ValvaRia.WCProject.CurrentProject.MetaDatabase.Delete(entityObject);
                    ((TORLATIX.ValvaRia.Database.Database)TORLATIX.ValvaRia.WCProject.CurrentProject.MetaDatabase).Commit(true, false);
                    return;
                }
                // Other objects are handed to their WCUSEREntities context through MarkDeleted; no
                // save happens in this dialog.
                var eF = entityObject.GetContext<WCUSEREntities>();
                if (eF != null)
                {
                    eF.MarkDeleted(entityObject);
                    _deleted.Add(entityObject);
                    return;
                }
                // Reached only when the object has no such context.
                var key = entityObject.GetKey();
                _messages.AppendFormat(Translation.Msg(CLASS_NAME, "ExecuteDelete_FailedForKeyMissingContext",
                        "Failed to delete record with key {0} because of missing dbContext", key));
                _messages.AppendLine();
            }
            catch (Exception)
            {
                // The failed record is named by its first schema property ending in "_Key". If
                // there is none, a property ending in "_SortOrder" is used, and otherwise a
                // generic message.
                var type = entityObject.GetType();
                var schemaObject = DataDescriptor.SchemaWCUSER.GetSchemaObject(type.Name);
                var prop = schemaObject.SchemaProperties.FirstOrDefault(property => property.Name.EndsWith("_Key"));
                if (prop != null)
                {
                    object value = entityObject.GetValue(prop.Name);
                    _messages.AppendFormat(Translation.Msg(CLASS_NAME, "ExecuteDelete_FailedForKey",
                            "Failed to delete record with key {0}", value));
                    _messages.AppendLine();
                    return;
                }
                prop = schemaObject.SchemaProperties.FirstOrDefault(property => property.Name.EndsWith("_SortOrder"));
                if (prop != null)
                {
                    object value = entityObject.GetValue(prop.Name);
                    _messages.AppendFormat(Translation.Msg(CLASS_NAME, "ExecuteDelete_FailedForPosition",
                            "Failed to delete record on position {0}", value));
                    _messages.AppendLine();
                    return;
                }
                _messages.Append(Translation.Msg(CLASS_NAME, "ExecuteDelete_Failed", "Failed to delete record"));
                _messages.AppendLine();
            }

        }
    }
}

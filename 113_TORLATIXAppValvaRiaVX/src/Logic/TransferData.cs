/*
 * Fills the form's selected object, and its inspection, with values from the form's previous
 * object, then saves and broadcasts the change. Both copies go over every public property by
 * reflection. They skip names in ExcludedProperties and write only where the target value is
 * empty, so existing data is never overwritten. If the target has no inspection, one is created
 * first, but only for sections and nodes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    internal class TransferData
    {
        /// <summary>
        /// Property names skipped by both copies. The list is cleared only after a transfer runs to
        /// the end, so an early return leaves earlier entries in place for the next call.
        /// </summary>
        public List<string> ExcludedProperties { get; set; }

        internal TransferData()
        {
            ExcludedProperties = new List<string>();
        }

        public void TransferDataIntoFollowingObject(FormBase form)
        {
            if(form == null)
            {
                return;
            }
            Models.TransferModel selected = form.GetSelectedObject();
            Models.TransferModel previous = form.GetPreviousObject();
            if(previous == null || selected == null)
            {
                return;
            }
            // Object data is copied before inspection data. CopyInspectionData may create and
            // assign a new inspection, which the message below then carries.
            CopyData(previous.Object, selected.Object);
            CopyInspectionData(previous, selected);

            // Saves once more after the per-copy saves, covering anything still pending in the
            // shared entity context.
            WCProject.CurrentProject.UserDatabase.Entity.SaveChanges(false);

            Messaging.SpreadMessage(this, Messages.ObjectDataChanged, selected.Object);
            Messaging.SpreadMessage(this, Messages.ObjectInspectionDataChanged, selected.InspectionObject);
            // Cached grid values are reset so that the grids show the copied values instead of
            // stale ones.
            form.ResetCachedValuesDataGrids();
            ExcludedProperties.Clear();
        }

        private void CopyData(object previousObject, object currentObject)
        {
            if(previousObject == null || currentObject == null)
            {
                return;
            }
            Type type = currentObject.GetType();
            PropertyInfo[] propertyInfos = type.GetProperties();

            WCProject.CurrentProject.UserDatabase.ExecuteAction(delegate (WCUSEREntities context)
            {
                // A detached target is attached so that the property changes below are tracked and
                // written by SaveChanges. The cast throws if the object is not an EntityObject.
                if(((System.Data.Entity.Core.Objects.DataClasses.EntityObject)currentObject).EntityState == System.Data.Entity.EntityState.Detached)
                {
                    context.Attach((System.Data.Entity.Core.Objects.DataClasses.EntityObject)currentObject);
                }
                foreach(PropertyInfo pi in propertyInfos)
                {
                    if(ExcludedProperties.Contains(pi.Name))
                    {
                        continue;
                    }
                    object valueFromPreviousObject = pi.GetValue(previousObject, null);
                    // A value whose ToString is empty counts as missing, so null or "" on the
                    // source means there is nothing to copy.
                    if(valueFromPreviousObject == null || valueFromPreviousObject.ToString() == string.Empty)
                    {
                        continue;
                    }
                    object valueFromCurrentObject = pi.GetValue(currentObject, null);
                    // Only empty targets are filled. Example: previous Material "PVC" and current
                    // null gives "PVC", while a current "Steel" stays. Value types such as an int
                    // 0 print "0", so they are never treated as empty or overwritten.
                    if(valueFromCurrentObject == null || valueFromCurrentObject.ToString() == string.Empty)
                    {
                        pi.SetValue(currentObject, valueFromPreviousObject, null);
                    }
                }
                context.SaveChanges(false);
            });
        }

        private void CopyInspectionData(Models.TransferModel previousObj, Models.TransferModel currentObj)
        {
            // The previous side needs both an object and an inspection. The current side needs
            // only an object, because a missing inspection is created below.
            if(previousObj.Object == null || previousObj.InspectionObject == null || currentObj.Object == null)
            {
                return;
            }

            WCProject.CurrentProject.UserDatabase.ExecuteAction(delegate (WCUSEREntities context)
            {
                if(currentObj.InspectionObject == null)
                {
                    if(currentObj.Object is SECTION)
                    {
                        // The new inspection is added to the context and stored on the model, so
                        // the later save and message include it.
                        SECINSP secInsp = WCProject.CurrentProject.ObjectCreator.NewInspection((currentObj.Object) as SECTION, true, true, "TVI");
                        context.SECINSP.AddObject(secInsp);
                        currentObj.InspectionObject = secInsp;
                    }
                    else if(currentObj.Object is NODE)
                    {
                        NODINSP nodInsp = WCProject.CurrentProject.ObjectCreator.NewInspection((currentObj.Object) as NODE, true, "TVI");
                        context.NODINSP.AddObject(nodInsp);
                        currentObj.InspectionObject = nodInsp;
                    }
                    else
                    {
                        // For any other object type, the inspection data is not copied.
                        return;
                    }
                }
                // Properties are taken from the current inspection's type and read from the
                // previous one. If the two types differ, GetValue throws.
                PropertyInfo[] propertyInfos = currentObj.InspectionObject.GetType().GetProperties();
                if(((System.Data.Entity.Core.Objects.DataClasses.EntityObject)currentObj.InspectionObject).EntityState == System.Data.Entity.EntityState.Detached)
                {
                    context.Attach((System.Data.Entity.Core.Objects.DataClasses.EntityObject)currentObj.InspectionObject);
                }

                foreach(PropertyInfo pi in propertyInfos)
                {
                    if(ExcludedProperties.Contains(pi.Name))
                    {
                        continue;
                    }
                    object valueFromPreviousObject = pi.GetValue(previousObj.InspectionObject, null);
                    if(valueFromPreviousObject == null || valueFromPreviousObject.ToString() == string.Empty)
                    {
                        continue;
                    }
                    object valueFromCurrentObject = pi.GetValue(currentObj.InspectionObject, null);
                    if(valueFromCurrentObject == null || valueFromCurrentObject.ToString() == string.Empty)
                    {
                        pi.SetValue(currentObj.InspectionObject, valueFromPreviousObject, null);
                    }
                }
                context.SaveChanges(false);
            });
        }
    }
}

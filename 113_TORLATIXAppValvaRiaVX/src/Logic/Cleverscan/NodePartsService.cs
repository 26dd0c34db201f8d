/*
 * Keeps the node parts of the inspected node in step between the database and Cleverscan. The
 * Handle methods apply create, update and delete requests from Cleverscan inside a database action
 * and reply with a confirming message, or with PartRejectMessage on any failure, using the
 * request's context. PrepareInitializePartsMessage reads the current template to describe each
 * part type and its editable properties, then caches that list. UpdateNodePart and
 * GetPartProperties look part types up in that list, so it must be built before parts are written
 * or reported. The On methods report changes made in VX with a null context.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan.NodeParts;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using Column = global::ValvaRia.Core.Models.Conditions.BoundProperty;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    internal class NodePartsService
    {
        private readonly ILogger _logger = Logger.Get<NodePartsService>(VXComponent.CLEVERSCAN);
        private readonly CleverScanMessageSender _messageSender;
        /// <summary>
        /// Part descriptions from the last PrepareInitializePartsMessage call; replaced on each
        /// call.
        /// </summary>
        private IReadOnlyList<NodePartInfo> _currentParts;

        public NodePartsService(CleverScanMessageSender messageSender)
        {
            _messageSender = messageSender;
        }

        internal void HandleCreatePart(PartCreateInCleverscanMessage message, CleverScanContext csContext)
        {
            try
            {
                ValidatePartProperties(message);

                var inspection = csContext.Inspection;

                WCProject.CurrentProject.UserDatabase.ExecuteAction(dbContext =>
                {
                    // Only a live part with the same pk on the same node counts as a duplicate;
                    // rows with NOP_Deleted set are ignored.
                    if (dbContext.NODPART.Any(np => np.NOP_Deleted == null && np.NOP_PK == message.PartPk && np.NOP_Node_FK == inspection.INS_Node_FK))
                        throw new Exception($"Node part with pk = {message.PartPk} already exists");

                    // The row gets the pk chosen by the object creator, and that pk, not
                    // message.PartPk, goes back in the reply.
                    var newNodePart = WCProject.CurrentProject.ObjectCreator.NewNodePart(inspection.INS_Node_FK, message.PartType, 0);
                    dbContext.NODPART.AddObject(newNodePart);
                    // If the part type is not in the cached list, the row is still saved, just
                    // without any of the sent values.
                    UpdateNodePart(newNodePart, message);
                    dbContext.SaveChanges(false);

                    _messageSender.Send(new PartCreateMessage { Id = newNodePart.NOP_PK, PartType = newNodePart.NOP_Type }, message.Context);

                    // Raised here by hand after SaveChanges(false), so listeners on Messaging
                    // learn of the new part with its saved values.
                    Messaging.SpreadMessage(this, TORLATIX.Core.Messages.PARTCREATED, newNodePart);
                });
            }
            catch (Exception e)
            {
                // Validation errors, a duplicate and database failures all end here; Cleverscan
                // always gets a reply, either a confirmation or a reject.
                _logger.Exception(e, "Failed to create part");
                _messageSender.Send(new PartRejectMessage(), message.Context);
            }
        }

        public void HandleUpdatePart(PartUpdateInCleverscanMessage message, CleverScanContext context)
        {
            try
            {
                ValidatePartProperties(message);

                var inspection = context.Inspection;

                WCProject.CurrentProject.UserDatabase.ExecuteAction(dbContext =>
                {
                    // The node filter keeps a request from editing a part of another node; such a
                    // pk is treated as not found and rejected.
                    var nodePart = dbContext.NODPART.FirstOrDefault(np => np.NOP_Deleted == null && np.NOP_PK == message.PartPk && np.NOP_Node_FK == inspection.INS_Node_FK);
                    if (nodePart == null)
                        throw new Exception($"Failed to find part with id = {message.PartPk}");

                    UpdateNodePart(nodePart, message);
                    dbContext.SaveAndSendMessages();

                    _messageSender.Send(new PartUpdateMessage { Id = nodePart.NOP_PK, PartType = nodePart.NOP_Type }, message.Context);
                });
            }
            catch (Exception e)
            {
                _logger.Exception(e, "Failed to update part");
                _messageSender.Send(new PartRejectMessage(), message.Context);
            }
        }

        internal void HandleDeletePart(PartDeleteInCleverscanMessage message, CleverScanContext context)
        {
            try
            {
                WCProject.CurrentProject.UserDatabase.ExecuteAction(dbContext =>
                {
                    // As in create and update, a part of another node is rejected.
                    var nodePart = dbContext.NODPART.FirstOrDefault(np => np.NOP_Deleted == null && np.NOP_PK == message.PartPk);
                    // A pk that matches no live part is not an error: nothing is deleted and the
                    // delete is still confirmed.
                    if (nodePart != null && nodePart.NOP_Node_FK != context.Inspection.INS_Node_FK)
                        throw new Exception($"Part with id = {message.PartPk} does not belong to the inspected node");
                    if (nodePart != null)
                    {
                        dbContext.NODPART.DeleteObject(nodePart);
                        dbContext.SaveAndSendMessages();
                    }

                    // Sent inside the action, so the confirmation comes only after the delete has
                    // been saved.
                    _messageSender.Send(new PartDeleteMessage { PartPk = message.PartPk }, message.Context);
                });
            }
            catch (Exception e)
            {
                _logger.Exception(e, "Failed to delete part");
                _messageSender.Send(new PartRejectMessage(), message.Context);
            }
        }

        /// <summary>
        /// Stops at the first blank property name, before the database is touched, so no value of
        /// that message is applied.
        /// </summary>
        private void ValidatePartProperties(IMessageWithNodePart message)
        {
            foreach (var propertyValue in message.PropertyValues)
            {
                if (string.IsNullOrWhiteSpace(propertyValue.PropertyName))
                {
                    throw new Exception("Property name is empty");
                }
            }
        }

        private void UpdateNodePart(NODPART nodePart, IMessageWithNodePart message)
        {
            var nodePartType = nodePart.NOP_Type;

            // The stored part type must match a cached PartType exactly, case included.
            var nodePartInfo = _currentParts.FirstOrDefault(np => string.Equals(np.PartType, nodePartType));
            if (nodePartInfo == null)
            {
                _logger.Error("Failed to find part {0}", nodePartType);
                // Without a description no property is written, but the caller still saves and
                // confirms the part.
                return;
            }

            foreach (var propertyValue in message.PropertyValues)
            {
                // Only properties listed in the init message are written, e.g. values for A and X
                // where only A is listed set A and log X.
                var propertyInfo = nodePartInfo.Properties.FirstOrDefault(p => string.Equals(p.ColumnName, propertyValue.PropertyName));
                if (propertyInfo == null)
                {
                    _logger.Error("Failed to find node part property info for {0}:{1}", nodePartType, propertyValue.PropertyName);
                    continue;
                }

                try
                {
                    nodePart.SetValue(propertyValue.PropertyName, propertyValue.Value);
                }
                catch (Exception e)
                {
                    // A failed value is logged and skipped, so the other values of the same
                    // message are still applied.
                    _logger.Exception(e, "Failed to set property " + propertyInfo.ColumnName);
                }
            }
        }

        public InitializeNodePartsMessage PrepareInitializePartsMessage(WCProject project)
        {
            // The template is the one for the project's current template node.
            var template = TemplateCatalogProvider.GetWCTemplate(project.CurrentTemplateNode.Id());

            var partsView = template.Views.FirstOrDefault(v => string.Equals(v.Name, "grid_n_part"));
            // The value list bound to the NOP_Type column of the parts grid lists the part types
            // that exist.
            var templatePartListName = partsView.Columns.FirstOrDefault(c => c.BoundProperty.PropertyName == "NOP_Type")?.ValueListName;

            var templatePartTypeItem = template.ValueLists.FirstOrDefault(vl => string.Equals(vl.Name, templatePartListName));

            List<NodePartInfo> nodeParts = new List<NodePartInfo>();
            foreach (var templatePartList in templatePartTypeItem.Items)
            {
                var partCode = templatePartList.Key;
                // The first caption item is used as the part's description; types without one are
                // left out.
                var partDescription = templatePartList.Value.Items?.FirstOrDefault()?.Value;

                if (string.IsNullOrWhiteSpace(partDescription))
                {
                    continue;
                }

                // Each part type needs its own detail view, e.g. code "VLV" looks for
                // "detail_n_part_vlv"; types without one are left out.
                var partViewName = $"detail_n_part_{partCode.ToLower()}";
                var partView = template.Views.FirstOrDefault(v => string.Equals(v.Name, partViewName));
                if (partView == null)
                {
                    continue;
                }

                List<NodePartPropertyInfo> nodePartProperties = new List<NodePartPropertyInfo>();

                foreach (var column in partView.Columns)
                {
                    var label = column.Caption.Items.FirstOrDefault()?.Value;
                    var propertyName = column.BoundProperty.PropertyName;
                    // Columns need a property name and a caption. The type column and names
                    // starting with "V_" are left out.
                    if (!string.IsNullOrWhiteSpace(propertyName) && !string.IsNullOrWhiteSpace(label) &&
                        !propertyName.Equals("NOP_Type") && !propertyName.StartsWith("V_"))
                    {
                        var enumAttributes = GetEnumValueAttributes(template, column);
                        var dataType = GetDataType(enumAttributes, column);
                        // A supported column with a value list is sent as "ENU", e.g. an int
                        // column with a list gives realType "ENU" and dataType "INT".
                        var realType = enumAttributes != null && dataType != null ? "ENU" : dataType;
                        // A null type means the property is missing on NODPART or its type is not
                        // supported, so the column is dropped.
                        if (realType != null)
                        {
                            nodePartProperties.Add(new NodePartPropertyInfo(column.BoundProperty.PropertyName, realType, dataType, label,
                                enumAttributes, column.Unit));
                        }
                    }
                }

                nodeParts.Add(new NodePartInfo(partCode, partDescription, nodePartProperties));
            }

            // Cached only after the whole list is built, so an exception above leaves the previous
            // list in place.
            _currentParts = nodeParts;

            return new InitializeNodePartsMessage { NodeParts = nodeParts };
        }

        private string GetDataType(EnumValueAttributes enumAttributes, TemplateColumn column)
        {
            var propertyName = column.BoundProperty.PropertyName;

            // The code is taken from the CLR type of the NODPART property, not from the type
            // declared by the template column.
            var propertyInfo = typeof(NODPART).GetProperty(propertyName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance);
            var propertyType = propertyInfo?.PropertyType;
            if (propertyType == null)
            {
                _logger.Warning("Failed to find property {0} in {1}", propertyName, "NODPART");
                return null;
            }

            var templateType = GetTypeFromEfPropertyType(propertyType);
            if (templateType != column.DataType)
            {
                // A mismatch is only logged; the entity's type still decides the code.
                _logger.Warning("Template has wrong data type for property {0}: is {1} but should be {2}", propertyName, column.DataType, templateType);
            }

            switch (templateType)
            {
                case TemplateColumnDataType.Text: return "TXT";
                case TemplateColumnDataType.Integer: return "INT";
                case TemplateColumnDataType.Decimal: return "DEC";
                case TemplateColumnDataType.Boolean: return "BOL";
                // Types such as Guid, Date and Unknown are not sent to the assistant.
                default:
                    _logger.Warning("Unsupported property type {0} for column {1}", templateType, propertyName);
                    return null;
            }
        }

        private EnumValueAttributes GetEnumValueAttributes(WCTemplate template, TemplateColumn column)
        {
            var listName = column.ValueListName;
            if (string.IsNullOrWhiteSpace(listName))
            {
                return null;
            }

            // A list name that is set but not found in the template gives null, and the column is
            // then treated like a plain value.
            var templateList = template.ValueLists.FirstOrDefault(vl => String.Equals(vl.Name, listName));
            if (templateList == null)
            {
                return null;
            }

            var enumAttributes = new EnumValueAttributes();

            // When the 32 bit is set in CompatibleListClassType, InternalKey replaces Key as the
            // item's key.
            var isIntKeys = (templateList.CompatibleListClassType & 32) > 0;

            foreach (var item in templateList.Items)
            {
                var bool32 = 0;
                if (item.InternalKey != null)
                {
                    // TryParse leaves 0 when InternalKey is not a number, so such items get 0 as
                    // their int value.
                    Int32.TryParse(item.InternalKey, out bool32);
                }

                var title = item.Value.Items.FirstOrDefault()?.Value;
                if (string.IsNullOrEmpty(title))
                {
                    // Items without a caption are left out, so Cleverscan cannot choose them.
                    continue;
                }

                var stringKey= item.Key;
                if (isIntKeys)
                {
                    // E.g. Key "A" with InternalKey "7": key "7" when the bit is set, else "A";
                    // the int value is 7 in both cases.
                    stringKey = item.InternalKey;
                }

                enumAttributes.Add(new EnumValueItem(stringKey, title, bool32));
            }

            return enumAttributes;
        }

        private IReadOnlyList<PartPropertyValue> GetPartProperties(NODPART part)
        {
            // Unlike UpdateNodePart, this uses == on strings, which also compares ordinally.
            var nodePartInfo = _currentParts.FirstOrDefault(p => p.PartType == part.NOP_Type);
            if (nodePartInfo == null)
            {
                _logger.Error("Failed to find part description for {0}", part.NOP_Type);
                // Null tells the callers to send nothing for this part.
                return null;
            }

            List<PartPropertyValue> partProperties = new List<PartPropertyValue>();
            foreach (var nodePartProperty in nodePartInfo.Properties)
            {
                // Each listed property is read from the entity, so Cleverscan gets the full
                // current state and not only what changed.
                var propertyValue = part.GetValue(nodePartProperty.ColumnName);
                partProperties.Add(new PartPropertyValue(nodePartProperty.ColumnName, propertyValue));
            }

            return partProperties;
        }

        internal void OnPartCreated(NODPART part)
        {
            _logger.Info("Node part created in VX: {0}", part.NOP_Type);

            var partProperties = GetPartProperties(part);
            if (partProperties == null)
            {
                return;
            }

            var msg = new PartCreateMessage
            {
                Id = part.NOP_PK,
                PartType = part.NOP_Type,
                PropertyValues = partProperties
            };

            // A null context marks a change that started in VX and is not a reply to a Cleverscan
            // request.
            _messageSender.Send(msg, null);
        }

        internal void OnPartRemoved(NODPART part)
        {
            _logger.Info("Node part removed in VX: {0}", part.NOP_Type);

            // Needs no part description, so removals are reported even for types missing from the
            // cache.
            _messageSender.Send(new PartDeleteMessage { PartPk = part.NOP_PK }, null);
        }

        internal void OnPartChanged(NODPART part)
        {
            _logger.Info("Node part changed in VX: {0}", part.NOP_Type);

            var partProperties = GetPartProperties(part);
            if (partProperties == null)
            {
                return;
            }

            var msg = new PartUpdateMessage
            {
                Id = part.NOP_PK,
                PartType = part.NOP_Type,
                PropertyValues = partProperties
            };

            _messageSender.Send(msg, null);
        }

        internal void OnPartSelected(NODPART part)
        {
            // Selection is only logged; Cleverscan is not told.
            _logger.Info("Node part selected in VX: {0}", part.NOP_Type);
        }

        /// <summary>
        /// Nullable and plain forms map to the same type, and long is treated as Integer.
        /// </summary>
        private TemplateColumnDataType GetTypeFromEfPropertyType(Type propertyType)
        {
            // Any other type, such as double, float or byte, ends at the last return as Unknown,
            // and GetDataType then drops the column.
            if (propertyType == null)
            {
                return TemplateColumnDataType.Unknown;
            }

            if (propertyType == typeof(string))
            {
                return TemplateColumnDataType.Text;
            }

            if (propertyType == typeof(int) || propertyType == typeof(int?))
            {
                return TemplateColumnDataType.Integer;
            }

            if (propertyType == typeof(decimal) || propertyType == typeof(decimal?))
            {
                return TemplateColumnDataType.Decimal;
            }

            if (propertyType == typeof(Guid) || propertyType == typeof(Guid?))
            {
                return TemplateColumnDataType.Guid;
            }

            if (propertyType == typeof(bool) || propertyType == typeof(bool?))
            {
                return TemplateColumnDataType.Boolean;
            }

            if (propertyType == typeof(long) || propertyType == typeof(long?))
            {
                return TemplateColumnDataType.Integer;
            }

            if (propertyType == typeof(DateTime) || propertyType == typeof(DateTime?))
            {
                return TemplateColumnDataType.Date;
            }

            return TemplateColumnDataType.Unknown;
        }
    }
}

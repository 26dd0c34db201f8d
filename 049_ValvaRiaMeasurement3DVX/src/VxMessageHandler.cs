/*
 * Connects the application-wide Messaging bus to the 3D measurement component. Incoming bus
 * messages become typed events (section, inspection, node, observation, measurement, distance,
 * calibration, stop). Outgoing requests either go back onto the bus or through the injected
 * Publish delegate as XML payloads keyed by the current project's PK. Section and inspection
 * changes are not raised directly: the new value is stored in a field, then an AntiBlinkToggle is
 * flipped whose callbacks read that field and raise the event. One shared Instance is kept, and
 * handler exceptions are logged rather than rethrown.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.Core;
using TORLATIX.Core.Helpers;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using System;
using System.Linq;
using ValvaRia.Measurement3D.Interfaces;

namespace ValvaRia.Measurement3D.VX
{
    public class VxMessageHandler : IDisposable, IVxMessageHandler, INotifySectionChanged, ISelectMeasurementAsSectionShape, IMeasurementCrudExecuted
    {
        /// <summary>
        /// Used only by RaiseNodeChanged when converting a NODE into the event payload.
        /// </summary>
        ITemplateProvider templateProvider;
        /// <summary>
        /// Attribute names written into the APPLYMEASUREMENTSHAPETOSECTION payload by the
        /// two-argument SelectMeasurementAsSectionShape overload.
        /// </summary>
        private const string _upperNodeConfirmedAttributeName = "UpperNodeConfirmed";
        private const string _inspectionAbandonedAttributeName = "InspectionAbandoned";
        readonly AntiBlinkToggle SectionAntiBlinkToggle;
        readonly AntiBlinkToggle InspectionAntiBlinkToggle;
        /// <summary>
        /// The latest values passed to RaiseInspectionChanged and RaiseSectionChanged. The toggle
        /// callbacks read them when they run, so they always see the most recent value rather than
        /// the one current at construction.
        /// </summary>
        private SECINSP? lastInspection;
        private SECTION section;
        private NODE downstreamNode;
        public static VxMessageHandler? Instance { get; private set; }

        /// <summary>
        /// Disposing the previous instance first detaches its OnNewMessage subscription. Without
        /// that, both the old and the new handler would react to every bus message and raise
        /// duplicate events.
        /// </summary>
        public static VxMessageHandler Reinitialize(Publish publish, ITemplateProvider templateProvider)
        {
            Instance?.Dispose();
            Instance = new VxMessageHandler(publish, templateProvider);
            return Instance;
        }

        readonly Logger _logger = Logger.Get<VxMessageHandler>(VXComponent.Measurement3D);
        public VxMessageHandler(Publish publish, ITemplateProvider templateProvider)
        {
            // The switch-on and switch-off callbacks are identical, so either transition raises
            // SectionChanged with the stored section and downstream node. These toggles are
            // assigned before the bus subscription, so RaiseSectionChanged and
            // RaiseInspectionChanged find them non-null whenever a message arrives.
            SectionAntiBlinkToggle = new AntiBlinkToggle(
                () => RaiseSectionChangedInternal(this.section, this.downstreamNode),
                () => RaiseSectionChangedInternal(this.section, this.downstreamNode),
                200);
            InspectionAntiBlinkToggle = new AntiBlinkToggle(
                () => InspectionChanged?.Invoke(this.lastInspection?.ToInspection3DMeasurement()),
                () => InspectionChanged?.Invoke(this.lastInspection?.ToInspection3DMeasurement()),
                200);
            this.publishMethod = publish;
            // Subscribing here ties the instance's lifetime to the static Messaging event until
            // Dispose is called.
            TORLATIX.Core.Messaging.NewMessage += OnNewMessage;
            this.templateProvider = templateProvider;
        }

        public void Dispose()
        {
            TORLATIX.Core.Messaging.NewMessage -= OnNewMessage;
        }

        public event SectionChangedEventHandler? SectionChanged;
        public event InspectionChangedEventHandler? InspectionChanged;
        public event MeasurementStoppedEventHandler? MeasurementStopped;
        public event CalibrationEndEventHandler? CalibrationEnd;
        public event DistanceChangedEventHandler? DistanceChanged;
        public event ObservationChangedEventHandler? ObservationChanged;
        public event MeasurementChangedEventHandler? MeasurementAdded;
        public event MeasurementChangedEventHandler? MeasurementDeleted;
        public event NodeChangedEventHandler? NodeChanged;

        #region IVxMessageHandler

        /// <summary>
        /// Translates one bus message into the matching event. Messages not listed in the switch
        /// are ignored and not logged. Any exception thrown by a conversion or a subscriber is
        /// logged and swallowed, so the caller on the bus never sees it.
        /// </summary>
        private void OnNewMessage(object sender, Messages message, params object[] args)
        {
            try
            {
                var handled = true;
                // The first argument of type WCUSEREntities, or null if none was passed. It is
                // forwarded only to MeasurementStopped.
                var currentUser = args.FirstOrDefault(arg => arg is WCUSEREntities) as WCUSEREntities;
                switch (message)
                {
                    case Messages.WCUI_UPDATE_SECTIONSTRING:
                        // At least two arguments are required, but only the first is read. A
                        // non-SECTION first argument is silently ignored.
                        if (args.Count() >= 2)
                        {
                            var section = args[0] as SECTION;
                            if (section != null)
                            {
                                RaiseSectionChanged(section, GetDownstreamNode(section));
                            }
                        }
                        break;
                    case Messages.WCUI_CREATE_ANNOTATION:
                        if (args.Count() >= 2)
                        {
                            var sectionMeasurement = args[0] as SECMES;
                            if (sectionMeasurement != null)
                            {
                                RaiseSectionMeasurementAdded(sectionMeasurement);
                            }
                        }
                        break;
                    case Messages.WCUI_DELETE_ANNOTATION:
                        if (args.Count() >= 2)
                        {
                            var sectionMeasurement = args[0] as SECMES;
                            if (sectionMeasurement != null)
                            {
                                RaiseSectionMeasurementDeleted(sectionMeasurement);
                            }
                        }
                        break;
                    // Three different stop or start-stop messages all map to the same
                    // MeasurementStopped event.
                    case Messages.MAPPING_FORWARD_3D_START_STOP:
                    case Messages.MAPPING_FORWARD_3D_STOPPED:
                    case Messages.MAPPING_BACKWARD_3D_STOPPED:
                        MeasurementStopped?.Invoke(currentUser);
                        break;
                    case Messages.MAPPING_BACKWARD_3D_CALIBRATION_END:
                        {
                            // The angle must be boxed as a double. An int or float argument fails
                            // the pattern match and is logged as missing.
                            if (args != null && args.Length > 0 && args[0] is double angle)
                            {
                                CalibrationEnd?.Invoke(angle);
                            }
                            else
                            {
                                _logger.Error("3D measurement received RauschCalibrationEnd message without required parameter: angle");
                            }
                        }
                        break;
                    case Messages.MAPPING_3D_DISTANCE_CHANGED:
                        {
                            if (args != null && args.Length > 0 && args[0] is double distance)
                            {
                                DistanceChanged?.Invoke(distance);
                            }
                            else
                            {
                                _logger.Error("3D measurement received DistanceChanged message without required parameter: distance");
                            }
                        }
                        break;
                    case Messages.WCUI_SELECTION_CHANGED:
                        {
                            if (args != null && args.Length > 0)
                            {
                                var node = args[0] as NODE;
                                if (node != null)
                                {
                                    RaiseNodeChanged(node);
                                }
                            }
                        }
                        break;
                    case Messages.WCUI_SELECTION_CHANGED_ARCGIS:
                        {
                            // The section is taken from the active form, not from the message. If
                            // the form's main object is not a SECTION, or there is no active form,
                            // this becomes null and subscribers get a null section.
                            this.section = WCProject.CurrentProject.GetActiveForm()?.CurrentMainObject as SECTION;
                            RaiseSectionChanged(this.section, GetDownstreamNode(this.section));
                        }
                        break;
                    case Messages.WCUI_UPDATE_OBJECT_DATAGRIDVIEW:
                        {
                            // The changed entities are expected at index 2. Nodes are raised
                            // before measurements, and every SECMES is reported through
                            // MeasurementAdded, even when the grid update was an edit.
                            if (args != null && args.Length > 2 && args[2] is System.Collections.Generic.IEnumerable<System.Data.Entity.Core.Objects.DataClasses.EntityObject> objects)
                            {
                                foreach (var node in objects.OfType<NODE>())
                                {
                                    RaiseNodeChanged(node);
                                }
                                foreach (var measurement in objects.OfType<SECMES>())
                                {
                                    RaiseSectionMeasurementAdded(measurement);
                                }
                            }

                        }
                        break;
                    default:
                        handled = false;
                        break;
                }

                if (handled)
                {
                    this._logger.Debug($"OnNewMessage. {message}");
                }
            }
            catch (Exception ex)
            {
                _logger.Exception(ex);
            }
        }

        /// <summary>
        /// Looks up the NODE whose OBJ_PK equals the section's OBJ_ToNode_REF. Returns null when
        /// the section is null, has no to-node reference, or no node matches.
        /// </summary>
        private NODE GetDownstreamNode(SECTION section)
        {
            if (section?.OBJ_ToNode_REF.HasValue == true)
            {
                return WCProject.CurrentProject.UserDatabase.ExecuteFunc(ctx => ctx.NODE.FirstOrDefault(x => x.OBJ_PK == section.OBJ_ToNode_REF));
            }
            return null;
        }

        /// <summary>
        /// StartCalibration, CancelCalibration, Start3DMeasurement and Stop3DMeasurement broadcast
        /// messages that OnNewMessage does not handle, so this handler never reacts to its own
        /// broadcasts.
        /// </summary>
        public void StartCalibration()
        {
            Messaging.SpreadMessage(this, Messages.MAPPING_3D_START_CALIBRATION);
        }

        public void CancelCalibration()
        {
            Messaging.SpreadMessage(this, Messages.MAPPING_3D_CANCEL_CALIBRATION);
        }

        private readonly Publish publishMethod;
        /// <summary>
        /// Publishes a SelectDirection command for the current project, carrying Angle, NodeId and
        /// Position as XML attributes. A null position is passed on to WriteAttribute as is.
        /// Nothing is sent if the Publish delegate given at construction is null.
        /// </summary>
        public void SelectDirection(double angle, Guid nodePk, string? position = null)
        {
            XMLMessage message = XMLMessage.ForTagAttributes("", "", null,
                XMLMessage.ForAttribute()
                    .WriteAttribute("Angle", angle),
                XMLMessage.ForAttribute()
                    .WriteAttribute("NodeId", nodePk),
                XMLMessage.ForAttribute()
                    .WriteAttribute("Position", position));
            this.publishMethod?.Invoke(WCProject.CurrentProject.ThisProject.PRJ_PK.ToString(), "SelectDirection", null, message.ToString());
        }

        public void Start3DMeasurement()
        {
            Messaging.SpreadMessage(this, Messages.MAPPING_3D_START);
        }

        public void Stop3DMeasurement()
        {
            Messaging.SpreadMessage(this, Messages.MAPPING_3D_STOP);
        }

        /// <summary>
        /// A call with only a Guid binds to this overload, not the one with an optional args
        /// parameter. Here the measurement PK is written as the value of an attribute named
        /// APPLYMEASUREMENTSHAPETOSECTION.
        /// </summary>
        public void SelectMeasurementAsSectionShape(Guid measurementPk)
        {
            XMLMessage message = XMLMessage.ForTagAttributes("", "",
                null,
                XMLMessage.ForAttribute().WriteAttribute("APPLYMEASUREMENTSHAPETOSECTION",
                    measurementPk));

            this.publishMethod?.Invoke(WCProject.CurrentProject.ThisProject.PRJ_PK.ToString(), "POSTPROCESSING", "APPLYMEASUREMENTSHAPETOSECTION", message.ToString());
        }

        /// <summary>
        /// This overload instead uses APPLYMEASUREMENTSHAPETOSECTION as the tag name and stores the
        /// PK under the key measurementPk. The two optional flags are added only when they have a
        /// value. For example, UpperNodeConfirmed = true with IsAbandoned unset yields
        /// measurementPk plus UpperNodeConfirmed = "True" and no InspectionAbandoned entry.
        /// </summary>
        public void SelectMeasurementAsSectionShape(Guid measurementPk, SelectMeasurementAsSectionShapeArgs? args = null)
        {
            var dict = new System.Collections.Generic.Dictionary<string, object>();
            dict.Add("measurementPk", measurementPk);
            if (args != null)
            {
                if (args.UpperNodeConfirmed.HasValue)
                {
                    var value = args.UpperNodeConfirmed.Value.ToString();
                    dict.Add(_upperNodeConfirmedAttributeName, value);
                }
            }
            if (args != null)
            {
                if (args.IsAbandoned.HasValue)
                {                    
                    var value = args.IsAbandoned.Value.ToString();
                    dict.Add(_inspectionAbandonedAttributeName, value);
                }
            }
            XMLMessage message = XMLMessage.ForTagAttributes(null, "APPLYMEASUREMENTSHAPETOSECTION", dict);

            this.publishMethod?.Invoke(WCProject.CurrentProject.ThisProject.PRJ_PK.ToString(), "POSTPROCESSING", "APPLYMEASUREMENTSHAPETOSECTION", message.ToString());
        }

        /// <summary>
        /// Sends a SelectDirectionEnd command with no subcommand and no payload.
        /// </summary>
        public void StopSelectingDirection()
        {
            this.publishMethod?.Invoke(WCProject.CurrentProject.ThisProject.PRJ_PK.ToString(), "SelectDirectionEnd", null, null);
        }

        /// <summary>
        /// Stores the arguments before flipping the toggle, so the callback raises with these
        /// values. Each call flips the toggle to the opposite state, and both states raise the
        /// event, so every call leads to a raise with whatever is stored when the callback runs.
        /// </summary>
        public void RaiseSectionChanged(SECTION section, NODE downstreamNode = null)
        {
            if (this.SectionAntiBlinkToggle != null)
            {
                this.section = section;
                this.downstreamNode = downstreamNode;

                if (this.SectionAntiBlinkToggle.IsTurnedOn())
                {
                    this.SectionAntiBlinkToggle.SwitchOff();
                }
                else
                {
                    this.SectionAntiBlinkToggle.SwitchOn();
                }
            }
        }

        /// <summary>
        /// Falls back to looking up the to-node when no downstream node was supplied. Lookup and
        /// subscriber exceptions are logged instead of propagating into the toggle.
        /// </summary>
        private void RaiseSectionChangedInternal(SECTION section, NODE downstreamNode = null)
        {
            try
            {
                if (downstreamNode == null && section?.OBJ_ToNode_REF != null)
                {
                    downstreamNode = WCProject.CurrentProject.UserDatabase.ExecuteFunc(ctx => ctx.NODE.FirstOrDefault(x => x.OBJ_PK == section.OBJ_ToNode_REF.Value));
                }
                // When section is null the event is raised with null, so subscribers learn of the
                // deselection.
                SectionChanged?.Invoke(section?.ToSection3DMeasurement(downstreamNode));
            }
            catch (Exception ex)
            {
                _logger.Exception(ex);
            }
        }

        /// <summary>
        /// Same store-then-flip pattern as RaiseSectionChanged. A null secInsp reaches subscribers
        /// as a null inspection.
        /// </summary>
        public void RaiseInspectionChanged(SECINSP secInsp)
        {
            try
            {
                if (this.InspectionAntiBlinkToggle != null)
                {
                    this.lastInspection = secInsp;

                    if (this.InspectionAntiBlinkToggle.IsTurnedOn())
                    {
                        this.InspectionAntiBlinkToggle.SwitchOff();
                    }
                    else
                    {
                        this.InspectionAntiBlinkToggle.SwitchOn();
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Exception(ex);
            }
        }

        public void RaiseObservationChanged(SECOBS secObs)
        {
            try
            {
                ObservationChanged?.Invoke(secObs.ToObservation3DMeasurement());
            }
            catch (Exception ex)
            {
                _logger.Exception(ex);
            }
        }

        /// <summary>
        /// Nodes of type "CON" are treated as laterals. Because &amp;&amp; short-circuits, the
        /// database query runs only for such nodes. The second flag is true only if some
        /// non-deleted SECOBS has OBS_Entry_REF equal to this node's PK. A null node throws on the
        /// OBJ_Type access, which is only logged, so no event is raised.
        /// </summary>
        public void RaiseNodeChanged(NODE? node)
        {
            try
            {
                bool lateral = node.OBJ_Type == "CON";
                NodeChanged?.Invoke(node.ToNode3DMeasurement(templateProvider, lateral && WCProject.CurrentProject.UserDatabase.ExecuteFunc(dbcontext => dbcontext.SECOBS.Any(x => x.OBS_Deleted == null && x.OBS_Entry_REF == node.OBJ_PK)), lateral));
            }
            catch (Exception ex)
            {
                _logger.Exception(ex);
            }
        }

        /// <summary>
        /// Sends PlotNode with the node's PK as NodeId. PromptUserToShiftNodeInMap builds the same
        /// payload under the ShiftNode command.
        /// </summary>
        public void PromptUserToDrawNodeInMap(Guid endNode)
        {
            XMLMessage message = XMLMessage.ForTagAttributes("", "", null,
                XMLMessage.ForAttribute()
                    .WriteAttribute("NodeId", endNode));
            this.publishMethod?.Invoke(WCProject.CurrentProject.ThisProject.PRJ_PK.ToString(), "PlotNode", null, message.ToString());
        }

        public void PromptUserToShiftNodeInMap(Guid endNode)
        {
            XMLMessage message = XMLMessage.ForTagAttributes("", "", null,
                XMLMessage.ForAttribute()
                    .WriteAttribute("NodeId", endNode));
            this.publishMethod?.Invoke(WCProject.CurrentProject.ThisProject.PRJ_PK.ToString(), "ShiftNode", null, message.ToString());
        }

        /// <summary>
        /// Builds the event payload from the SECMES. The forward flag uses a case-sensitive
        /// comparison, so a method of "Forward" yields false. A missing start node or inspection
        /// reference becomes Guid.Empty.
        /// </summary>
        public void RaiseSectionMeasurementAdded(SECMES secmes)
        {
            try
            {
                MeasurementAdded?.Invoke(new TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D(_logger, secmes.MES_Method == "forward", secmes.V_MES_StartNode_REF ?? Guid.Empty, false) { PK = secmes.MES_PK, InspectionFk = secmes.MES_Inspection_FK ?? Guid.Empty });
            }
            catch (Exception ex)
            {
                _logger.Exception(ex);
            }
        }

        /// <summary>
        /// Builds the same payload as RaiseSectionMeasurementAdded, but raises MeasurementDeleted
        /// instead.
        /// </summary>
        public void RaiseSectionMeasurementDeleted(SECMES secmes)
        {
            try
            {
                MeasurementDeleted?.Invoke(new TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D(_logger, secmes.MES_Method == "forward", secmes.V_MES_StartNode_REF ?? Guid.Empty, false) { PK = secmes.MES_PK, InspectionFk = secmes.MES_Inspection_FK ?? Guid.Empty });
            }
            catch (Exception ex)
            {
                _logger.Exception(ex);
            }
        }

        #endregion
    }
}

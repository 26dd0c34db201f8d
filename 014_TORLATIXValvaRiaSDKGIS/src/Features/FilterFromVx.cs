/*
 * Collects the GIS objects matching the rows currently visible in a filtered grid, asking for them
 * over the message broker and answering with a task. GetFilteredData subscribes a one-shot handler
 * to ReceivedVisibleRowKeys, sends a "getVisibleRowKeys" request, and completes the task when the
 * reply arrives. The reply's active tab picks the expansion: sections, laterals or nodes are
 * matched by key, then their inspections, observations, end nodes and related pipes are added. All
 * expansion helpers write into one shared HashSet, so each object appears once whatever path
 * reaches it. A static flag allows only one outstanding request at a time.
 */
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.Abstraction;
using TORLATIX.ValvaRia.MQ.Model;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TORLATIX.ValvaRia.SDK.GIS.Features
{
    internal class FilterFromVx
    {
        /// <summary>
        /// Static, so it is shared by every caller: it is set while a request awaits its reply and
        /// cleared by the reply handler, so until a reply arrives every later call returns null.
        /// </summary>
        static bool _dataRequested = false;
        internal static Task<FilterFromVxResult> GetFilteredData(VxConnector vxConnector, IMessageCommunicationService broker, GisData gisData)
        {
            //if message request is confirmed and we have not received data till now we skip this request
            if (_dataRequested)
            {
                // Callers get null here, not a task, so they must check the return value before
                // awaiting it.
                return null;
            }
            _dataRequested = true;
            TaskCompletionSource<FilterFromVxResult> filterFromVxTaskCompletionSource = new TaskCompletionSource<FilterFromVxResult>();

            // Declared as null first so the lambda can refer to itself and unsubscribe.
            EventHandler<ReceivedVisibleRowKeysEventArgs> handler = null;
            handler = (sender, e) =>
            {
                // Unsubscribing first makes the handler run for one reply only; a second reply
                // does not reach this closure.
                broker.ReceivedVisibleRowKeys -= handler;
                _dataRequested = false;
                filterFromVxTaskCompletionSource.TrySetResult(GetFilteredItems(e, gisData));
                // Clears the captured reference once the result is set, so the closure no longer
                // holds the completion source.
                filterFromVxTaskCompletionSource = null;
            };
            // Subscribed before the request is sent, so a reply that arrives at once is not
            // missed.
            broker.ReceivedVisibleRowKeys += handler;

            broker.SendMQRequest("getVisibleRowKeys");
            return filterFromVxTaskCompletionSource.Task;
        }
        private static FilterFromVxResult GetFilteredItems(ReceivedVisibleRowKeysEventArgs e, GisData gisData)
        {
            var result = new FilterFromVxResult();

            // With no active filter, the result is returned as constructed, without setting
            // IsFilterActive or FilteredItems.
            if (!e.IsFilterActive)
            {
                return result;
            }
            result.IsFilterActive = true;
            // A tab other than these three leaves IsFilterActive true but FilteredItems unset.
            switch (e.ActiveTab)
            {
                case "SEC":
                    result.FilteredItems = GetFilteredBySectionKeys(e.Keys, gisData);
                    break;
                case "LAT":
                    result.FilteredItems = GetFilteredByLateralKeys(e.Keys, gisData);
                    break;
                case "NOD":
                    result.FilteredItems = GetFilteredByNodeKeys(e.Keys, gisData);
                    break;
            }
            return result;
        }

        private static IEnumerable<IGisObject> GetFilteredBySectionKeys(IEnumerable<string> keys, GisData gisData)
        {
            var filtered = new HashSet<IGisObject>();
            var sectionKeys = new HashSet<string>(keys);

            // Only keys naming a section that is of section type count; keys of laterals or
            // unknown keys are skipped.
            var sections = gisData.GetGisObjects(EntityType.Section)
            .Where(x => sectionKeys.Contains(x.Key) && ((Section)x).IsSectionType)
            .Cast<Section>();
            foreach (var section in sections)
            {
                filtered.Add(section);
                AddPipeInspectionsData(section, gisData, filtered);
                AddConnectedNodes(section, gisData, filtered);
                // Unlike the lateral and node paths, a section also pulls in its laterals,
                // recursively.
                AddLaterals(section, gisData, filtered);
            }
            return filtered;
        }
        //if we select LAT it will show lat, related section 
        private static IEnumerable<IGisObject> GetFilteredByLateralKeys(IEnumerable<string> keys, GisData gisData)
        {
            var filtered = new HashSet<IGisObject>();
            var lateralKeys = new HashSet<string>(keys);

            // The same Section entity type is searched, but only objects of lateral type are kept.
            var laterals = gisData.GetGisObjects(EntityType.Section)
                .Where(x => lateralKeys.Contains(x.Key) && ((Section)x).IsLateralType)
                .Cast<Section>();
            foreach (var lateral in laterals)
            {
                filtered.Add(lateral);
                AddPipeInspectionsData(lateral, gisData, filtered);
                AddConnectedNodes(lateral, gisData, filtered);
                //for LAT we add its parent section
                if (lateral.ParentSection != null)
                {
                    // Only the parent's inspections and end nodes are added, not the parent's
                    // other laterals.
                    filtered.Add(lateral.ParentSection);
                    AddPipeInspectionsData(lateral.ParentSection, gisData, filtered);
                    AddConnectedNodes(lateral.ParentSection, gisData, filtered);
                }
            }
            return filtered;
        }
        private static IEnumerable<IGisObject> GetFilteredByNodeKeys(IEnumerable<string> keys, GisData gisData)
        {
            var filtered = new HashSet<IGisObject>();
            var nodeKeys = new HashSet<string>(keys);

            // Every node whose key is listed is matched, with no further type check.
            var nodes = gisData.GetGisObjects(EntityType.Node)
            .Where(x => nodeKeys.Contains(x.Key))
            .Cast<Node>();
            foreach (var node in nodes)
            {
                filtered.Add(node);
                AddNodeInspectionsData(node, gisData, filtered);
                // Adds the pipes touching the node, but not the nodes at their far ends.
                AddNodePipes(node, gisData, filtered);
            }
            return filtered;
        }
        private static void AddConnectedNodes(Section pipe, GisData gisData, HashSet<IGisObject> filtered)
        {
            // A reference that resolves to nothing or to a non-Node object is skipped without
            // error.
            if ((gisData.GetGisObject(pipe.FromNodeReference, EntityType.Node) as Node) is Node fromNode)
            {
                filtered.Add(fromNode);
                AddNodeInspectionsData(fromNode, gisData, filtered);
            }
            if ((gisData.GetGisObject(pipe.ToNodeReference, EntityType.Node) as Node) is Node toNode)
            {
                filtered.Add(toNode);
                AddNodeInspectionsData(toNode, gisData, filtered);
            }
        }
        private static void AddNodePipes(Node node, GisData gisData, HashSet<IGisObject> filtered)
        {
            var pipes = gisData.GetNodeSections(node.Id);
            foreach (var pipe in pipes)
            {
                filtered.Add(pipe);
                AddPipeInspectionsData(pipe, gisData, filtered);
            }
        }
        private static void AddLaterals(Section section, GisData gisData, HashSet<IGisObject> filtered)
        {
            var laterals = gisData.GetSectionLaterals(section.Id);
            foreach (var lateral in laterals)
            {
                // Skips laterals already collected, so the recursion visits each lateral once even
                // if they refer to each other.
                if (!filtered.Contains(lateral))
                {
                    filtered.Add(lateral);
                    AddPipeInspectionsData(lateral, gisData, filtered);
                    AddConnectedNodes(lateral, gisData, filtered);
                    AddLaterals(lateral, gisData, filtered);
                }
            }
        }
        private static void AddNodeInspectionsData(Node node, GisData gisData, HashSet<IGisObject> filtered)
        {
            // Each inspection is added together with every node observation stored under that
            // inspection's id.
            var inspections = node.Inspections;
            foreach (var inspection in inspections)
            {
                filtered.Add(inspection);
                var observations = gisData.GetGisObjects(EntityType.NodeObservation, inspection.Id);
                foreach (var observation in observations)
                {
                    filtered.Add(observation);
                }
            }
        }
        private static void AddPipeInspectionsData(Section section, GisData gisData, HashSet<IGisObject> filtered)
        {
            // Same as for nodes, but observations are looked up as section observations.
            var inspections = section.Inspections;
            foreach (var inspection in inspections)
            {
                filtered.Add(inspection);
                var observations = gisData.GetGisObjects(EntityType.SectionObservation, inspection.Id);
                foreach (var observation in observations)
                {
                    filtered.Add(observation);
                }
            }
        }
    }
}

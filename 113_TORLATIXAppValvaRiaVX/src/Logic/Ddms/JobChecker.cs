/*
 * Finds one job for each section, lateral and node of the current project and writes it onto all
 * of that asset's non-deleted inspections with batched SQL updates. LoadData reads every
 * asset/inspection pair into in-memory Section and Node objects. For each asset it records a
 * flagged default job and whether its inspections disagree or lack a job. The resolvers run in a
 * fixed order (sections, laterals, nodes) because each later step borrows the earlier results
 * through ResolvedJobId. Each resolver proposes jobs, lets the user confirm or cancel, and for
 * sections and laterals asks through a dialog for any still unresolved; a cancel stops the
 * remaining steps. Successful writes add up in _updatedCount, which decides the return value and
 * the closing message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Ddms
{
    /// <summary>
    /// This class checks if every section, lateral and node of the project has a valid job assigned.
    /// If not, it shows a dialog to select/assign the job.
    /// </summary>
    internal class JobChecker
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Ddms.JobChecker";
        /// <summary>
        /// Nodes by primary key; only nodes with at least one non-deleted inspection are loaded.
        /// </summary>
        private Dictionary<Guid, Node> _nodes = new Dictionary<Guid, Node>();
        private Dictionary<Guid, Section> _sections = new Dictionary<Guid, Section>();
        private Dictionary<Guid, Section> _laterals = new Dictionary<Guid, Section>();
        /// <summary>
        /// Sections and laterals together, keyed by OBJ_Key, so a connection node's
        /// ConnectionSectionKey can be followed to its section.
        /// </summary>
        private Dictionary<string, Section> _secLatByKey = new Dictionary<string, Section>();
        /// <summary>
        /// For each node id, the sections and laterals that start or end there, filled by
        /// AddSectionNodeReference.
        /// </summary>
        private Dictionary<Guid, List<Section>> _nodeSections =
            new Dictionary<Guid, List<Section>>();

        /// <summary>
        /// Running total of assets written by UpdateInspectionsJobs during this instance's
        /// lifetime.
        /// </summary>
        private int _updatedCount = 0;
        /// <summary>
        /// Set when the user cancels a prompt or dialog; read again after ExecuteAction returns to
        /// show the abort message.
        /// </summary>
        private bool _aborted = false;

        /// <summary>
        /// Ensures all sections, laterals and nodes of the current project have a job assigned.
        /// </summary>
        /// <returns>true if assets were updated</returns>
        public bool CheckJobs()
        {
            // When no project is open the action never runs, nothing is counted and the method
            // returns false.
            WCProject.CurrentProject?.UserDatabase.ExecuteAction((WCUSEREntities dbContext) =>
            {
                LoadData(dbContext);

                // The || short-circuits skip later steps once one is cancelled; the order matters
                // because laterals read section jobs and nodes read both.
                _aborted = !ResolveSectionJobs(dbContext);
                _aborted = _aborted || !ResolveLateralsJobs(dbContext);
                _aborted = _aborted || !ResolveNodesJobs(dbContext);

                if (!_aborted)
                {
                    string message;
                    if (_updatedCount == 0)
                        message = Translation.Txt(CLASS_NAME, "JobChecker_NothingToUpdate",
                            "All jobs are correctly assigned. Nothing updated.");
                    else
                        message = Translation.Txt(CLASS_NAME, "JobChecker_NAssetsUpdated",
                            "All jobs are correctly assigned.\n{0} assets updated.", _updatedCount);
                    VXMessageBox.Show(message);
                }
            });

            if (_aborted)
            {
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "JobChecker_AbortedNAssetsUpdated",
                    "Operation aborted. \n{0} assets updated before abort.", _updatedCount));
            }

            // Also true after an abort if some writes happened before the cancel.
            return _updatedCount > 0;
        }

        /// <summary>
        /// Picks a job for each section that needs one, in this priority: its own flagged default
        /// job, then the default job of its from node, then that of its to node. Sections with a
        /// proposal are written after one OK/Cancel prompt, and the rest go to the job dialog.
        /// Returns false if the user cancels either step.
        /// </summary>
        private bool ResolveSectionJobs(WCUSEREntities dbContext)
        {
            foreach (Section section in _sections.Values)
            {
                // Sections whose inspections already agree on one non-empty job are left as they
                // are.
                if (!section.UpdateNeeded) continue;

                if (section.DefaultJob != Guid.Empty)
                {
                    section.JobToSet = section.DefaultJob;
                    continue;
                }

                if (_nodes.TryGetValue(section.FromNodeId, out Node node) && node.DefaultJob != Guid.Empty)
                {
                    section.JobToSet = node.DefaultJob;
                    continue;
                }

                if (_nodes.TryGetValue(section.ToNodeId, out node) && node.DefaultJob != Guid.Empty)
                {
                    section.JobToSet = node.DefaultJob;
                }
            }

            // Setting JobToSet does not clear UpdateNeeded here, because these sections entered
            // the loop only because their inspections disagree or lack a job.
            List<Section> assetsToUpdate = _sections.Values.Where(x => x.UpdateNeeded && x.JobToSet != Guid.Empty).ToList();
            if (assetsToUpdate.Count > 0)
            {
                List<KeyValuePair<Guid, Guid>> sectionsToUpdateInspections =
                    assetsToUpdate.Select(x => new KeyValuePair<Guid, Guid>(x.Id, x.JobToSet)).ToList();

                if (!UpdateInspectionsJobs(dbContext, sectionsToUpdateInspections, "SEC", true))
                    return false;

                // Marking Updated turns UpdateNeeded off, so the next query finds only sections
                // that got no proposal.
                assetsToUpdate.ForEach(x => x.Updated = true);
            }

            assetsToUpdate = null;

            List<Section> assetsToAskForJob = _sections.Values.Where(x => x.UpdateNeeded).ToList();
            if (assetsToAskForJob.Count > 0)
            {
                if (!AskForJobIdAndUpdateJobRef(dbContext, assetsToAskForJob, "SEC"))
                    return false;

                // Once Updated, ResolvedJobId falls back to JobToSet or LastCheckedJobId instead
                // of Guid.Empty for laterals and nodes that inherit from these.
                assetsToAskForJob.ForEach(x => x.Updated = true);
            }

            return true;
        }

        /// <summary>
        /// Same three phases as ResolveSectionJobs, with a longer chain of sources: the lateral's
        /// default job, then its parent's resolved job, then its to node (via
        /// GetConnectorNodeParentJob for a connection node), then its from node's default job. It
        /// must run after ResolveSectionJobs so that parents that are sections already carry their
        /// final job.
        /// </summary>
        private bool ResolveLateralsJobs(WCUSEREntities dbContext)
        {
            foreach (Section section in _laterals.Values)
            {
                // As for sections, a lateral with one consistent stored job keeps it; child
                // laterals and connection nodes inherit that job through ResolvedJobId.
                if (!section.UpdateNeeded) continue;

                if (section.DefaultJob != Guid.Empty)
                {
                    section.JobToSet = section.DefaultJob;
                    continue;
                }

                // A parent lateral still needing an update supplies a job only if it was resolved earlier in this loop.
                // The dictionary order decides that, so a child seen before its parent misses the
                // parent's job.
                if (section.ParentId != Guid.Empty &&
                    (_sections.TryGetValue(section.ParentId, out Section parentAsset) || _laterals.TryGetValue(section.ParentId, out parentAsset))
                     && parentAsset.ResolvedJobId != Guid.Empty)
                {
                    section.JobToSet = parentAsset.ResolvedJobId;
                    continue;
                }

                // For a non-connection to node only its flagged default job counts; an empty
                // result falls through to the from node.
                if (_nodes.TryGetValue(section.ToNodeId, out Node node))
                {
                    section.JobToSet = node.IsConnection ? GetConnectorNodeParentJob(node) : node.DefaultJob;
                    if (section.JobToSet != Guid.Empty) continue;
                }

                if (_nodes.TryGetValue(section.FromNodeId, out node) && node.DefaultJob != Guid.Empty)
                    section.JobToSet = node.DefaultJob;
            }

            List<Section> assetsToUpdate = _laterals.Values.Where(x => x.UpdateNeeded && x.JobToSet != Guid.Empty).ToList();
            if (assetsToUpdate.Count > 0)
            {
                List<KeyValuePair<Guid, Guid>> sectionsToUpdateInspections =
                    assetsToUpdate.Select(x => new KeyValuePair<Guid, Guid>(x.Id, x.JobToSet)).ToList();

                if (!UpdateInspectionsJobs(dbContext, sectionsToUpdateInspections, "LAT", true))
                    return false;

                assetsToUpdate.ForEach(x => x.Updated = true);
            }

            assetsToUpdate = null;

            List<Section> assetsToAskForJob = _laterals.Values.Where(x => x.UpdateNeeded).ToList();
            if (assetsToAskForJob.Count > 0)
            {
                if (!AskForJobIdAndUpdateJobRef(dbContext, assetsToAskForJob, "LAT"))
                    return false;

                assetsToAskForJob.ForEach(x => x.Updated = true);
            }

            return true;
        }

        /// <summary>
        /// Unlike the section steps, every node gets a proposal, even one already consistent, and
        /// nodes left without a job are neither counted in the prompt nor shown in a dialog. The
        /// sources are, in order: the node's default job, the resolved job of the section named by
        /// ConnectionSectionKey for a connection node, then the first attached section or lateral
        /// with a resolved job.
        /// </summary>
        private bool ResolveNodesJobs(WCUSEREntities dbContext)
        {
            foreach (Node node in _nodes.Values)
            {
                if (node.DefaultJob != Guid.Empty)
                {
                    node.JobToSet = node.DefaultJob;
                    continue;
                }

                // If the key is blank, unknown, or its section has no resolved job, the search
                // continues with the attached sections below.
                if (node.IsConnection && !string.IsNullOrWhiteSpace(node.ConnectionSectionKey))
                {
                    if (_secLatByKey.TryGetValue(node.ConnectionSectionKey, out Section section) && section.ResolvedJobId != Guid.Empty)
                    {
                        node.JobToSet = section.ResolvedJobId;
                        continue;
                    }
                }

                if (_nodeSections.TryGetValue(node.Id, out List<Section> sections))
                {
                    // The first match in load order wins; with no attached resolved job, JobToSet
                    // becomes Guid.Empty and the node is skipped below.
                    node.JobToSet = sections.FirstOrDefault(x => x.ResolvedJobId != Guid.Empty)?.ResolvedJobId ?? Guid.Empty;
                }
            }

            // A node consistently on job A with JobToSet A is skipped, while one whose JobToSet is
            // B is rewritten to B.
            List<Node> assetsToUpdate = _nodes.Values
                .Where(x => x.UpdateNeeded && x.JobToSet != Guid.Empty)
                .ToList();

            if (assetsToUpdate.Count > 0)
            {
                List<KeyValuePair<Guid, Guid>> sectionsToUpdateInspections =
                    assetsToUpdate.Select(x => new KeyValuePair<Guid, Guid>(x.Id, x.JobToSet)).ToList();

                // Node has no Updated flag, and nothing in this class reads node state after this
                // step.
                if (!UpdateInspectionsJobs(dbContext, sectionsToUpdateInspections, "NOD", true))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Follows connection nodes through the sections their ConnectionSectionKey names. A
        /// section without a parent yields its ResolvedJobId; otherwise the search moves on to that
        /// section's to node. Calls at levels 0 to 4 are evaluated and level 5 returns Guid.Empty,
        /// which also ends any loop of keys. A non-connection node, an unknown key or a missing to
        /// node yields Guid.Empty.
        /// </summary>
        private Guid GetConnectorNodeParentJob(Node node, int level = 0)
        {
            if (level >= 5) return Guid.Empty;
            if (node.IsConnection && !string.IsNullOrWhiteSpace(node.ConnectionSectionKey) &&
                    _secLatByKey.TryGetValue(node.ConnectionSectionKey, out Section section))
            {
                if (section.ParentId == Guid.Empty)
                    return section.ResolvedJobId;
                else if(_nodes.TryGetValue(section.ToNodeId, out Node childNode))
                    return GetConnectorNodeParentJob(childNode, ++level);
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Reads one row per non-deleted asset/inspection pair through inner joins, so assets
        /// without a live inspection are never loaded. Nodes must be loaded first only in the sense
        /// that both sets are complete before any resolver runs.
        /// </summary>
        private void LoadData(WCUSEREntities dbContext)
        {
            var nodes = dbContext.NODE.Join(dbContext.NODINSP,
                node => node.OBJ_PK, insp => insp.INS_Node_FK, (node, insp) => new { node, insp })
                .Where(x => x.node.OBJ_Deleted == null && x.insp.INS_Deleted == null)
                .Select(x => new { x.node.OBJ_PK, x.node.OBJ_Key, x.node.OBJ_Type, x.node.OBJ_Spare10, x.insp.INS_Control, x.insp.INS_Job_FK });

            // The first row of a node creates it; every row then passes its job to
            // LastCheckedJobId, which flags the node when two consecutive rows differ. For
            // example, jobs A, A, B flag it on the third row.
            foreach(var nodeResult in nodes)
            {
                if (!_nodes.TryGetValue(nodeResult.OBJ_PK, out Node node))
                {
                    // OBJ_Spare10 is used as the connection section key, later looked up in
                    // _secLatByKey.
                    node = new Node(nodeResult.OBJ_PK, nodeResult.OBJ_Key, nodeResult.OBJ_Type == "CON", 
                        nodeResult.INS_Job_FK ?? Guid.Empty, nodeResult.OBJ_Spare10);
                    _nodes[node.Id] = node;
                }
                // A row with the 1024 bit of INS_Control set and a job sets DefaultJob; if several
                // such rows exist, the last one read wins.
                if (nodeResult.INS_Control.HasValue && (nodeResult.INS_Control & 1024) == 1024)
                {
                    if (nodeResult.INS_Job_FK.HasValue)
                    {
                        node.DefaultJob = nodeResult.INS_Job_FK.Value;
                    }
                }
                node.LastCheckedJobId = nodeResult.INS_Job_FK ?? Guid.Empty;
            }

            var sections = dbContext.SECTION.Join(dbContext.SECINSP,
                section => section.OBJ_PK, insp => insp.INS_Section_FK, (section, insp) => new { section, insp })
                .Where(x => x.section.OBJ_Deleted == null && x.insp.INS_Deleted == null)
                .Select(x => new { x.section.OBJ_PK, x.section.OBJ_Key, x.section.OBJ_Type, x.section.OBJ_Section_REF,
                    x.section.OBJ_FromNode_REF, x.section.OBJ_ToNode_REF, x.insp.INS_Control, x.insp.INS_Job_FK });

            foreach (var sectionResult in sections)
            {
                // Rows are grouped by OBJ_Key rather than OBJ_PK, and the first row's OBJ_Type
                // alone decides whether the asset is stored as a lateral or a section.
                if (!_secLatByKey.TryGetValue(sectionResult.OBJ_Key, out Section section))
                {
                    section = new Section(sectionResult.OBJ_PK, sectionResult.OBJ_Key,
                        sectionResult.INS_Job_FK ?? Guid.Empty, sectionResult.OBJ_Section_REF ?? Guid.Empty,
                        sectionResult.OBJ_FromNode_REF ?? Guid.Empty, sectionResult.OBJ_ToNode_REF ?? Guid.Empty);
                    _secLatByKey[section.Key] = section;
                    if (sectionResult.OBJ_Type == "LAT")
                        _laterals[section.Id] = section;
                    else
                        _sections[section.Id] = section;

                    // Called only when the object is created, so each asset is listed once per end
                    // node.
                    AddSectionNodeReference(section);
                }
                if (sectionResult.INS_Control.HasValue && (sectionResult.INS_Control & 1024) == 1024)
                {
                    if (sectionResult.INS_Job_FK.HasValue)
                    {
                        section.DefaultJob = sectionResult.INS_Job_FK.Value;
                    }
                }
                section.LastCheckedJobId = sectionResult.INS_Job_FK ?? Guid.Empty;
            }
        }

        /// <summary>
        /// Offers the non-deleted jobs of type TVI, as JOB_PK to JOB_Key, in a modal dialog over
        /// the listed assets, then writes each asset's JobToSet without a further prompt. The
        /// values written are read from JobToSet after the dialog closes. Returns false only when
        /// the dialog is cancelled; the write result is not checked because, without the prompt,
        /// UpdateInspectionsJobs always returns true.
        /// </summary>
        private bool AskForJobIdAndUpdateJobRef(WCUSEREntities dbContext, List<Section> assetsToAskForJob, string assetType)
        {
            var jobs = dbContext.JOB.Where(job => job.JOB_Deleted == null && job.JOB_Type == "TVI")
                .ToDictionary(x => x.JOB_PK, x => x.JOB_Key);

            using (SelectJobForSectionsDialog jobSelection = new SelectJobForSectionsDialog())
            {
                jobSelection.UpdateTranslations(assetType);
                jobSelection.SetModel(assetsToAskForJob, jobs);
                if (jobSelection.ShowDialog(Super.TheMainForm) == System.Windows.Forms.DialogResult.Cancel)
                    return false;
            }

            List<KeyValuePair<Guid, Guid>> sectionsToUpdateInspections =
                assetsToAskForJob.Select(x => new KeyValuePair<Guid, Guid>(x.Id, x.JobToSet)).ToList();

            UpdateInspectionsJobs(dbContext, sectionsToUpdateInspections, assetType, false);

            return true;
        }

        /// <summary>
        /// Writes each (asset id, job id) pair to every non-deleted inspection of that asset, in
        /// NODINSP for "NOD" and in SECINSP for any other type. With showMessage it first asks
        /// OK/Cancel, showing the pair count; Cancel returns false before anything is written. On
        /// success the pair count is added to _updatedCount.
        /// </summary>
        private bool UpdateInspectionsJobs(WCUSEREntities dbContext, List<KeyValuePair<Guid, Guid>> sectionsToUpdateInspectionsJobRef, 
            string assetType, bool showMessage)
        {
            if (showMessage)
            {
                string message;
                switch(assetType)
                {
                    case "NOD":
                        message = Translation.Txt(CLASS_NAME, "AutoUpdateNodeJobs", "{0} node jobs found for auto update",
                            sectionsToUpdateInspectionsJobRef.Count);
                        break;
                    case "LAT":
                        message = Translation.Txt(CLASS_NAME, "AutoUpdateLateralJobs", "{0} lateral jobs found for auto update",
                            sectionsToUpdateInspectionsJobRef.Count);
                        break;
                    default:
                        message = Translation.Txt(CLASS_NAME, "AutoUpdateSectionJobs", "{0} section jobs found for auto update",
                            sectionsToUpdateInspectionsJobRef.Count);
                        break;
                }

                if (VXMessageBox.Show(message, "",
                    System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                    return false;
            }

            // Pairs are sent 200 per command. sectionsUpdated advances by the full chunk size, so
            // 450 pairs run as 200, 200 and 50, and the loop stops when the counter reaches 600.
            int chunkSize = 200;
            int sectionsUpdated = 0;
            while (sectionsUpdated < sectionsToUpdateInspectionsJobRef.Count)
            {
                var chunk = sectionsToUpdateInspectionsJobRef.Skip(sectionsUpdated).Take(chunkSize);
                sectionsUpdated += chunkSize;

                StringBuilder builder = new StringBuilder(0);
                List<object> parameters = new List<object>();
                if (assetType == "NOD")
                {
                    foreach (KeyValuePair<Guid, Guid> updateRef in chunk)
                    {
                        // The tripled braces emit literal placeholders. The first pair in a chunk
                        // produces {0} for the job and {1} for the asset, the next {2} and {3}.
                        // Because parameters starts empty for each chunk, a full chunk uses
                        // indexes 0 to 399.
                        builder.AppendLine(string.Format("UPDATE NODINSP SET INS_Job_FK = {{{0}}} where INS_Node_FK = {{{1}}} AND INS_Deleted is null;",
                            parameters.Count, parameters.Count + 1));
                        // Added in the same order as the placeholders, job id then asset id, both
                        // as strings.
                        parameters.Add(updateRef.Value.ToString());
                        parameters.Add(updateRef.Key.ToString());
                    }
                }
                else
                {
                    foreach (KeyValuePair<Guid, Guid> updateRef in chunk)
                    {
                        builder.AppendLine(string.Format("UPDATE SECINSP SET INS_Job_FK = {{{0}}} where INS_Section_FK = {{{1}}} AND INS_Deleted is null;",
                            parameters.Count, parameters.Count + 1));
                        parameters.Add(updateRef.Value.ToString());
                        parameters.Add(updateRef.Key.ToString());
                    }
                }

                // One store command per chunk runs all of its UPDATE statements, with the
                // collected values bound to the numbered placeholders.
                dbContext.ExecuteStoreCommand(builder.ToString(), parameters.ToArray());
            }

            _updatedCount += sectionsToUpdateInspectionsJobRef.Count;

            return true;
        }


        /// <summary>
        /// Registers the section under each non-empty end node in _nodeSections, creating the list
        /// on first use; a section whose from and to nodes are the same is listed twice under that
        /// node.
        /// </summary>
        private void AddSectionNodeReference(Section section)
        {
            if (section.FromNodeId != Guid.Empty)
            {
                if (!_nodeSections.TryGetValue(section.FromNodeId, out List<Section> sections))
                {
                    sections = new List<Section>();
                    _nodeSections[section.FromNodeId] = sections;
                }
                sections.Add(section);
            }

            if (section.ToNodeId != Guid.Empty)
            {
                if (!_nodeSections.TryGetValue(section.ToNodeId, out List<Section> sections))
                {
                    sections = new List<Section>();
                    _nodeSections[section.ToNodeId] = sections;
                }
                sections.Add(section);
            }
        }

        /// <summary>
        /// Working state of one section or lateral during a run: the stored jobs read by LoadData
        /// and the job chosen for it.
        /// </summary>
        internal class Section
        {
            private Guid _lastCheckedJobId;
            /// <summary>
            /// Set once two loaded inspection rows carry different jobs, and never cleared.
            /// </summary>
            private bool _differentJobsAssigned = false;

            public Section(Guid id, string key, Guid jobId,
                Guid parentId, Guid fromNode, Guid toNode)
            {
                Id = id;
                Key = key;
                // Seeded directly into the field so that LoadData's LastCheckedJobId assignment
                // from the same first row does not flag a difference.
                _lastCheckedJobId = jobId;
                ParentId = parentId;
                FromNodeId = fromNode;
                ToNodeId = toNode;
            }

            public bool UpdateNeeded
            {
                get
                {
                    // True until the section is marked Updated, whenever its inspections disagree,
                    // have no job, or a chosen JobToSet differs from the stored job. For example,
                    // stored job A on all rows with JobToSet empty gives false.
                    return Updated == false &&
                        (_differentJobsAssigned || _lastCheckedJobId == Guid.Empty || (JobToSet != Guid.Empty && JobToSet != _lastCheckedJobId));
                }
            }

            public Guid ResolvedJobId
            {
                // The job that other assets inherit: the flagged default, else the chosen job,
                // else the stored job, but the stored job only when no update is pending. A
                // section with conflicting jobs and nothing chosen yields Guid.Empty.
                get { return DefaultJob != Guid.Empty ? DefaultJob : 
                        JobToSet != Guid.Empty ? JobToSet : UpdateNeeded ? Guid.Empty : LastCheckedJobId; }
            }

            public bool Updated { get; set; } = false;

            public Guid Id { get;set; }

            public bool Solved { get; set; }

            public string Key { get; set; }

            public Guid ParentId { get; set; }

            public Guid DefaultJob { get; set; }

            public Guid LastCheckedJobId
            {
                get
                {
                    return _lastCheckedJobId;
                }
                set
                {
                    // Comparing with the previous value lets LoadData detect disagreement row by
                    // row.
                    if (_lastCheckedJobId != value)
                        _differentJobsAssigned = true;
                    _lastCheckedJobId = value;
                }
            }

            public Guid FromNodeId { get; set; }

            public Guid ToNodeId { get; set; }

            /// <summary>
            /// Filled by the resolvers or by the job dialog; Guid.Empty means no job has been
            /// chosen yet.
            /// </summary>
            public Guid JobToSet { get; set; }
        }

        /// <summary>
        /// Node counterpart of Section without an Updated flag, filled by LoadData from NODINSP
        /// rows.
        /// </summary>
        private class Node
        {
            private Guid _lastCheckedJobId;
            private bool _differentJobsAssigned = false;

            public Guid Id { get; set; }

            public bool Solved { get; set; }

            /// <summary>
            /// True if the node has to be checked/corrected
            /// </summary>
            public bool UpdateNeeded
            {
                get
                {
                    // Unlike Section, an empty JobToSet also counts as differing, so a consistent
                    // node with no proposal reports true; ResolveNodesJobs filters those out by
                    // requiring a non-empty JobToSet.
                    return _differentJobsAssigned || _lastCheckedJobId == Guid.Empty || JobToSet != _lastCheckedJobId;
                }
            }

            public string Key { get; set; }

            public Guid DefaultJob { get; set; }

            /// <summary>
            /// Used to check if this node is always assigned to the same job.
            /// </summary>
            public Guid LastCheckedJobId
            {
                get
                {
                    return _lastCheckedJobId;
                }
                set
                {
                    if (_lastCheckedJobId != value)
                        _differentJobsAssigned = true;
                    _lastCheckedJobId = value;
                }
            }

            public string ConnectionSectionKey { get; set; }

            public bool IsConnection { get; set; }

            public Guid JobToSet { get; internal set; }

            public Node(Guid id, string key, bool isConnection, Guid lastCheckedJobId, string connectionSectionKey)
            {
                Id = id;
                Key = key;
                IsConnection = isConnection;
                // Set on the field so that LoadData's assignment from the same first row does not
                // mark the jobs as different.
                _lastCheckedJobId = lastCheckedJobId;
                ConnectionSectionKey = connectionSectionKey;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Creators.ViewModels;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Creators
{
    /// <summary>
    /// The section creator's reading of the project (Execute reads the sections, then the
    /// inspections CreateInspectionDocument looks up per section), as the node creator reads its nodes:
    /// undeleted records in their sort order, each inspection with its job.
    /// </summary>
    internal partial class SectionDataCreator
    {
        private IEnumerable<SectionViewModel> ReadSectionData()
        {
            var sections = Context.UserDatabase.Entity.SECTION
                .Where(section => section.OBJ_Deleted == null)
                .OrderBy(section => section.OBJ_SortOrder)
                .ToList();
            var nodes = Context.UserDatabase.Entity.NODE
                .Where(node => node.OBJ_Deleted == null)
                .ToList()
                .ToDictionary(node => node.OBJ_PK);

            NODE Node(Guid? id) => id.HasValue && nodes.TryGetValue(id.Value, out var node) ? node : null;
            return sections.Select(section => new SectionViewModel(section, Node(section.OBJ_FromNode_REF), Node(section.OBJ_ToNode_REF), Context));
        }

        private void ReadInspectionData()
        {
            var jobs = Context.UserDatabase.Entity.JOB.ToList().ToDictionary(job => job.JOB_PK);
            _sectionInspections = Context.UserDatabase.Entity.SECINSP
                .Where(insp => insp.INS_Deleted == null)
                .OrderBy(insp => insp.INS_SortOrder)
                .ToList()
                .GroupBy(insp => insp.INS_Section_FK)
                .ToDictionary(group => group.Key, group => group
                    .Select(insp => new InspectionViewModel(insp, insp.INS_Job_FK.HasValue && jobs.TryGetValue(insp.INS_Job_FK.Value, out var job) ? job : null))
                    .ToList());
        }
    }

    /// <summary>The node creator's inspections per node, each with its job (CreateInspectionDocument looks them up).</summary>
    internal partial class NodeDataCreator
    {
        private void ReadInspectionData()
        {
            var jobs = Context.UserDatabase.Entity.JOB.ToList().ToDictionary(job => job.JOB_PK);
            _nodeInspections = Context.UserDatabase.Entity.NODINSP
                .Where(insp => insp.INS_Deleted == null)
                .OrderBy(insp => insp.INS_SortOrder)
                .ToList()
                .GroupBy(insp => insp.INS_Node_FK)
                .ToDictionary(group => group.Key, group => group
                    .Select(insp => new NodeInspectionViewModel(insp, insp.INS_Job_FK.HasValue && jobs.TryGetValue(insp.INS_Job_FK.Value, out var job) ? job : null))
                    .ToList());
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileK;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export
{
	/// <summary>
	/// Builds the file K master data model: manholes first, then pipe sections.
	/// </summary>
	public abstract class IsyBauCommonModelCreatingTypeKHandler : DataExchangeHandler
	{
        private ValvariaModelExport m_model;

        public IsyBauCommonModelCreatingTypeKHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        /// <summary>
        /// Must run before CreateModel so m_model is set.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_model = context.GetValvariaModel<ValvariaModelExport>();
        }

		/// <summary>
		/// Function <c>CreateModel</c> fills the given standard model with file K data in accordance with IsyBau0196 standard.<para/>
		/// It defines following operations:<para/>
		/// - creating headers A and B<para/>
		/// - transformation of prepared data (in ValvariaModel) to IsyBauCommon standard data
		/// </summary>
		/// <param name="headerCreator">object responsible for creating headers A and B for files H and K</param>
		/// <param name="recordKCreator">object responsible for creating records for file K</param>
		/// <param name="standardModel">object of type <see cref="IsyBau0196StandardModel"/> that will be fulfill with new data</param>
		public void CreateModel(IIsyBauHeaderCreator headerCreator, IIsyBauToRecordKCreator recordKCreator, IsyBau0196StandardModel standardModel)
		{
			var fileK = new FileK();
			standardModel.FileK = fileK;

			fileK.HeaderA = headerCreator.CreateHeaderA();
			fileK.HeaderB = headerCreator.CreateHeaderB();

			fileK.Nodes = this.CreateNodes(recordKCreator);
			fileK.Sections = this.CreateSections(recordKCreator);
		}

		/// <summary>
		/// Function <c>CreateNodes</c> creates nodes for IsyBauCommon standard in accordance with IsyBau0196 standard
		/// </summary>
		/// <param name="recordKCreator">object responsible for creating records for file K</param>
		private List<FileKBlock1> CreateNodes(IIsyBauToRecordKCreator recordKCreator)
		{
			var nodes = new List<FileKBlock1>();
			// Only objects of type NOD, in OBJ_SortOrder; a node lacking any part type gets null
			// for that part.
			foreach (var node in m_model.FilteredNodes.Where(x => x.OBJ_Type == "NOD").OrderBy(x => x.OBJ_SortOrder))
			{
				var block1 = new FileKBlock1();

				// Only the first part of each type per node is used; further parts of the same
				// type are ignored.
				var nodePartCov = m_model.NodeParts.FirstOrDefault(x => x.NOP_Node_FK == node.OBJ_PK && x.NOP_Type == "COV");
				var nodePartSha = m_model.NodeParts.FirstOrDefault(x => x.NOP_Node_FK == node.OBJ_PK && x.NOP_Type == "SHA");
				var nodePartCha = m_model.NodeParts.FirstOrDefault(x => x.NOP_Node_FK == node.OBJ_PK && x.NOP_Type == "CHA");
				var nodePartAcc = m_model.NodeParts.FirstOrDefault(x => x.NOP_Node_FK == node.OBJ_PK && x.NOP_Type == "ACC");

				block1.Record1 = recordKCreator.CreateRecord1(node);
				block1.Record2 = recordKCreator.CreateRecord2(node, nodePartCov, nodePartSha, nodePartCha);
				block1.Record3 = recordKCreator.CreateRecord3(node, nodePartCov, nodePartSha, nodePartCha, nodePartAcc);

				nodes.Add(block1);
			}
			return nodes;
		}

		/// <summary>
		/// Function <c>CreateSections</c> creates sections for IsyBauCommon standard in accordance with IsyBau0196 standard
		/// </summary>
		/// <param name="recordKCreator">object responsible for creating records for file K</param>
		private List<FileKBlock2> CreateSections(IIsyBauToRecordKCreator recordKCreator)
		{
			var sections = new List<FileKBlock2>();
			// Only SEC objects from the filtered set, in OBJ_SortOrder, each giving one block of
			// three records.
			foreach (var section in m_model.FilteredSections.Where(x => x.OBJ_Type == "SEC").OrderBy(x => x.OBJ_SortOrder))
			{
				var block2 = new FileKBlock2();

				block2.Record1 = recordKCreator.CreateRecord1(section);
				block2.Record2 = recordKCreator.CreateRecord2(section);
				block2.Record3 = recordKCreator.CreateRecord3(section);

				sections.Add(block2);
			}
			return sections;
		}


    }
}

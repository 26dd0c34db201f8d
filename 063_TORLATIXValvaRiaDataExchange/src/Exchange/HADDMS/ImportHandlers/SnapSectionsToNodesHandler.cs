/*
 * Moves the line ends of sections, section inspections and their observations onto node positions
 * and saves the changed shapes. The handler acts only when the shape-file import config enables
 * snapping and the import model holds nodes. It then opens the user database from the provider and
 * passes its context to the static SnapSectionsToNodes, which can also be called on its own. That
 * method loads the entities, lets the GIS tools compute the changed shapes, and writes them back
 * in parts of 500 keys, saving after each part.
 */
using System;
using System.Linq;
using System.Threading;
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging;
using TORLATIX.Core;
using TORLATIX.Data.DataExchange;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.HADDMS.ImportHandlers
{
	public class SnapSectionsToNodesHandler : DataExchangeHandler
	{
		private ValvariaModelImport _vxModel;

		private DataExchangeImportConfig _configInfo;
		private ImportDatabaseProvider m_importDatabaseProvider;

		public SnapSectionsToNodesHandler(DataExchangeHandler successor, ImportDatabaseProvider importDatabaseProvider)
			: base(successor)
		{
			// Required because HandleRequestInternal opens the user database through this
			// provider.
			if (importDatabaseProvider == null)
			{
				throw new ArgumentNullException("importDatabaseProvider");
			}

			m_importDatabaseProvider = importDatabaseProvider;
		}

		protected override void HandleRequestInternal(DataExchangeContext context)
		{
			_configInfo = context.GetConfig<TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.DataExchangeImportShapeFilesConfig>();
			_vxModel = context.GetValvariaModel<ValvariaModelImport>();
			if (!_configInfo.SnapSectionsToNodes || _vxModel.Nodes.Count == 0)
			{
				return;
			}

			using (var database = m_importDatabaseProvider.GetUserDatabase(_configInfo.DatabaseConnection))
			{
				database.ExecuteAction(dbContext => { SnapSectionsToNodes(dbContext); });
			}
		}

		/// <summary>
		/// Rewrites the stored shapes of sections, section inspections and their observations so
		/// line ends meet node positions. A cancelled token stops it before the next part is written.
		/// </summary>
		public static void SnapSectionsToNodes(WCUSEREntities context, CancellationToken cancelToken = default)
		{
			var nodes = MQInitHelper.GetNodeMqEntities(context).ToArray();
			// Inspections are keyed by INS_PK so that observations can be limited to those whose
			// inspection was loaded.
			var secinsps = MQInitHelper.GetSectionInspectionMqEntities(context)
				.OfType<WCSectionInspection>().ToDictionary(x => x.INS_PK, x => x);
			// Nodes are part of the input too, but only section, inspection and observation rows
			// are written back below.
			var sections = MQInitHelper.GetSectionMqEntities(context)
				.Concat(secinsps.Values)
				.Concat(MQInitHelper.GetSectionObservationsMqEntities(context)
					.OfType<WCSectionObservation>()
					.Where(o => secinsps.ContainsKey(o.OBS_Inspection_FK)))
				.Concat(nodes);

			var vertexes = nodes.Select(x => new WCNode {m_id = x.m_id, OBJ_Shape_WKT = ((WCEntity)x).GetShape(), OnlyModified = true}
				);

			var isSnapToMainVertexOnly = true;

			// ToDictionary throws if two changed entities share an m_id, so ids must differ across
			// all entity kinds. The same key is then matched against OBJ_PK, INS_PK and OBS_PK.
			var snapped = SDK.GIS.Tools.CalculateGisDataChanges(sections, vertexes, isSnapToMainVertexOnly).ToDictionary(x => x.m_id, x => x);

			int inChunkSize = 500;
			foreach (var modifiedKeys in snapped.Keys.ToList().SplitIntoParts(inChunkSize))
			{
				// Cancellation is checked only between parts, so parts already saved stay saved.
				if (cancelToken.IsCancellationRequested)
					return;

				var portion = context.SECTION.Where(x => modifiedKeys.Contains(x.OBJ_PK));
				var porsecinsps = context.SECINSP.Where(x => modifiedKeys.Contains(x.INS_PK));
				var porsecobs = context.SECOBS.Where(x => modifiedKeys.Contains(x.OBS_PK));
				// Every row found has its key in this part, so the snapped lookup always finds it.
				foreach (var entity in portion)
				{
					entity.OBJ_Shape_WKT = ((WCEntity)snapped[entity.OBJ_PK]).GetShape();
				}
				foreach (var entity in porsecinsps)
				{
					entity.INS_Shape_WKT = ((WCEntity)snapped[entity.INS_PK]).GetShape();
				}
				foreach (var entity in porsecobs)
				{
					entity.OBS_Shape_WKT = ((WCEntity)snapped[entity.OBS_PK]).GetShape();
				}
				context.SaveChanges(false);
			}
			
		}
	}
}

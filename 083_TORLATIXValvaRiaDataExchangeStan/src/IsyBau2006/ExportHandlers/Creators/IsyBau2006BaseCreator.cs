/*
 * Shared base for the export creators. The constructor pulls the export model, the IsyBau XML
 * export config, the media model and the logger from one DataExchangeContext, and the protected
 * helpers read only those. Lookup helpers for nodes, participants, operators, node buildings and
 * node parts scan the model's collections with FirstOrDefault and return null when nothing
 * matches. Mapping helpers turn internal type codes into the string codes written to the XML.
 * Nothing is cached, so each call rescans the collections; subclasses call these helpers while
 * they fill their output types.
 */
using System;
using System.Globalization;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ExportHandlers.Creators
{
	public class IsyBau2006BaseCreator
	{
		protected readonly DataExchangeExportConfigIsyBauXml m_config;
		/// <summary>
		/// Private, so a subclass that needs the model must fetch it again from the context.
		/// </summary>
		private readonly ValvariaModelExport m_model;
		protected IExchangeLogger m_logger;
		protected readonly MediaModel m_mediaModel;

		public IsyBau2006BaseCreator(DataExchangeContext context)
		{
			m_model = context.GetValvariaModel<ValvariaModelExport>();
			m_config = context.GetConfig<DataExchangeExportConfigIsyBauXml>();
			m_mediaModel = context.GetMediaModel<MediaModel>();
			m_logger = context.Logger;
		}

		protected string GetObjectName(SECTION section)
		{
			// Austrian projects export the asset number and all others the key, so a section with
			// no asset number yields null here.
			return m_config.IsAustrianProject ? section.OBJ_AssetNumber : section.OBJ_Key;
		}

		protected string GetObjectName(NODE node)
		{
			// Unlike sections, a node switches to its asset number only when it also has a group;
			// an Austrian node without a group still exports its key.
			if (!string.IsNullOrEmpty(node.OBJ_Group) && m_config.IsAustrianProject)
				return node.OBJ_AssetNumber;
			return node.OBJ_Key;
		}

		protected string GetParticipantName(JOBPX jobPx)
		{
			return jobPx == null
				? null
				: m_model.Participants
					.Where(x =>
					{
						// The Guid is lifted to Guid? before comparing, so a null participant
						// reference matches no participant and the result is null.
						var xPPk = x.P_PK;
						var participantRef = jobPx.JPX_Participant_REF;
						return (Nullable<Guid>)xPPk == participantRef;
					})
					.Select(x => x.P_Name1)
					.FirstOrDefault();
		}

		protected NODE GetNode(Guid? objFromNodeRef)
		{
			// A null reference returns null at once, without scanning the nodes.
			if (objFromNodeRef != null)
				return m_model.Nodes.FirstOrDefault(x => x.OBJ_PK == objFromNodeRef.Value);
			return null;
		}

		protected string GetOperatorName(Guid? operatorRef)
		{
			return m_model.Operators.Where(x =>
			{
				Guid opPk = x.OP_PK;
				Guid? nullable = operatorRef;
				// A null operator reference matches nothing, so the method returns null; operators
				// whose key is null are skipped, so a later match that has a key can still be
				// found.
				if (!nullable.HasValue)
					return false;
				return (opPk) == nullable.GetValueOrDefault() && x.OP_Key != null;
			}).Select(x => x.OP_Key).FirstOrDefault();
		}

		protected string GetNodeType(NODE node)
		{
			// Only the listed connection-type codes force "1", and any other or empty connection
			// type falls through to the object-type mapping. GetKnotenTyp differs: it returns "1"
			// for every non-empty connection type.
			if ((node.OBJ_ConnectionType == "AP") || (node.OBJ_ConnectionType == "ER") 
				|| (node.OBJ_ConnectionType == "AV") || (node.OBJ_ConnectionType == "RV") 
				|| (node.OBJ_ConnectionType == "EG") || (node.OBJ_ConnectionType == "BA") 
				|| (node.OBJ_ConnectionType == "ZG") || (node.OBJ_ConnectionType == "DR") 
				|| (node.OBJ_ConnectionType == "GP") || (node.OBJ_ConnectionType == "GA") 
				|| (node.OBJ_ConnectionType == "RR") ||  (node.OBJ_ConnectionType == "SE")
				|| (node.OBJ_ConnectionType == "NN"))

				return "1";

			switch ( node.OBJ_Type )
			{
				case "NOD":
					return "0";
				case "LNO":
				case "LSC":
				case "UNK":
				case "CON":
					return "1";
				case "BLD":
					return "2";
				default:
					// Unknown object types yield null, which KanteCreator replaces with an empty
					// string.
					return null;
			}
		}

		protected NODBLDG GetNodeBuilding(Guid objPk)
		{
			return m_model.NodeBuildings.FirstOrDefault(x => x.NOB_Node_FK == objPk);
		}

		protected NODBLDG GetNodeBuilding(Guid objPk, string type)
		{
			return m_model.NodeBuildings.FirstOrDefault(x => x.NOB_Node_FK == objPk && x.NOB_Type == type);
		}

		protected NODPART GetNodePart(Guid nodePk, string type)
		{
			return m_model.NodeParts.FirstOrDefault(x => x.NOP_Node_FK == nodePk && x.NOP_Type == type);
		}

		protected string GetKantenTyp(SECTION section)
		{
			switch (section.OBJ_Type)
			{
				case "SEC":
					return "0";
				case "LAT":
					return "1";
				case "DEP":
					return "2";
				case "GUL":
					return "3";
				default:
					return null;
			}
		}

		protected string GetKnotenTyp(NODE node)
		{
			if (!string.IsNullOrEmpty(node.OBJ_ConnectionType))
				return "1";

			switch (node.OBJ_Type)
			{
				case "NOD":
					return "0";
				case "LNO":
				case "LSC":
				case "UNK":
				case "CON":
					return "1";
				case "BLD":
					return "2";
				default:
					return null;
			}
		}

		protected string GetFilmObjectType(string objType)
		{
			switch (objType)
			{
				case "SEC":
					return "1";
				case "LAT":
					return "2";
				case "NOD":
					return "3";
				default:
					// Any type not listed, including null, maps to "4".
					return "4";
			}
		}

		protected string GetObjectType(string objType)
		{
			switch (objType)
			{
				case "SEC":
					return "1";
				case "LAT":
					return "2";
				case "NOD":
					return "3";
				case "BLD":
					return "4";
				default:
					// Unlike GetFilmObjectType, BLD has its own code here and unknown types fall
					// back to "1".
					return "1";
			}
		}

		protected int GetFrame(string timeCtr)
		{
			if (string.IsNullOrEmpty(timeCtr))
				return 0;

			// Only the first eight characters, the length of "HH:mm:ss", are kept. So
			// "00:01:10.40" is parsed as "00:01:10" and fractions of a second are dropped.
			if (timeCtr.Length > 8)
				timeCtr = timeCtr.Substring(0, 8);

			DateTime asDate;
			// The "HH" pattern is a 24-hour clock, so hours 00 to 23 parse. Other hours and
			// malformed input yield frame 0. With a frame rate of 25, "00:01:10" gives 1750, and
			// "01:00:10" gives 3610 s × 25 = 90250.
			if (DateTime.TryParseExact(timeCtr, "HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out asDate))
				return (int)(TimeSpan.Parse(timeCtr).TotalSeconds * m_config.ConfigInfo.DefaultFrameRate);

			return 0;
		}

		protected int GetFrame(TimeSpan timeCtr)
		{
			// There is no range check and the product is truncated toward zero: 1.5 s at 25 frames
			// per second gives 37.
			return (int)(timeCtr.TotalSeconds * m_config.ConfigInfo.DefaultFrameRate);
		}

	}
}

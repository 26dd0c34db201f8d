/*
 * Writes the filtered sections and nodes, each with the observations of its latest inspection,
 * into a single DXF file in the export folder. PrepareLayers first creates a hidden viewer and one
 * DXF layer that holds all asset and observation fields. ExportPipe and ExportNode then add shapes
 * to that shared layer and call the observation exporters. Each shape is sorted into a DXF layer
 * name and colour through the DXF_LAYER, DXF_LABEL and DXF_COLOR fields. The layer is saved under
 * a name from GetDxfName, and the viewer and layer are disposed afterwards even when an error
 * occurs.
 */
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export;
using System;
using System.IO;
using System.Linq;
using TatukGIS.NDK;
using TatukGIS.NDK.WinForms;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ExportHandlers
{
    public class HaddmsDxfExportHandler : DataExchangeHandler
    {
        /// <summary>
        /// Each asset kind has a colour index, and its observation colour is always two lower
        /// (72/70, 52/50, 42/40, 132/130, 142/140, 152/150).
        /// </summary>
        private const int SECTION_COLOR = 72;
        private const int SECTION_OBSERVATION_COLOR = 70;
        private const int LATERAL_COLOR = 52;
        private const int LATERAL_OBSERVATION_COLOR = 50;
        private const int SURFACE_COLOR = 42;
        private const int SURFACE_OBSERVATION_COLOR = 40;
        private const int NODE_COLOR = 132;
        private const int NODE_OBSERVATION_COLOR = 130;
        private const int CONECTION_COLOR = 142;
        private const int CONECTION_OBSERVATION_COLOR = 140;
        private const int REGION_COLOR = 152;
        private const int REGION_OBSERVATION_COLOR = 150;

        /// <summary>
        /// The fields below are shared state for one request. _config and _model are set at the
        /// start of HandleRequestInternal, and _viewer and _dxfLayer are created by PrepareLayers
        /// and released by CleanUp.
        /// </summary>
        private DataExchangeGisExportConfig _config;
        private ValvariaModelExport _model;
        private TGIS_ViewerWnd _viewer;
        private TGIS_LayerDXF _dxfLayer;

        public HaddmsDxfExportHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _config = context.GetConfig<DataExchangeGisExportConfig>();
            _model = context.GetValvariaModel<ValvariaModelExport>();

            DirectoryInfo di = new DirectoryInfo(_config.ExportFileName);
            try
            {
                // PrepareLayers must run before the export loops, because ExportPipe and
                // ExportNode add shapes to _dxfLayer and set fields that must already exist on it.
                PrepareLayers();

                foreach (SECTION pipe in _model.FilteredSections)
                {
                    ExportPipe(pipe);
                }

                foreach (NODE node in _model.FilteredNodes) 
                {
                    ExportNode(node);
                }

                // The name is set only after all shapes are added. It serves as both the layer
                // name and the file name in the export folder.
                string name = GetDxfName();
                _dxfLayer.Name = name;
                _dxfLayer.Path = Path.Combine(di.FullName, name + ".dxf");
                _dxfLayer.SaveAll();
            }
            finally
            {
                // CleanUp runs whether or not the save succeeds, so the viewer and the layer
                // are always disposed.
                CleanUp();
            }
        }

        /// <summary>
        /// The null-conditional calls cover a failure inside PrepareLayers, where either object may
        /// not exist yet.
        /// </summary>
        private void CleanUp() 
        {
            _viewer?.Dispose();
            _dxfLayer?.Dispose();
        }

        private void PrepareLayers() 
        {
            _viewer = new TGIS_ViewerWnd();
            // The layer starts with an empty sub-layer list. All shapes go into this one layer and
            // are told apart by their DXF_LAYER value.
            _dxfLayer = new TGIS_LayerDXF(){ SubLayers = new TatukGIS.RTL.TObjectList<TGIS_LayerAbstract>() };

            // Project srs
            string prjSys = _model.Projects.FirstOrDefault()?.PRJ_SystemCoordinate;  
            // The coordinate system is taken only from the first project. The first four
            // characters of the stored value are dropped before it is read as WKT, so a value of
            // five characters or fewer, or a missing one, leaves the layer without a coordinate
            // system.
            if (prjSys != null && prjSys.Length > 5)
            {
                _dxfLayer.SetCSByWKT(prjSys.Substring(4));
            }

            // Asset fields
            _dxfLayer.AddField("DXF_LAYER", TGIS_FieldType.String, 60, 0);
            _dxfLayer.AddField("DXF_LABEL", TGIS_FieldType.String, 60, 0);
            _dxfLayer.AddField("DXF_COLOR", TGIS_FieldType.Number, 3, 0);
            AddAssetFileds(_dxfLayer);
            
            // Observation fields
            AddObservationFileds(_dxfLayer);
            
            _viewer.Add(_dxfLayer);
        }

        private void AddObservationFileds(TGIS_LayerDXF layer) 
        {
            layer.AddField("Distance", TGIS_FieldType.Float, 10, 2);
            layer.AddField("Depth", TGIS_FieldType.Float, 10, 2);
            layer.AddField("OpCode", TGIS_FieldType.String, 10, 0);
            layer.AddField("Observation", TGIS_FieldType.String, 120, 0);
            layer.AddField("Memo", TGIS_FieldType.String, 254, 0);
            layer.AddField("ScoreO", TGIS_FieldType.Float, 10, 2);
            layer.AddField("ScoreS", TGIS_FieldType.Float, 10, 2);
        }

        private void AddAssetFileds(TGIS_LayerDXF layer)
        {
            layer.AddField("Key", TGIS_FieldType.String, 60, 0);
            layer.AddField("Number", TGIS_FieldType.String, 60, 0);
            layer.AddField("Material", TGIS_FieldType.String, 60, 0);
            layer.AddField("Type", TGIS_FieldType.String, 20, 0);
            layer.AddField("Size1", TGIS_FieldType.Float, 10, 2);
            layer.AddField("Size2", TGIS_FieldType.Float, 10, 2);
            layer.AddField("Shape", TGIS_FieldType.String, 60, 0);
            layer.AddField("FromNodeInvert", TGIS_FieldType.Float, 10, 2);
            layer.AddField("ToNodeInvert", TGIS_FieldType.Float, 10, 2);
            layer.AddField("FromNodeDepth", TGIS_FieldType.Float, 10, 2);
            layer.AddField("ToNodeDepth", TGIS_FieldType.Float, 10, 2);
        }

        private void ExportPipe(SECTION pipe) 
        {
            // A pipe without geometry is skipped together with all of its observations.
            if (string.IsNullOrWhiteSpace(pipe.OBJ_Shape_WKT))
            {
                return;
            }

            bool hasDepths = true;
            string pipeObservationLayerName;
            int pipeObservationLayerColor;
            TGIS_Shape tgisShape = _dxfLayer.AddShape(TGIS_Utils.GisCreateShapeFromWKT(pipe.OBJ_Shape_WKT));
            // If no shape is obtained from the WKT, the pipe and its observations are skipped.
            if (tgisShape == null) 
            {
                return;
            }

            // "LAT" and "SUR" pipes get their own layers. Any other type, including null, falls
            // back to the Section layer and colour.
            switch (pipe.OBJ_Type) 
            {
                case "LAT":
                    tgisShape.SetField("DXF_LAYER", "Lateral");
                    pipeObservationLayerName = "Lateral Observation";
                    tgisShape.SetField("DXF_COLOR", LATERAL_COLOR);
                    pipeObservationLayerColor = LATERAL_OBSERVATION_COLOR;
                    break;

                case "SUR":
                    tgisShape.SetField("DXF_LAYER", "Surface");
                    pipeObservationLayerName = "Surface Observation";
                    tgisShape.SetField("DXF_COLOR", SURFACE_COLOR);
                    pipeObservationLayerColor =SURFACE_OBSERVATION_COLOR;
                    // Surface pipes keep their invert values but never get FromNodeDepth or
                    // ToNodeDepth.
                    hasDepths = false;
                    break;

                default:
                    tgisShape.SetField("DXF_LAYER", "Section");
                    pipeObservationLayerName = "Section Observation";
                    tgisShape.SetField("DXF_COLOR", SECTION_COLOR);
                    pipeObservationLayerColor = SECTION_OBSERVATION_COLOR;
                    break;
            }
            // General asset data
            tgisShape.SetField("DXF_LABEL", pipe.OBJ_Key);
            tgisShape.SetField("Key", pipe.OBJ_Key); 
            tgisShape.SetField("Number", pipe.OBJ_Number);
            tgisShape.SetField("Material", pipe.OBJ_Material);
            tgisShape.SetField("Type", pipe.OBJ_SectionType);
            tgisShape.SetField("Size1", pipe.OBJ_Size1);
            tgisShape.SetField("Size2", pipe.OBJ_Size2);
            tgisShape.SetField("Shape", pipe.OBJ_Shape);
            tgisShape.SetField("FromNodeInvert", pipe.OBJ_FromNodeInvert);
            tgisShape.SetField("ToNodeInvert", pipe.OBJ_ToNodeInvert);
            if (hasDepths)
            {
                tgisShape.SetField("FromNodeDepth", pipe.OBJ_FromNodeDepth);
                tgisShape.SetField("ToNodeDepth", pipe.OBJ_ToNodeDepth);
            }
            // Observations inherit the layer name and colour that the switch chose for their pipe
            // type.
            ExportPipeObservations(pipe, pipeObservationLayerName, pipeObservationLayerColor);
        }
        private void ExportPipeObservations(SECTION pipe, string observationLayerName, int observationLayerColor) 
        {
            // Only one inspection per pipe is exported: the newest non-deleted one by start date,
            // with the higher sort order winning when dates are equal. If a pipe has no such
            // inspection, no observations are written for it.
            SECINSP inspection = pipe.SECINSP
                .Where(x => !x.INS_Deleted.HasValue)
                .OrderByDescending(x => x.INS_StartDate)
                .ThenByDescending(x => x.INS_SortOrder)
                .FirstOrDefault();
            if (inspection == null)
            {
                return;
            }

            // Deleted observations of the chosen inspection are left out.
            foreach (SECOBS observation in inspection.SECOBS.Where(x => !x.OBS_Deleted.HasValue))
            {
                ExportPipeObservation(observation, observationLayerName, observationLayerColor);
            }
        }

        private void ExportPipeObservation(SECOBS observation, string observationLayerName, int observationLayerColor) 
        {
            // The shape is built before it is added, so an observation whose WKT gives no shape is
            // skipped without adding anything to the layer.
            TGIS_Shape tgisShape = TGIS_Utils.GisCreateShapeFromWKT(observation.OBS_Shape_WKT);
            if (tgisShape == null) 
            {
                return;
            }
            // The fields are set on the reference that AddShape returns, the same pattern
            // ExportPipe uses.
            tgisShape = _dxfLayer.AddShape(tgisShape);
            tgisShape.SetField("DXF_LAYER", observationLayerName);
            tgisShape.SetField("DXF_LABEL", observation.OBS_OpCode);
            tgisShape.SetField("DXF_COLOR", observationLayerColor);
            // Observation data
            tgisShape.SetField("Distance", observation.OBS_Distance);
            tgisShape.SetField("OpCode", observation.OBS_OpCode);
            tgisShape.SetField("Observation", observation.OBS_Observation);
            tgisShape.SetField("Memo", observation.OBS_Memo);
            tgisShape.SetField("ScoreO", observation.OBS_ScoreO);
            tgisShape.SetField("ScoreS", observation.OBS_ScoreS);
        }

        /// <summary>
        /// Works like ExportPipe, but for nodes. "CON" and "REG" get their own layers, anything
        /// else goes to Node, and no invert or depth fields are written.
        /// </summary>
        private void ExportNode(NODE node) 
        {
            if (string.IsNullOrWhiteSpace(node.OBJ_Shape_WKT))
            {
                return;
            }

            string nodeObservationLayerName;
            int nodeObservationLayerColor;
            TGIS_Shape tgisShape = _dxfLayer.AddShape(TGIS_Utils.GisCreateShapeFromWKT(node.OBJ_Shape_WKT));
            if (tgisShape == null) 
            {
                return;
            }

            switch (node.OBJ_Type) 
            {
                case "CON":
                    tgisShape.SetField("DXF_LAYER", "Connection");
                    nodeObservationLayerName = "Connection Observation";
                    tgisShape.SetField("DXF_COLOR", CONECTION_COLOR);
                    nodeObservationLayerColor = CONECTION_OBSERVATION_COLOR;
                    break;

                case "REG":
                    tgisShape.SetField("DXF_LAYER", "Region");
                    nodeObservationLayerName = "Region Observation";
                    tgisShape.SetField("DXF_COLOR", REGION_COLOR);
                    nodeObservationLayerColor = REGION_OBSERVATION_COLOR;
                    break;

                default:
                    tgisShape.SetField("DXF_LAYER", "Node");
                    nodeObservationLayerName = "Node Observation";
                    tgisShape.SetField("DXF_COLOR", NODE_COLOR);
                    nodeObservationLayerColor = NODE_OBSERVATION_COLOR;
                    break;
            }
            // General asset data
            tgisShape.SetField("DXF_LABEL", node.OBJ_Key);
            tgisShape.SetField("Key", node.OBJ_Key); 
            tgisShape.SetField("Number", node.OBJ_Number);
            tgisShape.SetField("Material", node.OBJ_Material);
            tgisShape.SetField("Type", node.OBJ_NodeType);
            tgisShape.SetField("Size1", node.OBJ_Size1);
            tgisShape.SetField("Size2", node.OBJ_Size2);
            tgisShape.SetField("Shape", node.OBJ_Shape);
            // Nodes use the same latest-inspection rule as pipes, in ExportNodeObservations below.
            ExportNodeObservations(node, nodeObservationLayerName, nodeObservationLayerColor);
        }

        private void ExportNodeObservations(NODE node, string observationLayerName, int observationLayerColor) 
        {
            // Picks the newest non-deleted inspection by start date, then by sort order, the same
            // rule as for pipes.
            NODINSP inspection = node.NODINSP
                .Where(x => !x.INS_Deleted.HasValue)
                .OrderByDescending(x => x.INS_StartDate)
                .ThenByDescending(x => x.INS_SortOrder)
                .FirstOrDefault();
            if (inspection == null)
            {
                return;
            }

            foreach (NODOBS observation in inspection.NODOBS.Where(x => !x.OBS_Deleted.HasValue))
            {
                ExportNodeObservation(observation, observationLayerName, observationLayerColor);
            }
        }

        private void ExportNodeObservation(NODOBS observation, string observationLayerName, int observationLayerColor) 
        {
            TGIS_Shape tgisShape = TGIS_Utils.GisCreateShapeFromWKT(observation.OBS_Shape_WKT);
            if (tgisShape == null) 
            {
                return;
            }
            tgisShape = _dxfLayer.AddShape(tgisShape);
            tgisShape.SetField("DXF_LAYER", observationLayerName);
            tgisShape.SetField("DXF_LABEL", observation.OBS_OpCode);
            tgisShape.SetField("DXF_COLOR", observationLayerColor);
            // Observation data
            tgisShape.SetField("Depth", observation.OBS_Depth);
            tgisShape.SetField("OpCode", observation.OBS_OpCode);
            tgisShape.SetField("Observation", observation.OBS_Observation);
            tgisShape.SetField("Memo", observation.OBS_Memo);
            tgisShape.SetField("ScoreO", observation.OBS_ScoreO);
            tgisShape.SetField("ScoreS", observation.OBS_ScoreS);
        }

        private string GetDxfName() 
        {
            // The name falls back from the job number to the first project's key, then to the
            // export folder's own name. For example, with no job number and no projects, an export
            // folder ending in "Export1" gives "Export1.dxf". Only null triggers a fallback, so an
            // empty job number is used as it is.
            return _config.JobNumber ?? _model.Projects.FirstOrDefault()?.PRJ_Key ?? new DirectoryInfo(_config.ExportFileName).Name;            
        }
    }
}

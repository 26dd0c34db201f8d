/*
 * Builds the WRc v5 survey headers and observations from the export model by first building the v4
 * equivalent with a v4 helper, then adjusting it. Headers are rebuilt as new v5 objects: v4 values
 * are copied across by reflection, then v5 fields are filled from sections, nodes and operators
 * looked up by key in the model. Observations keep the v4 object and only change the location.
 * Both helpers share the one model passed to the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v4.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v5.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v5.Creators
{
    public class EntityV5CreatorHelper
    {
        /// <summary>
        /// Export model that the section, node, operator and node inspection lookups run against.
        /// </summary>
        private readonly ValvariaModelExport _valvaRiaModel;        
        private readonly EntityV4CreatorHelper _v4CreatorHelper;        

        public EntityV5CreatorHelper(ValvariaModelExport valvaRiaModel)
        {
            _valvaRiaModel = valvaRiaModel;
            // The v4 helper gets the same model, so its output and the v5 lookups come from the
            // same data.
            _v4CreatorHelper = new EntityV4CreatorHelper(valvaRiaModel);
        }                              

        /// <summary>
        /// Builds the v4 header first and then adds the v5 fields to it. If no section matches
        /// INS_Section_FK, the land ownership stays null.
        /// </summary>
        internal SurveyHeaderV5 CreateSurveyHeader(SECINSP inspection)
        {
            var v4Header = _v4CreatorHelper.CreateSurveyHeader(inspection);
            var result = new SurveyHeaderV5();
            CopyProperties(v4Header, result);
            var section = _valvaRiaModel.Sections.FirstOrDefault(i => i.OBJ_PK == inspection.INS_Section_FK);
            result.LandOwnership = section?.OBJ_LandOwner;
            result.InspectionStage = inspection.INS_ProcessingState;
            result.ClientDefined4 = inspection.INS_Spare4;
            result.ClientDefined5 = inspection.INS_Spare5;
            
            return result;
        }

        /// <summary>
        /// Coordinates, remarks and node values come from the node whose key matches INS_Node_FK.
        /// The surveyor name comes from the operator matched on INS_Operator_REF, and is null if no
        /// operator matches. Storage fields are null when no video or photo is passed.
        /// </summary>
        internal NodeSurveyHeaderV5 CreateNodeSurveyHeader(NODINSP inspection, NODOBSMM firstVideo, NODOBSMM firstPhoto)
        {
            var v4Header = _v4CreatorHelper.CreateNodeSurveyHeader(inspection);
            var node = _valvaRiaModel.Nodes.FirstOrDefault(i => i.OBJ_PK == inspection.INS_Node_FK);
            var result = new NodeSurveyHeaderV5();
            CopyProperties(v4Header, result);

            var opera = _valvaRiaModel.Operators.FirstOrDefault(i => i.OP_PK == inspection.INS_Operator_REF);
            // The "000000" format pads each coordinate to at least six digits with no decimals.
            // For example, a numeric X of 1234.6 is written as 001235.
            result.ManholeGridRef = new ManholeGridRef
            {
                ManholeGridRefX = ($"{TORLATIX.Data.ShapeWKTHelper.GetX(node.OBJ_Shape_WKT):000000}"),
                ManholeGridRefY = ($"{TORLATIX.Data.ShapeWKTHelper.GetY(node.OBJ_Shape_WKT):000000}")                
            };
            result.GeneralRemarks = node.OBJ_Memo;
            result.NameOfSurveyor = opera?.OP_Name1;
            // These fields are set to null after the copy. Any value copied from the v4 header
            // into a property of the same name is cleared here.
            result.ChamberUnitLength = null;
            result.VideoImageStorage = firstVideo?.OMM_FilePath;
            // Storage fields take different attributes from the video and the photo. Video storage
            // comes from the file path, while photographic storage comes from the target disk.
            // Both volumes take the prepared file name.
            result.VideoImageLocationSystem = firstVideo?.OMM_TargetDisk;
            result.VideoImageVolume = firstVideo?.OMM_FileName;
            result.PhotographicStorage = firstPhoto?.OMM_TargetDisk;
            result.PhotographicVolume = firstPhoto?.OMM_FileName;
            result.ClientDefined1 = null;
            result.ClientDefined2 = null;
            result.ClientDefined3 = null;            
            result.LocationPlanImageFileName = null;
            
            return result;
        }        

        internal Observation CreateNodeSurveyObservation(NODOBS nodeObs, List<NODOBSMM> photos)
        {
            // The observation's node is found in two steps: first the node inspection matching
            // OBS_Inspection_FK, then the node matching that inspection's INS_Node_FK.
            var inspection = _valvaRiaModel.NodeInspections.FirstOrDefault(i => i.INS_PK == nodeObs.OBS_Inspection_FK);
            var node = _valvaRiaModel.Nodes.FirstOrDefault(i => i.OBJ_PK == inspection.INS_Node_FK);

            var result = _v4CreatorHelper.CreateNodeSurveyObservation(nodeObs, photos);
            result.LocationOfObservation = node.OBJ_Locality; 
            
            return result;
        }

        internal Observation CreateVideoObservation(SECOBS secObs, SECOBSMM video)
        {
            // Returns the v4 video observation without any v5 change.
            var result = _v4CreatorHelper.CreateVideoObservation(secObs, video);            

            return result;
        }

        internal Observation CreateObservation(SECOBS secObs, List<SECOBSMM> photos)
        {
            var result = _v4CreatorHelper.CreateObservation(secObs, photos);
            // Section observations carry no location, so the value set by the v4 helper is
            // cleared.
            result.LocationOfObservation = null;
            
            return result;
        }

        /// <summary>
        /// Copies public instance properties that match by name and exact type and that the
        /// destination can write. For example, an int source property is not copied into an int?
        /// destination. Properties are read from the compile-time type T, not the runtime type. If
        /// either argument is null, nothing is copied.
        /// </summary>
        private void CopyProperties<T, K>(T source, K dest)
        {
            if (source == null || dest == null)
                return;

            const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance;
            var properties = typeof(T).GetProperties(flags).Where(i => i.CanRead);

            foreach (var prop in properties)
            {
                var destProp = typeof(K).GetProperty(prop.Name, flags);
                if (destProp != null && destProp.CanWrite && prop.PropertyType == destProp.PropertyType)
                    destProp.SetValue(dest, prop.GetValue(source));
            }
        }
    }
}

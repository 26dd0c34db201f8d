/*
 * Converts the exported data into the version 3 standard model. For each section inspection, it
 * builds the six header records and one OD1 record for each observation of that inspection. It
 * passes each observation's CLI and PI1 media to the base class's PrepareMediaModel, together with
 * the section video or picture folder. The finished media model and standard model are stored back
 * in the context for later handlers, such as the file writer.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.v3.Entities;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v3.Export
{
    /// <summary>
    /// WRc Version 3 Model creating handler
    /// </summary>
    public class WRcV3ModelCreatingHandler : ModelCreatingHandler
    {
        private ValvariaModelExport _valvariaModel;
        private DataExchangeExportConfigWRc _config;
        private MediaModel _mediaModel;
        /// <summary>
        /// Created again on every request in PrepareStandardModel and then handed to the context.
        /// </summary>
        private WRcV3StandardModel _exportModel;

        public WRcV3ModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _valvariaModel = context.GetValvariaModel<ValvariaModelExport>();
            _config = context.GetConfig<DataExchangeExportConfigWRc>();
            // Falls back to an empty MediaModel when the context holds none.
            _mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();

            PrepareStandardModel();
            context.SetMediaModel(_mediaModel);
            context.SetStandardModel(_exportModel);
        }

        private void PrepareStandardModel()
        {
            _exportModel = new WRcV3StandardModel();
            // All of the builders share the same export model and only look data up in it.
            var oH1Builder = new OH1Builder(_valvariaModel);
            var oH2Builder = new OH2Builder(_valvariaModel);
            var oH3Builder = new OH3Builder(_valvariaModel);
            var oH4Builder = new OH4Builder(_valvariaModel);
            var oH5Builder = new OH5Builder(_valvariaModel);
            var oH6Builder = new OH6Builder(_valvariaModel);
            var oD1Builder = new OD1Builder(_valvariaModel);

            foreach (var secInspection in _valvariaModel.SectionInspections)
            {
                var wrcInspection = new WRcV3Inspection();
                wrcInspection.OH1 = oH1Builder.Build(secInspection);
                wrcInspection.OH2 = oH2Builder.Build(secInspection);
                wrcInspection.OH3 = oH3Builder.Build(secInspection);
                wrcInspection.OH4 = oH4Builder.Build(secInspection);
                wrcInspection.OH5 = oH5Builder.Build(secInspection);
                wrcInspection.OH6 = oH6Builder.Build(secInspection);

                // Observations are matched by the inspection key; an inspection without any
                // observations gets no OD1 records.
                foreach (var obs in _valvariaModel.SectionObservations.Where(i => i.OBS_Inspection_FK == secInspection.INS_PK))
                {
                    _valvariaModel.SectionObservationMedias
                        .Where(i => i.OMM_Observation_FK == obs.OBS_PK && i.OMM_Type == "CLI")
                        .ToList()
                        .ForEach(i => base.PrepareMediaModel(i, s => i.OMM_FileName = s, _config.SectionVideoMediaPath));
                    _valvariaModel.SectionObservationMedias
                        .Where(i => i.OMM_Observation_FK == obs.OBS_PK && i.OMM_Type == "PI1")
                        .ToList()
                        .ForEach(i => base.PrepareMediaModel(i, s => i.OMM_FileName = s, _config.SectionPictureMediaPath));
                    
                    // This is built after the media step, so if PrepareMediaModel calls the
                    // callback, the OD1 record gets the rewritten video and image file names.
                    wrcInspection.OD1List.Add(oD1Builder.Build(secInspection, obs));
                }

                _exportModel.SectionInsections.Add(wrcInspection);
            }
        }
    }
}

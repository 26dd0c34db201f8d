/*
 * Turns the exported ValvaRia sections and their finished inspections into the Cartegraph standard
 * model and stores it back in the exchange context. HandleRequestInternal first checks the
 * standard, then caches the config and the ValvaRia model in fields. MapSections then groups the
 * finished inspections by section and builds one pipe per section: a storm pipe for usage SW and a
 * sewer main for anything else. Each pipe's geometry is reprojected to longitude and latitude.
 * Each inspection becomes an export item with condition scores and an optional web-link
 * attachment, filed under the pipe ID in a per-type dictionary. The helper methods read the cached
 * fields, so they only work after HandleRequestInternal has set them.
 */
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using TatukGIS.NDK;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.ExportHandlers
{
    /// <summary>
    /// [Exchange Handler] Creates the Standard Model for the Cartegraph export from the ValvaRia model.
    /// </summary>
    public class CartegraphCreatingModelHandler : DataExchangeHandler
    {
        #region Fields
        private const string CLASS_NAME = " TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.ExportHandlers.CartegraphCreatingModelHandler";
        private static readonly ILogger _logger = Logger.Get("CartegraphCreatingModelHandler", VXComponent.DataExchange);
        private CartegraphExportConfig _config;
        private ValvariaModelExport _model;
        #endregion

        #region DataExchangeHandler-Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="CartegraphCreatingModelHandler"/> class.
        /// </summary>
        /// <param name="successor">The successor.</param>
        public CartegraphCreatingModelHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // The standard is checked before anything is read from or written to the context.
            EnsureStandardIsValid(context, "CARTEGRAPH");

            _context = context;
            // Cached in fields because the shape, attachment and link helpers read them directly
            // instead of taking them as parameters.
            _config = context.GetConfig<CartegraphExportConfig>();
            _model = context.GetValvariaModel<ValvariaModelExport>();

            // An earlier step may already have put a standard model in the context; it is reused
            // so the pipes built here are added to it rather than replacing it.
            var standardModel = context.GetStandardModel<CartegraphStandardModel>() ?? new CartegraphStandardModel();

            MapSections(standardModel);

            _context.SetStandardModel(standardModel);
        }
        #endregion

        #region Private Methods
        private void MapSections(CartegraphStandardModel standardModel)
        {
            // Only completed, abandoned or combined inspections count, so a section whose
            // inspections are all still open is never grouped and is not exported at all.
            var validInspections = _model.SectionInspections
                .Where(insp => insp.V_INS_Completed || insp.V_INS_Abandoned || insp.V_INS_Combined);

            // One group per section, with the SECTION as key and its finished inspections as
            // members.
            IEnumerable<IGrouping<SECTION, SECINSP>> sectionsWithActiveInspections = validInspections.GroupBy(insp => insp.SECTION, insp => insp);

            foreach (var sectionGroup in sectionsWithActiveInspections)
            {
                var currentSection = sectionGroup.Key;

                // Exact, case-sensitive match: any other usage, including null, is exported as a
                // sewer main.
                if (currentSection.OBJ_Usage == "SW")
                {
                    var cgStormPipe = CreatePipeFromSection<cgStormPipesClass>(currentSection);

                    // The closure captures sectionGroup.Key so that each export item can build the
                    // web link for its own section.
                    MapPipeInspections(
                        sectionGroup,
                        cgStormPipe.IDField,
                        standardModel.StormPipeInspectionsByAssetId,
                        insp => CreateStormPipeExportItem(insp, sectionGroup.Key));

                    standardModel.cgSections.Add(cgStormPipe);
                }
                else
                {
                    var cgSewerMain = CreatePipeFromSection<cgSewerMainsClass>(currentSection);

                    MapPipeInspections(
                        sectionGroup,
                        cgSewerMain.IDField,
                        standardModel.InspectionsByAssetId,
                        insp => CreateSewerMainExportItem(insp, sectionGroup.Key));

                    standardModel.cgSections.Add(cgSewerMain);
                }
            }
        }

        private cgShape CreateCartegraphShape(SECTION section)
        {
            ShapeWKT shapeWKT = ShapeWKT.Parse(section.OBJ_Shape_WKT);

            // A failed parse or a shape without points leaves the pipe without geometry, and this
            // warning is the only trace of it.
            if (shapeWKT?.Points == null)
            {
                _logger.Warning($"Shape parsing failed for section {section.OBJ_Key}.");
                return null;
            }

            var shape = new cgShape();
            // Points are read in the configured EPSG system and converted to EPSG 4326 (WGS 84),
            // whose X and Y are stored as longitude and latitude.
            var system = TGIS_CSFactory.ByEPSG(_config.CoordinateSystem);
            var geographicCS = TGIS_CSFactory.ByEPSG(4326);

            shape.Points = shapeWKT.Points
                .Select(point =>
                {
                    var transformedPoint = geographicCS.FromCS(system, new TGIS_Point(point.X, point.Y));
                    return new cgPoint { Lng = transformedPoint.X, Lat = transformedPoint.Y };
                })
                .ToList();

            return shape;
        }

        private T CreatePipeFromSection<T>(SECTION section)
            where T : ICartegraphPipe, new()
        {
            var pipe = new T
            {
                IDField = section.OBJ_Key,
                StreetField = section.OBJ_Street,
                CityField = section.OBJ_City
            };

            // An empty or null WKT skips parsing and logging entirely and leaves CgShape unset.
            if (!string.IsNullOrEmpty(section.OBJ_Shape_WKT))
            {
                pipe.CgShape = CreateCartegraphShape(section);
            }

            return pipe;
        }

        private void MapPipeInspections<TItem>(
            IGrouping<SECTION, SECINSP> sectionGroup,
            string pipeId,
            Dictionary<string, List<TItem>> inspectionsByAssetId,
            Func<SECINSP, TItem> createItem)
        {
            foreach (var inspection in sectionGroup)
            {
                // The list is created on the first inspection for this pipe ID and appended to
                // afterwards, so two sections sharing an OBJ_Key end up in one shared list.
                if (!inspectionsByAssetId.TryGetValue(pipeId, out _))
                {
                    inspectionsByAssetId[pipeId] = new List<TItem>();
                }

                inspectionsByAssetId[pipeId].Add(createItem(inspection));
            }
        }

        private SewerMainInspectionExportItem CreateSewerMainExportItem(SECINSP inspection, SECTION section)
        {
            // Every exported inspection is sent with status Complete, including abandoned and
            // combined ones; the source SECINSP travels alongside it in the export item.
            var cgInspection = new cgSewerMains_cgInspectionsClass
            {
                IDField = inspection.INS_Foreign_REF,
                StatusField = "Complete",
                InspectionDateField = inspection.V_INS_DateOfStart,
                NotesField = inspection.INS_Memo,
                cgSewerMains_cgInspections_cgConditionCategoriesClass = CreateConditionCategories(inspection, (type, value, index) => new cgSewerMains_cgInspections_cgConditionCategoriesClass
                {
                    ConditionCategoryField = type,
                    MeasuredValueField = value,
                    IndexField = index
                })
            };

            // The link attachment is only added when a web link is configured, and its entry date
            // is the local time at the moment of mapping.
            if (!string.IsNullOrEmpty(_config.CartegraphService.Credentials.WebLink))
            {
                cgInspection.cgSewerMains_cgInspections_cgAttachmentsClass = CreateSectionLink(section, url =>
                    new cgSewerMains_cgInspections_cgAttachmentsClass
                    {
                        AttachmentField = url,
                        EntryDateField = DateTime.Now,
                        LinkedField = true
                    });
            }

            return new SewerMainInspectionExportItem { CgInspection = cgInspection, SecInsp = inspection };
        }

        private StormPipeInspectionExportItem CreateStormPipeExportItem(SECINSP inspection, SECTION section)
        {
            // Same mapping as the sewer main item, built with the storm pipe class types.
            var cgInspection = new cgStormPipes_cgInspectionsClass
            {
                IDField = inspection.INS_Foreign_REF,
                StatusField = "Complete",
                InspectionDateField = inspection.V_INS_DateOfStart,
                NotesField = inspection.INS_Memo,
                cgStormPipes_cgInspections_cgConditionCategoriesClass = CreateConditionCategories(inspection, (type, value, index) => new cgStormPipes_cgInspections_cgConditionCategoriesClass
                {
                    ConditionCategoryField = type,
                    MeasuredValueField = value,
                    IndexField = index
                })
            };

            if (!string.IsNullOrEmpty(_config.CartegraphService.Credentials.WebLink))
            {
                cgInspection.cgStormPipes_cgInspections_cgAttachmentsClass = CreateSectionLink(section, url =>
                    new cgStormPipes_cgInspections_cgAttachmentsClass
                    {
                        AttachmentField = url,
                        EntryDateField = DateTime.Now,
                        LinkedField = true
                    });
            }

            return new StormPipeInspectionExportItem { CgInspection = cgInspection, SecInsp = inspection };
        }

        private List<T> CreateConditionCategories<T>(SECINSP inspection, Func<string, double, double, T> factory)
        {
            // Mean scores are inverted against this maximum, and the index scales the result by
            // 20: a mean of 1.5 gives value 3.5 and index 70, while a missing mean gives value 5
            // and index 100.
            const int maxScore = 5;

            var categories = new List<T>();
            // Only non-deleted STR and OPE records produce categories, in SECSTAT order; an
            // inspection with none of them yields an empty list.
            var statWithSecStat = inspection.SECSTAT.Where(stat => stat.STA_Deleted is null && (stat.STA_Type == "STR" || stat.STA_Type == "OPE"));

            foreach (var item in statWithSecStat)
            {
                string conditionCategory = item.STA_Type == "STR" ? "Structure" : "Operation";
                double value = (double)(item.STA_MeanScore.HasValue ? maxScore - item.STA_MeanScore.Value : 5.0M);
                double index = value * 20;
                categories.Add(factory(conditionCategory, value, index));
            }

            return categories;
        }

        /// <summary>
        /// Always returns a one-element list holding the link built from the section key.
        /// </summary>
        private List<T> CreateSectionLink<T>(SECTION section, Func<string, T> factory)
        {
            return new List<T>
            {
                factory(_config.CartegraphService.GetSectionWebLink(section.OBJ_Key))
            };
        }
        #endregion
    }
}

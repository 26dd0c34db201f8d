/*
 * Applies the HADDMS shapefile duplicate check to GDMS data. Records of one shape type count as
 * duplicates when they share both SUPP_REF and ASSET_REF. Each duplicate group is reported with
 * its shape type and both references.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.BLL.DBF;

namespace TORLATIX.ValvaRia.DataExchange.Standards.GDMS.ImportHandlers
{
    public class GdmsShapeFilesGisDataValidationHandler : HaddmsShapeFilesGisDataValidationHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Standards.GDMS.ImportHandlers.GdmsShapeFilesGisDataValidationHandler";
        public GdmsShapeFilesGisDataValidationHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        /// <summary>
        /// Takes both parts from the group's first record, whose values all records of the group
        /// share, so values that contain spaces are shown whole.
        /// </summary>
        protected override IEnumerable<object> GetDuplicateEntryModel() =>
            _duplicateData.Select(d => new DuplicatedShapeEntryModel
            {
                Type = d.ShapeType.ToString(),
                SUPP_REF = d.Records[0]["SUPP_REF"].Trim(),
                ASSET_REF = d.Records[0]["ASSET_REF"].Trim()
            }).ToList();

        /// <summary>
        /// Grouping uses the raw field values, so "S1 " and "S1" fall into different groups. Only
        /// the key is trimmed: SUPP_REF "S1 " and ASSET_REF "A1" give the key "S1 A1". Groups with
        /// a single record are dropped, so only real duplicates remain.
        /// </summary>
        protected override List<DuplicateData> GetDuplicateData(List<DbfRecord> records, ShapeFileType shapeFileType) =>
            records
                .GroupBy(r => new { SuppRef = r["SUPP_REF"], AssetRef = r["ASSET_REF"] })
                .Where(g => g.Count() > 1)
                .Select(x => new DuplicateData()
                {
                    Key = x.Key.SuppRef.Trim() + ' ' + x.Key.AssetRef.Trim(),
                    Records = x.ToList(),
                    ShapeType = shapeFileType
                })
                .ToList();
    }
}

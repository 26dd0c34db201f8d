/*
 * Holds a list of mapping-relation entries together with the project coordinate system; the
 * constructor starts the list empty, so callers can add to it without a null check.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities
{
    public class FromShapeFilesStandardModel
    {
        public List<MappingRelationsModel> MappingRelationsModels { get;set;}

        public FromShapeFilesStandardModel()
        {
            MappingRelationsModels = new List<MappingRelationsModel>();
        }

        public string ProjectCoordinateSystem { get;set;}
    }
}

/*
 * Carries the outcome of auto-naming: the field to set and the new name value for it, in one type
 * for node inspections and one for section inspections. Static New overloads fill the properties
 * and can attach the inspection entity. For sections, they can instead attach only the inspection
 * id.
 */
using TORLATIX.ValvaRia.Data.EF;
using System;

namespace TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming
{
    public class NodInspAutoNamingResult
    {        
        /// <summary>
        /// Leaves NodeInspection null, so the result names only a field and value.
        /// </summary>
        public static NodInspAutoNamingResult New(string fieldName, string newNameValue)
        {
            return new NodInspAutoNamingResult
            {
                FieldName = fieldName,
                NewNameValue = newNameValue
            };
        }
        public static NodInspAutoNamingResult New(NODINSP nodInsp, string fieldName, string newNameValue)
        {
            return new NodInspAutoNamingResult
            {
                NodeInspection = nodInsp,
                FieldName = fieldName,
                NewNameValue = newNameValue
            };
        }

        public NODINSP NodeInspection { get; set; }

        public string FieldName { get; set; }

        public string NewNameValue { get; set; }
    }


    public class SecInspAutoNamingResult
    {
        /// <summary>
        /// Set only by the Guid overload of New; otherwise it stays Guid.Empty.
        /// </summary>
        private Guid _inspectionId;

        public static SecInspAutoNamingResult New(string fieldName, string newNameValue)
        {
            return new SecInspAutoNamingResult
            {
                FieldName = fieldName,
                NewNameValue = newNameValue
            };
        }
        /// <summary>
        /// Stores only the id, so InspectionId returns it while SectionInspection remains null.
        /// </summary>
        public static SecInspAutoNamingResult New(string fieldName, string newNameValue, Guid inspectionId)
        {
            return new SecInspAutoNamingResult
            {
                FieldName = fieldName,
                NewNameValue = newNameValue,
                _inspectionId = inspectionId
            };
        }
        public static SecInspAutoNamingResult New(SECINSP secInsp, string fieldName, string newNameValue)
        {
            return new SecInspAutoNamingResult
            {
                SectionInspection = secInsp,
                FieldName = fieldName,
                NewNameValue = newNameValue
            };
        }

        public SECINSP SectionInspection { get; set; }

        public string FieldName { get; set; }

        public string NewNameValue { get; set; }

        /// <summary>
        /// An attached SECINSP wins: if both are set, its INS_PK is returned, not _inspectionId;
        /// with neither set, Guid.Empty results.
        /// </summary>
        public Guid InspectionId => SectionInspection == null ? this._inspectionId : SectionInspection.INS_PK;
    }
}

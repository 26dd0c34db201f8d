/*
 * Holds one THEN or ELSE action of a rehab query: an ADD or REMOVE operator applied to a selected
 * activity field. It implements the same component interface as conditions but adds nothing to
 * SQL. ReadAndExecuteCondition reads ActivityOperator and Field directly to build its add and
 * remove lists.
 */
using TORLATIX.App.ValvaRia.VX.UI.RehabQueryBulderItems;
using TORLATIX.Core;
using System.Xml.Serialization;
using ValvaRia.API.Validations;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
    public class RehabQueryActivity : IRehabQueryComponent
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog.RehabQueryCondition";

        public QueryActivityField Field { get; set; }

        public int SequenceNumber { get; set; }

        public ERehabActivity? ActivityOperator { get; set; }

        /// <summary>
        /// Derived from Field.Text1 and kept out of the XML, so after loading it comes back through
        /// Field; it is null when Field is null.
        /// </summary>
        [XmlIgnore]
        public string FieldValue => Field?.Text1;

        public QueryComponentType QueryPartType { get; set; }

        public RehabQueryActivity()
        {

        }

        public RehabQueryActivity(int sequenceNumber, ERehabActivity? activityOperator, QueryActivityField value, QueryComponentType queryPartType)
        {
            SequenceNumber = sequenceNumber;
            ActivityOperator = activityOperator;
            Field = value;
            QueryPartType = queryPartType;
        }

        public string GetText()
        {
            return $"{ActivityOperator} {FieldValue}";
        }

        /// <summary>
        /// Valid exactly when a field is selected; the operator is not checked.
        /// </summary>
        public RehabQueryValidationResult ValidateQuery()
        {
            if (Field != null)
            {
                return new RehabQueryValidationResult(true);
            }

            return new RehabQueryValidationResult(false, Translation.Txt(CLASS_NAME, "RehabQueryValidationResultActivityFieldError", "Field is not selected!"), FieldValue, SequenceNumber, QueryPartType);
        }

        /// <summary>
        /// Empty, so an activity adds nothing if it passes through SQL assembly.
        /// </summary>
        public string GetSqlPart()
        {
            return string.Empty;
        }
    }
}

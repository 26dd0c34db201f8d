/*
 * Holds the outcome of validating one line of the rehab query: whether it is valid, an optional
 * message and offending value, the line index, the component type and the bracket counts. Every
 * constructor chains to the one that sets IsValid, and any field it is not given keeps its default
 * of null or zero. ErrorRectangle is the only member that can change after construction, through
 * SetErrorRectangle.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog;
using TORLATIX.ValvaRia.Data.DataSource;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI.RehabQueryBulderItems
{
    public class RehabQueryValidationResult
    {
        public readonly string ErrorMessage;

        public readonly string ErrorValue;

        public readonly int LineIndex;

        /// <summary>
        /// Stored as byte, so each bracket count holds values from 0 to 255.
        /// </summary>
        public readonly byte OpenBracketCount;

        public readonly byte CloseBracketCount;

        public System.Drawing.Rectangle ErrorRectangle {get;private set;}

        public readonly bool IsValid;

        public readonly QueryComponentType ComponentType;

        public RehabQueryValidationResult(bool isValid) => IsValid = isValid;

        public RehabQueryValidationResult(bool isValid,string errorMessage, string errorValue, 
            int lineIndex, QueryComponentType componentType) : this(isValid)
        {
            ErrorMessage = errorMessage;
            ErrorValue = errorValue;
            LineIndex = lineIndex;
            ComponentType = componentType;
        }

        /// <summary>
        /// Used for results that carry bracket counts but no message, so ErrorMessage and
        /// ErrorValue stay null.
        /// </summary>
        public RehabQueryValidationResult(bool isValid, int lineIndex, QueryComponentType componentType, byte openBracketCount, byte closeBracketCount) : this(isValid)
        {
            LineIndex = lineIndex;
            OpenBracketCount = openBracketCount;
            CloseBracketCount = closeBracketCount;
            ComponentType = componentType;
        }

        public RehabQueryValidationResult(bool isValid, string errorMessage,string errorValue,int lineIndex, QueryComponentType componentType, byte openBracketCount, byte closeBracketCount ):this(isValid,errorMessage,errorValue,lineIndex,componentType)
        {
            OpenBracketCount = openBracketCount;
            CloseBracketCount = closeBracketCount;
        }

        /// <summary>
        /// Set after construction, once the caller knows where the faulty line is drawn.
        /// </summary>
        public void SetErrorRectangle( System.Drawing.Rectangle rectangle)
        {
            ErrorRectangle = rectangle;
        }
    }
}

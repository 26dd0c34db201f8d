/*
 * Wraps a CustomTypePattern for editing, treating its Type string as a two-part value whenever it
 * contains "InspectionNaming" and an underscore. Setting Type re-splits it into a naming part and
 * a field-name part kept in the two private fields. Setting either part writes both back into Type
 * joined by an underscore, so the fields and Type stay in step.
 */
using TORLATIX.ValvaRia.MediaRenaming;

namespace TORLATIX.ValvaRia.UI.AutoNaming
{
    internal class InspectionAutoNamingEditModel
    {
        #region fields        
        private string _customInspectionNaming;
        private string _customInspectionNamingFieldName;
        #endregion
        #region constructor
        public InspectionAutoNamingEditModel()
        {
            // Builds an empty nested pattern so the Pattern getter has an object to read.
            BaseCustomTypePattern = new CustomTypePattern();
            BaseCustomTypePattern.Pattern = new PatternModel();
            BaseCustomTypePattern.Pattern.Pattern = string.Empty;
        }

        public InspectionAutoNamingEditModel(CustomTypePattern customTypePattern)
        {
            BaseCustomTypePattern = customTypePattern;
            // Fills the two parts from the incoming type.
            SetType(customTypePattern.Type);
        }
        #endregion
        #region properties
        public CustomTypePattern BaseCustomTypePattern { get; private set; }

        public string CustomInspectionNaming
        {
            get
            {
                return _customInspectionNaming;
            }
            set
            {
                SetCustomInspectionNaming(value, _customInspectionNamingFieldName);
            }
        }

        public string FieldName
        {
            get
            {
                return _customInspectionNamingFieldName;
            }
            set
            {
                SetCustomInspectionNaming(_customInspectionNaming, value);
            }
        }

        public string Type
        {
            get
            {
                return BaseCustomTypePattern.Type;
            }
            set
            {
                SetType(value);
            }
        }

        public string Pattern
        {
            get
            {
                return BaseCustomTypePattern.Pattern.Pattern;
            }
        }

        private void SetType(string type)
        {
            BaseCustomTypePattern.Type = type;
            // Clears both parts first, so a type that does not match leaves no stale parts behind.
            _customInspectionNaming = null;
            _customInspectionNamingFieldName = null;
            // Splits at the first underscore only: "AInspectionNaming_B_C" gives naming
            // "AInspectionNaming" and field "B_C".
            if (type?.Contains("InspectionNaming") == true && type?.Contains("_") == true)
            {
                _customInspectionNaming = type.Substring(0, type.IndexOf('_'));
                _customInspectionNamingFieldName = type.Substring(type.IndexOf('_') + 1);
            }
        }

        private void SetCustomInspectionNaming(string customInspectionNaming, string customInspectionNamingFieldName)
        {
            _customInspectionNaming = customInspectionNaming;
            _customInspectionNamingFieldName = customInspectionNamingFieldName;
            // C# joins a null part as empty, so setting FieldName "B" with no naming part gives
            // Type "_B".
            BaseCustomTypePattern.Type = _customInspectionNaming + "_" + _customInspectionNamingFieldName;
        }
        #endregion
    }
}

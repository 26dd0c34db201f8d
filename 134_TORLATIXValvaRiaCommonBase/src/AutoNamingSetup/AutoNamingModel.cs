/*
 * Holds one named auto-naming preset as it is stored in the settings XML. Equality and hashing use
 * only Name, so two presets with the same name compare equal whatever their flags or type
 * patterns, for example in List.Contains.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.MediaRenaming;

namespace TORLATIX.ValvaRia.CommonBase.AutoNamingSetup
{
    [Serializable]
    public class AutoNamingModel
    {
        public string Name { get; set; } = null;
        public bool IsSelected { get; set; } = false;
        public List<CustomTypePattern> CustomTypePatterns { get; set; } = null;

        public override string ToString()
        {
            return Name;
        }

        public override bool Equals(object obj)
        {
            if (obj is AutoNamingModel other)
                return other.Name == Name;
            return false;
        }

        public override int GetHashCode()
        {
            return Name?.GetHashCode() ?? base.GetHashCode();
        }

        /// <summary>
        /// Only Name and the type patterns carry over, and IsSelected is dropped.
        /// </summary>
        public Pattern ToRenamingPattern()
        {
            return new Pattern
            {
                Name = Name,
                CustomTypePatterns = CustomTypePatterns
            };
        }
    }
}

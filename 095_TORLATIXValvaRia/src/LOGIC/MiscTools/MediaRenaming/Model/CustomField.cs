/*
 * Models a media-renaming field and a small set of counters. CustomFieldModel builds the
 * placeholder text for a renaming pattern from Type, IsDBField, IsKeyField, Key and Property.
 * Those are checked in that order, so the first one that matches sets the format.
 * SimulationStatistics keeps a count per field name plus two object counters, and Clear resets all
 * three together.
 */
namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.Model
{
    using System;

    using TORLATIX.ValvaRia.Business;

    internal class SimulationStatistics
    {
        // <FieldName, count>
        public System.Collections.Generic.Dictionary<string, int> FieldsStats { get; set; } = new System.Collections.Generic.Dictionary<string, int>();

        public int SectionObjectsCount { get; set; }

        public int NodeObjectsCount { get; set; }

        public void Clear()
        {
            this.FieldsStats.Clear();
            this.SectionObjectsCount = 0;
            this.NodeObjectsCount = 0;
        }
    }

    public class CustomFieldModel
    {
        public CustomFieldModel()
        {
            this.IsDBField = false;
            this.Description = string.Empty;
        }

        /// <summary>
        /// Copies every descriptive property but not PatternParameters, so the new instance starts
        /// with PatternParameters null.
        /// </summary>
        public CustomFieldModel(CustomFieldModel f)
        {
            this.Name = f.Name;
            this.Key = f.Key;
            this.Property = f.Property;
            this.Type = f.Type;
            this.IsKeyField = f.IsKeyField;
            this.IsDBField = f.IsDBField;
            this.Description = f.Description;
        }

        public string Name { get; set; }

        public string Key { get; set; }

        public bool IsKeyField { get; set; }

        public bool IsDBField { get; set; }

        public CustomFieldType Type { get; set; }

        public string Property { get; set; }

        public string Description { get; set; }

        public string[] PatternParameters { get; set; }

        /// <summary>
        /// With a Description the result is "Name (Description)", e.g. "Date (taken)". Without one
        /// it is just Name, or an empty string when Name is null.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(this.Description))
            {
                return this.Name + " (" + this.Description + ")";
            }

            return this.Name ?? string.Empty;
        }

        /// <summary>
        /// INSPECTION_DIR wins over the flags, so such a field always gives "{Key:Property}" even
        /// if IsDBField is set. Example for a DB field with Key "Date": Property "2" gives
        /// "{Date,2}", Property "yyyy" gives "{Date:yyyy}", and an empty Property gives "{Date}".
        /// </summary>
        public string Pattern
        {
            get
            {
                if (this.Type == CustomFieldType.INSPECTION_DIR)
                {
                    return "{" + this.Key + ":" + this.Property + "}";
                }
                else if (this.IsDBField)
                {
                    // DB fields
                    if (!string.IsNullOrEmpty(this.Property))
                    {
                        try
                        {
                            // The conversion only tests whether Property is an integer, and the
                            // result is discarded. Any failure, whether a non-number or an
                            // overflow, falls to the colon form in the catch.
                            var dbFieldIndexOut = Convert.ToInt32(this.Property);
                            return $"{{{this.Key},{this.Property}}}";
                        }
                        catch
                        {
                            return $"{{{this.Key}:{this.Property}}}";
                        }
                    }
                    else
                    {
                        return $"{{{this.Key}}}";
                    }
                }
                else if (this.IsKeyField)
                {
                    if (!string.IsNullOrEmpty(this.Property))
                    {
                        // Key fields are marked with a leading '#', e.g. "{#Seq:3}" or "{#Seq}".
                        return $"{{#{this.Key}:{this.Property}}}";
                    }
                    else
                    {
                        return $"{{#{this.Key}}}";
                    }
                }
                else
                {
                    // Fields that are neither DB nor key fields are inserted as the raw Key text
                    // with no braces.
                    return this.Key;
                }
            }
        }

        public enum CustomFieldType
        {
            TEXT = 0,
            DATETIME,
            SEQUENCE,
            DBTEXT,
            NONE,
            INSPECTION_DIR
        }
    }
}

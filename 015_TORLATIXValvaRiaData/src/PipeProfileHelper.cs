/*
 * Builds a section's profile text from the template display texts of its shape and two sizes plus
 * its unit, and stores the result in OBJ_Profile. The Guid overload first loads the template from
 * the catalog provider singleton.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.Data
{
    public class PipeProfileHelper
    {
        public static void SetProfile(SECTION section, Guid templateId)
        {
            var template = TemplateCatalogProvider.Instance.GetWCTemplate(templateId);
            SetProfile(section, template);
        }

        public static void SetProfile(SECTION section, WCTemplate template)
        {
            // If the template has no "detail_s" view, all three column lookups are null and are
            // passed to GetTextForValue as null.
            TemplateView detailTemplateView = template.Views.FirstOrDefault(view => view.Name == "detail_s");

            var templateShapeCol = detailTemplateView?.Columns.FirstOrDefault(col => col.BoundProperty.PropertyName == "OBJ_Shape");
            var templateSize1Col = detailTemplateView?.Columns.FirstOrDefault(col => col.BoundProperty.PropertyName == "OBJ_Size1");
            var templateSize2Col = detailTemplateView?.Columns.FirstOrDefault(col => col.BoundProperty.PropertyName == "OBJ_Size2");

            //Get WCTemplate values
            var shapeText = BaseTemplateExtensions.GetTextForValue(template, templateShapeCol, section.OBJ_Shape);
            var size1Text = BaseTemplateExtensions.GetTextForValue(template, templateSize1Col, section.OBJ_Size1);
            var size2Text = BaseTemplateExtensions.GetTextForValue(template, templateSize2Col, section.OBJ_Size2);

            //Build profile from these
            var profile = FormatProfileText(shapeText, size1Text, size2Text, section.OBJ_Unit);

            //Save if different
            if (section.OBJ_Profile != profile) {
                section.OBJ_Profile = profile;
            }
        }
        
        /// <summary>
        /// Example: shape "CIR", sizes "2000" and "1500", unit "mm" gives "CIR 2000/1500mm". With
        /// only a shape the result is just the shape, untrimmed and without a unit; with nothing at
        /// all it is "".
        /// </summary>
        private static string FormatProfileText(string shapeText, string size1Text, string size2Text, string unitText) 
        {
            string profileText = "";

            if(shapeText != null) 
            { 
                profileText = shapeText;
            }

            //Special case - equal sizes are written once, CIR 2000/2000 becomes CIR 2000
            if(string.Format("{0}{1}", size1Text, size2Text).Trim() != "") { 
                profileText = profileText + " " + size1Text;

                if (size2Text != null && size2Text != "" && size1Text != size2Text) {
                    profileText = profileText + "/" + size2Text;
                }
                
                //Add unit when the text ends with a digit
                if(int.TryParse(profileText.Substring(profileText.Length - 1), out var lastChar)) {
                    profileText = profileText + unitText;
                }
                
                // Removes the leading space left when there was no shape, for example " 2000mm"
                // becomes "2000mm".
                profileText = profileText.Trim();
            }
            
            return profileText;
        }
    }
}

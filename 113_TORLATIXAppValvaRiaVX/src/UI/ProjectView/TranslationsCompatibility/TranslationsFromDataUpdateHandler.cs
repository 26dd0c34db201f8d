/*
 * Supplies the localized warning texts shown when a section, lateral or node is saved under a name
 * already in use, looked up under the DataUpdateHandler scope. Each type maps to a first message
 * and a follow-up confirmation, and sections and laterals share the section wording.
 */
using TORLATIX.Core;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.TranslationsCompatibility
{
    public class TranslationsFromDataUpdateHandler
    {
        private const string CLASS_NAME = @"TORLATIX.ValvaRia.DataUpdateHandler";

        public static string DuplicatesMessage(SewerItemType type)
        {
            switch (type)
            {
                case SewerItemType.Section:
                case SewerItemType.Lateral:
                    return SectionDuplicatesMessage();

                case SewerItemType.Node:
                    return NodeDuplicatesMessage();
            }

            // Any other item type gets an empty string.
            return "";
        }

        public static string DuplicatesConfirmationMessage(SewerItemType type)
        {
            switch (type)
            {
                case SewerItemType.Section:
                case SewerItemType.Lateral:
                    return SectionDuplicatesConfirmationMessage();

                case SewerItemType.Node:
                    return NodeDuplicatesConfirmationMessage();
            }

            return "";
        }
        
        public static string SectionDuplicatesMessage()
        {
            // A format template: {0} takes the name, {1} the number of other sections or laterals
            // using it and {2} the list of their numbers.
            return Translation.Txt(CLASS_NAME, "EditBeforeSave_DuplicateSection3", "The name '{0}' is already used by a total of {1} other sections/laterals.\r\nNumbers: {2}.\r\n\r\nAre you sure you want to create a duplicate?");

        }
        
        public static string SectionDuplicatesConfirmationMessage()
        {
            // A plain question with no placeholders to fill.
            return Translation.Txt(CLASS_NAME, "EditBeforeSave_DuplicateSection2", "It is not advisable to have a pipe reference used in more than one section.  The pipe reference identifies each length of pipe in the survey, and if you have two sections in a project with the same name, then it will be unclear which one is which.\r\n\r\nDo you still wish to proceed?");

        }
        
        public static string NodeDuplicatesMessage()
        {
            // Uses the same placeholders as the section text but counts nodes, and is looked up
            // with Translation.Msg instead of Translation.Txt.
            return Translation.Msg(CLASS_NAME, "EditBeforeSave_DuplicateNode3", "The name '{0}' is already used by a total of {1} other nodes.\r\nNumbers: {2}.\r\n\r\nAre you sure you want to create a duplicate?");

        }

        public static string NodeDuplicatesConfirmationMessage()
        {
            return Translation.Msg(CLASS_NAME, "EditBeforeSave_DuplicateNode2", "It is not advisable to have a node reference used in more than one manhole. If you have two manholes in a project with the same name, then it will be unclear which one is which.\r\n\r\nDo you still wish to proceed?");

        }

    }
}

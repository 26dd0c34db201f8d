/*
 * Holds node, section and lateral templates as public fields, all null until a caller assigns
 * them.
 */
namespace TORLATIX.ValvaRia.Data.EFModelCreation {
    using TORLATIX.ValvaRia.Template;

    public class ObjectCreatorTemplates {
        public WCTemplate NodeTemplate;
        public WCTemplate SectionTemplate;
        public WCTemplate LateralTemplate;

        public ObjectCreatorTemplates() : base() {
        }

    }
}

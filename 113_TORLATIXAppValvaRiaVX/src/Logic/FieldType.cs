/*
 * Field groups for sections and nodes, with None at zero and a trailing Placeholder member.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
  public enum FieldType
  {
    None,

    Section,
    SectionInspection,
    SectionObservation,
    SectionObservationMedia,
    SectionStatistic,

    Node,
    NodeInspection,
    NodeObservation,
    NodeStatistic,
    NodePart,
    NodeEntry,
    
    Placeholder,
  }
}

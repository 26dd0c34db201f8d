/*
 * Carries source and destination property names plus two flags: transfer the value as a string,
 * and whether the source is a reference property.
 */
namespace TORLATIX.ValvaRia.Data.EFModelCreation {
    public class ObjectCreatorTransferToDTO {
        public ObjectCreatorTransferToDTO(string sourcePropertyName, string destinationProperty, bool transferAsString, bool isReferenceSourceProperty) {
            this.SourceProperty = sourcePropertyName;
            this.DestinationProperty = destinationProperty;
            this.TransferAsString = transferAsString;
            this.IsReferenceSourceProperty = isReferenceSourceProperty;
        }

        public bool IsReferenceSourceProperty { get; set; }
        public string SourceProperty { get; set; }
        public string DestinationProperty { get; set; }
        public bool TransferAsString { get; set; }
    }
}

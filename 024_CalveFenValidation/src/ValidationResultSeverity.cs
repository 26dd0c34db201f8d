/*
 * Severity levels for a validation result, with Unknown as the default value.
 */
namespace CalveFen.Validation;

public enum ValidationResultSeverity { Unknown, Success, Warning, Error }

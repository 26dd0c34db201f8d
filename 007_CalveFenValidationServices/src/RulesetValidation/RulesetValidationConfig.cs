/*
 * Carries the ruleset file path and translation language for RulesetValidation.
 */
namespace CalveFen.Validation.Services.RulesetValidation
{
  public class RulesetValidationConfig : ValidationConfig
  {
    public string RulesetFilePath { get; set; }
    public string TranslationLanguageAndCountry { get; set; }
  }
}

namespace TORLATIX.ValvaRia.Converter
{
  /// <summary>
  /// ValvaRia Converter
  /// </summary>
  public class ValvaRiaConverterLib
  {
  }
}

/*
 * Offers three named encodings for WELLATOR export and maps an encoding back to its name; an
 * instance carries the chosen encoding and the one-or-several-files switch, and can be seeded from
 * a base config.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System.Collections.Generic;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.Infrastructure
{
  /// <summary>
  /// Export settings for WELLATOR: the file encoding and whether to write one file or several.
  /// </summary>
  public class DataExchangeExportConfigWellator : DataExchangeExportConfig
  {
    public static IDictionary<string, Encoding> ExportFileEncodingsAvailable { get; } =
      new Dictionary<string, Encoding>
      {
        { "ANSI", Encoding.Default },
        { "UTF-8", Encoding.UTF8 },
        { "DOS-ASCII", Encoding.ASCII }
      };

    /// <summary>
    /// Returns the key of the first entry holding the same Encoding instance, or null for a null or
    /// unlisted encoding; == compares references because Encoding defines no operator.
    /// </summary>
    public static string FileEncodingToCode(Encoding encoding)
    {
      if (encoding == null)
        return null;

      foreach(KeyValuePair<string, Encoding> available in ExportFileEncodingsAvailable)
      {
        if (available.Value == encoding)
          return available.Key;
      }
      
      return null;
    }

    public bool ExportToMultipleFiles { get; set; }

    public Encoding ExportFileEncoding { get; set; }
    public DataExchangeExportConfigWellator() { }

    public DataExchangeExportConfigWellator(DataExchangeExportConfig baseConfig) : base(baseConfig) { }
  }
}

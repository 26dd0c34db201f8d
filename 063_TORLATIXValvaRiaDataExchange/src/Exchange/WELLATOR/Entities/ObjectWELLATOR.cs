using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.Entities
{
  /// <summary>
  /// Base for every WELLATOR record. The symbol is fixed at construction and exposed as the "Satzart"
  /// field.
  /// </summary>
  internal abstract class ObjectWellator
  {
    #region Fields

    /// <summary>
    /// Record type symbols: section "H", observation "S", lateral "A".
    /// </summary>
    public const string SECTION_SYMBOL = "H";
    public const string OBSERVATION_SYMBOL = "S";
    public const string LATERAL_SYMBOL = "A";

    private readonly string m_objectSymbol;
    [DataExchangeName("Satzart")]
    public string ObjectSymbol => m_objectSymbol;

    #endregion

    #region Constructor

    protected ObjectWellator(string objectSymbol) => m_objectSymbol = objectSymbol;

    #endregion
  }
}

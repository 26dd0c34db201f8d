/*
 * Holds a saved filter query: its name, flags for where and how it applies, the item type it
 * filters and its list of conditions. The translated display name sits in a NonSerialized field,
 * so binary serialization leaves it out.
 */
using TORLATIX.Core;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Database.Filter
{
  [Serializable]
  public class VXFilterQueryDefinition
  {
    [NonSerialized]
    private string m_translatedName;

    public string Name { get; set; }

    public string TranslatedName
    {
      get
      {
        return m_translatedName;
      }
      set
      {
        m_translatedName = value;
      }
    }

    public bool Predefined { get; set; }

    /// <summary>
    /// Nullable, so "not set" is a third state beside true and false.
    /// </summary>
    public bool? NodeQuery { get; set; }

    /// <summary>
    /// New definitions count as header queries unless a caller sets otherwise.
    /// </summary>
    public bool HeaderQuery { get; set; } = true;

    public bool FilterFromMap { get; set; }

    public string LoadOnStartup { get; set; }

    public string CustomQueryName { get; set; }

    public bool Extended { get; set; }

    public bool? CustomQueryWithOption { get; set; }

    public bool FilterEmptyValues { get; set; }

    public bool IncludeConnected { get; set; }

    public SewerItemType FilterType { get; set; }

    public List<VXFilterQueryCondition> Conditions { get; set; }
  }
}

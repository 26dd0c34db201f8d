/*
 * Pairs an object name with a Guid identifier for XML attributes, and converts implicitly from and
 * to either one.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template
{
  public class TemplateBoundObject
  {
    [XmlAttribute]
    public string ObjectName { get; set; }

    [XmlAttribute]
    public Guid CompatibleObjectId { get; set; }

    #region conversion operators

    /// <summary>
    /// A string conversion leaves CompatibleObjectId as Guid.Empty, and a Guid conversion leaves
    /// ObjectName null.
    /// </summary>
    public static implicit operator TemplateBoundObject(string boundObject) => new TemplateBoundObject { ObjectName = boundObject };

    public static implicit operator TemplateBoundObject(Guid boundObjectId) => new TemplateBoundObject { CompatibleObjectId = boundObjectId };

    public static implicit operator string(TemplateBoundObject boundObject) => boundObject?.ObjectName;

    /// <summary>
    /// A null instance converts to Guid.Empty rather than throwing.
    /// </summary>
    public static implicit operator Guid(TemplateBoundObject boundObject) => boundObject?.CompatibleObjectId ?? Guid.Empty;

    #endregion

    /// <summary>
    /// Shows "{NotSpecified}" when only the Guid was set.
    /// </summary>
    public override string ToString() => ObjectName ?? "{NotSpecified}";
  }
}

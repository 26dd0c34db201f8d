/*
 * Assembly-only attribute holding one read-only string; the parameterless constructor passes
 * string.Empty, so Value is then empty, not null.
 */
using System;

namespace TORLATIX.App.ValvaRia.SHARED
{
  [AttributeUsage(AttributeTargets.Assembly)]
  public class AssemblyReleaseVersionType : Attribute
  {
    private readonly string _value;
    public AssemblyReleaseVersionType()
      : this(string.Empty)
    { }

    public AssemblyReleaseVersionType(string txt)
    {
      _value = txt;
    }

    public string Value
    {
      get { return _value; }
    }
  }
}

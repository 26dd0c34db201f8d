/*
 * Read-only contract for a message that carries a node part: its Guid key, context and part type
 * strings, and a read-only list of property values.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan
{
  using System;
  using System.Collections.Generic;
  using System.Data.Entity.Core.Objects;
  using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodePart;
  using TORLATIX.ValvaRia.Data.Virtual;

  interface IMessageWithNodePart
  {
    Guid PartPk { get; }
    string Context { get; }
    string PartType { get; }
    IReadOnlyList<PartPropertyValue> PropertyValues { get;  }
  }
}

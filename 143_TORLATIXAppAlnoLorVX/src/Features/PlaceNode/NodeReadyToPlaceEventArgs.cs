/*
 * Event data through which a handler reports whether the node was placed.
 */
using System;

namespace TORLATIX.App.AlnoLor.VX.Features.PlaceNode
{
  public class NodeReadyToPlaceEventArgs : EventArgs
  {
    public bool NodePlaced { get; set; }
  }
}

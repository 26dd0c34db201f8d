/*
 * Internal contract that registers and looks up GridContainer instances keyed by Type.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX
{
  interface IGridContainerUser
  {
    GridContainer GetGridContainer(Type dataType);
    void RegisterGridContainer(Type type, GridContainer grid);
  }
}

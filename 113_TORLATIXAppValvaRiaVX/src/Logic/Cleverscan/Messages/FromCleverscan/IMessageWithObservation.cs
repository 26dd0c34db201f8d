/*
 * Extends ICleverScanMessage with settable observation fields; depth and both clock positions are
 * nullable, so an absent value is null rather than zero.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan
{
  using System;

  interface IMessageWithObservation : ICleverScanMessage
  {
    Guid ObsPk { get; set; }
    decimal? DepthInMeters { get; set; }
    int? ClockPositionFrom { get; set; }
    int? ClockPositionTo { get; set; }
    string ObservationCode { get; set; }
    string ObservationDescription { get; set; }
    string ClockType { get; set; }
    string ObservationTime { get; set; }
  }
}

/*
 * Pairs a video position with an observation; both values are set only through the constructor,
 * since their setters are private.
 */
using TORLATIX.ValvaRia.Data.Interfaces;
using System;

namespace TORLATIX.App.ValvaRia.VX
{
   public class VideoPositionChangedEventArgs
   {
      public TimeSpan VideoPosition { get; private set; }
      public IObservation Observation { get; private set; }

      public VideoPositionChangedEventArgs(TimeSpan videoPosition, IObservation observation)
      {
         VideoPosition = videoPosition;
         Observation = observation;
      }
   }
}

namespace ValvaRia.Measurement3D.Interfaces
{
   public class SelectMeasurementAsSectionShapeArgs
   {
      public bool? IsAbandoned { get; set; } = null;
      /// <summary>
      /// Null means the node could not be located, false means upper and lower nodes are swapped,
      /// and true means confirmed.
      /// </summary>
      public bool? UpperNodeConfirmed { get; set; } = null; // null = could not locate, false = nodes are swapepd, true = OK

      public override string ToString()
      {
         return $"IsAbandoned={IsAbandoned}, UpperNodeConfirmed={UpperNodeConfirmed}";
      }
   }
}

namespace ValvaRia.Measurement3D.Models 
{
   /// <summary>
   /// This is used to help resolve selection of Inspection by measurement overlap and location of measurement within other measurements within an inspection.
   /// </summary>
   public class InsertionModel
   {
      #region Fields (3) 

      /// <summary>
      /// Each flag stays null until resolved, so null means "not yet determined" rather than false.
      /// </summary>
      public bool? IsForward = null;
      public bool? IsFromDownStreamNode = null;
      public bool? IsParentFromDownStreamNode = null;

      #endregion Fields 
   }
}

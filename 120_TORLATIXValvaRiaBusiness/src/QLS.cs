/*
 * Builds query text one column at a time: each getter appends a column name to
 * m_queryBuilder.m_sqlString and then returns a new ComparisonOperator created from
 * m_queryBuilder, so a caller can chain a column read straight into whatever ComparisonOperator
 * offers next. Only m_queryBuilder.m_queryType changes the output. When it equals 2 the name is
 * wrapped in square brackets, otherwise it is written bare, and a few getters emit the bracketed
 * form or a different name regardless. Every read changes m_sqlString, so each getter must be read
 * once and in the order the text should appear.
 */
namespace TORLATIX.ValvaRia.Business {
   using System.Runtime.CompilerServices;
   
   
   public class QLS {
      
      /// <summary>
      /// Builder whose m_sqlString every getter extends and whose m_queryType every getter tests.
      /// QLS keeps no other state, so the text built so far lives only in this builder's
      /// m_sqlString.
      /// </summary>
      private QueryBuilder m_queryBuilder;
      
      /// <summary>
      /// Stores the builder without checking it. With a null qb, construction succeeds, but the
      /// first getter read throws NullReferenceException when it evaluates
      /// m_queryBuilder.m_queryType.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public QLS(QueryBuilder qb) {
         this.m_queryBuilder = null;
         this.m_queryBuilder = qb;
      }
      
      /// <summary>
      /// Reading this getter has a side effect: each access appends, so evaluating it twice, even
      /// from a debugger watch, leaves the column name in m_sqlString twice.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_AssetNumber {
         // NoInlining makes the JIT keep each accessor as a separate call, so every getter read
         // shows up as its own frame in stack traces and profiles.
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            // Only the exact value 2 selects the bracketed form. Any other m_queryType, including
            // 0 or a negative value, falls through to the bare name.
            if ((this.m_queryBuilder.m_queryType == 2)) {
               // Example: with m_sqlString "WHERE " and m_queryType 2 the result is "WHERE
               // [Asset_Number] ". The trailing space keeps the next fragment from running into
               // the name.
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Asset_Number] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Asset_Number ");
            }
            // A fresh ComparisonOperator is created from m_queryBuilder on every read. QLS keeps
            // no reference to it, so nothing here records which column was chosen beyond the text
            // already appended.
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Same pattern as OBJ_AssetNumber. With m_queryType 1, an m_sqlString of "AND " becomes "AND
      /// Axial_Angle "; with 2, it becomes "AND [Axial_Angle] ".
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_AxialAngle {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Axial_Angle] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Axial_Angle ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Each read lengthens m_sqlString by the name plus one space, and by two more characters
      /// when bracketed: "Channel_Gully " is 14 characters, "[Channel_Gully] " is 16.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_ChannelGully {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Channel_Gully] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Channel_Gully ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// If m_sqlString is still null when this runs, C# string concatenation treats null as empty,
      /// so the result is just "Channel_Type " or "[Channel_Type] ".
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_ChannelType {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Channel_Type] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Channel_Type ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// The property CleanOut maps to Clean_Out in the text. That name is also a prefix of
      /// Clean_Out_RimInvert from the next getter, so a text search for Clean_Out in m_sqlString
      /// matches both.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_CleanOut {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Clean_Out] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Clean_Out ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Emits "Clean_Out_RimInvert ", which mixes underscores with the run-together RimInvert.
      /// With m_queryType 2 the fragment is "[Clean_Out_RimInvert] ".
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_CleanOutRimInvert {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Clean_Out_RimInvert] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Clean_Out_RimInvert ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Nothing here checks that a comparison follows. Reading OBJ_ClockPos and then another
      /// column without using the returned ComparisonOperator in between leaves two names side by
      /// side, for example "Clock_Pos Distance ".
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_ClockPos {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Clock_Pos] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Clock_Pos ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Property and column share the name Connection_REF here. By contrast, OBJ_ConnName and
      /// OBJ_ConnType below emit names that are longer than their property names.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Connection_REF {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Connection_REF] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Connection_REF ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Emits Connection_Name, not ConnName: the fragment is "[Connection_Name] " for m_queryType
      /// 2 and "Connection_Name " otherwise. When tracing generated SQL, search for the column text
      /// rather than the property name.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_ConnName {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Connection_Name] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Connection_Name ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Likewise expands to Connection_Type in both branches. Example with m_sqlString "WHERE ":
      /// the result is "WHERE Connection_Type " for any type other than 2.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_ConnType {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Connection_Type] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Connection_Type ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// This getter writes only the name and takes no value, so the operand of the comparison is
      /// not added here.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_ConstructionDate {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[ConstructionDate] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "ConstructionDate ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Both branches append "[Control] ", so the output is the same for every m_queryType.
      /// Editing either branch alone changes the text for this column only.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Control {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Control] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Control] ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// The column text is "Data_state", with a lower-case s, and it is appended exactly as
      /// written in both branches.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_DataState {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Data_state] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Data_state ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Whatever m_sqlString already holds stays unchanged as the prefix. Only "[Declination] " or
      /// "Declination " is added to its end.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Declination {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Declination] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Declination ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Reading this getter twice in one chain appends "Deleted Deleted ", because the getter does
      /// not look at what m_sqlString already ends with.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Deleted {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Deleted] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Deleted ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// The branch test runs again on every read. If m_queryType changes between two getter reads,
      /// the two names in the same string can differ in bracketing.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Distance {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Distance] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Distance ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Example: an m_sqlString of "(" becomes "(Drainage " for m_queryType 0 and "([Drainage] "
      /// for 2.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Drainage {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Drainage] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Drainage ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Names are constants in the code, not caller input, so this getter can only ever add
      /// "Fixing " or "[Fixing] ".
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Fixing {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Fixing] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Fixing ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// FlowDir has no underscore, and the emitted text matches the property suffix exactly in
      /// both branches.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_FlowDir {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[FlowDir] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "FlowDir ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Emits Flush_Interval: the property and column differ only by the underscore, the same
      /// mapping OBJ_InspInterval uses for Insp_Interval.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_FlushInterval {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Flush_Interval] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Flush_Interval ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Result for m_queryType 2 is "[Foreign_REF] ", and for any other value "Foreign_REF ". The
      /// returned ComparisonOperator is created only after this text is in place.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Foreign_REF {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Foreign_REF] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Foreign_REF ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// The column text starts lower-case, "from_location_REF", and is written exactly so, unlike
      /// the Pascal-case property name.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_FromLocation_REF {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[from_location_REF] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "from_location_REF ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Uses the same lower-case form as the other from_ columns: "[from_node_REF] " when
      /// m_queryType is 2, "from_node_REF " otherwise.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_FromNode_REF {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[from_node_REF] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "from_node_REF ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Example with m_sqlString "AND ": m_queryType 2 gives "AND [from_node_depth] ", and any
      /// other value gives "AND from_node_depth ".
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_FromNodeDepth {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[from_node_depth] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "from_node_depth ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Emits from_point_REF. It pairs in name with OBJ_ToPoint_REF, which follows the same
      /// lower-case pattern with to_point_REF.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_FromPoint_REF {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[from_point_REF] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "from_point_REF ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Only the name Function_Mask is written; no operator or operand is added by this getter.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_FunctionMask {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Function_Mask] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Function_Mask ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// At 21 characters, "Hydraulic_Coefficient" is the longest column name in this class;
      /// bracketed and with its trailing space, the fragment is 24 characters.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_HydraulicCoefficient {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Hydraulic_Coefficient] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Hydraulic_Coefficient ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Maps to Insp_Interval. With m_queryType 2, an m_sqlString of "WHERE " ends as "WHERE
      /// [Insp_Interval] ".
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_InspInterval {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Insp_Interval] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Insp_Interval ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// The two branches name different columns: m_queryType 2 appends "[Key] ", while any other
      /// value appends "Pk ". The same call therefore reads a different column depending on the
      /// builder's type.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Key {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Key] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Pk ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Emits Lateral_Section_REF, which puts an underscore between Lateral and Section that the
      /// property name lacks.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_LateralSection_REF {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Lateral_Section_REF] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Lateral_Section_REF ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Property suffix and column match exactly: "[Leg_FK] " when m_queryType is 2, "Leg_FK "
      /// otherwise.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Leg_FK {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Leg_FK] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Leg_FK ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// OBJ_Length, OBJ_LengthRef and OBJ_PipeLength emit three distinct names (Length, Length_Ref
      /// and Pipe_Length), so choose the getter by the column text it writes.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Length {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Length] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Length ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Emits Length_Ref, with a lower-case "ef" rather than the upper-case _REF suffix used by
      /// most reference columns here.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_LengthRef {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Length_Ref] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Length_Ref ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Example: an m_sqlString of "(" with m_queryType 2 becomes "([Lining] ", leaving the
      /// opening text untouched.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Lining {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Lining] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Lining ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Emits Lining_Material. This and OBJ_LiningType both start with Lining_, which a text
      /// search for "Lining " with its trailing space will not match.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_LiningMaterial {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Lining_Material] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Lining_Material ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// The result is "Lining_Type " for any m_queryType other than 2 and "[Lining_Type] " for 2,
      /// and m_queryType is read once per access.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_LiningType {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Lining_Type] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Lining_Type ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Every getter, this one included, ends its fragment with a single space, so consecutive
      /// fragments need no separator from the caller.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Locality {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Locality] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Locality ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Appends "Material " or "[Material] ". OBJ_LiningMaterial writes Lining_Material, a
      /// separate column.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Material {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Material] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Material ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// The column text Memo is written unchanged in the bare branch and wrapped as [Memo] when
      /// m_queryType is 2.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Memo {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Memo] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Memo ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Emits Number, which is distinct from Asset_Number written by OBJ_AssetNumber. A search for
      /// "Number " in m_sqlString matches both, because "Asset_Number " ends with the same text.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Number {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Number] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Number ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Column and property suffix match, including the run-together ObjectSubClass. Example with
      /// m_queryType 2: "[ObjectSubClass_FK] ".
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_ObjectSubClass_FK {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[ObjectSubClass_FK] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "ObjectSubClass_FK ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Appends the column name only. Like every getter here, it leaves m_queryType unchanged and
      /// writes no operand.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Offset {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Offset] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Offset ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Emits Pipe_Length: the fragment "Pipe_Length " is 12 characters, and "[Pipe_Length] " is
      /// 14.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_PipeLength {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Pipe_Length] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Pipe_Length ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Appends "[Pipe_Type] " or "Pipe_Type ". This differs from OBJ_Type, which writes the plain
      /// Type column.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_PipeType {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Pipe_Type] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Pipe_Type ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Both branches append "[PK] ", so this getter's output ignores m_queryType, while OBJ_Key
      /// writes "Pk " for types other than 2.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_PK {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[PK] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[PK] ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Emits Press_Test_Process, with two underscores the property name lacks. Example for
      /// m_queryType 2: "[Press_Test_Process] ".
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_PressTestProcess {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Press_Test_Process] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Press_Test_Process ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Appends "Profile " or "[Profile] ". OBJ_ProfileState writes ProfileState with no
      /// underscore, so the two names share the Profile prefix.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Profile {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Profile] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Profile ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// The column text ProfileState is written as one word in both branches, unlike the
      /// underscored pattern of most neighbours.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_ProfileState {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[ProfileState] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "ProfileState ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Example: "AND " becomes "AND [Project_FK] " with m_queryType 2 and "AND Project_FK " with
      /// 1.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Project_FK {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Project_FK] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Project_FK ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Appends Property_REF. OBJ_PropertyLine writes Property_Line, another column with the same
      /// Property_ start.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Property_REF {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Property_REF] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Property_REF ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Emits Property_Line in both branches, with brackets only when m_queryType equals 2.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_PropertyLine {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Property_Line] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Property_Line ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Each read returns a new ComparisonOperator, so two reads produce two separate objects,
      /// both created from m_queryBuilder.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Protection {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Protection] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Protection ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Emits Rated_Pressure. A chain that uses the returned ComparisonOperator starts from an
      /// m_sqlString already ending in "Rated_Pressure " or "[Rated_Pressure] ".
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_RatedPressure {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Rated_Pressure] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Rated_Pressure ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Writes "[Rating] " for m_queryType 2 and "Rating " otherwise. The check is an exact
      /// integer equality, not a range.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Rating {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Rating] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Rating ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Emits Sec_Order, which is a different column from SortOrder written by OBJ_SortOrder.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_SecOrder {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Sec_Order] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Sec_Order ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Both branches append "[Section_REF] ", so m_queryType does not affect this getter, while
      /// OBJ_SectionType still writes bare Section_Type for types other than 2.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Section_REF {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Section_REF] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Section_REF] ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Appends "Section_Type " unless m_queryType is 2, in which case it appends "[Section_Type]
      /// ".
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_SectionType {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Section_Type] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Section_Type ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Both branches append "[Shape] ", so the output is identical for every m_queryType, whereas
      /// OBJ_Shape_WKT below is bracketed only for type 2.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Shape {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Shape] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Shape] ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Example with m_queryType 1: "Shape_WKT " is appended bare, while OBJ_Shape in the same
      /// query would add "[Shape] ".
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Shape_WKT {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Shape_WKT] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Shape_WKT ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Appends the column name Situation and nothing else. Because the text always goes to the
      /// end of m_sqlString, reads must follow query order.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Situation {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Situation] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Situation ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Both branches append "[Size1] ". The digit is part of the column text, and m_queryType has
      /// no effect here.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Size1 {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Size1] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Size1] ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Same as OBJ_Size1 but with the digit 2: "[Size2] " for every m_queryType, adding 8
      /// characters to m_sqlString per read.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Size2 {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Size2] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Size2] ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Emits SortOrder as one word. The getter adds only the column name, with no ordering
      /// keyword.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_SortOrder {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[SortOrder] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "SortOrder ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Both branches append "[State] ", so the output here does not depend on m_queryType. By
      /// contrast, OBJ_DataState and OBJ_ProfileState go bare for types other than 2.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_State {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[State] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[State] ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Emits Sys_Control, a separate column from Control written by OBJ_Control. Here the name is
      /// bracketed only when m_queryType is 2.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_SysControl {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Sys_Control] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Sys_Control ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// The column text SysData has no underscore, unlike Sys_Control. Example for m_queryType 2:
      /// "[SysData] ".
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_SysData {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[SysData] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "SysData ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Both branches append "[System] ", so this getter writes the bracketed name for every
      /// m_queryType.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_System {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[System] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[System] ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Emits Tangent_Angle, which matches the form of Axial_Angle from OBJ_AxialAngle; both are
      /// bracketed only for m_queryType 2.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_TangentAngle {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Tangent_Angle] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Tangent_Angle ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Appends "[Tap_Location] " or "Tap_Location ". Unlike from_location_REF and
      /// to_location_REF, the column text here is capitalised.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_TapLocation {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Tap_Location] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Tap_Location ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Property suffix and column match exactly. Example: an m_sqlString of "WHERE " with
      /// m_queryType 2 becomes "WHERE [TechAsst_FK] ".
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_TechAsst_FK {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[TechAsst_FK] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "TechAsst_FK ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Appends TimeStamp as a column name only; this getter reads and writes no time value.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_TimeStamp {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[TimeStamp] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "TimeStamp ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// The lower-case to_location_REF mirrors from_location_REF from OBJ_FromLocation_REF, and it
      /// is bracketed only for m_queryType 2.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_ToLocation_REF {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[to_location_REF] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "to_location_REF ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Emits to_node_REF, with the lower-case prefix written exactly in both branches.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_ToNode_REF {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[to_node_REF] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "to_node_REF ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Example: "AND " becomes "AND to_node_depth " with m_queryType 0 and "AND [to_node_depth] "
      /// with 2.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_ToNodeDepth {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[to_node_depth] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "to_node_depth ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Appends to_point_REF, the counterpart of from_point_REF. The fragment is 13 characters
      /// bare and 15 bracketed.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_ToPoint_REF {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[to_point_REF] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "to_point_REF ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Emits the short name Type. A text search for "Type " in m_sqlString also hits Pipe_Type,
      /// Section_Type, Channel_Type, Lining_Type and Connection_Type, since each ends in "Type ".
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Type {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Type] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Type ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Writes "Unit " or "[Unit] ". As with every getter, reading it without using the result
      /// still changes m_sqlString.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Unit {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Unit] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Unit ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Appends the column name Usage. The new ComparisonOperator is created only after the
      /// append, so it is created from the already extended builder.
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_Usage {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Usage] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Usage ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
      
      /// <summary>
      /// Emits Waste_Water_Type, with an underscore at each word break of the property name.
      /// Example for m_queryType 2: "[Waste_Water_Type] ".
      /// </summary>
      public TORLATIX.ValvaRia.Business.ComparisonOperator OBJ_WasteWaterType {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get {
            if ((this.m_queryBuilder.m_queryType == 2)) {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "[Waste_Water_Type] ");
            }
            else {
               this.m_queryBuilder.m_sqlString = (this.m_queryBuilder.m_sqlString + "Waste_Water_Type ");
            }
            return new TORLATIX.ValvaRia.Business.ComparisonOperator(this.m_queryBuilder);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set {
         }
      }
   }
}

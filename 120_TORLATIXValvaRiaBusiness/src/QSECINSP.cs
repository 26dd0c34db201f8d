/*
 * Builds pieces of a query string through property reads. Each getter appends one column name to
 * the SQL text held by the shared QueryBuilder, then returns a new ComparisonOperator built on
 * that same builder, so a caller can go straight from the column to a comparison. The builder's
 * m_queryType picks the spelling. The value 2 gives an upper-case, underscore-separated name
 * qualified with ote.; any other value gives the mixed-case name with its INSP_ or V_INS_ prefix.
 * Because the text is appended on every get, the number and order of reads decide the resulting
 * text.
 */
namespace TORLATIX.ValvaRia.Business
{
   /// <summary>
   /// Holds no state of its own beyond the builder reference. Every property getter has the same
   /// shape: test the mode, append one of two fixed names, then hand back a ComparisonOperator. The
   /// properties differ only in the two names they write.
   /// </summary>
   public class QSECINSP
   {
       /// <summary>
       /// The builder whose m_sqlString every getter extends and whose m_queryType every getter
       /// reads. The reference is shared rather than copied, so text appended through this class is
       /// seen by anything else holding the same builder.
       /// </summary>
       private QueryBuilder m_queryBuilder = null;

       /// <summary>
       /// Stores the given builder as it is, with no null check. If null is passed, the first
       /// property read throws NullReferenceException when it dereferences m_queryBuilder.
       /// </summary>
       public
       QSECINSP(QueryBuilder qb)
       {
           m_queryBuilder = qb;
       }
       /// <summary>
       /// Reading this property changes state rather than just querying it: each get appends to the
       /// shared SQL text. Two reads in mode 2 leave ote.ABORT_REASONote.ABORT_REASON, because no
       /// separator is added between them.
       /// </summary>
       public ComparisonOperator INS_AbortReason
       {
           get
           {
               // Only the exact value 2 takes this branch; 0, 1, 3 or any other value falls
               // through to the else branch and writes the INSP_ form. A name qualified with ote.
               // can only resolve in SQL where the query text defines a table or alias called ote.
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.ABORT_REASON";
               else
                   m_queryBuilder.m_sqlString += "INSP_AbortReason";
               // The returned operator gets the same builder, not a copy of the text, so its next
               // step works on a string that already ends with this column name.
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// The name is appended with no leading space or separator. Any keyword or operator that
       /// must separate it from earlier text therefore has to be in m_sqlString before this read.
       /// </summary>
       public ComparisonOperator INS_Atmosphere
       {
           get
           {
               // The mode is read from the builder on every get rather than cached in this class.
               // If m_queryType changes between two reads, two columns in the same string can come
               // out in different spellings.
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.ATMOSPHERE";
               else
                   m_queryBuilder.m_sqlString += "INSP_Atmosphere";
               // Only m_sqlString grows here; the getter leaves m_queryType as it found it, so
               // reading columns never switches the mode.
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 spells AxialRef as AXIAL_REF. Each internal capital starts a new upper-case word
       /// joined by an underscore, and the ote. qualifier takes the place of the INSP_ prefix.
       /// </summary>
       public ComparisonOperator INS_AxialRef
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.AXIAL_REF";
               else
                   m_queryBuilder.m_sqlString += "INSP_AxialRef";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// The property name already has an underscore before REF, and mode 2 keeps it, giving
       /// CAMERA_REF. The other mode reuses the property's spelling, with INS_ turned into INSP_.
       /// </summary>
       public ComparisonOperator INS_Camera_REF
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.CAMERA_REF";
               else
                   m_queryBuilder.m_sqlString += "INSP_Camera_REF";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Worked case for mode 2: CameraPreset splits at the capital P into CAMERA and PRESET,
       /// which are joined as ote.CAMERA_PRESET. Any other mode writes INSP_CameraPreset with its
       /// case unchanged.
       /// </summary>
       public ComparisonOperator INS_CameraPreset
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.CAMERA_PRESET";
               else
                   m_queryBuilder.m_sqlString += "INSP_CameraPreset";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Same _REF pattern as Camera_REF: ote.CATALOG_REF in mode 2, INSP_Catalog_REF otherwise.
       /// Both end in an upper-case REF.
       /// </summary>
       public ComparisonOperator INS_Catalog_REF
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.CATALOG_REF";
               else
                   m_queryBuilder.m_sqlString += "INSP_Catalog_REF";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// A single-word name, so mode 2 only upper-cases it after the ote. qualifier; no underscore
       /// is added.
       /// </summary>
       public ComparisonOperator INS_Certificate
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.CERTIFICATE";
               else
                   m_queryBuilder.m_sqlString += "INSP_Certificate";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Each read builds a new ComparisonOperator. Keeping one result and reading the property
       /// again gives two operators over the same builder, with the name appended twice.
       /// </summary>
       public ComparisonOperator INS_Cleaned
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.CLEANED";
               else
                   m_queryBuilder.m_sqlString += "INSP_Cleaned";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// CleanedDate and CleanedMethod share the CLEANED_ stem in mode 2. Each read of this getter
       /// writes exactly one of its two spellings, never both.
       /// </summary>
       public ComparisonOperator INS_CleanedDate
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.CLEANED_DATE";
               else
                   m_queryBuilder.m_sqlString += "INSP_CleanedDate";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 yields ote.CLEANED_METHOD. The branches are exclusive, so a single get appends
       /// exactly one string whatever the mode.
       /// </summary>
       public ComparisonOperator INS_CleanedMethod
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.CLEANED_METHOD";
               else
                   m_queryBuilder.m_sqlString += "INSP_CleanedMethod";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// ContractNumber splits at the capital N into CONTRACT_NUMBER in mode 2. The result is
       /// returned only after the append has finished.
       /// </summary>
       public ComparisonOperator INS_ContractNumber
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.CONTRACT_NUMBER";
               else
                   m_queryBuilder.m_sqlString += "INSP_ContractNumber";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// A one-word name: ote.CONTROL in mode 2, INSP_Control otherwise. Nothing is trimmed or
       /// escaped before it is appended.
       /// </summary>
       public ComparisonOperator INS_Control
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.CONTROL";
               else
                   m_queryBuilder.m_sqlString += "INSP_Control";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// A two-word name split at the capital V, giving ote.CORRECTION_VALUE in mode 2.
       /// </summary>
       public ComparisonOperator INS_CorrectionValue
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.CORRECTION_VALUE";
               else
                   m_queryBuilder.m_sqlString += "INSP_CorrectionValue";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Appends ote.DELETED or INSP_Deleted. Like every getter here, it does not look at what the
       /// string already ends with, so reading it straight after another column runs the two names
       /// together.
       /// </summary>
       public ComparisonOperator INS_Deleted
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.DELETED";
               else
                   m_queryBuilder.m_sqlString += "INSP_Deleted";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// A one-word name that mode 2 only upper-cases. Demand and DemandDate differ only by the
       /// _DATE suffix in mode 2.
       /// </summary>
       public ComparisonOperator INS_Demand
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.DEMAND";
               else
                   m_queryBuilder.m_sqlString += "INSP_Demand";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Worked case: DemandDate splits at the capital D into DEMAND and DATE, so mode 2 writes
       /// ote.DEMAND_DATE.
       /// </summary>
       public ComparisonOperator INS_DemandDate
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.DEMAND_DATE";
               else
                   m_queryBuilder.m_sqlString += "INSP_DemandDate";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// A run of capitals stays together in mode 2. DimBST becomes DIM_BST rather than DIM_B_S_T,
       /// because the block BST is treated as one word.
       /// </summary>
       public ComparisonOperator INS_DimBST
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.DIM_BST";
               else
                   m_queryBuilder.m_sqlString += "INSP_DimBST";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// A plain one-word column; mode 2 writes ote.DRAINAGE. StatDrainage further down maps to a
       /// separate name, STAT_DRAINAGE.
       /// </summary>
       public ComparisonOperator INS_Drainage
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.DRAINAGE";
               else
                   m_queryBuilder.m_sqlString += "INSP_Drainage";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.END_DATE. EndDate and EndTime are separate columns, and each getter
       /// appends only its own name.
       /// </summary>
       public ComparisonOperator INS_EndDate
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.END_DATE";
               else
                   m_queryBuilder.m_sqlString += "INSP_EndDate";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// The _REF suffix in the property name carries over to mode 2 as END_NODE_REF, and the
       /// internal capital N also splits END from NODE.
       /// </summary>
       public ComparisonOperator INS_EndNode_REF
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.END_NODE_REF";
               else
                   m_queryBuilder.m_sqlString += "INSP_EndNode_REF";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// EndObject and EndObjectType share a prefix. In mode 2 they become END_OBJECT and
       /// END_OBJECT_TYPE, so the shorter name is a prefix of the longer one in the generated text.
       /// </summary>
       public ComparisonOperator INS_EndObject
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.END_OBJECT";
               else
                   m_queryBuilder.m_sqlString += "INSP_EndObject";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Three words split at each capital (END, OBJECT, TYPE), giving ote.END_OBJECT_TYPE in mode
       /// 2.
       /// </summary>
       public ComparisonOperator INS_EndObjectType
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.END_OBJECT_TYPE";
               else
                   m_queryBuilder.m_sqlString += "INSP_EndObjectType";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.END_TIME, the counterpart of ote.START_TIME written by INS_StartTime.
       /// </summary>
       public ComparisonOperator INS_EndTime
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.END_TIME";
               else
                   m_queryBuilder.m_sqlString += "INSP_EndTime";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Another _REF column: ote.EQUIPMENT_REF in mode 2, INSP_Equipment_REF otherwise.
       /// </summary>
       public ComparisonOperator INS_Equipment_REF
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.EQUIPMENT_REF";
               else
                   m_queryBuilder.m_sqlString += "INSP_Equipment_REF";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Split at the capital V: ote.ERROR_VALUE in mode 2. The getter writes nothing after the
       /// name, not even a space.
       /// </summary>
       public ComparisonOperator INS_ErrorValue
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.ERROR_VALUE";
               else
                   m_queryBuilder.m_sqlString += "INSP_ErrorValue";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.ESTIMATED_LENGTH, the counterpart of ote.INSPECTED_LENGTH from
       /// INS_InspectedLength.
       /// </summary>
       public ComparisonOperator INS_EstimatedLength
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.ESTIMATED_LENGTH";
               else
                   m_queryBuilder.m_sqlString += "INSP_EstimatedLength";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.EVAL_DATE. EvalDate and EvalType each append only their own name.
       /// </summary>
       public ComparisonOperator INS_EvalDate
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.EVAL_DATE";
               else
                   m_queryBuilder.m_sqlString += "INSP_EvalDate";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Split at the capital T into EVAL and TYPE, giving ote.EVAL_TYPE in mode 2.
       /// </summary>
       public ComparisonOperator INS_EvalType
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.EVAL_TYPE";
               else
                   m_queryBuilder.m_sqlString += "INSP_EvalType";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// A single word, upper-cased in mode 2: ote.FLUSHED.
       /// </summary>
       public ComparisonOperator INS_Flushed
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.FLUSHED";
               else
                   m_queryBuilder.m_sqlString += "INSP_Flushed";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.FOREIGN_REF, following the same _REF convention as the other reference
       /// columns.
       /// </summary>
       public ComparisonOperator INS_Foreign_REF
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.FOREIGN_REF";
               else
                   m_queryBuilder.m_sqlString += "INSP_Foreign_REF";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Four words split at the capitals (FROM, NODE, DEPTH, CUST), so mode 2 writes
       /// ote.FROM_NODE_DEPTH_CUST. The matching ToNodeDepthCust getter writes
       /// ote.TO_NODE_DEPTH_CUST.
       /// </summary>
       public ComparisonOperator INS_FromNodeDepthCust
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.FROM_NODE_DEPTH_CUST";
               else
                   m_queryBuilder.m_sqlString += "INSP_FromNodeDepthCust";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// The Geo_ group keeps its underscore after GEO in mode 2, so Geo_Comment becomes
       /// ote.GEO_COMMENT.
       /// </summary>
       public ComparisonOperator INS_Geo_Comment
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.GEO_COMMENT";
               else
                   m_queryBuilder.m_sqlString += "INSP_Geo_Comment";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Worked case: Geo_HeightAccuracy keeps the GEO_ underscore and splits HeightAccuracy at
       /// the capital A, so mode 2 writes ote.GEO_HEIGHT_ACCURACY.
       /// </summary>
       public ComparisonOperator INS_Geo_HeightAccuracy
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.GEO_HEIGHT_ACCURACY";
               else
                   m_queryBuilder.m_sqlString += "INSP_Geo_HeightAccuracy";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// ObjArt splits at the capital A into OBJ and ART, so mode 2 writes ote.GEO_OBJ_ART,
       /// keeping the short form as it stands.
       /// </summary>
       public ComparisonOperator INS_Geo_ObjArt
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.GEO_OBJ_ART";
               else
                   m_queryBuilder.m_sqlString += "INSP_Geo_ObjArt";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.GEO_OBJECT_TYPE, which uses the full word OBJECT where the getter above
       /// uses OBJ.
       /// </summary>
       public ComparisonOperator INS_Geo_ObjectType
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.GEO_OBJECT_TYPE";
               else
                   m_queryBuilder.m_sqlString += "INSP_Geo_ObjectType";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.GEO_POSITION_ACCURACY, built in the same way as GEO_HEIGHT_ACCURACY.
       /// </summary>
       public ComparisonOperator INS_Geo_PositionAccuracy
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.GEO_POSITION_ACCURACY";
               else
                   m_queryBuilder.m_sqlString += "INSP_Geo_PositionAccuracy";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.GEO_PROCESS_DESCRIPTION; the other branch keeps the mixed case
       /// INSP_Geo_ProcessDescription.
       /// </summary>
       public ComparisonOperator INS_Geo_ProcessDescription
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.GEO_PROCESS_DESCRIPTION";
               else
                   m_queryBuilder.m_sqlString += "INSP_Geo_ProcessDescription";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Worked case of back-to-back reads: reading INS_Height and then INS_HeightDiff in mode 2,
       /// with nothing appended in between, leaves ote.HEIGHTote.HEIGHT_DIFF at the end of the
       /// text.
       /// </summary>
       public ComparisonOperator INS_Height
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.HEIGHT";
               else
                   m_queryBuilder.m_sqlString += "INSP_Height";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.HEIGHT_DIFF. The getter for the bare HEIGHT column is separate, so this
       /// one never writes the shorter name.
       /// </summary>
       public ComparisonOperator INS_HeightDiff
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.HEIGHT_DIFF";
               else
                   m_queryBuilder.m_sqlString += "INSP_HeightDiff";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// MeaLocationClient splits at every capital, so mode 2 writes
       /// ote.HEIGHT_MEA_LOCATION_CLIENT, keeping MEA as written.
       /// </summary>
       public ComparisonOperator INS_HeightMeaLocationClient
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.HEIGHT_MEA_LOCATION_CLIENT";
               else
                   m_queryBuilder.m_sqlString += "INSP_HeightMeaLocationClient";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Differs from the getter above only in its last word: ote.HEIGHT_MEA_LOCATION_OPERATOR in
       /// mode 2.
       /// </summary>
       public ComparisonOperator INS_HeightMeaLocationOperator
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.HEIGHT_MEA_LOCATION_OPERATOR";
               else
                   m_queryBuilder.m_sqlString += "INSP_HeightMeaLocationOperator";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.HEIGHT_QUALITY; InfoQuality follows the same split and becomes
       /// INFO_QUALITY.
       /// </summary>
       public ComparisonOperator INS_HeightQuality
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.HEIGHT_QUALITY";
               else
                   m_queryBuilder.m_sqlString += "INSP_HeightQuality";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Split at the capital G: ote.HIGHEST_GRADE in mode 2.
       /// </summary>
       public ComparisonOperator INS_HighestGrade
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.HIGHEST_GRADE";
               else
                   m_queryBuilder.m_sqlString += "INSP_HighestGrade";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// ImpExpCtrl is three short words, each starting with a capital, so mode 2 writes
       /// ote.IMP_EXP_CTRL.
       /// </summary>
       public ComparisonOperator INS_ImpExpCtrl
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.IMP_EXP_CTRL";
               else
                   m_queryBuilder.m_sqlString += "INSP_ImpExpCtrl";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.INFO_QUALITY. The else branch is taken for every mode value other than
       /// 2, including negative ones.
       /// </summary>
       public ComparisonOperator INS_InfoQuality
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.INFO_QUALITY";
               else
                   m_queryBuilder.m_sqlString += "INSP_InfoQuality";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.INSPECTED_LENGTH. The else branch writes INSP_InspectedLength, where
       /// the prefix and the word Inspected both appear.
       /// </summary>
       public ComparisonOperator INS_InspectedLength
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.INSPECTED_LENGTH";
               else
                   m_queryBuilder.m_sqlString += "INSP_InspectedLength";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.INSPECTION_DIR, keeping the short form DIR.
       /// </summary>
       public ComparisonOperator INS_InspectionDir
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.INSPECTION_DIR";
               else
                   m_queryBuilder.m_sqlString += "INSP_InspectionDir";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       public ComparisonOperator INS_IsImperial
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.IS_IMPERIAL";
               else
                   m_queryBuilder.m_sqlString += "INSP_IsImperial";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// The _FK suffix stays as its own underscore-separated word in both spellings: ote.JOB_FK
       /// or INSP_Job_FK.
       /// </summary>
       public ComparisonOperator INS_Job_FK
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.JOB_FK";
               else
                   m_queryBuilder.m_sqlString += "INSP_Job_FK";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// A one-word name: mode 2 appends ote.KEY and the other mode appends INSP_Key. The value
       /// written is fixed text, so the name is never quoted or bracketed.
       /// </summary>
       public ComparisonOperator INS_Key
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.KEY";
               else
                   m_queryBuilder.m_sqlString += "INSP_Key";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.MAP_NUMBER; SheetNumber and RapportNumber follow the same split.
       /// </summary>
       public ComparisonOperator INS_MapNumber
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.MAP_NUMBER";
               else
                   m_queryBuilder.m_sqlString += "INSP_MapNumber";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Material, MaterialBST and MaterialOrigin share a stem; in mode 2 this one writes only
       /// ote.MATERIAL.
       /// </summary>
       public ComparisonOperator INS_Material
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.MATERIAL";
               else
                   m_queryBuilder.m_sqlString += "INSP_Material";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// The capital block BST stays one word, as it does in DimBST, so mode 2 writes
       /// ote.MATERIAL_BST.
       /// </summary>
       public ComparisonOperator INS_MaterialBST
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.MATERIAL_BST";
               else
                   m_queryBuilder.m_sqlString += "INSP_MaterialBST";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.MATERIAL_ORIGIN, built in the same way as ote.SHAPE_ORIGIN from
       /// INS_ShapeOrigin.
       /// </summary>
       public ComparisonOperator INS_MaterialOrigin
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.MATERIAL_ORIGIN";
               else
                   m_queryBuilder.m_sqlString += "INSP_MaterialOrigin";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// A single word, ote.MEMO in mode 2. ProcessingMemo further down is a different name,
       /// PROCESSING_MEMO.
       /// </summary>
       public ComparisonOperator INS_Memo
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.MEMO";
               else
                   m_queryBuilder.m_sqlString += "INSP_Memo";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// A single word upper-cased in mode 2: ote.METHOD, distinct from CLEANED_METHOD and
       /// REHAB_METHOD.
       /// </summary>
       public ComparisonOperator INS_Method
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.METHOD";
               else
                   m_queryBuilder.m_sqlString += "INSP_Method";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 appends ote.NUMBER and the other mode appends INSP_Number. The getter does not
       /// guard against repeat reads, so each read adds another copy.
       /// </summary>
       public ComparisonOperator INS_Number
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.NUMBER";
               else
                   m_queryBuilder.m_sqlString += "INSP_Number";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// A single word, ote.OBSERVER in mode 2.
       /// </summary>
       public ComparisonOperator INS_Observer
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.OBSERVER";
               else
                   m_queryBuilder.m_sqlString += "INSP_Observer";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// A single word, ote.OPERATING in mode 2. It is separate from Operator_REF below, which
       /// writes OPERATOR_REF.
       /// </summary>
       public ComparisonOperator INS_Operating
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.OPERATING";
               else
                   m_queryBuilder.m_sqlString += "INSP_Operating";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.OPERATOR_REF, keeping the _REF underscore from the property name.
       /// </summary>
       public ComparisonOperator INS_Operator_REF
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.OPERATOR_REF";
               else
                   m_queryBuilder.m_sqlString += "INSP_Operator_REF";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Split at the capital S into ORIG and STANDARD, giving ote.ORIG_STANDARD in mode 2.
       /// </summary>
       public ComparisonOperator INS_OrigStandard
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.ORIG_STANDARD";
               else
                   m_queryBuilder.m_sqlString += "INSP_OrigStandard";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }

       /// <summary>
       /// Mode 2 writes ote.PHOTO_MEDIA. PhotoMedia and PhotoRef each append only their own name.
       /// </summary>
       public ComparisonOperator INS_PhotoMedia
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.PHOTO_MEDIA";
               else
                   m_queryBuilder.m_sqlString += "INSP_PhotoMedia";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// The Ref ending is mixed case in this property name, yet mode 2 still gives ote.PHOTO_REF,
       /// the same shape as the _REF columns. The other spelling stays INSP_PhotoRef, with no
       /// underscore before Ref.
       /// </summary>
       public ComparisonOperator INS_PhotoRef
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.PHOTO_REF";
               else
                   m_queryBuilder.m_sqlString += "INSP_PhotoRef";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// An all-capital name stays one word: ote.PK in mode 2, INSP_PK otherwise.
       /// </summary>
       public ComparisonOperator INS_PK
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.PK";
               else
                   m_queryBuilder.m_sqlString += "INSP_PK";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.PRESENT_REF, following the reference-column pattern.
       /// </summary>
       public ComparisonOperator INS_Present_REF
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.PRESENT_REF";
               else
                   m_queryBuilder.m_sqlString += "INSP_Present_REF";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// A single word: ote.PRESSURE in mode 2.
       /// </summary>
       public ComparisonOperator INS_Pressure
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.PRESSURE";
               else
                   m_queryBuilder.m_sqlString += "INSP_Pressure";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// A single word: ote.PRIORITY in mode 2.
       /// </summary>
       public ComparisonOperator INS_Priority
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.PRIORITY";
               else
                   m_queryBuilder.m_sqlString += "INSP_Priority";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.PROCESSING_MEMO; the other branch writes INSP_ProcessingMemo.
       /// </summary>
       public ComparisonOperator INS_ProcessingMemo
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.PROCESSING_MEMO";
               else
                   m_queryBuilder.m_sqlString += "INSP_ProcessingMemo";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.PROCESSING_STATE, whereas INS_State writes the bare ote.STATE.
       /// </summary>
       public ComparisonOperator INS_ProcessingState
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.PROCESSING_STATE";
               else
                   m_queryBuilder.m_sqlString += "INSP_ProcessingState";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// A single word: ote.PURPOSE in mode 2.
       /// </summary>
       public ComparisonOperator INS_Purpose
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.PURPOSE";
               else
                   m_queryBuilder.m_sqlString += "INSP_Purpose";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.RADIAL_REF, the counterpart of ote.AXIAL_REF. As with PhotoRef, the
       /// other spelling INSP_RadialRef has no underscore before Ref.
       /// </summary>
       public ComparisonOperator INS_RadialRef
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.RADIAL_REF";
               else
                   m_queryBuilder.m_sqlString += "INSP_RadialRef";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.RAPPORT_NUMBER.
       /// </summary>
       public ComparisonOperator INS_RapportNumber
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.RAPPORT_NUMBER";
               else
                   m_queryBuilder.m_sqlString += "INSP_RapportNumber";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.RAPPORT_TYPE; this and RapportNumber share the RAPPORT_ stem.
       /// </summary>
       public ComparisonOperator INS_RapportType
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.RAPPORT_TYPE";
               else
                   m_queryBuilder.m_sqlString += "INSP_RapportType";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Start of the Rate group. Each member maps Rate plus one word to RATE_ plus that word in
       /// mode 2, so this one writes ote.RATE_DATE.
       /// </summary>
       public ComparisonOperator INS_RateDate
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.RATE_DATE";
               else
                   m_queryBuilder.m_sqlString += "INSP_RateDate";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.RATE_MANUAL.
       /// </summary>
       public ComparisonOperator INS_RateManual
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.RATE_MANUAL";
               else
                   m_queryBuilder.m_sqlString += "INSP_RateManual";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.RATE_TEXT.
       /// </summary>
       public ComparisonOperator INS_RateText
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.RATE_TEXT";
               else
                   m_queryBuilder.m_sqlString += "INSP_RateText";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }

       /// <summary>
       /// Mode 2 writes ote.RATE_VALUE, which is distinct from the unprefixed VALUE words in
       /// CORRECTION_VALUE and ERROR_VALUE.
       /// </summary>
       public ComparisonOperator INS_RateValue
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.RATE_VALUE";
               else
                   m_queryBuilder.m_sqlString += "INSP_RateValue";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.RATE_VISA, the last of the Rate group.
       /// </summary>
       public ComparisonOperator INS_RateVisa
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.RATE_VISA";
               else
                   m_queryBuilder.m_sqlString += "INSP_RateVisa";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// A single word: ote.REHAB in mode 2. RehabDate and RehabMethod each add a second word.
       /// </summary>
       public ComparisonOperator INS_Rehab
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.REHAB";
               else
                   m_queryBuilder.m_sqlString += "INSP_Rehab";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.REHAB_DATE.
       /// </summary>
       public ComparisonOperator INS_RehabDate
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.REHAB_DATE";
               else
                   m_queryBuilder.m_sqlString += "INSP_RehabDate";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.REHAB_METHOD.
       /// </summary>
       public ComparisonOperator INS_RehabMethod
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.REHAB_METHOD";
               else
                   m_queryBuilder.m_sqlString += "INSP_RehabMethod";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Split at the capital S: ote.REVERSE_SETUP in mode 2.
       /// </summary>
       public ComparisonOperator INS_ReverseSetup
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.REVERSE_SETUP";
               else
                   m_queryBuilder.m_sqlString += "INSP_ReverseSetup";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }

       /// <summary>
       /// Same _FK shape as Job_FK: ote.SECTION_FK or INSP_Section_FK.
       /// </summary>
       public ComparisonOperator INS_Section_FK
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.SECTION_FK";
               else
                   m_queryBuilder.m_sqlString += "INSP_Section_FK";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// A single word: ote.SHAPE in mode 2. ShapeOrigin is a separate getter and name.
       /// </summary>
       public ComparisonOperator INS_Shape
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.SHAPE";
               else
                   m_queryBuilder.m_sqlString += "INSP_Shape";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.SHAPE_ORIGIN.
       /// </summary>
       public ComparisonOperator INS_ShapeOrigin
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.SHAPE_ORIGIN";
               else
                   m_queryBuilder.m_sqlString += "INSP_ShapeOrigin";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.SHEET_NUMBER.
       /// </summary>
       public ComparisonOperator INS_SheetNumber
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.SHEET_NUMBER";
               else
                   m_queryBuilder.m_sqlString += "INSP_SheetNumber";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// A trailing digit is not split off: Size1 becomes ote.SIZE1 in mode 2, with no underscore
       /// before the 1.
       /// </summary>
       public ComparisonOperator INS_Size1
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.SIZE1";
               else
                   m_queryBuilder.m_sqlString += "INSP_Size1";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Same digit rule as Size1: ote.SIZE2 in mode 2.
       /// </summary>
       public ComparisonOperator INS_Size2
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.SIZE2";
               else
                   m_queryBuilder.m_sqlString += "INSP_Size2";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.SOFTWARE_NAME.
       /// </summary>
       public ComparisonOperator INS_SoftwareName
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.SOFTWARE_NAME";
               else
                   m_queryBuilder.m_sqlString += "INSP_SoftwareName";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.SOFTWARE_VERSION; StandardVersion becomes STANDARD_VERSION in the same
       /// way.
       /// </summary>
       public ComparisonOperator INS_SoftwareVersion
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.SOFTWARE_VERSION";
               else
                   m_queryBuilder.m_sqlString += "INSP_SoftwareVersion";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.SORT_ORDER. Like every column here, it is only appended as text;
       /// nothing in this getter adds an ORDER BY or any other clause.
       /// </summary>
       public ComparisonOperator INS_SortOrder
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.SORT_ORDER";
               else
                   m_queryBuilder.m_sqlString += "INSP_SortOrder";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// The Spare group keeps its number attached to the word, as Size1 does, so mode 2 writes
       /// ote.SPARE1.
       /// </summary>
       public ComparisonOperator INS_Spare1
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.SPARE1";
               else
                   m_queryBuilder.m_sqlString += "INSP_Spare1";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Listed between Spare1 and Spare2, but it writes its own name, ote.SPARE10, in mode 2. The
       /// two digits stay attached to SPARE.
       /// </summary>
       public ComparisonOperator INS_Spare10
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.SPARE10";
               else
                   m_queryBuilder.m_sqlString += "INSP_Spare10";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.SPARE2. The getters for Spare1 and Spare10 never produce this text, so
       /// each number maps to exactly one name.
       /// </summary>
       public ComparisonOperator INS_Spare2
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.SPARE2";
               else
                   m_queryBuilder.m_sqlString += "INSP_Spare2";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.SPARE3; otherwise INSP_Spare3.
       /// </summary>
       public ComparisonOperator INS_Spare3
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.SPARE3";
               else
                   m_queryBuilder.m_sqlString += "INSP_Spare3";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// As in every getter, the append happens before the ComparisonOperator is built, so the
       /// operator is created over a string that already ends with ote.SPARE4 or INSP_Spare4.
       /// </summary>
       public ComparisonOperator INS_Spare4
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.SPARE4";
               else
                   m_queryBuilder.m_sqlString += "INSP_Spare4";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.SPARE5. Nothing in the getter checks whether the string is empty first,
       /// so reading it on an empty builder leaves the column name as the whole text.
       /// </summary>
       public ComparisonOperator INS_Spare5
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.SPARE5";
               else
                   m_queryBuilder.m_sqlString += "INSP_Spare5";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.SPARE6.
       /// </summary>
       public ComparisonOperator INS_Spare6
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.SPARE6";
               else
                   m_queryBuilder.m_sqlString += "INSP_Spare6";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.SPARE7.
       /// </summary>
       public ComparisonOperator INS_Spare7
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.SPARE7";
               else
                   m_queryBuilder.m_sqlString += "INSP_Spare7";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.SPARE8.
       /// </summary>
       public ComparisonOperator INS_Spare8
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.SPARE8";
               else
                   m_queryBuilder.m_sqlString += "INSP_Spare8";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.SPARE9, completing the run from SPARE1 to SPARE10.
       /// </summary>
       public ComparisonOperator INS_Spare9
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.SPARE9";
               else
                   m_queryBuilder.m_sqlString += "INSP_Spare9";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// A single word: ote.STANDARD in mode 2. ORIG_STANDARD and STANDARD_VERSION are separate
       /// names with their own getters.
       /// </summary>
       public ComparisonOperator INS_Standard
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.STANDARD";
               else
                   m_queryBuilder.m_sqlString += "INSP_Standard";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.STANDARD_VERSION.
       /// </summary>
       public ComparisonOperator INS_StandardVersion
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.STANDARD_VERSION";
               else
                   m_queryBuilder.m_sqlString += "INSP_StandardVersion";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.START_DATE, the counterpart of ote.END_DATE.
       /// </summary>
       public ComparisonOperator INS_StartDate
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.START_DATE";
               else
                   m_queryBuilder.m_sqlString += "INSP_StartDate";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Split at the capital M: ote.START_MANHOLE in mode 2.
       /// </summary>
       public ComparisonOperator INS_StartManhole
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.START_MANHOLE";
               else
                   m_queryBuilder.m_sqlString += "INSP_StartManhole";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.START_NODE_REF, the counterpart of ote.END_NODE_REF.
       /// </summary>
       public ComparisonOperator INS_StartNode_REF
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.START_NODE_REF";
               else
                   m_queryBuilder.m_sqlString += "INSP_StartNode_REF";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.START_TIME.
       /// </summary>
       public ComparisonOperator INS_StartTime
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.START_TIME";
               else
                   m_queryBuilder.m_sqlString += "INSP_StartTime";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Start of the Stat group. Each name keeps the STAT_ stem in mode 2 and splits the rest at
       /// its capitals, so StatConstrType writes ote.STAT_CONSTR_TYPE.
       /// </summary>
       public ComparisonOperator INS_StatConstrType
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.STAT_CONSTR_TYPE";
               else
                   m_queryBuilder.m_sqlString += "INSP_StatConstrType";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.STAT_DEFECT_DENSITY.
       /// </summary>
       public ComparisonOperator INS_StatDefectDensity
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.STAT_DEFECT_DENSITY";
               else
                   m_queryBuilder.m_sqlString += "INSP_StatDefectDensity";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.STAT_DEFECT_LENGTH; the getter above shares the STAT_DEFECT_ stem.
       /// </summary>
       public ComparisonOperator INS_StatDefectLength
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.STAT_DEFECT_LENGTH";
               else
                   m_queryBuilder.m_sqlString += "INSP_StatDefectLength";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.STAT_DRAINAGE, which is distinct from the bare DRAINAGE written by
       /// INS_Drainage.
       /// </summary>
       public ComparisonOperator INS_StatDrainage
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.STAT_DRAINAGE";
               else
                   m_queryBuilder.m_sqlString += "INSP_StatDrainage";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.STAT_DRAIN_COEFF, which uses DRAIN where the getter above uses
       /// DRAINAGE.
       /// </summary>
       public ComparisonOperator INS_StatDrainCoeff
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.STAT_DRAIN_COEFF";
               else
                   m_queryBuilder.m_sqlString += "INSP_StatDrainCoeff";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Listed among the Stat names but not one of them: State is a single word, so mode 2 writes
       /// ote.STATE with no STAT_ stem.
       /// </summary>
       public ComparisonOperator INS_State
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.STATE";
               else
                   m_queryBuilder.m_sqlString += "INSP_State";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// GroundWater splits at the capital W, so mode 2 writes ote.STAT_GROUND_WATER.
       /// </summary>
       public ComparisonOperator INS_StatGroundWater
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.STAT_GROUND_WATER";
               else
                   m_queryBuilder.m_sqlString += "INSP_StatGroundWater";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.STAT_HYDRAULIC_COEFF.
       /// </summary>
       public ComparisonOperator INS_StatHydraulicCoeff
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.STAT_HYDRAULIC_COEFF";
               else
                   m_queryBuilder.m_sqlString += "INSP_StatHydraulicCoeff";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.STAT_OVERLAP_COEFF.
       /// </summary>
       public ComparisonOperator INS_StatOverlapCoeff
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.STAT_OVERLAP_COEFF";
               else
                   m_queryBuilder.m_sqlString += "INSP_StatOverlapCoeff";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.STAT_PROT_AREA, keeping the short form PROT as written.
       /// </summary>
       public ComparisonOperator INS_StatProtArea
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.STAT_PROT_AREA";
               else
                   m_queryBuilder.m_sqlString += "INSP_StatProtArea";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.STAT_SOIL_TYPE.
       /// </summary>
       public ComparisonOperator INS_StatSoilType
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.STAT_SOIL_TYPE";
               else
                   m_queryBuilder.m_sqlString += "INSP_StatSoilType";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// After the Stat stem, StatePoints splits into STATE and POINTS, giving
       /// ote.STAT_STATE_POINTS.
       /// </summary>
       public ComparisonOperator INS_StatStatePoints
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.STAT_STATE_POINTS";
               else
                   m_queryBuilder.m_sqlString += "INSP_StatStatePoints";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.STAT_TRAFFIC_FLOW.
       /// </summary>
       public ComparisonOperator INS_StatTrafficFlow
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.STAT_TRAFFIC_FLOW";
               else
                   m_queryBuilder.m_sqlString += "INSP_StatTrafficFlow";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.STAT_TRAFFIC_GRADE; this getter and the one above share the
       /// STAT_TRAFFIC_ stem.
       /// </summary>
       public ComparisonOperator INS_StatTrafficGrade
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.STAT_TRAFFIC_GRADE";
               else
                   m_queryBuilder.m_sqlString += "INSP_StatTrafficGrade";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.STAT_WATER_COEFF.
       /// </summary>
       public ComparisonOperator INS_StatWaterCoeff
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.STAT_WATER_COEFF";
               else
                   m_queryBuilder.m_sqlString += "INSP_StatWaterCoeff";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.STAT_WATER_LEVEL.
       /// </summary>
       public ComparisonOperator INS_StatWaterLevel
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.STAT_WATER_LEVEL";
               else
                   m_queryBuilder.m_sqlString += "INSP_StatWaterLevel";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.STAT_WATER_TYPE, the third of the STAT_WATER_ names.
       /// </summary>
       public ComparisonOperator INS_StatWaterType
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.STAT_WATER_TYPE";
               else
                   m_queryBuilder.m_sqlString += "INSP_StatWaterType";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Four words after splitting (STAT, YEAR, BUILT, COEFF), so mode 2 writes
       /// ote.STAT_YEAR_BUILT_COEFF.
       /// </summary>
       public ComparisonOperator INS_StatYearBuiltCoeff
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.STAT_YEAR_BUILT_COEFF";
               else
                   m_queryBuilder.m_sqlString += "INSP_StatYearBuiltCoeff";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// A single word: ote.SUCKED in mode 2.
       /// </summary>
       public ComparisonOperator INS_Sucked
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.SUCKED";
               else
                   m_queryBuilder.m_sqlString += "INSP_Sucked";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Split at the capital D: ote.SYS_DATA in mode 2.
       /// </summary>
       public ComparisonOperator INS_SysData
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.SYS_DATA";
               else
                   m_queryBuilder.m_sqlString += "INSP_SysData";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// A single word: ote.TEMPERATURE in mode 2.
       /// </summary>
       public ComparisonOperator INS_Temperature
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.TEMPERATURE";
               else
                   m_queryBuilder.m_sqlString += "INSP_Temperature";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.TEMPLATE_REF, keeping the _REF underscore.
       /// </summary>
       public ComparisonOperator INS_Template_REF
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.TEMPLATE_REF";
               else
                   m_queryBuilder.m_sqlString += "INSP_Template_REF";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.TIDAL_INFLUENCE.
       /// </summary>
       public ComparisonOperator INS_TidalInfluence
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.TIDAL_INFLUENCE";
               else
                   m_queryBuilder.m_sqlString += "INSP_TidalInfluence";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// TimeStamp splits at the capital S into two words, so mode 2 writes ote.TIME_STAMP rather
       /// than TIMESTAMP.
       /// </summary>
       public ComparisonOperator INS_TimeStamp
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.TIME_STAMP";
               else
                   m_queryBuilder.m_sqlString += "INSP_TimeStamp";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.TO_NODE_DEPTH_CUST, the counterpart of FROM_NODE_DEPTH_CUST.
       /// </summary>
       public ComparisonOperator INS_ToNodeDepthCust
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.TO_NODE_DEPTH_CUST";
               else
                   m_queryBuilder.m_sqlString += "INSP_ToNodeDepthCust";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// A single word: ote.TYPE in mode 2. Every compound name ending in Type (EVAL_TYPE,
       /// VIDEO_TYPE and the others) has its own getter.
       /// </summary>
       public ComparisonOperator INS_Type
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.TYPE";
               else
                   m_queryBuilder.m_sqlString += "INSP_Type";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.VARIANT_REF.
       /// </summary>
       public ComparisonOperator INS_Variant_REF
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.VARIANT_REF";
               else
                   m_queryBuilder.m_sqlString += "INSP_Variant_REF";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// A single word: ote.VERIFIED in mode 2.
       /// </summary>
       public ComparisonOperator INS_Verified
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.VERIFIED";
               else
                   m_queryBuilder.m_sqlString += "INSP_Verified";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.VIDEO_MEDIA, in the same form as PHOTO_MEDIA.
       /// </summary>
       public ComparisonOperator INS_VideoMedia
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.VIDEO_MEDIA";
               else
                   m_queryBuilder.m_sqlString += "INSP_VideoMedia";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.VIDEO_REF. As with PhotoRef, the other spelling INSP_VideoRef has no
       /// underscore before Ref.
       /// </summary>
       public ComparisonOperator INS_VideoRef
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.VIDEO_REF";
               else
                   m_queryBuilder.m_sqlString += "INSP_VideoRef";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Mode 2 writes ote.VIDEO_TYPE.
       /// </summary>
       public ComparisonOperator INS_VideoType
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.VIDEO_TYPE";
               else
                   m_queryBuilder.m_sqlString += "INSP_VideoType";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// A single word: ote.WEATHER in mode 2. This is the last of the INS_ getters.
       /// </summary>
       public ComparisonOperator INS_Weather
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.WEATHER";
               else
                   m_queryBuilder.m_sqlString += "INSP_Weather";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Unlike the INS_ getters, the V_INS_ names keep their prefix in both modes. Mode 2 writes
       /// ote.V_INS_ABANDONED and any other mode writes V_INS_Abandoned, with no INSP_ added.
       /// </summary>
       public ComparisonOperator V_INS_Abandoned
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.V_INS_ABANDONED";
               else
                   m_queryBuilder.m_sqlString += "V_INS_Abandoned";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
       /// <summary>
       /// Same V_INS_ rule as the getter above: ote.V_INS_COMPLETED in mode 2, V_INS_Completed
       /// otherwise, returned over the same shared builder.
       /// </summary>
       public ComparisonOperator V_INS_Completed
       {
           get
           {
               if (m_queryBuilder.m_queryType == 2)
                   m_queryBuilder.m_sqlString += "ote.V_INS_COMPLETED";
               else
                   m_queryBuilder.m_sqlString += "V_INS_Completed";
               return new ComparisonOperator(m_queryBuilder);
           }
           set
           {
           }
       }
   }
}

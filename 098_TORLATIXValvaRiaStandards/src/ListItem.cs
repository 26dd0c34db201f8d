/*
 * A typed row of the catalog's list-item table. Its properties read LIST_ columns through CoreLib
 * conversions, and an indexer routes score and grade column ids to those typed properties. Params
 * resolves the row's parameter by joining the PARAM and PARAMX tables of the same DataSet. Static
 * helpers map a sort order to a column name and find an item by key in an array.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ComponentModel;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Standards {
  /// <summary>
  /// SHARED class definition of List Items in the TORLATIX.ValvaRia database
  /// </summary>
  public class ListItem : CatalogRow {
    #region Public const
    public static string CAPTION_PROPERTY = "Caption";
    public static string INTERNAL_PROPERTY = "Internal";
    #endregion

    #region Private variables
    /// <summary>
    /// These foreign keys live only in the object, not in the row. They stay Guid.Empty until set
    /// from inside the assembly.
    /// </summary>
    private Guid m_baseCode_FK = Guid.Empty;
    private Guid m_charExt_FK = Guid.Empty;
    #endregion

    public ListItem(System.Data.DataRowBuilder builder) : base(builder) { }

    #region Public subroutines
    /// <summary>
    /// Finds the PARAM row whose PARAM_ID equals Param_ID, with single quotes doubled for the
    /// filter expression. Takes the first PARAMX row pointing at that row's PARAM_PK and copies the
    /// PARAM columns onto it. AcceptChanges then leaves the PARAMX row unmodified in the DataSet.
    /// Returns null when Param_ID is empty or no PARAM row matches. When no PARAMX row matches, the
    /// [0] index throws and the catch returns null, as it does for any other exception.
    /// </summary>
    public Param Params() {
      try {
        Param retVal = null;
        if (!string.IsNullOrEmpty(Param_ID)) {
          DataRow[] parmRows = this.Table.DataSet.Tables["PARAM"].Select("PARAM_ID = '" + this.Param_ID.Replace("'", "''") + "'");
          if (parmRows.Length > 0) {
            retVal = (Param)this.Table.DataSet.Tables["PARAMX"].Select("PX_Param_FK = '" + parmRows[0]["PARAM_PK"]?.ToString() + "'")[0];
            retVal.BeginEdit();
            retVal.Param_FK = parmRows[0].Field<Guid>("PARAM_PK");
            retVal.Catalog_FK = parmRows[0].Field<Guid>("PARAM_Catalog_FK");
            retVal.Param_ID = parmRows[0]["PARAM_ID"].ToString();
            retVal.DataType = parmRows[0]["PARAM_DataType"].ToString();
            retVal.Placeholder = parmRows[0]["PARAM_Placeholder"].ToString();
            retVal.Caption = parmRows[0]["PARAM_Caption"].ToString();
            retVal.Prefix = parmRows[0]["PARAM_Prefix"].ToString();
            retVal.Unit = parmRows[0]["PARAM_Unit"].ToString();
            retVal.Suffix = parmRows[0]["PARAM_Suffix"].ToString();
            retVal.TypeFlags = CoreLib.ToLong(parmRows[0]["PARAM_TypeFlags"], 0L);
            retVal.EndEdit();
            retVal.AcceptChanges();
          }
        }
        return retVal;
      } catch (System.Exception) {
      }
      return null;
    }
    #endregion

    #region Public static functions
    /// <summary>
    /// Gives the column used to sort list rows for each order. Any other order value yields an
    /// empty string.
    /// </summary>
    public static string SortableFieldName(CatalogSortOrder order) {
      switch (order) {
        case CatalogSortOrder.ByCode: return "LIST_Item";
        case CatalogSortOrder.ByItem: return "LIST_Caption";
        case CatalogSortOrder.Default: return "LIST_SortOrder";
      }
      return "";
    }

    /// <summary>
    /// Linear scan that returns the first item whose LIST_PK equals key, or null when none does.
    /// </summary>
    public static ListItem Find(ListItem[] all, Guid key) {
      foreach (ListItem result in all) {
        if (result.Key.Equals(key)) {
          return result;
        }
      }
      return null;
    }
    #endregion
    public Type GetType() {
      return typeof(ListItem);
    }
		#region Friend properties
		#region New properties from REDESIGN
    [ReadOnly(true)]
    public override Guid Key { get { return this.Field<Guid>("LIST_PK"); } }
    [ReadOnly(true)]
    public Guid Class_FK { get { return CoreLib.ToGuid_or_Empty(this["LIST_Class_FK"]); } }
    [ReadOnly(true)]
    public string Item_ID { get { return CoreLib.ToString(this["LIST_Item_ID"], -1); } }
    [ReadOnly(true)]
    public string Operator { get { return CoreLib.ToString(this["LIST_Operator"], -1); } }
    [ReadOnly(true)]
    public string ItemEx { get { return CoreLib.ToString(this["LIST_Item"], -1); } }
    [ReadOnly(true)]
    public string Caption { get { return CoreLib.ToString(this["LIST_Caption"], -1); } }
    [ReadOnly(true)]
    public string Internal { get { return CoreLib.ToString(this["LIST_Internal"], -1); } }
    [ReadOnly(true)]
    public long Construction { get { return CoreLib.ToLong(this["LIST_Construction"], 0L); } }
    [ReadOnly(true)]
    public bool Comment { get { return CoreLib.ToBool(this["LIST_Comment"]); } }
    [ReadOnly(true)]
    public string Description { get { return CoreLib.ToString(this["LIST_Description"], -1); } }
    /// <summary>
    /// Score and Grade read the same columns as ScoreH and GradeH.
    /// </summary>
    [ReadOnly(true)]
    public decimal Score { get { return CoreLib.ToDecimal(this["LIST_ScoreH"], 4, decimal.Zero); } }
    [ReadOnly(true)]
    public decimal Grade { get { return CoreLib.ToDecimal(this["LIST_GradeH"], 4, decimal.Zero); } }
    [ReadOnly(true)]
    public decimal ScoreH { get { return CoreLib.ToDecimal(this["LIST_ScoreH"], 4, decimal.Zero); } }
    [ReadOnly(true)]
    public decimal GradeH { get { return CoreLib.ToDecimal(this["LIST_GradeH"], 4, decimal.Zero); } }
    [ReadOnly(true)]
    public decimal ScoreS { get { return CoreLib.ToDecimal(this["LIST_ScoreS"], 4, decimal.Zero); } }
    [ReadOnly(true)]
    public decimal GradeS { get { return CoreLib.ToDecimal(this["LIST_GradeS"], 4, decimal.Zero); } }
    [ReadOnly(true)]
    public decimal ScoreO { get { return CoreLib.ToDecimal(this["LIST_ScoreO"], 4, decimal.Zero); } }
    [ReadOnly(true)]
    public decimal GradeO { get { return CoreLib.ToDecimal(this["LIST_GradeO"], 4, decimal.Zero); } }
    [ReadOnly(true)]
    public string Translation_ID { get { return CoreLib.ToString(this["LIST_Translation_ID"], -1); } }
    [ReadOnly(true)]
    public string Param_ID { get { return CoreLib.ToString(this["LIST_Param_ID"], -1); } }
    [ReadOnly(true)]
    public override int SortOrder { get { return CoreLib.ToInt(this["LIST_SortOrder"], 0); } }
    /// <summary>
    /// Unlike the read-only properties above, this setter writes straight into the LIST_SysData
    /// column.
    /// </summary>
    public override decimal SysData { 
      get {return CoreLib.ToDecimal(this["LIST_SysData"], 4, decimal.Zero); } 
      set { this["LIST_SysData"] = value; } 
    }

    public Guid BaseCode_FK { get { return m_baseCode_FK; } internal set { m_baseCode_FK = value; } }
    public Guid CharExt_FK { get { return m_charExt_FK; } internal set { m_charExt_FK = value; } }
    /// <summary>
    /// Backed by the LIST_Control column, which ResetControl-style callers can clear.
    /// </summary>
    internal override long Control { get { return CoreLib.ToLong(this["LIST_Control"], 0L); } set { this["LIST_Control"] = value; } }
    #endregion

    #endregion

    #region New Methods from REDESIGN
    /// <summary>
    /// Ids are compared upper-cased, so "col_id_score_s" also matches. COL_ID_SCORE and
    /// COL_ID_GRADE are aliases for the H values. Any other id goes to the base row indexer.
    /// </summary>
    public object this[string id] {
      get {
        switch (id.ToUpperInvariant()) {
          case "COL_ID_SCORE":
          case "COL_ID_SCORE_H":
            return ScoreH;
          case "COL_ID_SCORE_S":
            return ScoreS;
          case "COL_ID_SCORE_O":
            return ScoreO;
          case "COL_ID_GRADE":
          case "COL_ID_GRADE_H":
            return GradeH;
          case "COL_ID_GRADE_S":
            return GradeS;
          case "COL_ID_GRADE_O":
            return GradeO;
          default:
            return base[id];
        }
      }
      // Writes to the score and grade ids are silently dropped, so those values change only
      // through their underlying columns. Any other id is written through the base indexer.
      set {
        switch (id.ToUpperInvariant()) {
          case "COL_ID_SCORE": break;
          case "COL_ID_SCORE_H": break;
          case "COL_ID_SCORE_S": break;
          case "COL_ID_SCORE_O": break;
          case "COL_ID_GRADE": break;
          case "COL_ID_GRADE_H": break;
          case "COL_ID_GRADE_S": break;
          case "COL_ID_GRADE_O": break;
          default:
            base[id] = value;
            break;
        }
      }
    }
    #endregion
  }
}

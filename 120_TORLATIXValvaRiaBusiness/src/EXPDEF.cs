using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;
using System.ComponentModel;
using System.Data.Entity.Core.Metadata.Edm;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
  /// <summary>
  /// Wraps one EXPDEF record. There is no creating constructor and no custom lookup or delete, so
  /// only the base behaviour applies.
  /// </summary>
  [Serializable]
  [DataContract]
  [DefaultProperty("Name")]
  public sealed class ExpDef : BaseObjects<ExpDef, EXPDEF>
  {

    #region Column Store Names

    /// <summary>
    /// Store column names of EXPDEF for building criteria and order-by strings.
    /// </summary>
    public const string ED_PK = "ED_PK";
    public const string ED_PROFILE_FK = "ED_Profile_FK";
    public const string ED_NAMEFMT = "ED_NameFmt";
    public const string ED_TEXTFMT = "ED_TextFmt";
    public const string ED_SORTORDER = "ED_SortOrder";
    public const string ED_SYSDATA = "ED_SysData";
    public const string ED_DELETED = "ED_Deleted";
    public const string ED_TIMESTAMP = "ED_TimeStamp";

		#endregion

		#region Public Constructors 2/2

    /// <summary>
    /// Standard CONSTRUCTOR.
    /// </summary>
    public ExpDef()
    {
    }

    /// <summary>
    /// Standard CONSTRUCTOR with a parameter for database data object.
    /// </summary>
    /// <param name="obj">A instance of a database object.</param>
    public ExpDef(EXPDEF obj)
      : base(obj)
    {
    }

    /// <summary>
    /// Standard CONSTRUCTOR with a parameter for database data object.
    /// </summary>
    /// <param name="obj">An Array of instances.</param>
    public ExpDef(EXPDEF[] obj)
      : base(obj)
    {
    }

    /// <summary>
    /// Standard CONSTRUCTOR with a parameter for Exceptions.
    /// </summary>
    /// <param name="err">Exception message.</param>
    public ExpDef(Exception err)
      : base(err)
    {
    }
        
    #endregion

    #region Custome Methods

    /// <summary>
    /// Returns one page of EXPDEF rows, using the given criteria, order, skip and take.
    /// </summary>
    public static EXPDEF[] EXPDEFS(WCCATEntities ent, string criteria, string orderBy, int skip, int take)
    {
      return ExpDef.GetObjects(ent, criteria, orderBy, skip, take);
    }

    #endregion

  }
}

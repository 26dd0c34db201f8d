/*
 * Wraps the TAX entity in a BaseObjects-derived business object with no behaviour of its own. It
 * provides column name constants, constructors around an entity, an entity array or an exception,
 * and a typed query.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContractAttribute()]
    [DefaultPropertyAttribute("Name")]
    public sealed class Tax : BaseObjects<Tax, TAX>
    {
        #region field name definitions

        /// <summary>
        /// Column names of TAX as string constants, each value spelled in the entity's casing, e.g.
        /// TX_PERCENTAGE1 holds "TX_Percentage1".
        /// </summary>
        public const string TX_PK = "TX_PK";
        public const string TX_KEY = "TX_Key";
        public const string TX_TYPE = "TX_Type";
        public const string TX_DESCRIPTION1 = "TX_Description1";
        public const string TX_DESCRIPTION2 = "TX_Description2";
        public const string TX_PERCENTAGE1 = "TX_Percentage1";
        public const string TX_PERCENTAGE2 = "TX_Percentage2";
        public const string TX_VALUE1 = "TX_Value1";
        public const string TX_VALUE2 = "TX_Value2";
        public const string TX_POSITION = "TX_Position";
        public const string TX_ACCOUNTNO = "TX_AccountNo";
        public const string TX_TAXNUMBER = "TX_TaxNumber";
        public const string TX_CONTROL = "TX_Control";
        public const string TX_SORTORDER = "TX_SortOrder";
        public const string TX_SYSDATA = "TX_SysData";
        public const string TX_DELETED = "TX_Deleted";
        public const string TX_TIMESTAMP = "TX_TimeStamp";

        #endregion

        #region constructor

        /// <summary>
        /// redim an unititialized object
        /// </summary>
        public Tax()
            : base()
        {
        }

        #endregion

        /// <summary>
        /// create an initialized object
        /// </summary>
        /// <param name="obj"></param>
        public Tax(TAX obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Wraps existing TAX entities. No constructor here allocates a new entity or primary key.
        /// </summary>
        public Tax(TAX[] obj)
            : base(obj)
        {
        }

        #region constructor for standard Error handling

        /// <summary>
        /// Builds the object from an exception for BaseObjects error handling.
        /// </summary>
        public Tax(Exception err)
            : base(err)
        {
        }

        #endregion

        #region static functions

        /// <summary>
        /// Delegates to GetObjects, where criteria and orderBy are entity SQL fragments using alias
        /// T0, as elsewhere in these classes.
        /// </summary>
        public static TAX[] TAXS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        #endregion
    }
}

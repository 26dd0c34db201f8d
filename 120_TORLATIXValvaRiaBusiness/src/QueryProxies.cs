/*
 * Turns property reads into SQL text for three column sets, one class per set, each wrapping a
 * QueryBuilder that it is given. Reading a column property appends that column's ConstPool
 * constant to the builder's m_sqlString and returns a new ComparisonOperator built on the same
 * builder instance, so a fluent chain keeps writing into one shared string. Text is emitted in the
 * exact order properties are read, so every read changes the query, even one made only to inspect
 * a value. Several proxies built on one builder write to the same string.
 */
using System.Xml.Serialization;
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows;
using System.ServiceModel;
using TORLATIX.ValvaRia.Data;
using TORLATIX.Core.General.Utilities;

namespace TORLATIX.ValvaRia.Business

{
    /// <summary>
    /// Exposes the PUX_ columns as chainable properties; each getter appends one column constant to
    /// the shared builder and hands back a ComparisonOperator to continue the expression.
    /// </summary>
    public class QPROJUX
    {
        //Klasse zum Aufbau von Selektionsanweisungen
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// Keeps a reference to the caller's builder rather than a copy, so the appended text lands
        /// in the caller's m_sqlString; a null builder is accepted here, but any later getter then
        /// throws NullReferenceException on m_queryBuilder.
        /// </summary>
        public QPROJUX(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        /// <summary>
        /// Appends ConstPool.PUX_ExpirationDate at the current end of m_sqlString; for example,
        /// reading PUX_PK and then this property leaves the PK constant first and this one after
        /// it.
        /// </summary>
        public ComparisonOperator PUX_ExpirationDate
        {
            get
            {
                // An update query and every other query type get the same constant appended here,
                // so the query type does not change the emitted text.
                if (m_queryBuilder.m_queryType == QueryBuilder.QT_UPDATE) m_queryBuilder.m_sqlString += ConstPool.PUX_ExpirationDate;
                else m_queryBuilder.m_sqlString += ConstPool.PUX_ExpirationDate;
                //Rückgabe einer Instanz des Vergleichsoperators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends ConstPool.PUX_PK and returns a fresh operator on the same builder; each read
        /// appends again, so reading it twice writes the constant twice.
        /// </summary>
        public ComparisonOperator PUX_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QT_UPDATE) m_queryBuilder.m_sqlString += ConstPool.PUX_PK;
                else m_queryBuilder.m_sqlString += ConstPool.PUX_PK;
                //Rückgabe einer Instanz des Vergleichsoperators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends ConstPool.PUX_ProjectDir_FK to the shared string; the returned operator
        /// continues from exactly this point.
        /// </summary>
        public ComparisonOperator PUX_ProjectDir_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QT_UPDATE) m_queryBuilder.m_sqlString += ConstPool.PUX_ProjectDir_FK;
                else m_queryBuilder.m_sqlString += ConstPool.PUX_ProjectDir_FK;
                //Rückgabe einer Instanz des Vergleichsoperators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends ConstPool.PUX_StartDate in the same way, with the same text for every query
        /// type.
        /// </summary>
        public ComparisonOperator PUX_StartDate
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QT_UPDATE) m_queryBuilder.m_sqlString += ConstPool.PUX_StartDate;
                else m_queryBuilder.m_sqlString += ConstPool.PUX_StartDate;
                //Rückgabe einer Instanz des Vergleichsoperators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends ConstPool.PUX_TimeStamp; whatever was already in m_sqlString is kept, and this
        /// text is added after it.
        /// </summary>
        public ComparisonOperator PUX_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QT_UPDATE) m_queryBuilder.m_sqlString += ConstPool.PUX_TimeStamp;
                else m_queryBuilder.m_sqlString += ConstPool.PUX_TimeStamp;
                //Rückgabe einer Instanz des Vergleichsoperators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends ConstPool.PUX_User_FK and returns a new ComparisonOperator holding the same
        /// builder reference.
        /// </summary>
        public ComparisonOperator PUX_User_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QT_UPDATE) m_queryBuilder.m_sqlString += ConstPool.PUX_User_FK;
                else m_queryBuilder.m_sqlString += ConstPool.PUX_User_FK;
                //Rückgabe einer Instanz des Vergleichsoperators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }


    }

    /// <summary>
    /// Does the same for the TDIR_ column set: each getter appends its constant to the shared
    /// builder's string and returns a ComparisonOperator bound to that builder.
    /// </summary>
    public class QTABLEDIR
    {
        //Klasse zum Aufbau von Selektionsanweisungen
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// Stores the caller's builder so that the getters and the returned operators all write
        /// into that one string; a null argument only fails later, at the first property read.
        /// </summary>
        public QTABLEDIR(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        /// <summary>
        /// Appends ConstPool.TDIR_ClassName; the text order follows the order of reads, so reading
        /// TDIR_Key and then this property yields the key constant followed by this one.
        /// </summary>
        public ComparisonOperator TDIR_ClassName
        {
            get
            {
                // The update branch and the other branch append the identical constant.
                if (m_queryBuilder.m_queryType == QueryBuilder.QT_UPDATE) m_queryBuilder.m_sqlString += ConstPool.TDIR_ClassName;
                else m_queryBuilder.m_sqlString += ConstPool.TDIR_ClassName;
                //Rückgabe einer Instanz des Vergleichsoperators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends ConstPool.TDIR_CreationOrder to m_sqlString and returns an operator for the next
        /// step of the chain.
        /// </summary>
        public ComparisonOperator TDIR_CreationOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QT_UPDATE) m_queryBuilder.m_sqlString += ConstPool.TDIR_CreationOrder;
                else m_queryBuilder.m_sqlString += ConstPool.TDIR_CreationOrder;
                //Rückgabe einer Instanz des Vergleichsoperators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends ConstPool.TDIR_DAT_Flags; a second read would append it a second time.
        /// </summary>
        public ComparisonOperator TDIR_DAT_Flags
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QT_UPDATE) m_queryBuilder.m_sqlString += ConstPool.TDIR_DAT_Flags;
                else m_queryBuilder.m_sqlString += ConstPool.TDIR_DAT_Flags;
                //Rückgabe einer Instanz des Vergleichsoperators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends ConstPool.TDIR_Description at the current end of the shared string.
        /// </summary>
        public ComparisonOperator TDIR_Description
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QT_UPDATE) m_queryBuilder.m_sqlString += ConstPool.TDIR_Description;
                else m_queryBuilder.m_sqlString += ConstPool.TDIR_Description;
                //Rückgabe einer Instanz des Vergleichsoperators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends ConstPool.TDIR_Key, with the same text for update and non-update queries.
        /// </summary>
        public ComparisonOperator TDIR_Key
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QT_UPDATE) m_queryBuilder.m_sqlString += ConstPool.TDIR_Key;
                else m_queryBuilder.m_sqlString += ConstPool.TDIR_Key;
                //Rückgabe einer Instanz des Vergleichsoperators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends ConstPool.TDIR_Ordinal_REF and returns a new operator on the same builder.
        /// </summary>
        public ComparisonOperator TDIR_Ordinal_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QT_UPDATE) m_queryBuilder.m_sqlString += ConstPool.TDIR_Ordinal_REF;
                else m_queryBuilder.m_sqlString += ConstPool.TDIR_Ordinal_REF;
                //Rückgabe einer Instanz des Vergleichsoperators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends ConstPool.TDIR_OriginalPrefix in the order it is read relative to the other
        /// column properties.
        /// </summary>
        public ComparisonOperator TDIR_OriginalPrefix
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QT_UPDATE) m_queryBuilder.m_sqlString += ConstPool.TDIR_OriginalPrefix;
                else m_queryBuilder.m_sqlString += ConstPool.TDIR_OriginalPrefix;
                //Rückgabe einer Instanz des Vergleichsoperators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends ConstPool.TDIR_PK; the returned ComparisonOperator is a new object each time,
        /// but the builder it holds is shared.
        /// </summary>
        public ComparisonOperator TDIR_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QT_UPDATE) m_queryBuilder.m_sqlString += ConstPool.TDIR_PK;
                else m_queryBuilder.m_sqlString += ConstPool.TDIR_PK;
                //Rückgabe einer Instanz des Vergleichsoperators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends ConstPool.TDIR_Schema to the shared m_sqlString.
        /// </summary>
        public ComparisonOperator TDIR_Schema
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QT_UPDATE) m_queryBuilder.m_sqlString += ConstPool.TDIR_Schema;
                else m_queryBuilder.m_sqlString += ConstPool.TDIR_Schema;
                //Rückgabe einer Instanz des Vergleichsoperators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends ConstPool.TDIR_TargetPrefix; text already written by other proxies on the same
        /// builder stays in front of it.
        /// </summary>
        public ComparisonOperator TDIR_TargetPrefix
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QT_UPDATE) m_queryBuilder.m_sqlString += ConstPool.TDIR_TargetPrefix;
                else m_queryBuilder.m_sqlString += ConstPool.TDIR_TargetPrefix;
                //Rückgabe einer Instanz des Vergleichsoperators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends ConstPool.TDIR_TimeStamp and continues the chain through the returned operator.
        /// </summary>
        public ComparisonOperator TDIR_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QT_UPDATE) m_queryBuilder.m_sqlString += ConstPool.TDIR_TimeStamp;
                else m_queryBuilder.m_sqlString += ConstPool.TDIR_TimeStamp;
                //Rückgabe einer Instanz des Vergleichsoperators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

    }

    /// <summary>
    /// Does the same for the HUX_ column set, appending each column's constant to the wrapped
    /// builder when the property is read.
    /// </summary>
    public class QHOSTUX
    {
        //Klasse zum Aufbau von Selektionsanweisungen
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// Holds the caller's builder reference; the getters read m_queryType and write m_sqlString
        /// on it, so it must be non-null before any property is read.
        /// </summary>
        public QHOSTUX(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        /// <summary>
        /// Appends ConstPool.HUX_ExpirationDate at the end of the current SQL text and returns an
        /// operator on the same builder.
        /// </summary>
        public ComparisonOperator HUX_ExpirationDate
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QT_UPDATE) m_queryBuilder.m_sqlString += ConstPool.HUX_ExpirationDate;
                else m_queryBuilder.m_sqlString += ConstPool.HUX_ExpirationDate;
                //Rückgabe einer Instanz des Vergleichsoperators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends ConstPool.HUX_HostDir_FK; the update branch and the other branch write the same
        /// text.
        /// </summary>
        public ComparisonOperator HUX_HostDir_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QT_UPDATE) m_queryBuilder.m_sqlString += ConstPool.HUX_HostDir_FK;
                else m_queryBuilder.m_sqlString += ConstPool.HUX_HostDir_FK;
                //Rückgabe einer Instanz des Vergleichsoperators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends ConstPool.HUX_PK, once per read.
        /// </summary>
        public ComparisonOperator HUX_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QT_UPDATE) m_queryBuilder.m_sqlString += ConstPool.HUX_PK;
                else m_queryBuilder.m_sqlString += ConstPool.HUX_PK;
                //Rückgabe einer Instanz des Vergleichsoperators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends ConstPool.HUX_StartDate following whatever the chain has written so far.
        /// </summary>
        public ComparisonOperator HUX_StartDate
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QT_UPDATE) m_queryBuilder.m_sqlString += ConstPool.HUX_StartDate;
                else m_queryBuilder.m_sqlString += ConstPool.HUX_StartDate;
                //Rückgabe einer Instanz des Vergleichsoperators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends ConstPool.HUX_TimeStamp and hands back a new operator sharing this builder.
        /// </summary>
        public ComparisonOperator HUX_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QT_UPDATE) m_queryBuilder.m_sqlString += ConstPool.HUX_TimeStamp;
                else m_queryBuilder.m_sqlString += ConstPool.HUX_TimeStamp;
                //Rückgabe einer Instanz des Vergleichsoperators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends ConstPool.HUX_User_FK; as with every property here, reading it is what changes
        /// the query.
        /// </summary>
        public ComparisonOperator HUX_User_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QT_UPDATE) m_queryBuilder.m_sqlString += ConstPool.HUX_User_FK;
                else m_queryBuilder.m_sqlString += ConstPool.HUX_User_FK;
                //Rückgabe einer Instanz des Vergleichsoperators
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }


    }

}

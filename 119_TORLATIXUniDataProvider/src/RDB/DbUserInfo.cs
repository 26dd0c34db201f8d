/*
 * Holds a database login's credentials, a set of independent permission flags and per-table
 * permission records. The aggregate properties combine the flags with logical AND: each CanAll*
 * group requires all of its flags, and IsAdmin requires all six groups. Assigning CanDoAll writes
 * one value to every flag, so reading it afterwards returns that same value. Per-table rights live
 * in a private dictionary that the string indexer fills lazily, creating a record the first time a
 * table name is looked up.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.UniDataProvider.RDB
{
    /// <summary>
    /// DB 使用者資訊
    /// </summary>
    class DbUserInfo
    {
        /// <summary>
        /// 帳號
        /// </summary>
        public String Username { get; set; }

        /// <summary>
        /// 密碼
        /// </summary>
        public String Password { get; set; }

        /// <summary>
        /// 全域權限
        /// </summary>
        public Boolean CanDoAll
        {
            get
            {
                // Reads back through IsAdmin, so the result is true only when all twenty
                // individual flags are set; turning on any subset leaves it false.
                return IsAdmin;
            }
            set
            {
                // The assigned value is written to every right: true turns them all on, false
                // clears them all.
                CanCreateDatabase = value;
                CanAlterDatabase = value;
                CanDropDatabase = value;

                CanCreateUser = value;
                CanAlterUser = value;
                CanDropUser = value;

                CanGrantRole = value;
                CanCreateRole = value;
                CanAlterRole = value;
                CanDropRole = value;

                CanCreateTable = value;
                CanAlterTable = value;
                CanDropTable = value;

                CanCreateView = value;
                CanAlterView = value;
                CanDropView = value;

                CanDoSelectAnyTable = value;
                CanDoInsertAnyTable = value;
                CanDoUpdateAnyTable = value;
                CanDoDeleteAnyTable = value;
            }
        }

        /// <summary>
        /// 是否為系統管理員
        /// </summary>
        public Boolean IsAdmin
        {
            get
            {
                // The six group checks together cover every flag, so clearing even one right drops
                // admin status. For example, with everything granted except CanDropView,
                // CanAllView is false and IsAdmin returns false.
                return CanAllDatabase && CanAllDoTable && CanAllRole && CanAllTable && CanAllUser && CanAllView;
            }
        }

        /// <summary>
        /// 是否為 Windows 域登入身分
        /// </summary>
        public Boolean IsWinLoginUser { get; set; }

        #region 登入者操作資料庫相關權限


        /// <summary>
        /// 是否擁有Database權限
        /// </summary>
        public Boolean CanAllDatabase
        {
            get
            {
                // Requires all three database rights; create and alter without drop still yields
                // false.
                return CanCreateDatabase && CanAlterDatabase && CanDropDatabase;
            }
        }

        /// <summary>
        /// 是否擁有User權限
        /// </summary>
        public Boolean CanAllUser
        {
            get
            {
                return CanCreateUser && CanAlterUser && CanDropUser;
            }
        }

        /// <summary>
        /// 是否擁有Role權限
        /// </summary>
        public Boolean CanAllRole
        {
            get
            {
                // This group has four flags, because granting a role counts alongside create,
                // alter and drop.
                return CanGrantRole && CanCreateRole && CanAlterRole && CanDropRole;
            }
        }

        /// <summary>
        /// 是否有Table權限
        /// </summary>
        public Boolean CanAllTable
        {
            get
            {
                return CanCreateTable && CanAlterTable && CanDropTable;
            }
        }

        /// <summary>
        /// 是否有View權限
        /// </summary>
        public Boolean CanAllView
        {
            get
            {
                return CanCreateView && CanAlterView && CanDropView;
            }
        }

        /// <summary>
        /// 是否有DoTable權限
        /// </summary>
        public Boolean CanAllDoTable
        {
            get
            {
                // All four data rights are needed. A login that can select, insert and update but
                // not delete gets false here.
                return CanDoSelectAnyTable
                        && CanDoInsertAnyTable
                        && CanDoUpdateAnyTable
                        && CanDoDeleteAnyTable;
            }
        }

        /// <summary>
        /// These flags are plain auto-properties that default to false, so a new instance grants
        /// nothing and IsAdmin starts out false.
        /// </summary>
        public Boolean CanCreateDatabase { get; set; }
        public Boolean CanAlterDatabase { get; set; }
        public Boolean CanDropDatabase { get; set; }

        public Boolean CanCreateUser { get; set; }
        public Boolean CanAlterUser { get; set; }
        public Boolean CanDropUser { get; set; }

        public Boolean CanGrantRole { get; set; }
        public Boolean CanCreateRole { get; set; }
        public Boolean CanAlterRole { get; set; }
        public Boolean CanDropRole { get; set; }

        public Boolean CanCreateTable { get; set; }
        public Boolean CanAlterTable { get; set; }
        public Boolean CanDropTable { get; set; }

        public Boolean CanCreateView { get; set; }
        public Boolean CanAlterView { get; set; }
        public Boolean CanDropView { get; set; }

        public Boolean CanDoSelectAnyTable { get; set; }
        public Boolean CanDoInsertAnyTable { get; set; }
        public Boolean CanDoUpdateAnyTable { get; set; }
        public Boolean CanDoDeleteAnyTable { get; set; }
        

        #endregion

        /// <summary>
        /// 資料表權限資訊
        /// </summary>
        internal class TableInfo
        {
            public String TableName { get; set; }

            public String Owner { get; set; }

            public Boolean CanAll
            {
                get
                {
                    // The table-level aggregate has no create flag, so it needs only alter, drop
                    // and the four data rights from CanDoAll.
                    return CanAlter && CanDrop && CanDoAll;
                }
            }
            public Boolean CanAlter { get; set; }
            public Boolean CanDrop { get; set; }

            public Boolean CanDoAll
            {
                get
                {
                    return CanDoSelect && CanDoInsert && CanDoUpdate && CanDoDelete;
                }
            }
            public Boolean CanDoSelect { get; set; }
            public Boolean CanDoInsert { get; set; }
            public Boolean CanDoUpdate { get; set; }
            public Boolean CanDoDelete { get; set; }

        }

        /// <summary>
        /// Keys use the default string comparer, which is case-sensitive. As a result, "Orders" and
        /// "orders" produce two separate TableInfo entries.
        /// </summary>
        private Dictionary<String, TableInfo> m_tableInfos = new Dictionary<String, TableInfo>();

        public TableInfo this[String tableName]
        {
            get
            {
                TableInfo dat;

                // A lookup never returns null. An unknown name creates an empty record with every
                // right false and stores it, so merely reading adds an entry. A null name makes
                // the dictionary call throw ArgumentNullException.
                if (!m_tableInfos.TryGetValue(tableName, out dat))
                {
                    dat = new TableInfo() { TableName = tableName };
                    m_tableInfos.Add(tableName, dat);
                }
                // The stored instance itself is returned. Setting flags on the result therefore
                // changes the entry that later lookups of the same name will see.
                return dat;
            }
        }

    }
}

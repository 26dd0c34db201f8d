/*
 * The constructor builds both tables and their typed columns through AddColumns. Each table is
 * keyed by its own Guid column.
 */
using System;
using System.Data;

namespace TORLATIX.ValvaRia.APPS.ContractorSettings
{
    /// <summary>
    /// The contractor settings file as a data set: one "BackupRestore" row (the backup or restore
    /// job) and its "ItemList" rows (the folders, files and other items it copies).
    /// </summary>
    public class ContractorSettingsDS : DataSet
    {
        public ContractorSettingsDS()
        {
            DataSetName = "ContractorSettingsDS";
            DataTable backupRestore = Tables.Add("BackupRestore");
            AddColumns(backupRestore, ("BAK_PK", typeof(Guid)), ("BAK_Name", typeof(string)), ("BAK_Description", typeof(string)),
                ("BAK_Date", typeof(DateTime)), ("BAK_BackupDate", typeof(DateTime)), ("BAK_RestoreDate", typeof(DateTime)),
                ("BAK_User", typeof(string)), ("BAK_Source", typeof(string)), ("BAK_Target", typeof(string)),
                ("BAK_TotalSize", typeof(long)), ("BAK_TotalCount", typeof(long)), ("BAK_Security", typeof(int)), ("BAK_Password", typeof(string)));
            // With this key set, adding a second job row with the same BAK_PK throws a
            // ConstraintException. Rows.Find can look a job up by its Guid.
            backupRestore.PrimaryKey = new[] { backupRestore.Columns["BAK_PK"] };

            DataTable itemList = Tables.Add("ItemList");
            // IL_BackupRestore_FK holds a job's BAK_PK as a plain Guid. No DataRelation or
            // constraint ties it to BackupRestore, so the data set takes an item whose job is
            // absent.
            AddColumns(itemList, ("IL_PK", typeof(Guid)), ("IL_BackupRestore_FK", typeof(Guid)), ("IL_Type", typeof(string)),
                ("IL_FilePath", typeof(string)), ("IL_Extensions", typeof(string)), ("IL_Exclude", typeof(bool)),
                ("IL_XMLSections", typeof(string)), ("IL_Size", typeof(long)), ("IL_Count", typeof(long)), ("IL_Status", typeof(string)));
            itemList.PrimaryKey = new[] { itemList.Columns["IL_PK"] };
        }

        /// <summary>
        /// Adds each (name, type) pair as a column, in the order given.
        /// </summary>
        private static void AddColumns(DataTable table, params (string Name, Type Type)[] columns)
        {
            foreach (var column in columns)
                table.Columns.Add(column.Name, column.Type);
        }
    }
}

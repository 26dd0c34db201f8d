/*
 * Keeps a numbered list of distinct memo texts in a two-column DataTable inside its own DataSet.
 * The list is persisted as XML, named after the table, in a directory shared by all instances. The
 * path-taking constructor sets that directory and loads at once; the name-only constructor does
 * neither, so Save does nothing until Load has set the file path. Update appends text it has not
 * seen, with the next number, and saves immediately. Dispose writes the file once more.
 */
using System;
using System.Data;
using System.IO;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Standards{
    public class MemoHandler: IDisposable {
        public static string KEY_PROPERTY = "Number";
        public static string ITEM_PROPERTY = "Text";
        private DataSet			m_dataset = new DataSet("MemoHandler");
        private DataTable		m_table;
        /// <summary>
        /// Static, so setting it through a constructor or Directory changes it for every handler.
        /// Each Load reads the current value.
        /// </summary>
        private static string	m_memoDirectory = "";
        private string			m_filePath;
        public MemoHandler(string name){
            this.m_table = new DataTable(name);
  			// INFO: We don't want to have a column with name "Key".
            // ASA seems to have a problem beacuse this is a reserved keyword
            DataColumn column = new DataColumn(KEY_PROPERTY, typeof (int));
            this.m_table.Columns.Add(column);
            column = new DataColumn(ITEM_PROPERTY, typeof (string));
            this.m_table.Columns.Add(column);
            this.m_dataset.Tables.Add(this.m_table);
        }

        public MemoHandler(string name, string filePath)
        {
            this.m_table = new DataTable(name);

            // INFO: We don't want to have a column with name "Key".
            // ASA seems to have a problem beacuse this is a reserved keyword
            DataColumn column = new DataColumn(KEY_PROPERTY, typeof(int));
            this.m_table.Columns.Add(column);
            column = new DataColumn(ITEM_PROPERTY, typeof(string));
            this.m_table.Columns.Add(column);
            this.m_dataset.Tables.Add(this.m_table);
            // Changes the directory for all handlers, not only this one.
            m_memoDirectory = filePath;
            Load();
    
        }

        public virtual void Load(){
            // The path is computed only here. Save and Dispose reuse whatever the last Load set.
            this.m_filePath = Path.Combine(m_memoDirectory, this.m_table.TableName + ".xml");
            if (File.Exists(this.m_filePath)){
                try {
                    // Only CatalogError is caught and reported. Any other read failure propagates
                    // to the caller.
                    this.m_dataset.ReadXml(this.m_filePath, XmlReadMode.IgnoreSchema);
                } catch (CatalogError err){
                    ValvaRiaStandards.GenerateError("MemoHandler", "Load", 1, err);
                }
            }
        }

        public virtual void Update(string text){
            // If the text is already present, nothing is added or saved. Otherwise the new number
            // is the highest existing one plus 1, or 1 for an empty table: existing numbers 1, 2,
            // 5 give 6.
            if (this.m_table.Select("Text = '" + (text ?? string.Empty).Replace("'", "''") + "'").Length == 0){
                DataRow[] rows = this.m_table.Select("", "Number Desc");
                int number = (rows.Length != 0) ? ((int) rows[0]["Number"]) : 0;
                DataRow row = this.m_table.NewRow();
                row["Number"] = ++number;
                row["Text"] = text;
                this.m_table.Rows.Add(row);
                this.m_table.AcceptChanges();
                this.Save();
            }
        }

        public virtual void Save(){
            if (!(this.m_filePath == null))
            { 
                    try
                    {
                        this.m_dataset.WriteXml(this.m_filePath);

                    }
                    catch (CatalogError err)
                    {
                        ValvaRiaStandards.GenerateError("MemoHandler", "Save", 1, err);
                    }

            }

        }

        public virtual void Dispose()
        {
            // Writes only when Load has set a path, and writes even when nothing changed.
            if (!string.IsNullOrEmpty(this.m_filePath))
            {
                this.m_dataset.WriteXml(this.m_filePath);
            }
            this.m_table.Dispose();
            this.m_dataset.Dispose();
        }

        public DataTable DataSource{
            get { return this.m_table;}
            set {
                // The swapped-in table is saved to the path from the last Load. That path is not
                // recomputed from the new table's name.
                this.m_dataset.Tables.Remove(this.m_table);
                this.m_table = value;
                this.m_dataset.Tables.Add(this.m_table);
            }
        }

        public static string Directory
        {
            get { return m_memoDirectory; }
            set { m_memoDirectory = value; }
        }
    }

}
